/*
 * Backs a modal dialog that asks for a safety encoder's input password and accepts it only as a
 * number from 1 to 65535 written in at most five characters. The MainWindow value chooses which
 * resource label the dialog shows. The title is loaded once in the constructor from the resource
 * service, which is resolved from the Unity container. The OK command validates the text, and on
 * bad input it warns and clears the box. On success it records that OK was accepted and raises
 * CloseWindow, and the outcome is then read through GetInputPasswordOKButtonClicked and
 * PasswordBoxText.
 */
using System;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SafetyRelated.Interfaces;
using NorroBex.Modules.SafetyRelated.Models.EditParameterModels;
using NorroBex.Modules.SafetyRelated.Models;
using System.Windows.Input;
using C1.WPF.DataGrid;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;
using System.ComponentModel;
using System.Windows;
using NorroBex.Functions.Jaltavia;
using System.Runtime.CompilerServices;
using System.Windows.Threading;
using System.Windows.Media.TextFormatting;
using System.Windows.Forms;
using NorroBex.Modules.SafetyRelated.Views;


namespace NorroBex.Modules.SafetyRelated.ViewModels
{
    /* インジェクション方法 === ここから */

    using static NorroBex.Modules.SafetyRelated.Views.EncoderInputPasswordWindow;

    /// <summary>
    /// Setters that use BindableBase.SetProperty raise PropertyChanged only when the value actually
    /// changes; the hand-written setters below compare first to get the same effect.
    /// </summary>
    public class EncoderInputPasswordWindowViewModel : BindableBase, INotifyPropertyChanged, IEncoderInputPasswordWindowViewModel
    {

        /* インジェクション方法 === ここまで */
        #region // ファイルス範囲内共通要素

        #region // 定数

        #endregion

        #region // 列挙型

        public enum MainWindows : int
        {
            /// <summary>
            /// MainWindow stores these as uint, so SetPassword is 0, EditParameter 1 and
            /// AsmxEditParameter 2, and the MainWindow setter switches on the same casts.
            /// </summary>
            SetPassword         // 安全エンコーダの入力パスワードを設定するウィンドウ
            , EditParameter     // パラメータウィンドウ
            , AsmxEditParameter // セーフティーストレージ管理ユーティリティー「設定値取得」内で使用する際
        }

        #endregion

        #region // 構造体

        #endregion

        #region // クラス

        #endregion

        #region // 定数

        #endregion

        #region // プロパティ，フィールド

        #region // インジェクション：プロパティ，フィールド

        /* Unityコンテナーサービス等 */
        IUnityContainer _Container;

        /* Prism::PubSubEvents::IEventAggregatorインターフェイス */
        IEventAggregator _EventAggregator;

        /* NorroBex.Infrastructure.Interfaces::IResourceService */
        IResourceService _ResourceService;

        /* NorroBex.Infrastructure.Interfaces::IComponentService */
        IComponentService _ComponentService;

        /* NorroBex.Infrastructure.Interfaces::IApplicationInfoService */
        IApplicationInfoService _ApplicationInfoService;

        /* インジェクション方法 === ここまで */

        #endregion

        #region // プロパティドリブンビュー方式：プロパティ，フィールド

        /* ユーザー定数 */

        const int _PasswordBoxMaxLength = 5;
        /// <summary>
        /// Bounds for the parsed value. With the five-character limit, "70000" passes the length
        /// test but fails here because 70000 exceeds 65535, and "0" fails the lower bound.
        /// </summary>
        private const uint PASSWORD_MIN_RANGE = 0x00000001;
        private const uint PASSWORD_MAX_RANGE = 0x0000FFFF;

        /* ユーザー変数 */

        private bool _OKButtonClickedFlag = false;

        /* プロパティストレージ領域：プロパティ実体 */

        string _PasswordBoxTmpText = String.Empty;

        string _WindowTitle;
        string _Label;
        readonly string resxName = "NorroBex.Modules.SafetyRelated.Properties.Resources";
        uint _ComponentId;
        /// <summary>
        /// Holds one of the MainWindows values as a uint; its setter picks the label text.
        /// </summary>
        uint _MainWindow;
        string _WindowPasswordInputRange = "";
        string _PasswordBoxText = "";
        bool _OkBtnEnabled = true;
        bool _CloseWindow;
        DelegateCommand _OkCommand;
        #endregion
        #region // 共通処理：プロパティ，フィールド

        /// <summary>
        /// RaisePropertyChanged
        /// </summary>
        /// <param name="propertyName"></param>
        public void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The CallerMemberName default makes a call with no argument report the calling
            // member's name, although the setters here pass names explicitly.
            base.OnPropertyChanged(propertyName);
        }
        #endregion

