/*
 * Backs a popup's content with one OK command that closes the popup through a close command
 * supplied by its host. The host must assign CommandPopupClose for OK to have any effect;
 * PopupClose, the popup-contents member, simply answers false.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Modules.Tuning.Interface;
using System.Windows;
using System.Windows.Input;

namespace NorroBex.Modules.Tuning.Controls
{
    public class ucAjstCorrectViewModel : BindableBase, IPopupContents
    {
        #region "プロパティ・コマンド"
        #region "コマンド"
        private DelegateCommand _CommandOK;
        public ICommand CommandOK
        {
            get
            {
                // The command is created on first read and reused afterwards, so every binding
                // shares one instance.
                if (this._CommandOK == null)
                {
                    this._CommandOK = new DelegateCommand(OnOK);
                }
                return this._CommandOK;
            }
        }
        #endregion "コマンド"

        #region "画面制御用プロパティ"
        public ICommand CommandPopupClose { get; set; }
        public Window ParentPopWindow { get; set; }
        #endregion "画面制御用プロパティ"

        #endregion "プロパティ・コマンド"

        #region "コンストラクタ"
        public ucAjstCorrectViewModel()
        {
        }
        #endregion "コンストラクタ"

        #region "コマンド処理"
        private void OnOK()
        {
            // 画面を閉じる
            if (this.CommandPopupClose != null)
            {
                // This is skipped when the host assigned no close command, so OK then does
                // nothing.
                this.CommandPopupClose.Execute(null);
            }
        }
        #endregion "コマンド処理"

        #region "IPopContentsメンバ"
        public bool PopupClose()
        {
            return false;
        }
        #endregion "IPopContentsメンバ"
    }
}
