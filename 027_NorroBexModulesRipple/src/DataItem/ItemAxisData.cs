/*
 * Min and max doubles that ItemTraceData uses for its displayed range.
 */
namespace NorroBex.Modules.Ripple.DataItem
{
    public class ItemAxisData
    {
        public double min { get; set; }                                             //【最小値】
        public double max { get; set; }                                             //【最大値】
    }
}
