/*
 * Backs a confirmation window for applying container difference comparison data: two commands
 * record which button was pressed and ask for the window to close through the bindable CloseWindow
 * property. GetApplyFlag, read after closing, returns true only if the apply command ran.
 */
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces;

namespace NorroBex.Modules.SafetyRelated.ViewModels.EditParameterViewModels
{
    /// <summary>
    /// コンテナ差異比較データ「反映」ボタン確認ウインドウ オブジェクトを提供します
    /// </summary>
    internal class ConfirmationApplyViewModel : BindableBase, IConfirmationApplyViewModel
    {
        /// <summary>
        /// 反映フラグ　クリックされたボタンの情報を保持
        /// </summary>
        private bool _ApplyFlag;

        /// <summary>
        /// ウィンドウクローズ用のフラグ
        /// </summary>
        private bool _CloseWindow;

        /// <summary>
        /// ウィンドウクローズフラグ用プロパティ
        /// </summary>
        public bool CloseWindow
        {
            get { return _CloseWindow; }
            // SetProperty raises PropertyChanged only when the value changes, so a second click
            // that sets true again sends no new notification.
            set { SetProperty(ref _CloseWindow, value); }
        }

        private DelegateCommand _ApplyBtnCommand;
        public ICommand ApplyBtnCommand
        {
            get
            {
                // The command is created on first read and cached, so every binding that reads
                // this property gets the same instance.
                if (_ApplyBtnCommand == null)
                {
                    _ApplyBtnCommand = new DelegateCommand(ClickApplyBtn);
                }
                return _ApplyBtnCommand;
            }
        }

        private DelegateCommand _CancelBtnCommand;
        public ICommand CancelBtnCommand
        {
            get
            {
                if (_CancelBtnCommand == null)
                {
                    _CancelBtnCommand = new DelegateCommand(ClickCancelBtn);
                }
                return _CancelBtnCommand;
            }
        }

        public ConfirmationApplyViewModel(IUnityContainer container)
        {
        }

        /// <summary>
        /// 反映ボタン押下時の処理
        /// </summary>
        private void ClickApplyBtn()
        {
            _ApplyFlag = true;
            // The flag is set before CloseWindow so that anything reacting to the close
            // notification already sees true from GetApplyFlag.
            CloseWindow = true;
        }

        /// <summary>
        /// 閉じるボタン押下時の処理
        /// </summary>
        private void ClickCancelBtn()
        {
            // _ApplyFlag is left untouched here, so it stays false unless apply ran earlier on
            // this same instance.
            CloseWindow = true;
        }

        /// <summary>
        /// 戻り値にどのボタンが押されたかフラグを返す
        /// </summary>
        /// <returns></returns>
        public bool GetApplyFlag()
        {
            return _ApplyFlag;
        }
    }
}
