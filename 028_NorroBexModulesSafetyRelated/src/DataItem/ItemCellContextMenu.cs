using System.Windows.Input;
using Microsoft.Practices.Prism.Mvvm;
using System.Runtime.CompilerServices;

namespace NorroBex.Modules.SafetyRelated.DataItem
{
    /// <summary>
    /// Information of cell context menu
    /// </summary>
    public class ItemCellContextMenu : BindableBase
    {
        /// <summary>
        /// Manual copy ID
        /// </summary>
        public MenuItemID ID { get; set; }
         /// <summary>
        /// Menu name
        /// </summary>
        private string _MenuNm = string.Empty;
        /// <summary>
        /// Menu name
        /// </summary>
        public string MenuNm
        {
            get
            {
                return this._MenuNm;
            }
            set
            {
                // SetProperty raises PropertyChanged only when the name actually changes.
                this.SetProperty(ref this._MenuNm, value);
            }
        }

        /// <summary>
        /// Menu switch
        /// </summary>
        private bool _MenuEnabled = true;
        /// <summary>
        /// Menu switch
        /// </summary>
        public bool MenuEnabled
        {
            get
            {
                return this._MenuEnabled;
            }
            set
            {
                // The menu starts enabled; PropertyChanged is raised only when the value changes.
                this.SetProperty(ref this._MenuEnabled, value);
            }
        }

        /// <summary>
        /// Manual copy button command
        /// </summary>
        public ICommand MenuCommand { get; set; }
    }
}
