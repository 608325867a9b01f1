/*
 * Backs a login dialog whose bound user id and password are checked when the Ok command runs. The
 * check loads every user record through the model and picks the first record whose id and password
 * both match. It then records the login through the model and publishes a login-state event
 * carrying a copy of that record. Finally it sets CloseWindow so the view can close. Each failure
 * shows a localized message from the resource service and leaves the window open. Cancel only sets
 * CloseWindow, and all services come from the Unity container given to the constructor.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Entity.UserManager;
using NorroBex.Infrastructure.Events;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Interfaces;
using NorroBex.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Input;

namespace NorroBex.ViewModels
{
    internal class UserLoginViewModel : BindableBase, IUserLoginViewModel, IDisposable
    {
        #region Const Fields
        /// <summary>
        /// Resource base name passed alongside each message key when asking the resource service
        /// for dialog text.
        /// </summary>
        private const string RESX_NAME = "NorroBex.Properties.Resources";
        #endregion
        #region Readonly Fields
        private readonly IUnityContainer _container;
        private readonly IResourceService _resourceService;
        private readonly IMessageBoxService _msgboxService;
        private readonly UserLoginModel _userLoginModel;
        private readonly IEventAggregator _eventAggregator;
        #endregion
        #region Private Member
        private bool _closeWindow;
        private string _UserId = string.Empty;
        private string _Password = string.Empty;
        #endregion

        #region Public Property
        /// <summary>
        /// Only ever set to true, by a successful login or by cancel, so it acts as a one-way
        /// signal that the dialog should close; SetProperty raises a change notification only when
        /// the value actually changes.
        /// </summary>
        public bool CloseWindow
        {
            get => _closeWindow;
            set => SetProperty(ref _closeWindow, value);
        }
        public string UserId
        {
            get => _UserId;
            set => SetProperty(ref _UserId, value);
        }
        public string Password
        {
            get => _Password;
            set => SetProperty(ref _Password, value);
        }
        #endregion
        #region Public Command
        /// <summary>
        /// Each command is created on first access and then cached, so bindings always get the same
        /// instance; the can-execute delegates all return true, so the commands are always enabled.
        /// </summary>
        public ICommand LoadedCommand
        {
            get
            {
                if (_loadedCommand == null)
                {
                    _loadedCommand = new DelegateCommand(new Action(Loaded), new Func<bool>(CancelLoaded));
                }
                return _loadedCommand;
            }
        }
        public ICommand OkClickCommand
        {
            get
            {
                if (_okClickCommand == null)
                {
                    _okClickCommand = new DelegateCommand(new Action(OkClick), new Func<bool>(RejectOkClick));
                }
                return _okClickCommand;
            }
        }
        public ICommand CancelClickCommand
        {
            get
            {
                if (_cancelClickCommand == null)
                {
                    _cancelClickCommand = new DelegateCommand(new Action(CancelClick), new Func<bool>(RejectCancelClick));
                }
                return _cancelClickCommand;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// The model receives the same container as this view model, so both resolve their
        /// dependencies from one place.
        /// </summary>
        public UserLoginViewModel(IUnityContainer container)
        {
            _container = container;
            _userLoginModel = new UserLoginModel(_container);

            _resourceService = _container.Resolve<IResourceService>();
            _msgboxService = _container.Resolve<IMessageBoxService>();
            _eventAggregator = _container.Resolve<IEventAggregator>();
        }
        #endregion

        #region Loaded & Close
        private bool CancelLoaded()
        {
            return true;
        }
        /// <summary>
        /// Runs when the view raises the loaded command and currently does nothing.
        /// </summary>
        private void Loaded()
        {
        }
        #endregion
        #region Private Method - OkClick
        private bool RejectOkClick()
        {
            return true;
        }
        private void OkClick()
        {
            // A null id counts as empty; the empty-id and empty-password checks both show the same
            // message key.
            if (string.IsNullOrEmpty(UserId))
            {
                string strMsg = _resourceService.GetResourceString(RESX_NAME, "LoginEmptyUserIdOrPassword");
                _msgboxService.ShowMsg(strMsg, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            if (string.IsNullOrEmpty(Password))
            {
                string strMsg = _resourceService.GetResourceString(RESX_NAME, "LoginEmptyUserIdOrPassword");
                _msgboxService.ShowMsg(strMsg, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }

            List<UserInfo> lstUserInfo = new List<UserInfo>();
            // The list is filled through the ref argument, and any nonzero return is treated as a
            // load failure whatever the list holds.
            if (_userLoginModel.GetAllUserInfoList(ref lstUserInfo) != 0)
            {
                string strMsg = _resourceService.GetResourceString(RESX_NAME, "LoginLoginFailure");
                _msgboxService.ShowMsg(strMsg, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }

            // String equality here is ordinal and case-sensitive, so a stored id of "Admin" does
            // not match a typed "admin" and the authentication message is shown.
            if (lstUserInfo.Where(x => (x.UserId == UserId && x.Password == Password)).Count() <= 0)
            {
                string strMsg = _resourceService.GetResourceString(RESX_NAME, "LoginAuthenticationFailure");
                _msgboxService.ShowMsg(strMsg, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }

            // If more than one record matches, only the element at index 0 is used from here on.
            List<UserInfo> lstTmpUserInfo = lstUserInfo.Where(x => (x.UserId == UserId && x.Password == Password)).ToList();
            // The published user info is a new object holding the matched record's four fields,
            // not the list element itself.
            UserInfo userInfo = new UserInfo()
            {
                UniqueNumber = lstTmpUserInfo[0].UniqueNumber,
                UserId = lstTmpUserInfo[0].UserId,
                Password = lstTmpUserInfo[0].Password,
                UserAuthority = lstTmpUserInfo[0].UserAuthority
            };

            // The login is recorded by unique number; a nonzero return shows the same failure
            // message as a failed load, and no event is published.
            if (_userLoginModel.UserLogin(lstTmpUserInfo[0].UniqueNumber) != 0)
            {
                string strMsg = _resourceService.GetResourceString(RESX_NAME, "LoginLoginFailure");
                _msgboxService.ShowMsg(strMsg, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }

            // Subscribers receive the logged-in event before CloseWindow changes, so they handle
            // the login while the dialog is still open.
            LoginStateEventArgs loginStateEventArgs = new LoginStateEventArgs();
            loginStateEventArgs.userInfo = userInfo;
            loginStateEventArgs.loggedIn = true;
            _eventAggregator.GetEvent<LoginStateEvents>().Publish(loginStateEventArgs);

            CloseWindow = true;
            return;
        }
        #endregion
        #region Private Method - CancelClick
        private bool RejectCancelClick()
        {
            return true;
        }
        /// <summary>
        /// Cancel closes the dialog without publishing any login-state event.
        /// </summary>
        private void CancelClick()
        {
            CloseWindow = true;
            return;
        }
        #endregion

        #region Private Member
        private DelegateCommand _loadedCommand;
        private DelegateCommand _okClickCommand;
        private DelegateCommand _cancelClickCommand;
        private bool _disposed = false;
        #endregion
        #region IDisposable
        /// <summary>
        /// The flag makes repeated calls return early; apart from setting that flag, nothing is
        /// released.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            _disposed = true;
        }
        /// <summary>
        /// Runs only if Dispose() was never called, because Dispose() suppresses finalization.
        /// </summary>
        ~UserLoginViewModel()
        {
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

    }
}
