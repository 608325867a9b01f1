/*
 * Runs a dialog that writes a password to a servo pack. Assigning ComponentId builds a
 * SetPasswordWindowModel for that component and loads the range text. The write command asks for
 * confirmation, validates the text, parses it as hexadecimal, then calls the model's set request
 * and, only if that succeeds, its result check, reporting each outcome with a Windows Forms
 * message box. Success or Cancel sets CloseWindow; a failed write clears the text and re-enables
 * writing.
 */
using System;
using System.Windows.Input;
using System.Globalization;

using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.PubSubEvents;
using System.Windows.Forms;

using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SafetyRelated.Interfaces;
using NorroBex.Modules.SafetyRelated.Models;
using static NorroBex.Infrastructure.Events.ApplicationEvents;

namespace NorroBex.Modules.SafetyRelated.ViewModels
{
    internal class SetPasswordWindowViewModel : BindableBase, ISetPasswordWindowViewModel
    {
        #region Property

        // 通信モデル
        private SetPasswordWindowModel _SetPasswordWindowModel;

        // Unity Container
        private readonly IUnityContainer _Container;

        // イベントアグリゲータ
        private readonly IEventAggregator _EventAggregator;

        // リソースアクセス
        private readonly IResourceService _ResourceService;

        // コンポーネント情報操作 
        private readonly IComponentService _ComponentService;

        // アプリケーション情報アクセス
        private readonly IApplicationInfoService _ApplicationInfoService;

        #endregion

        #region Constant

        /// <summary>
        /// Inclusive bounds for the decimal reading of the text in CheckSettingPasswordRange: 1 and
        /// 9999 pass, 0 and 10000 fail.
        /// </summary>
        private readonly uint PASSWORD_INPUT_MIN_RANGE = 1;	// 1
        private readonly uint PASSWORD_INPUT_MAX_RANGE = 9999;	// 9999


        /// <summary>
        /// Copied into _PasswordBoxMaxLength by SetPasswordInputRange; text longer than 4
        /// characters then fails CheckPasswordNormality.
        /// </summary>
        private readonly int PASSWORD_BOX_TEXT_MAX_LENGTH_DECIMAL = 4;	// 入力枠：文字数上限
        private readonly string _ResxName = "NorroBex.Modules.SafetyRelated.Properties.Resources";	// リソースファイル

        /// <summary>
        /// Resource key of the range hint that SetPasswordInputRange loads into
        /// WindowPasswordInputRange.
        /// </summary>
        private readonly string PASSWORD_RANGE_OTHER_LEVEL = "PASSWORD_RANGE_OTHER_LEVEL";	// 入力枠：入力範囲説明文字列リソースID
        #endregion

        #region Message

        #endregion

