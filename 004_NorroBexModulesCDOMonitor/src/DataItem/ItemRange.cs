/*
 * Holds one range bound as a Kind string, a Conv string and a long Val, starting empty and zero.
 */
namespace NorroBex.Modules.CDOMonitor.DataItem
{
    public class ItemRange : Microsoft.Practices.Prism.Mvvm.BindableBase
    {
        public ItemRange()
        {
            this.Kind = "";
            this.Conv = "";
            this.Val = 0;
        }
        public string Kind { get; set; }
        public string Conv { get; set; }
        public long Val { get; set; }
    }
}
