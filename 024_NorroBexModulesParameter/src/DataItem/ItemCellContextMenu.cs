/*
 * Describes one bindable context-menu entry: an ID, a label, an enabled flag and a command. Only
 * the label and the enabled flag notify bound views of changes. ID and MenuCommand are plain
 * properties, so changes to them after binding are not announced.
 */
using Microsoft.Practices.Prism.Mvvm;
using System.Windows.Input;

namespace NorroBex.Modules.Parameter.DataItem
{
    public class ItemCellContextMenu : BindableBase
    {
        /// <summary>メニュー名称.</summary>
        private string _MenuNm = string.Empty;

        /// <summary>メニューの有効/無効状態.</summary>
        private bool _MenuEnabled = true;

        #region プロパティ
        /// <summary>[セルコンテキストメニュー]メニューID.</summary>
        public MenuItemID ID { get; set; }

        /// <summary>[セルコンテキストメニュー]メニュー名称.</summary>
        public string MenuNm
        {
            get { return _MenuNm; }
            set { SetProperty(ref _MenuNm, value); }
        }
        /// <summary>[セルコンテキストメニュー]メニューの有効/無効状態.</summary>
        public bool MenuEnabled
        {
            // The backing field starts as true, so an entry is enabled unless this is set to
            // false.
            get { return _MenuEnabled; }
            set { SetProperty(ref _MenuEnabled, value); }
        }

        /// <summary>
        /// This is a plain auto-property and is not announced when it is replaced.
        /// </summary>
        public ICommand MenuCommand { get; set; }

        #endregion プロパティ
    }
}
