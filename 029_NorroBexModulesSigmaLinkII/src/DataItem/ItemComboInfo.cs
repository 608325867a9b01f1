/*
 * Plain combo-box entry holding Id, Name and No; it raises no change notifications.
 */
using Microsoft.Practices.Prism.Mvvm;

namespace NorroBex.Modules.SigmaLinkII.DataItem
{
    public class ItemComboInfo 
    {
        public ItemComboInfo() { }
        public uint Id { get; set; }
        public string Name { get; set; }
        public int No { get; set; }

    }
}
