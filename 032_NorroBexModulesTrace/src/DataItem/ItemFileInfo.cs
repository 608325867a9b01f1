/*
 * Declares an internal class with no members and an empty constructor.
 */
using Microsoft.Practices.Prism.Mvvm;

namespace NorroBex.Modules.Trace.DataItem
{
    class ItemFileInfo
    {
        public ItemFileInfo()
        {
        }
    }
}
