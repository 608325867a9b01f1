/*
 * Drives the troubleshooting dialog. Each item's checkbox command recomputes whether Add is
 * enabled, and Add or Cancel fills ItemsResult and raises CloseWindow. The Add button's enable
 * test and the Add result use the same filter, an item that is both addable and checked, so Add is
 * enabled exactly when its result would not be empty.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Modules.SystemTuning.DataItem;

namespace NorroBex.Modules.SystemTuning.Controls
{
    /// <summary>
    /// トラブルシューティング画面のViewModel。軸チェックの結果を表示し、追加できる軸のうち
    /// チェックされた軸を ItemsResult に返す（キャンセル時は空）。
    /// </summary>
    public class ucTroubleShootingWindowViewModel : BindableBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">コンテナ</param>
        /// <param name="items">軸チェックの結果</param>
        public ucTroubleShootingWindowViewModel(IUnityContainer container, List<ItemCauseAndWorkaround> items)
        {
            // The caller's list is kept, not copied, so the items shown are the caller's objects
            // and their checkbox flags are read live.
            Items = items;
            ItemsResult = new List<ItemCauseAndWorkaround>();
            foreach (ItemCauseAndWorkaround item in Items)
            {
                item.ChangeCheckBoxCommand = new DelegateCommand(UpdateAddBtnEnabled);
            }
            // Sets the initial state; an empty list leaves Add disabled.
            UpdateAddBtnEnabled();
        }

        /// <summary>
        /// 軸チェックの結果
        /// </summary>
        public List<ItemCauseAndWorkaround> Items { get; private set; }

        /// <summary>
        /// 追加する軸（キャンセル時は空）
        /// </summary>
        public List<ItemCauseAndWorkaround> ItemsResult { get; private set; }

        private bool _addBtnEnabled;
        public bool AddBtnEnabled
        {
            get { return _addBtnEnabled; }
            set { SetProperty(ref _addBtnEnabled, value); }
        }

        private bool _closeWindow;
        public bool CloseWindow
        {
            get { return _closeWindow; }
            set { SetProperty(ref _closeWindow, value); }
        }

        private DelegateCommand _AddCommand;
        public ICommand AddCommand
        {
            get { return _AddCommand ?? (_AddCommand = new DelegateCommand(ClickAddBtn)); }
        }

        private DelegateCommand _CancelCommand;
        public ICommand CancelCommand
        {
            get { return _CancelCommand ?? (_CancelCommand = new DelegateCommand(ClickCancelBtn)); }
        }

        private void UpdateAddBtnEnabled()
        {
            AddBtnEnabled = Items.Any(x => x.AddOKFlg && x.SelectCheckBoxFlg);
        }

        private void ClickAddBtn()
        {
            // Example: items flagged (addable, checked) as (yes, yes), (no, yes) and (yes, no)
            // enable Add, and only the first is returned.
            ItemsResult = Items.Where(x => x.AddOKFlg && x.SelectCheckBoxFlg).ToList();
            CloseWindow = true;
        }

        private void ClickCancelBtn()
        {
            // A fresh empty list, so a cancel after any earlier result still returns nothing.
            ItemsResult = new List<ItemCauseAndWorkaround>();
            CloseWindow = true;
        }
    }
}
