/*
 * Bindable menu entry whose properties all notify through SetProperty; a new entry starts with id
 * 0, an empty title and all three flags true, so it is enabled, current and selected until told
 * otherwise.
 */
using Microsoft.Practices.Prism.Mvvm;

namespace NorroBex.Modules.SigmaLinkII.DataItem
{
    public class ItemSLIIMenu : BindableBase
    {
        public int MenuID { get => _MenuID; set => SetProperty(ref _MenuID, value); }
        private int _MenuID = 0;

        public string MenuTitle { get => _MenuTitle; set => SetProperty(ref _MenuTitle, value); }
        private string _MenuTitle = string.Empty;
        public bool MenuEnabled { get => _MenuEnabled; set => SetProperty(ref _MenuEnabled, value); }     // メニューの有効：無効
        private bool _MenuEnabled = true;
        public bool MenuSelect { get => _MenuSelect; set => SetProperty(ref _MenuSelect, value); }       // カレント：非カレント
        private bool _MenuSelect = true;
        public bool IsMenuSelect { get => _IsMenuSelect; set => SetProperty(ref _IsMenuSelect, value); }        // 選択：未選択
        private bool _IsMenuSelect = true;
    }
}
