/*
 * Describes one adjustment menu entry for data binding: a numeric ID, a title, an enabled flag and
 * a selected flag. Each property stores its value through Prism's SetProperty, which raises
 * PropertyChanged only when the new value differs from the stored one. A new entry starts with ID
 * 0 and an empty title.
 */
using Microsoft.Practices.Prism.Mvvm;

namespace NorroBex.Modules.Tuning.DataItem
{
    public class ItemAjstMenu : BindableBase
    {
        /// <summary>
        /// メニューIDプロパティ
        /// </summary>
        public int MenuID { get { return this._MenuID; } 
                            set { SetProperty(ref this._MenuID, value); } }
        private int _MenuID = 0;

        /// <summary>
        /// メニュータイトルプロパティ
        /// </summary>
        public string MenuTitle { get { return this._MenuTitle; }
            set { SetProperty(ref this._MenuTitle, value); } }
        private string _MenuTitle = string.Empty;

        /// <summary>
        /// メニューイネーブルプロパティ
        /// </summary>
        public bool MenuEnabled { get { return this._MenuEnabled; }
            set { SetProperty(ref this._MenuEnabled, value); } }
        private bool _MenuEnabled = true;

        /// <summary>
        /// メニュー選択ブールプロパティ
        /// </summary>
        public bool MenuSelect { get { return this._MenuSelect; }
            set { SetProperty(ref this._MenuSelect, value); } }
        /// <summary>
        /// Defaults to true, like MenuEnabled, so a newly built entry counts as selected until
        /// something sets it false.
        /// </summary>
        private bool _MenuSelect = true;
    }
}
