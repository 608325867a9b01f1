/*
 * Plain data holder for a function number, function name, extension and extension name. The
 * constructor sets them to zero and empty strings instead of null, and the setters raise no change
 * notifications.
 */
using Microsoft.Practices.Prism.Mvvm;

namespace NorroBex.Modules.TableEdit.DataItem
{
    public class ItemFunctionInfo : BindableBase
    {
        public ItemFunctionInfo()
        {
            FunctionNo   = 0;
            FunctionName = string.Empty;
            Extension    = string.Empty;
            ExtensionName = string.Empty;
        }

        public uint FunctionNo { get; set; }
        public string FunctionName { get; set; }
        public string Extension { get; set; }

        public string ExtensionName { get; set; }
    }
}