        #region ViewとのBinding変数
        /// <summary>
        /// Set at the start of a write; while it is true, further clicks of the write button return
        /// at once.
        /// </summary>
        private bool _Operate_PasswordWrite;
        /// <summary>
        /// Stays 0 until SetPasswordInputRange runs, so before ComponentId is set any non-empty
        /// text fails the length check (0 &gt;= length is false).
        /// </summary>
        private int _PasswordBoxMaxLength;
        /// <summary>
        /// ウィンドウタイトル
        /// </summary>
        private string _WindowTitle;
        /// <summary>
        /// Public wrapper around OnPropertyChanged; called without an argument from a property it
        /// uses that property's name, while the setters below pass the name explicitly.
        /// </summary>
        public void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            OnPropertyChanged(propertyName);
        }
        public string WindowTitle
        {
            get { return _WindowTitle; }
            set { this.SetProperty(ref _WindowTitle, value); }
        }
        /// <summary>
        /// コンポーネントid
        /// </summary>
        private uint _ComponentId;
        public uint ComponentId
        {
            get { return _ComponentId; }
            set
            {
                // No equality check: every assignment, even of the same id, builds a new model and
                // reloads the range text.
                _ComponentId = value;
                // The write command calls methods on the model created here, so ComponentId must
                // be assigned before writing.
                Loaded();
            }
        }
        /// <summary>
        /// 入力範囲表示
        /// </summary>
        private string _WindowPasswordInputRange = "";
        public string WindowPasswordInputRange
        {
            get
            {
                return _WindowPasswordInputRange;
            }

            set
            {
                // Notifies only on a real change, as SetProperty does for the other properties.
                if (_WindowPasswordInputRange != value)
                {
                    _WindowPasswordInputRange = value;
                    this.RaisePropertyChanged("WindowPasswordInputRange");
                }
            }
        }
        /// <summary>
        /// 入力値
        /// </summary>
        private string _PasswordBoxText = "";
        public string PasswordBoxText
        {
            get
            {
                return _PasswordBoxText;
            }

            set
            {
                // The text is replaced and announced only when it differs, so clearing an already
                // empty box raises nothing.
                if (_PasswordBoxText != value)
                {
                    _PasswordBoxText = value;
                    this.RaisePropertyChanged("PasswordBoxText");
                }
            }
        }
        /// <summary>
        /// 書き込みボタンの使用可または使用不可
        /// </summary>
        private bool _WritingEnabled = true;
        public bool WritingEnabled
        {
            get { return _WritingEnabled; }
            // Starts true; the write handler sets it false while working and back to true on
            // cancel, invalid input or failure.
            set { this.SetProperty(ref _WritingEnabled, value); }
        }
        /// <summary>
        /// ビューをCloseするためのフラグ
        /// </summary>
        private bool _CloseWindow;
        public bool CloseWindow
        {
            get { return _CloseWindow; }
            set { this.SetProperty(ref _CloseWindow, value); }
        }

        #endregion

        #region Command

        /// <summary>
        /// パスワード書込みボタンコマンド
        /// </summary>
        private DelegateCommand _PasswordWriteCommand;
        public ICommand PasswordWriteCommand
        {
            get
            {
                if (this._PasswordWriteCommand == null)
                {
                    // No can-execute predicate; repeated clicks are kept out inside
                    // ClickPasswordWriteBtn instead.
                    this._PasswordWriteCommand = new DelegateCommand(ClickPasswordWriteBtn);
                }
                return this._PasswordWriteCommand;
            }
        }