        #region // Dispose用：プロパティ，フィールド

        /// <summary>重複呼び出しを検知するフィールド</summary>
        bool _disposed;

        #endregion

        #endregion

        #region // プロパティ

        #region // プロパティストレージ領域：中間層方式プロパティ位置

        #endregion

        #region // プロパティドリブンビュー方式プロパティ群

        public string WindowTitle
        {
            set
            {
                SetProperty(ref this._WindowTitle, value);
            }
            get
            {
                return (this._WindowTitle);
            }
        }

        public string Label
        {
            set
            {
                SetProperty(ref this._Label, value);
            }
            get
            {
                return (this._Label);
            }
        }

        public uint ComponentId
        {
            get
            {
                return (this._ComponentId);
            }
            set
            {
                this._ComponentId = value;
                Loaded();
            }
        }

        public uint MainWindow
        {
            get
            {
                return (this._MainWindow);
            }
            set
            {
                SetProperty(ref this._MainWindow, value);
                // SetProperty runs first, so the getter read by the switch already returns the new
                // value; any value other than 0, 1 or 2 leaves Label as it was.
                switch (this.MainWindow)
                {
                    case (uint)MainWindows.SetPassword: // 安全エンコーダの入力パスワードを設定するウィンドウ
                        this.Label = _ResourceService.GetResourceString(resxName, "PASSWORD_INPUT_LABEL");
                        break;
                    case (uint)MainWindows.EditParameter:// パラメータウィンドウ
                        this.Label = _ResourceService.GetResourceString(resxName, "PASSWORD_INPUT_LABEL_PARAMETER");
                        break;
                    case (uint)MainWindows.AsmxEditParameter:// セーフティーストレージ管理ユーティリティー「設定値取得」内で使用する際
                        this.Label = _ResourceService.GetResourceString(resxName, "PASSWORD_INPUT_LABEL_ASMX_PARAMETER");
                        break;
                }
            }
        }
        public string WindowPasswordInputRange // 許容設定範囲の表示
        {
            set
            {
                // Comparing first means writing the same text again raises no notification.
                if (this._WindowPasswordInputRange != value)
                {
                    this._WindowPasswordInputRange = value;
                    this.RaisePropertyChanged("WindowPasswordInputRange");
                }
            }
            get
            {
                return this._WindowPasswordInputRange;
            }
        }
        public string PasswordBoxText // パスワードボックスのテキスト
        {
            get
            {
                return this._PasswordBoxText;
            }
            set
            {
                if (this._PasswordBoxText != value)
                {
                    this._PasswordBoxText = value;
                    this.RaisePropertyChanged("PasswordBoxText");
                }
            }
        }

        public bool OkBtnEnabled // OKボタンの有効状態
        {
            set
            {
                SetProperty(ref this._OkBtnEnabled, value);
            }
            get
            {
                return (this._OkBtnEnabled);
            }
        }

        public bool CloseWindow
        {
            get
            {
                return (this._CloseWindow);
            }
            set
            {
                SetProperty(ref this._CloseWindow, value);
            }
        }

        #endregion

        #region // プロパティドリブンビュー方式ICommandプロパティ群

        public ICommand OkCommand
        {
            get
            {
                // The command is built on first read and cached, so every reader gets the same
                // instance. It has no can-execute check, so OkBtnEnabled is the separate flag
                // toggled around validation.
                return _OkCommand
                    ?? (_OkCommand = new DelegateCommand(ClickOkBtn));
            }
        }
        #endregion
        #endregion

        #region // 生成と開放

        #region // インジェクション

        /* インジェクション方法 === ここから */
        public EncoderInputPasswordWindowViewModel(IUnityContainer container)
        {
            // The resource lookups in the constructor, in the MainWindow setter and in the OK
            // handler all rely on IResourceService and IApplicationInfoService being registered
            // before construction.
            _Container = container;

            /* Prism::PubSubEvents::IEventAggregatorインターフェイスの解決【非ジェネリック版】 */
            _EventAggregator = _Container.Resolve<IEventAggregator>();

            /* NorroBex.Infrastructure.Interfaces::IResourceServiceの解決（通常はViewModelに必ずひもづいているはず） */
            _ResourceService = _Container.Resolve<IResourceService>();

            /* NorroBex.Infrastructure.Interfaces::IComponentServiceの解決（通常はViewModelに必ずひもづいているはず） */
            _ComponentService = _Container.Resolve<IComponentService>();

            /* NorroBex.Infrastructure.Interfaces::IApplicationInfoServiceの解決（アプリケーション情報に必ずひもづいているはず） */
            _ApplicationInfoService = _Container.Resolve<IApplicationInfoService>();

            WindowTitle = _ResourceService.GetResourceString(resxName, "PASSWORD_INPUT_WINDOW_TITLE_SAFETYENCODER");
        }
        #endregion

