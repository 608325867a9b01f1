/*
 * Backs a logon dialog that collects a logon name, a logon password and a project password,
 * upper-casing what the user types. The constructor takes a mode number: 0 or any unlisted value
 * enables the project password box. Mode 1 disables the box and discards the supplied project
 * password. Mode 2 leaves ProjectPassEnable at its default false. The three change commands
 * receive the actual TextBox or PasswordBox as their parameter. The password commands validate the
 * text with CheckInputValue and either keep it, upper-cased, in a backing field or write the
 * previous value back into the control. OK and Cancel set DialogResult and then CloseWindow.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Infrastructure.Interfaces;
using System;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Windows.Input;

namespace NorroBex.Infrastructure.ViewModels
{
    public class SecurityCheckViewModel : BindableBase, ISecurityCheckViewModel, IDisposable
    {
        /// <summary>
        /// Caret position remembered between ChangeLogonName calls; it is reused whenever the
        /// current SelectionStart is 0.
        /// </summary>
        public int mTextPosition;

        #region Constructor  
        // nType :0 - Edit mode, 1- Add mode, 2- Delete mode
        public SecurityCheckViewModel(int nType, string strDefName, string strDefPass, string strProjectPass)
        {
            switch (nType)
            {
                case 0:
                    ProjectPassEnable = true;
                    break;
                case 1:
                    ProjectPassEnable = false;
                    // Clearing the parameter makes the IsNullOrEmpty test below skip it, so the
                    // project password fields stay null in add mode.
                    strProjectPass = "";
                    break;
                case 2:
                    break;
                default:
                    ProjectPassEnable = true;
                    break;
            }

            // The paired properties are filled together only for non-empty arguments; a null or
            // empty argument leaves both null.
            if (!string.IsNullOrEmpty(strDefName))
            {
                LogonNameText = strDefName;
                LogonName = strDefName;
            }
            if (!string.IsNullOrEmpty(strDefPass))
            {
                LogonPassword = strDefPass;
                LogonPass = strDefPass;
            }
            if (!string.IsNullOrEmpty(strProjectPass))
            {
                ProjectPassword = strProjectPass;
                ProjectPass = strProjectPass;
            }
        }
        #endregion

        public string ProjectPass
        {
            get { return this._projectPass; }
            set { SetProperty(ref this._projectPass, value); }
        }
        public string ProjectPassword
        {
            get { return this._projectPassword; }
            set { SetProperty(ref this._projectPassword, value); }
        }
        public bool ProjectPassEnable
        {
            get { return this._projectPassEnable; }
            set { SetProperty(ref this._projectPassEnable, value); }
        }
        public string LogonName
        {
            get { return this._logonName; }
            set { SetProperty(ref this._logonName, value); }
        }
        public string LogonNameText
        {
            get { return this._logonNameText; }
            set { SetProperty(ref this._logonNameText, value); }
        }
        public string LogonPass
        {
            get { return this._logonPass; }
            set { SetProperty(ref this._logonPass, value); }
        }

        public string LogonPassword
        {
            get { return this._logonPassword; }
            set { SetProperty(ref this._logonPassword, value); }
        }

        public bool CloseWindow
        {
            get { return this._closeWindow; }
            set { SetProperty(ref this._closeWindow, value); }
        }

        /// <summary>
        /// True only after ClickOk; ClickCancel sets false, and the value also stays false if the
        /// window closes another way.
        /// </summary>
        public bool DialogResult { get; set; }

        #region Prism
        public ICommand ProjectPassChangeCommand
        {
            get
            {
                if (projectPassChangeCommand == null)
                {
                    projectPassChangeCommand = new DelegateCommand<object>(ChangeProjectPassword);
                }
                return projectPassChangeCommand;
            }
        }

        public ICommand LogonNameChangeCommand
        {
            get
            {
                if (logonNameChangeCommand == null)
                {
                    logonNameChangeCommand = new DelegateCommand<object>(ChangeLogonName);
                }
                return logonNameChangeCommand;
            }
        }

        public ICommand LogonPassChangeCommand
        {
            get
            {
                if (logonPassChangeCommand == null)
                {
                    logonPassChangeCommand = new DelegateCommand<object>(ChangeLogonPassword);
                }
                return logonPassChangeCommand;
            }
        }

        public ICommand BtnOk
        {
            get
            {
                if (btnOk == null)
                {
                    btnOk = new DelegateCommand(ClickOk);
                }
                return btnOk;
            }
        }

        public ICommand BtnCancel
        {
            get
            {
                if (btnCancel == null)
                {
                    btnCancel = new DelegateCommand(ClickCancel);
                }
                return btnCancel;
            }
        }

        private void ClickOk()
        {
            DialogResult = true;
            this.CloseWindow = true;
        }

        private void ClickCancel()
        {
            DialogResult = false;
            this.CloseWindow = true;
        }

        private void ChangeProjectPassword(object obj)
        {
            var pswd = obj as PasswordBox;
            // The upper-cased text is validated against the project rule, digits and A to Z only.
            // For example, with "AB" stored, typing "ab!" fails, so the box is reset to "AB".
            if (!CheckInputValue(pswd.Password.ToUpper(), 0))
            {
                pswd.Password = _projectPass;
            }
            else
            {
                // Only the stored copy is upper-cased; the PasswordBox keeps the case the user
                // typed. The field is assigned directly, so no change notification is raised.
                this._projectPass = pswd.Password.ToUpper();
            }
        }

        private bool CheckPassword()
        {
            bool bRtn = false;

            // Only exact empty strings fail this test; a null field still counts as filled.
            if (_projectPass != "" && _logonName != "" && _logonPass != "")
            {
                bRtn = true;
            }

            return bRtn;
        }

        private void ChangeLogonName(object obj)
        {
            var tbText = obj as TextBox;
            if (tbText.SelectionStart != 0)
            {
                // A caret at 0 keeps the last remembered position instead.
                mTextPosition = tbText.SelectionStart;
            }
            // Replacing Text moves the caret, so Select puts it back. For example, typing "b"
            // after "a" gives SelectionStart 2, the text becomes "AB" and the caret returns to 2.
            // No character check is made on the name.
            this._logonName = tbText.Text.ToUpper();
            tbText.Text = _logonName;
            tbText.Select(mTextPosition, 0);
        }

        private void ChangeLogonPassword(object obj)
        {
            var pswd = obj as PasswordBox;
            // Mode 1 applies the wider symbol set; on failure the previous upper-cased value is
            // written back into the box.
            if (!CheckInputValue(pswd.Password.ToUpper(), 1))
            {
                pswd.Password = _logonPass;
            }
            else
            {
                this._logonPass = pswd.Password.ToUpper();
            }
        }

        private bool CheckInputValue(string strInputText, int iMode)
        {
            bool bRet = true;
            Regex re;
            // An empty or null string returns true, so clearing a box is always accepted and
            // stores an empty string.
            if (!string.IsNullOrEmpty(strInputText)) //비어 있는 상태는 입력 허가함
            {
                if (iMode == 0)//Project Logon
                {
                    re = new Regex("^[0-9A-Z]+$");
                }
                else//security
                {
                    // Inside the character class, "+-/" is a range from plus to slash, so comma,
                    // hyphen and period are accepted along with the listed symbols.
                    re = new Regex(@"^[0-9A-Z!#$%&()*+-/:;<=>?@\.\[\]^_{}~|\\]+$");
                }

                bRet = re.IsMatch(strInputText);
            }
            return bRet;
        }
        #endregion

        #region IDisposable Support
        private bool _disposed = false;
        /// <summary>
        /// Nothing is released here: the method only sets the flag, and later calls return at once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            _disposed = true;
        }
        ~SecurityCheckViewModel()
        {
            // The finalizer passes false; SuppressFinalize in the public Dispose prevents it from
            // running after an explicit dispose.
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Fields

        private string _projectPass;
        private string _projectPassword;
        private bool _projectPassEnable;
        private string _logonName;
        private string _logonNameText;
        private string _logonPass;
        private string _logonPassword;
        private bool _closeWindow;

        private DelegateCommand<object> projectPassChangeCommand;
        private DelegateCommand<object> logonNameChangeCommand;
        private DelegateCommand<object> logonPassChangeCommand;
        private DelegateCommand btnOk;
        private DelegateCommand btnCancel;
        #endregion
    }
}