        /// <summary>
        /// キャンセルボタンコマンド
        /// </summary>
        private DelegateCommand _PasswordCancelCommand;
        public ICommand PasswordCancelCommand
        {
            get
            {
                if (this._PasswordCancelCommand == null)
                {
                    // Cancel only closes the dialog; nothing is sent to the device.
                    this._PasswordCancelCommand = new DelegateCommand(ClickCancelBtn);
                }
                return this._PasswordCancelCommand;
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        ///  コンストラクタ
        /// </summary>
        /// <param name="container">Unity Container</param>
        public SetPasswordWindowViewModel(IUnityContainer container)
        {
            _Container = container;

            _EventAggregator = container.Resolve<IEventAggregator>();
            _ResourceService = container.Resolve<IResourceService>();
            _ComponentService = container.Resolve<IComponentService>();
            // Resolved once here; the application title service supplies the caption of every
            // message box below.
            _ApplicationInfoService = container.Resolve<IApplicationInfoService>();

            // 初期ディスプレイ情報記録
            // ウィンドウタイトル
            WindowTitle = _ResourceService.GetResourceString(_ResxName, "PASSWORD_WINDOW_TITLE_ASMX");
        }

        #endregion

        #region Method

        /// <summary>
        /// 初回描画時
        /// </summary>
        private void Loaded()
        {
            // A new model is built for the current ComponentId each time the id is set.
            this._SetPasswordWindowModel = new SetPasswordWindowModel(_Container, this.ComponentId);
            // SetPasswordInputRange returns the hint text and also sets the maximum input length
            // as a side effect.
            this.WindowPasswordInputRange = this.SetPasswordInputRange();
        }

        #region Button Events

        /// <summary>
        ///  パスワード書込みボタンクリック時処理
        /// </summary>
        private void ClickPasswordWriteBtn()
        {
            if (!_Operate_PasswordWrite)
            {
                // The first click takes this branch and blocks later clicks until the flag is
                // cleared again.
                _Operate_PasswordWrite = true;
                WritingEnabled = false;
            }
            else
            {
                return;
            }
            int PasswordValue = 0;
            WritingEnabled = false;
            string Title = string.Empty;

            // 確認ダイアログ表示
            string ConfirmationMessage = _ResourceService.GetResourceString(_ResxName, "MSG_CONFIRMATION_ASMX_PASSWORD_SETTING");
            Title = _ApplicationInfoService.GetApplicationTitle();
            // The Windows Forms message box blocks until answered; No restores the flag and the
            // button and sends nothing.
            DialogResult result = MessageBox.Show(ConfirmationMessage, Title, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
            if (DialogResult.No == result)
            {
                _Operate_PasswordWrite = false;
                WritingEnabled = true;
                return;
            }

            //入力チェック
            if (!this.CheckPasswordNormality())
            {
                // CheckPasswordNormality has already shown the warning and cleared the text; only
                // the flag and the button are restored here.
                _Operate_PasswordWrite = false;
                WritingEnabled = true;
                return;
            }

            //16進数で入力された値を10進数の値に変換
            if (!int.TryParse(PasswordBoxText, NumberStyles.HexNumber, null, out PasswordValue))
            {
                // Text can pass the decimal check yet fail here, e.g. "+5": the default int parse
                // accepts the sign, NumberStyles.HexNumber does not.
                string OverRangeErrorMessage = _ResourceService.GetResourceString(_ResxName, "WARNING_OVER_SETTING_RANGE");
                Title = _ApplicationInfoService.GetApplicationTitle();
                MessageBox.Show(OverRangeErrorMessage, Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                // Clears the input text.
                this.ResetPasswordBox();
                return;
            }

            // パスワード設定要求
            bool ret = this._SetPasswordWindowModel.SetServoPackPassword(PasswordValue);
            // PasswordValue holds the hexadecimal reading of the text, so "1234" is sent as 4660.
            // The result check runs only if the set request returned true, so ret ends true only
            // when both calls succeed.
            if (ret)
            {
                // パスワード設定結果確認要求
                ret = this._SetPasswordWindowModel.GetServoPackPasswordSettingResult();
            }

            // パスワード設定完了
            if (ret)
            {
                // メッセージボックス表示
                string SuccessMessage = _ResourceService.GetResourceString(_ResxName, "SUCCESS_ASMX_PASSWORD_SETTING");
                Title = _ApplicationInfoService.GetApplicationTitle();
                MessageBox.Show(SuccessMessage, Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                // ウィンドウクローズ
                this.ClosePasswordWindow();
            }
            // パスワード設定失敗
            else
            {
                // メッセージボックス表示
                string SetFailureMessage = _ResourceService.GetResourceString(_ResxName, "WARNING_PASSWORD_SET_FAILURE");
                Title = _ApplicationInfoService.GetApplicationTitle();
                MessageBox.Show(SetFailureMessage, Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                // 書込みボタン使用可かつ、入力値クリア
                this.InitWindowState();
            }
            // Cleared after both success and failure, so another write can start.
            _Operate_PasswordWrite = false;
        }

        /// <summary>
        /// キャンセルボタンクリック時処理
        /// </summary>
        private void ClickCancelBtn()
        {
            //ウィンドウクローズ
            this.ClosePasswordWindow();
        }

        #endregion
        #region common
        /// <summary>
        /// テキストボックスに入力されている文字の全消去
        /// </summary>
        private void ResetPasswordBox()
        {
            // Assigning through the property raises PropertyChanged if the text was not already
            // empty.
            PasswordBoxText = "";
        }

        #endregion

        #region INPUT_PASSWORD_WINDOW
        /// <summary>
        /// パスワード入力範囲部描画内容の変更
        /// </summary>
        private string SetPasswordInputRange()
        {
            string passwordInputRange = _ResourceService.GetResourceString(_ResxName, PASSWORD_RANGE_OTHER_LEVEL);
            // Side effect relied on by CheckPasswordNormality: the length limit becomes 4 only
            // once this has run.
            this._PasswordBoxMaxLength = PASSWORD_BOX_TEXT_MAX_LENGTH_DECIMAL;
            return passwordInputRange;
        }

        /// <summary>
        /// パスワードの入力チェック
        /// </summary>
        private bool CheckPasswordNormality()
        {
            bool ret = false;

            // All three must hold: length within the limit, value in range, and text not empty. ""
            // fails the last test even though the range check accepts it, "12345" fails the
            // length, "0" fails the range.
            if ((this._PasswordBoxMaxLength >= PasswordBoxText.Length)
                                && (this.CheckSettingPasswordRange()) && (!string.IsNullOrEmpty(PasswordBoxText)))
            {
                //入力項目群がすべてエラーなし
                ret = true;
            }
            if (!ret)
            {
                // Any failed check shows the same out-of-range warning and clears the box.
                string OverRangeErrorMessage = _ResourceService.GetResourceString(_ResxName, "WARNING_OVER_SETTING_RANGE");
                string Title = _ApplicationInfoService.GetApplicationTitle();
                MessageBox.Show(OverRangeErrorMessage, Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                this.ResetPasswordBox();
            }
            return ret;
        }

        /// <summary>
        /// 設定パスワード範囲チェック
        /// </summary>
        private bool CheckSettingPasswordRange()
        {
            int SettingPassword = 0;
            bool ret = false;

            // Empty text is accepted here; CheckPasswordNormality rejects it through its own
            // non-empty test.
            if (string.IsNullOrEmpty(PasswordBoxText))
            {
                //未入力は無条件で許容
                return true;

            }
            else if (!int.TryParse(PasswordBoxText, out SettingPassword))
            {
                //数値以外は不許容
                return false;
            }
            else
            {
                //入力範囲チェック
                if ((PASSWORD_INPUT_MIN_RANGE <= SettingPassword) && (SettingPassword <= PASSWORD_INPUT_MAX_RANGE))
                {
                    // The uint bounds and the int value are compared as long, so "-5" parses to -5
                    // and fails, while "9999" passes and "10000" fails.
                    ret = true;
                }

                else
                {
                    ret = false;
                }
            }
            return ret;
        }
        /// <summary>
        /// 書込みボタンの使用可かつ、パスワード書込みボタンがクリックされていない状態にする
        /// </summary>
        private void InitWindowState()
        {
            // テキストボックスに入力されている文字の全消去
            this.PasswordBoxText = "";

            // 書込みボタン使用可能にする
            this.WritingEnabled = true;
        }
        #endregion

        #region ビュー制御

        /// <summary>
        /// パスワード設定画面を閉じる
        /// </summary>
        private void ClosePasswordWindow()
        {
            // Raises the close flag through SetProperty.
            CloseWindow = true;
        }

        #endregion

        /// <summary>
        /// Only marks the object as disposed; nothing is released and the disposing argument is not
        /// used.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (this._disposed)
            {
                return;
            }
            // Set on the first call, so later calls from Dispose or the finalizer return early.
            _disposed = true;
        }



        /// <summary>
        /// Use C# destructor syntax for finalization code.
        /// This destructor will run only if the Dispose method 
        /// does not get called.
        /// It gives your base class the opportunity to finalize.
        /// Do not provide destructors in types derived from this class.
        /// </summary>
        ~SetPasswordWindowViewModel()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }


        /// <summary>
        /// Implement IDisposable.
        /// Do not make this method virtual.
        /// A derived class should not be able to override this method.
        /// </summary>
        public void Dispose()
        {

            Dispose(true);
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SuppressFinalize to
            // take this object off the finalization queue
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }
        #region SafetyParameterManager設計書　付録「アクセス可能回数のメモリクリア不備」

        /// <summary>
        /// Shared by both Dispose paths to make every call after the first a no-op.
        /// </summary>
        private bool _disposed = false;

        #endregion

        #endregion
    }
}