        #endregion

        #region // 処理系メソッド

        #region // 初期処理

        private void Loaded()
        {

        }

        private void ClickOkBtn() // OKボタン押下
        {
            // OK is switched off before validation, and any warning box it shows, begins. Each
            // failure path turns it back on, but the success path leaves it off as the window
            // closes.
            OkBtnEnabled = false;
            if (string.IsNullOrEmpty(PasswordBoxText))  // パスワードが未入力だったら終了する
            {
                OkBtnEnabled = true;
                // An empty entry shows no warning and does not close the window; the box is simply
                // set to an empty string.
                ResetPasswordBox();
                return;
            }
            else if (!CheckPasswordNormality())  // チェックエラー
            {
                OkBtnEnabled = true;
                return;
            }
            // The flag is set only after validation passes, so it never reports true for a
            // rejected entry.
            _OKButtonClickedFlag = true;
            ClosePasswordWindow();
        }
        /// <summary>
        /// Public entry point that copies the current PasswordBoxText into _PasswordBoxTmpText and
        /// does nothing else.
        /// </summary>
        public void ChangedPasswordBoxText()
        {
            CopyPasswordBoxTemporary();
        }

        private bool CheckPasswordNormality()
        {
            bool result = false;

            // All three tests must hold: at most five characters, a value from 1 to 65535, and not
            // empty. Length is tested first, so "123456" fails without parsing, while "00042" has
            // five characters, parses to 42 and passes.
            if( _PasswordBoxMaxLength >= PasswordBoxText.Length && CheckSettingPasswordRange() && !string.IsNullOrEmpty(PasswordBoxText))
            {
                result = true;
            }

            if (!result)
            {
                // Every failure shows the same range warning and clears the box, so the user
                // re-enters the whole value.
                string messageText = _ResourceService.GetResourceString(resxName, "WARNING_OVER_SETTING_RANGE");
                string applicationTitle = _ApplicationInfoService.GetApplicationTitle();
                System.Windows.Forms.MessageBox.Show(messageText, applicationTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

                ResetPasswordBox();
            }
            return result;
        }
        private bool CheckSettingPasswordRange()
        {
            int passwordBoxValue = 0;
            bool result = false;

            if (String.IsNullOrEmpty(PasswordBoxText))
            { // 空欄の場合は問題なし
                return (true);
            }
            // The default integer style allows surrounding spaces and a sign, so " 42" parses to
            // 42 and "-5" parses to -5, while text such as "12a" fails here.
            if (!Int32.TryParse(PasswordBoxText, out passwordBoxValue))
            {// 変換エラー（入力範囲外の数値等が入っている）
                return (false);
            }
            // Mixing int and uint promotes both sides to long, so -5 compares as less than 1
            // instead of wrapping to a large unsigned value.
            if ((PASSWORD_MIN_RANGE <= passwordBoxValue) && (passwordBoxValue <= PASSWORD_MAX_RANGE))
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return (result);
        }
        private void ResetPasswordBox()
        {
            PasswordBoxText = "";
        }
        private void CopyPasswordBoxTemporary()
        {
            _PasswordBoxTmpText = this.PasswordBoxText;
        }

        private void ClosePasswordWindow()
        {
            // This class never sets CloseWindow back to false.
            this.CloseWindow = true;
        }

        /// <summary>
        /// Returns false until an OK press passes validation; no other path in this class sets the
        /// flag.
        /// </summary>
        public bool GetInputPasswordOKButtonClicked()
        {
            return _OKButtonClickedFlag;
        }

        #endregion

        #region // Dispose()関連

        /// <summary>インスタンスがGC（ガベージコレクター）によって回収される前に実行される処理</summary>
        ~EncoderInputPasswordWindowViewModel()
        {
            // リソースを破棄する
            Dispose(false);
        }

        /// <summary>Dispose()メソッド</summary>
        /// <remarks>継承先でILogWriter準拠のクラスを使用するときは、継承先で必ずDispose()を実装すること</remarks>
        public void Dispose()
        {
            // リソースを破棄する
            Dispose(true);

            // ガベージコレクションを抑制する
            GC.SuppressFinalize(this);
        }
        /// <summary>Disposeの実施処理</summary>
        protected virtual void Dispose(bool disposing)
        {
            // disposeがtrueならばマネージ・アンマネージ双方のリソースを、falseならアンマネージリソースのみを破棄する
            if (this._disposed)
            {
                return;
            }

            // Disposal only records itself in this flag, and any later call returns at the check
            // above.
            this._disposed = true;
        }
        #endregion

        #endregion

        #endregion
    }
}
