/*
 * Drives a two button window: apply records a flag and requests closing through the bindable
 * CloseWindow property, cancel only requests closing. Callers read GetApplyFlag afterwards to
 * learn whether apply was chosen.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces;
using System.Windows.Input;

namespace NorroBex.Modules.SafetyRelated.ViewModels.EditParameterViewModels
{
    internal class ResultParameterDisagreementComparisonViewModel : BindableBase, IResultParameterDisagreementComparisonViewModel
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
            // Because SetProperty notifies only on a change, CloseWindow notifies once per
            // instance, since nothing here sets it back to false.
            set { SetProperty(ref _CloseWindow, value); }
        }

        private DelegateCommand _ApplyBtnCommand;
        public ICommand ApplyBtnCommand
        {
            get
            {
                // The command is built on first access and then reused for all later reads.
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

        public ResultParameterDisagreementComparisonViewModel(IUnityContainer container)
        {
        }

        /// <summary>
        /// 反映ボタン押下時の処理
        /// </summary>
        private void ClickApplyBtn()
        {
            _ApplyFlag = true;
            // Setting the flag first means a close handler reading GetApplyFlag already gets true.
            CloseWindow = true;
        }

        /// <summary>
        /// 閉じるボタン押下時の処理
        /// </summary>
        private void ClickCancelBtn()
        {
            // Cancel leaves _ApplyFlag false unless apply was clicked before.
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
