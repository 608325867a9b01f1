/*
 * Backs a dialog in which the user types a numeric password and writes it to the servo through
 * InputPasswordWindowModel. Setting ComponentId runs Loaded, which builds the model and the range
 * text and sets the allowed length. Until that happens the model is null and the length limit is
 * 0, so ComponentId must be set before the write command is used. PasswordWriteCommand runs
 * ClickPasswordWriteBtn, which checks PasswordBoxText as a decimal number from 1 to 9999 of at
 * most four characters, parses it again as hexadecimal, and sends that value to the model. On
 * success it sets _OKFlag and raises CloseWindow so the caller can close the view and read
 * GetOKFlag; on any failure it shows a warning and clears the box.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SafetyRelated.Interfaces;
using NorroBex.Modules.SafetyRelated.Models;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Input;

namespace NorroBex.Modules.SafetyRelated.ViewModels
{
    internal class InputPasswordWindowViewModel : BindableBase, IInputPasswordWindowViewModel
    {
        /// <summary>
        /// Model
        /// </summary>
        private InputPasswordWindowModel _SetPasswordWindowModel;

        private readonly IUnityContainer _Container;
        private readonly IEventAggregator _EventAggregator;
        private readonly IResourceService _ResourceService;
        private readonly IComponentService _ComponentService;
        private readonly IApplicationInfoService _ApplicationInfoService;

        #region Constant
        /// <summary>
        /// Inclusive bounds that CheckSettingPasswordRange applies to the text read as a decimal
        /// integer.
        /// </summary>
        private readonly uint PASSWORD_INPUT_MIN_RANGE = 1;                         // 設定範囲（最小値）
        private readonly uint PASSWORD_INPUT_MAX_RANGE = 9999; 　                   // 設定範囲（最大値）
        /// <summary>
        /// Copied into _PasswordBoxMaxLength by SetPasswordInputRange; text longer than this fails
        /// CheckPasswordNormality before the range is looked at.
        /// </summary>
        private readonly int PASSWORD_BOX_TEXT_MAX_LENGTH_DECIMAL = 4;              // 入力個数制限（10進数）４文字以下

        private readonly string _ResxName = "NorroBex.Modules.SafetyRelated.Properties.Resources";
        #endregion

        #region Define
        // パスワード入力範囲
        private readonly string PASSWORD_RANGE_OTHER_LEVEL = "PASSWORD_RANGE_OTHER_LEVEL";
        #endregion

        #region "操作中フラグ"  
        /// <summary>
        /// Set to true only after the servo accepts the password and never cleared afterwards;
        /// GetOKFlag hands it to the caller.
        /// </summary>
        private bool _OKFlag;               // OKボタンOFF時のみON
        /// <summary>
        /// Re-entry guard for ClickPasswordWriteBtn: while it is true, further clicks return at
        /// once.
        /// </summary>
        private bool _Operate_PasswordWrite;   // 書き込みクリック中
        #endregion

        #region "値保持"
        /// <summary>
        /// パスワードボックス最大長
        /// </summary>
        private int _PasswordBoxMaxLength;
        #endregion

        #region "プロパティ"
        /// <summary>
        /// ウィンドウタイトル 
        /// </summary>
        private string _WindowTitle;

        /// <summary>
        /// ウィンドウパスワードテキスト用
        /// </summary>
        private string _WindowPasswordInputRange = "";

        /// <summary>
        /// パスワード入力テキストボックス用
        /// </summary>
        private string _PasswordBoxText = "";

        /// <summary>
        /// 書き込みボタン（書き込み操作禁止）
        /// </summary>
        private bool _WritingEnabled = true;

        /// <summary>
        /// コンポーネントID
        /// </summary>
        private uint _ComponentId;

        /// <summary>
        /// 画面を閉じるように要求する
        /// </summary>
        private bool _CloseWindow;
        #endregion

        #region "コマンド"
        /// <summary>
        /// パスワード書き込み 
        /// </summary>
        private DelegateCommand _PasswordWriteCommand;
        #endregion

        /// <summary>
        /// Lets setters pass the property name explicitly; with no argument, CallerMemberName
        /// supplies the name of the calling member.
        /// </summary>
        public void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            this.OnPropertyChanged(propertyName);
        }

        #region PropertyBindings
        /// <summary>
        /// ウィンドウタイトル
        /// </summary>
        public string WindowTitle
        {
            get
            {
                return this._WindowTitle;
            }

            set
            {
                this.SetProperty(ref this._WindowTitle, value);
            }
        }

        /// <summary>
        /// コンポーネントID
        /// </summary>
        public uint ComponentId
        {
            get
            {
                return _ComponentId;
            }
            // Every assignment, even of the same value, reloads: Loaded replaces the model and
            // resets the range text and the length limit.
            set
            {
                _ComponentId = value;
                Loaded();
                return;
            }
        }

        /// <summary>
        /// ウィンドウパスワードテキスト用
        /// </summary>
        public string WindowPasswordInputRange
        {
            get
            {
                return _WindowPasswordInputRange;
            }

            set
            {
                // Raises change notification only when the text actually differs, so repeated
                // equal values do not refresh the view.
                if (_WindowPasswordInputRange != value)
                {
                    _WindowPasswordInputRange = value;
                    RaisePropertyChanged("WindowPasswordInputRange");
                }
            }
        }

        /// <summary>
        /// パスワード入力テキストボックス用
        /// </summary>
        public string PasswordBoxText
        {
            get
            {
                return _PasswordBoxText;
            }

            set
            {
                if (_PasswordBoxText != value)
                {
                    _PasswordBoxText = value;
                    RaisePropertyChanged("PasswordBoxText");
                }
            }
        }

        /// <summary>
        /// 書込みボタン（変更禁止ならFalse）
        /// </summary>
        public bool WritingEnabled
        {
            get { return _WritingEnabled; }
            set
            {
                this.SetProperty(ref this._WritingEnabled, value);
            }
        }

        /// <summary>
        /// ウィンドウを閉じるフラグ
        /// </summary>
        public bool CloseWindow
        {
            get
            {
                return this._CloseWindow;
            }

            set
            {
                this.SetProperty(ref this._CloseWindow, value);
            }
        }

        #endregion

        #region Command
        public ICommand PasswordWriteCommand
        {
            get
            {
                // The command is created on first read and cached, so every binding gets the same
                // instance.
                if (this._PasswordWriteCommand == null)
                {
                    this._PasswordWriteCommand = new DelegateCommand(this.ClickPasswordWriteBtn);
                }

                return this._PasswordWriteCommand;
            }
        }
        #endregion

        #region Dispose
        private bool _disposed = false;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container"></param>
        public InputPasswordWindowViewModel(IUnityContainer container)
        {
            // Services are resolved here and the title is filled at once, while everything that
            // depends on the component waits for ComponentId.
            this._Container = container;
            this._EventAggregator = container.Resolve<IEventAggregator>();
            this._ResourceService = container.Resolve<IResourceService>();
            this._ComponentService = container.Resolve<IComponentService>();
            this._ApplicationInfoService = container.Resolve<IApplicationInfoService>();

            // ウィンドウの表示情報を埋める
            // リソースよりウィンドウタイトルを取得し表示する
            WindowTitle = _ResourceService.GetResourceString(_ResxName, "TITLE_OF_INPUT_PASSWORD");
        }

        /// <summary>
        /// コンポーネントIDをもとに情報を読み込む
        /// </summary>
        private void Loaded()
        {
            // サーボから情報を取る前に初期化
            _SetPasswordWindowModel = new InputPasswordWindowModel(_Container, ComponentId);

            // パスワード設定範囲
            WindowPasswordInputRange = SetPasswordInputRange();
        }

        /// パスワード書込
        private void ClickPasswordWriteBtn()
        {
            // パスワード書込み実行フラグを変更
            if (!_Operate_PasswordWrite)
            {
                // The guard is set before any check, so a click during the message box or the
                // servo call returns immediately; each exit path below clears it again.
                _Operate_PasswordWrite = true;

                // 書込みボタンを使えないようにする。
                WritingEnabled = false;
            }

            // パスワード書込み中は実行しない
            else { return; }

            // Receives the hexadecimal reading of the text. For example, "1234" passed the 1 to
            // 9999 check as decimal 1234, but here it becomes 0x1234, which is 4660.
            int ReadNum = 0;

            // 書込みボタンを使えないようにする。
            WritingEnabled = false;

            // エラーメッセージ格納変数
            string ErrorMessage = string.Empty;
            string ErrorTitle = string.Empty;

            // 項目毎に値の正当性検査を実施し、有効な値ならエラーが発生しない
            // 表示値の正常性検査
            if (!CheckPasswordNormality())
            {
                // パスワード書込み終了
                _Operate_PasswordWrite = false;

                // 書込みボタンを使えるようにする。
                WritingEnabled = true;

                // CheckPasswordNormality has already shown its warning and cleared the box, so
                // this path only restores the button.
                return;
            }

            // テキストボックスの入力文字列から整数型に変換
            // 16進数で解析し、変数に格納
            if (!int.TryParse(PasswordBoxText, NumberStyles.HexNumber, null, out ReadNum))
            {
                // NumberStyles.HexNumber allows surrounding white space but no sign, so an entry
                // such as "+12", which the decimal check accepted, ends up here.
                ErrorMessage = _ResourceService.GetResourceString(_ResxName, "WARNING_OVER_SETTING_RANGE");
                ErrorTitle = _ApplicationInfoService.GetApplicationTitle();
                System.Windows.Forms.MessageBox.Show(
                    ErrorMessage,
                    ErrorTitle,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);

                // パスワードBoxの表示初期化
                ResetPasswordBox();

                // パスワード書込み終了
                _Operate_PasswordWrite = false;
                // Re-enables writing so the user can enter the value again.
                WritingEnabled = true;
                return;
            }

            // The setting result is queried only if the write call itself reports success; a false
            // from either call leads to the failure branch.
            bool resultFlag = _SetPasswordWindowModel.SetServoPackPassword(ReadNum);
            if (resultFlag)
            {
                resultFlag = _SetPasswordWindowModel.GetServoPackPasswordSettingResult();
            }

            if (resultFlag)
            {
                // WritingEnabled is left false on success because the window is being closed.
                _OKFlag = true;

                // ウィンドウを閉じる
                ClosePasswordWindow();
            }
            else
            {
                // 設定に失敗したので失敗時のメッセージを出力する
                ErrorMessage = _ResourceService.GetResourceString(_ResxName, "POSITION_RESET_ASMX_FAILED");
                // After the warning, InitWindowState clears the box and re-enables the button for
                // another attempt.
                ErrorTitle = _ApplicationInfoService.GetApplicationTitle();
                System.Windows.Forms.MessageBox.Show(
                    ErrorMessage,
                    ErrorTitle,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);

                // 書込後は「操作可能」状態に戻す
                InitWindowState();
            }
            // パスワード書込み終了
            _Operate_PasswordWrite = false;
        }

        /// '閉じるボタン
        private void ClickCancelBtn()
        {
            ClosePasswordWindow();
        }

        /// パスワードBoxの初期化
        private void ResetPasswordBox()
        {
            // Goes through the property, so change notification empties the bound box.
            PasswordBoxText = "";
        }

        /// パスワード入力可能範囲
        private string SetPasswordInputRange()
        {
            // The range text comes from resources, while the length limit is fixed at four
            // characters whatever that text says.
            string WindowPasswordInputRange = _ResourceService.GetResourceString(_ResxName,PASSWORD_RANGE_OTHER_LEVEL);

            // 入力可能な文字列の最大長
            _PasswordBoxMaxLength = PASSWORD_BOX_TEXT_MAX_LENGTH_DECIMAL;

            return WindowPasswordInputRange;
        }

        /// <summary>
        /// 設定したパスワードのチェックを行う。
        /// 設定した値が正しい場合、TrueチェックNGの場合、False戻り値を返す。
        /// </summary>
        /// <returns>bool型</returns>
        private bool CheckPasswordNormality()
        {
            // All three conditions must hold: length within _PasswordBoxMaxLength, range check
            // passed, and text not empty. Empty text passes the range check but fails the last
            // test; "10000" fails on length, and the && stops before the range is checked.
            bool _ret = false;

            //4文字以内で各パラメータに対し設定範囲内
            if ((_PasswordBoxMaxLength >= PasswordBoxText.Length)
                && (CheckSettingPasswordRange())
                && (!string.IsNullOrEmpty(PasswordBoxText))
                )
            {
                _ret = true;
            }

            // エラーの場合のみメッセージを出力する
            if (_ret == false)
            {
                // 設定範囲外である旨のメッセージを出力する
                string Mess = _ResourceService.GetResourceString(_ResxName, "WARNING_OVER_SETTING_RANGE");

                // Every failure shows the same out-of-range warning and empties the box, so the
                // caller only has to restore its own flags.
                string Title = _ApplicationInfoService.GetApplicationTitle();
                System.Windows.Forms.MessageBox.Show(
                    Mess,
                    Title,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);

                // パスワードBoxの表示初期化
                ResetPasswordBox();
            }

            return _ret;
        }

        /// <summary>
        /// 設定したパスワードの設定範囲のチェックを行う。
        /// 設定した値が正しい場合、TrueチェックNGの場合、False戻り値を返す。
        /// </summary>
        /// <returns>bool型</returns>
        private bool CheckSettingPasswordRange()
        {
            int _value = 0;

            bool _ret = false;

            if (string.IsNullOrEmpty(PasswordBoxText))
            {
                // Empty text counts as in range here; CheckPasswordNormality rejects it
                // separately.
                return true;
            }

            // A plain decimal parse, which accepts surrounding white space and a leading sign:
            // "-5" parses but fails the lower bound, and "12a" does not parse at all.
            if (false == int.TryParse(PasswordBoxText, out _value))
            {
                return false; ;
            }

            // 設定しようとする値が設定範囲内か、
            // 設定可能な値を求め、比較する
            if ((PASSWORD_INPUT_MIN_RANGE <= _value)
                && (_value <= PASSWORD_INPUT_MAX_RANGE))
            {
                _ret = true;
            }
            else
            {
                _ret = false;
            }

            return _ret;
        }

        /// <summary>
        /// 呼出元での設定/取消判定
        /// OK->true && データ操作あり
        /// Other->False
        /// </summary>
        public bool GetOKFlag()
        {
            // True only if a write in this dialog succeeded; a dialog closed any other way leaves
            // it false.
            return _OKFlag;
        }

        /// 書込み後は「操作可能」状態とする。
        /// パスワード入力Boxは初期化する
        private void InitWindowState()
        {
            PasswordBoxText = "";

            WritingEnabled = true;          // ボタンを使えるようする
        }

        /// <summary>
        /// Raises CloseWindow through SetProperty, which notifies only on a change, so once it is
        /// true a second request raises nothing.
        /// </summary>
        private void ClosePasswordWindow()
        {
            //ウィンドウの閉じるフラグを呼び出し元に発行する
            this.CloseWindow = true;
        }

        protected virtual void Dispose(bool disposing)
        {
            // The body runs once; after that the method only records that disposal has happened.
            if (this._disposed) return;
            this._disposed = true;
        }

        /// <summary>
        /// Runs Dispose(false) when the object is collected without Dispose having been called.
        /// </summary>
        ~InputPasswordWindowViewModel()
        {
            // ファイナライザからも呼ばれるようにする
            this.Dispose(false);
        }

        public void Dispose()
        {
            // GCでDisposeを呼び出さなくて良いようにする
            this.Dispose(true);
            // Disposal has already run, so the finalizer is skipped.
            GC.SuppressFinalize(this);
        }
    }
}
