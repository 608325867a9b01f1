/*
 * An internal class with only an empty constructor and no members.
 */
namespace NorroBex.Modules.Trace.DataItem
{
    class MaTraceData
    {
        public MaTraceData()
        {

        }
    }
}
