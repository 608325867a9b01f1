/*
 * Exposes the menu command and the enabled state for the system tuning menu view. Both are
 * assigned from outside, and each assignment raises a property change.
 */
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Modules.SystemTuning.DataItem;
using NorroBex.Modules.SystemTuning.Interfaces;
using System.Windows.Input;

namespace NorroBex.Modules.SystemTuning.ViewModels
{
    /// <summary>
    /// シチュエーションメニュー画面用ビューモデル。押されたボタンのメニューIDで MenuCommand を実行する。
    /// </summary>
    public class SystemTuningMenuViewModel : BindableBase, ISystemTuningMenuViewModel
    {
        /// <summary>
        /// メニューID（MenuCommand の引数）
        /// </summary>
        public enum SystemTuningMenuKind
        {
            /// <summary>
            /// Implicit values run from MENU_BARA 0 to MENU_HIGH_LOAD 4, so reordering the members
            /// changes each menu's ID.
            /// </summary>
            MENU_BARA,              // バラ調整
            MENU_SYNCRO,            // 同期調整
            MENU_AXIS_SELECTION,    // 軸選択
            MENU_NOTES,             // 注記
            MENU_HIGH_LOAD,         // 高負荷時解析
        }

        private ICommand _menuCommand;
        /// <summary>
        /// メニューコマンド
        /// </summary>
        public ICommand MenuCommand
        {
            get { return _menuCommand; }
            set { SetProperty(ref _menuCommand, value); }
        }

        private ItemMenuEnabled _menuEnabled;
        /// <summary>
        /// 操作可能状態
        /// </summary>
        public ItemMenuEnabled MenuEnabled
        {
            get { return _menuEnabled; }
            set { SetProperty(ref _menuEnabled, value); }
        }

        /// <summary>
        /// 解放
        /// </summary>
        public void Dispose()
        {
            // Setting both to null raises change notifications, so a bound view drops the command
            // and the enabled state.
            MenuCommand = null;
            MenuEnabled = null;
        }
    }
}
