/*
 * Collects a numeric password in a small dialog and returns it through InputPassword and
 * OKButtonClickedFlag. Text typed into the box goes through the Password setter, which keeps
 * InputPassword in step as a parsed integer. The OK command then checks that value against the
 * inclusive range 1 to 9999. It then replaces the value with the same digits read as hexadecimal,
 * so "1234" is returned as 0x1234 (4660). On success CloseWindow is raised; on empty input the box
 * is just cleared, and on out-of-range input a warning is shown and the box is cleared for another
 * try.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Forms = System.Windows.Forms;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces.ModelInterfaces;
using NorroBex.Modules.SafetyRelated.Models;
using NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces;

namespace NorroBex.Modules.SafetyRelated.ViewModels.EditParameterViewModels
{
    /// <summary>
    /// 入力パスワードウィンドウ用ViewModelクラス
    /// </summary>
    public class InputPasswordViewModel : BindableBase, IInputPasswordViewModel, IDisposable
    {
        /// <summary>
        /// 入力パスワード範囲
        /// </summary>
        private readonly Tuple<int, int> InputPasswrodRange = Tuple.Create(1, 9999);

        /// <summary>
        /// Container
        /// </summary>
        private readonly IUnityContainer _Container;

        /// <summary>
        /// EventAggregator
        /// </summary>
        private readonly IEventAggregator _EventAggregator;

        /// <summary>
        /// ResourceService
        /// </summary>
        private readonly IResourceService _ResourceService;

        /// <summary>
        /// MessageBoxService
        /// </summary>
        private readonly IMessageBoxService _MessageBoxService;

        /// <summary>
        /// ComponentService
        /// </summary>
        private readonly IComponentService _ComponentService;

        /// <summary>
        /// ApplicationInfoService
        /// </summary>
        private readonly IApplicationInfoService _ApplicationInfoService;

        /// <summary>
        /// コンポーネントID
        /// </summary>
        private readonly uint _ComponentId;

        /// <summary>
        /// 入力パスワード範囲
        /// </summary>
        private Tuple<int, int> _InputPasswrodRange;

        /// <summary>
        /// 入力パスワード（パスワード入力ボックス）文字列値
        /// </summary>
        private string _Password;

        /// <summary>
        /// 入力パスワード（パスワード入力ボックス）文字列最大長
        /// </summary>
        private int _PasswordBoxMaxLength;

        /// <summary>
        /// OKボタン有効
        /// </summary>
        private bool _OKBtnEnable = true;

        /// <summary>
        /// 閉じる
        /// </summary>
        private bool _CloseWindow;

        /// <summary>
        /// Loadedコマンド
        /// </summary>
        private DelegateCommand _LoadedCommand;

        /// <summary>
        /// Unloadedコマンド
        /// </summary>
        private DelegateCommand _UnloadedCommand;

        /// <summary>
        /// OKボタンクリックコマンド
        /// </summary>
        private DelegateCommand _OKBtnClick;

        #region プロパティ

        /// <summary>
        /// 入力パスワード
        /// </summary>
        public int InputPassword { get; private set; }

        /// <summary>
        /// OKボタンが押されたフラグ
        /// </summary>
        public bool OKButtonClickedFlag { get; private set; }

        /// <summary>
        /// 入力パスワード（パスワード入力ボックス）文字列
        /// </summary>
        public string Password
        {
            get { return _Password; }
            set
            {
                // Copies the incoming text into a new string, and both the stored value and the
                // parsing below use this copy.
                string password = new string(value.ToCharArray());
                int intPassword = 0;
                SetProperty(ref _Password, password);

                // Text that is not a whole number falls back to 0, e.g. "12a" gives 0 while "0042"
                // gives 42; since 0 is below the lower bound, OK later rejects such text as out of
                // range rather than treating it as empty.
                if (int.TryParse(password, out intPassword))
                {
                    InputPassword = intPassword;
                }
                else
                {
                    InputPassword = 0;
                }
            }
        }

        /// <summary>
        /// 入力パスワード（パスワード入力ボックス）文字列長
        /// </summary>
        public int PasswordBoxMaxLength
        {
            get { return _PasswordBoxMaxLength; }
            // Holds the number of digits in the upper bound (4 for 9999), set once in the
            // constructor through SetPasswordInputRange.
            set { SetProperty(ref _PasswordBoxMaxLength, value); }
        }

        /// <summary>
        /// OKボタン有効
        /// </summary>
        public bool OKBtnEnable
        {
            // Cleared at the start of every OK press; only ResetPasswordBox sets it back, which
            // happens on the empty and error paths but not on success.
            get { return _OKBtnEnable; }
            set { SetProperty(ref _OKBtnEnable, value); }
        }

        /// <summary>
        /// 閉じる
        /// </summary>
        public bool CloseWindow
        {
            get { return _CloseWindow; }
            // Set true only after a password has passed the range check and the hex conversion.
            set { SetProperty(ref _CloseWindow, value); }
        }

        #endregion

        #region コマンド定義

        /// <summary>
        /// Loadedコマンド
        /// </summary>
        public ICommand LoadedCommand
        {
            get
            {
                // Created on first read and cached, so every read returns the same command
                // instance; its can-execute delegate always returns true and Loaded has an empty
                // body.
                if (null == _LoadedCommand)
                {
                    _LoadedCommand = new DelegateCommand(() => Loaded(), () => CanLoaded());
                }

                return _LoadedCommand;
            }
        }

        /// <summary>
        /// Unloadedコマンド
        /// </summary>
        public ICommand UnloadedCommand
        {
            get
            {
                if (null == _UnloadedCommand)
                {
                    _UnloadedCommand = new DelegateCommand(() => Unloaded(), () => CanUnloaded());
                }

                return _UnloadedCommand;
            }
        }

        /// <summary>
        /// OKボタンクリックコマンド
        /// </summary>
        public ICommand OKBtnClick
        {
            get
            {
                if (_OKBtnClick == null)
                {
                    // Built without a can-execute delegate, so the command itself never reports
                    // being disabled and does not consult OKBtnEnable.
                    _OKBtnClick = new DelegateCommand(() => OKBtnClicked());
                }

                return _OKBtnClick;
            }
        }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">Unityコンテナ</param>
        /// <param name="componetId">コンポーネントID</param>
        public InputPasswordViewModel(IUnityContainer container, uint componetId)
        {
            _Container = container;
            _EventAggregator = _Container.Resolve<IEventAggregator>();
            _MessageBoxService = _Container.Resolve<IMessageBoxService>();
            _ResourceService = _Container.Resolve<IResourceService>();
            _ComponentService = _Container.Resolve<IComponentService>();
            _ApplicationInfoService = _Container.Resolve<IApplicationInfoService>();
            _ComponentId = componetId;

            // Runs in the constructor so the range and box length are in place before anything
            // reads PasswordBoxMaxLength; it writes the backing field directly, so no change
            // notification is raised.
            SetPasswordInputRange();
        }

        #region IDispose

        private bool _disposed = false;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Nothing is released here: disposing only records that it happened, a second call
            // returns at once, and the finalizer goes through the same path.
            if (this._disposed)
                return;

            this._disposed = true;
        }

        ~InputPasswordViewModel()
        {
            Dispose(false);
        }

        #endregion

        #region Method

        /// <summary>
        /// Loaded
        /// </summary>
        private void Loaded()
        {
        }

        /// <summary>
        /// Unloaded
        /// </summary>
        private void Unloaded()
        {
        }

        /// <summary>
        /// CanUnLoaded
        /// </summary>
        /// <returns></returns>
        private bool CanUnloaded()
        {
            return true;
        }

        /// <summary>
        /// CanLoaded
        /// </summary>
        /// <returns></returns>
        private bool CanLoaded()
        {
            return true;
        }

        /// <summary>
        /// OKボタンクリック
        /// </summary>
        private void OKBtnClicked()
        {
            OKBtnEnable = false;
            bool isError = false;

            // パスワード未入力
            if (string.IsNullOrEmpty(Password))
            {
                // Empty input is not treated as an error: the box is cleared and OK re-enabled
                // without any warning.
                ResetPasswordBox();
                return;
            }

            // 入力パスワード10進数範囲判定
            if (!CheckInputPasswrodRange(false))
            {
                // 入力範囲外
                isError = true;
            }

            // 入力パスワード10進数範囲OK
            if (!isError)
            {
                int hexPassword = 0;

                // 入力パスワード10進数→16進数変換（戻り - 変換OK：true、変換NG：false）
                if (TransNumberDecToHex(InputPassword, out hexPassword))
                {
                    // From here InputPassword holds the hex reading of the digits, e.g. 9999
                    // becomes 0x9999 = 39321, so callers receive that value, not the number typed.
                    InputPassword = hexPassword;

                    // OKボタン押下フラグ
                    OKButtonClickedFlag = true;

                    CloseWindow = true;
                }

                else
                {
                    // 入力範囲外
                    isError = true;
                }
            }

            // Reached for an out-of-range value or a failed conversion; the warning uses the
            // resource text with a single OK button and an exclamation icon, and the box is then
            // cleared.
            if (isError)
            {
                string errorMessage = _ResourceService.GetResourceString("NorroBex.Modules.SafetyRelated.Properties.Resources", "WARNING_OVER_SETTING_RANGE");
                string title = _ApplicationInfoService.GetApplicationTitle();
                _MessageBoxService.ShowMsg(errorMessage, Forms.MessageBoxButtons.OK, Forms.MessageBoxIcon.Exclamation, Forms.MessageBoxDefaultButton.Button1);

                // パスワードリセット
                ResetPasswordBox();
            }
        }

        /// <summary>
        /// 入力パスワード10進数→16進数変換
        /// </summary>
        /// <param name="decNumber">10進数値</param>
        /// <param name="hexNumber">16進数値</param>
        /// <returns>変換結果（true/false）</returns>
        private bool TransNumberDecToHex(int decNumber, out int hexNumber)
        {
            // Formats the decimal value as its digit string and parses that string as hexadecimal:
            // 10 becomes "10" and then 16. Digits 0 to 9 are all valid hex digits, and the largest
            // value allowed by the range check, 9999, becomes 39321, which fits in an int.
            string hexString = decNumber.ToString();
            hexNumber = 0;

            bool ret = int.TryParse(hexString, System.Globalization.NumberStyles.HexNumber, null, out hexNumber);

            return ret;
        }

        /// <summary>
        /// パスワードボックスをリセットする
        /// </summary>
        /// <returns>なし</returns>
        private void ResetPasswordBox()
        {
            // Assigning an empty string runs the Password setter, which already parses it to 0;
            // InputPassword is then reset explicitly as well.
            Password = "";
            InputPassword = 0;
            OKBtnEnable = true;
        }

        /// <summary>
        /// 入力可能範囲設定
        /// </summary>
        private void SetPasswordInputRange()
        {
            // 入力パスワード範囲
            _InputPasswrodRange = InputPasswrodRange;

            // 入力パスワード→最大長
            _PasswordBoxMaxLength = _InputPasswrodRange.Item2.ToString().Length;
        }

        /// <summary>
        /// 入力パスワードが範囲内か判定
        /// </summary>
        /// <param name="isEmptyOK">入力可能範囲係数値が未入力の場合、OKとする/NGとする指定（true：OK/false：NG）</param>
        private bool CheckInputPasswrodRange(bool isEmptyOK)
        {
            // The only caller passes false, so an empty or unparsed entry (InputPassword 0) is
            // checked against the bounds and fails; true would return success without looking at
            // the value.
            if (isEmptyOK)
            {
                return true;
            }

            // 範囲内
            if (InputPassword >= _InputPasswrodRange.Item1)
            {
                // Both bounds are inclusive: 1 and 9999 pass, 0 and 10000 fail.
                if (InputPassword <= _InputPasswrodRange.Item2)
                {
                    return true;
                }
            }

            // 範囲外
            return false;
        }
        #endregion
    }
}
