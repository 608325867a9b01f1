/*
 * Backs a yes/no confirmation dialog: the OK and Cancel commands each store a boolean outcome in
 * DialogResult and then set CloseWindow to true. Both values are bindable properties that raise
 * change notifications through Prism's SetProperty.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces;
using System.Windows.Input;

namespace NorroBex.Modules.SafetyRelated.ViewModels.EditParameterViewModels
{
    class ConfirmationSaveContainerFileViewModel : BindableBase, IConfirmationSaveContainerFileViewModel
    {
        private bool _closeWindow;
        /// <summary>
        /// SetProperty raises PropertyChanged only when the value actually changes, so setting true
        /// again after a first close notifies nothing.
        /// </summary>
        public bool CloseWindow
        {
            get { return _closeWindow; }
            set { SetProperty(ref _closeWindow, value); }
        }

        private bool _dialogResult;
        public bool DialogResult
        {
            get { return _dialogResult; }
            set { SetProperty(ref _dialogResult, value); }
        }

        /// <summary>
        /// Created on the first get and cached, so every binding receives the same command
        /// instance.
        /// </summary>
        private DelegateCommand _OKBtnClick;
        public ICommand OKBtnClick
        {
            get
            {
                if (_OKBtnClick == null)
                {
                    _OKBtnClick = new DelegateCommand(ClickOKBtn);
                }
                return _OKBtnClick;
            }
        }

        private DelegateCommand _CancelBtnClick;
        public ICommand CancelBtnClick
        {
            get
            {
                if (_CancelBtnClick == null)
                {
                    _CancelBtnClick = new DelegateCommand(ClickCancelBtn);
                }
                return _CancelBtnClick;
            }
        }


        private void ClickOKBtn()
        {
            // The result is stored before CloseWindow changes, so anything reacting to the close
            // already sees the final answer.
            DialogResult = true;
            CloseWindow = true;
        }

        private void ClickCancelBtn()
        {
            // Same order as OK, but records false.
            DialogResult = false;
            CloseWindow = true;
        }

        public ConfirmationSaveContainerFileViewModel(IUnityContainer container)
        {

        }
    }
}
