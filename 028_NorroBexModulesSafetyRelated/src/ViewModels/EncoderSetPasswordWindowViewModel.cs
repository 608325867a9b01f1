/*
 * Drives the safety encoder password dialog as a two-stage write: Write puts the new password into
 * the encoder's RAM, then Apply commits it with an NVS write or Reset cancels it. Initialize must
 * run first. It stores the component id, unsafe address and safe mode, creates the
 * EncoderSetPasswordWindowModel, and subscribes to its CRC setting so WriteCRC and ReadCRC follow
 * the model. Write validates the entry and gets the current encoder password from a confirmation
 * (safe mode 1) or from the input-password dialog. The button enable flags carry state between
 * stages, and InitWindowState restores the starting state.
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

    using static NorroBex.Modules.SafetyRelated.Models.EditParameterModels.WriteParameterModel;
    using static NorroBex.Modules.SafetyRelated.Views.EncoderInputPasswordWindow;
    using System.Windows.Input;

    /// <summary>
    /// Setters that use BindableBase.SetProperty raise PropertyChanged only when the value changes;
    /// the hand-written setters compare first for the same effect.
    /// </summary>
    class EncoderSetPasswordWindowViewModel : BindableBase, INotifyPropertyChanged, IEncoderSetPasswordWindowViewModel
    {


        /* インジェクション方法 === ここまで */
        #region // ファイルス範囲内共通要素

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

        /// <summary>
        /// Created in Initialize; every device call and the CRC subscription go through it, so all
        /// three command handlers assume Initialize has run.
        /// </summary>
        private EncoderSetPasswordWindowModel _Model;

        /// <summary>
        /// Used as the Owner of the input-password dialog opened from the Write handler.
        /// </summary>
        private Window _OwnerWindow;

        /* インジェクション方法 === ここまで */

        #endregion

        #region // プロパティドリブンビュー方式：プロパティ，フィールド

        /* ユーザー定数 */
        const int _PasswordBoxMaxLength = 5;    // 許容設定値範囲4hex = 65535
        /// <summary>
        /// Bounds for the parsed write value: "65535" passes, while "0" and "70000" fail even
        /// though both are within the five-character limit.
        /// </summary>
        private const uint _PASSWORD_MIN_RANGE = 0x00000001;
        private const uint _PASSWORD_MAX_RANGE = 0x0000FFFF;

        /* ユーザー変数 */

        /* プロパティストレージ領域：プロパティ実体 */
        readonly string resxName = "NorroBex.Modules.SafetyRelated.Properties.Resources";

        /// <summary>
        /// Copy of WitePasswordBoxText taken by ChangedPasswordBoxText. Write sends nothing unless
        /// the current text still equals this copy, and the copy starts empty.
        /// </summary>
        string _PasswordBoxTmpText = String.Empty;


        string _WindowTitle;
        uint _ComponentId;
        uint _UnsafeAddress;
        string _DispUnsafeAddress;
        byte _SafeMode;
        /// <summary>
        /// Current encoder password passed to the RAM write, the cancel and the NVS write. Write
        /// sets it to 0 in safe mode 1, or otherwise to the value typed in the input dialog.
        /// </summary>
        ushort _EncoderPassword = 0;
        string _WindowPasswordInputRange = "";
        string _WritePasswordBoxText = "";
        /// <summary>
        /// "-" is the placeholder shown before a successful RAM write; InitWindowState restores it.
        /// </summary>
        string _ReadPasswordBoxText = "-";
        string _writeCRC = "-";
        string _readCRC = "-";
        /// <summary>
        /// Only Write starts enabled, because the Reset and Apply flags default to false. Within
        /// this class they become true only after a successful RAM write.
        /// </summary>
        bool _WriteBtnEnabled = true;
        bool _ResetBtnEnabled;
        bool _ApplyBtnEnabled;
        bool _CloseWindow;
        DelegateCommand _PasswordWriteBtnCommand;
        DelegateCommand _ResetBtnCommand;
        DelegateCommand _PasswordApplyBtnCommand;

        #endregion

        #region // 共通処理：プロパティ，フィールド
        public void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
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

        public string WindowPasswordInputRange // 許容設定範囲の表示
        {
            set
            {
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
        /// <summary>
        /// Assigning this property does not refresh _PasswordBoxTmpText; only
        /// ChangedPasswordBoxText does.
        /// </summary>
        public string WitePasswordBoxText // 書き込みパスワードボックステキスト
        {
            get
            {
                return this._WritePasswordBoxText;
            }
            set
            {
                if (this._WritePasswordBoxText != value)
                {
                    this._WritePasswordBoxText = value;
                    this.RaisePropertyChanged("WitePasswordBoxText");
                }
            }
        }
        public string ReadPasswordBoxText // 読み込みパスワードボックステキスト
        {
            set
            {
                SetProperty(ref this._ReadPasswordBoxText, value);
            }
            get
            {
                return (this._ReadPasswordBoxText);
            }
        }

        public string WriteCRC
        {
            set
            {
                SetProperty(ref this._writeCRC, value);
            }
            get
            {
                return (this._writeCRC);
            }
        }

        public string ReadCRC
        {
            set
            {
                SetProperty(ref this._readCRC, value);
            }
            get
            {
                return (this._readCRC);
            }
        }

        public uint UnsafeAddress
        {
            set
            {
                SetProperty(ref this._UnsafeAddress, value);
                // Same display rule as the reset dialog: 5 shows as "0x05" and 300 as "0x12C".
                this.DispUnsafeAddress = "0x" + this.UnsafeAddress.ToString("X2");
            }
            get
            {
                return (this._UnsafeAddress);
            }
        }

        public string DispUnsafeAddress
        {
            set
            {
                SetProperty(ref this._DispUnsafeAddress, value);
            }
            get
            {
                return (this._DispUnsafeAddress);
            }
        }

        /// <summary>
        /// Write treats only the value 1 specially; every other byte value takes the input-password
        /// dialog path.
        /// </summary>
        public byte SafeMode
        {
            set
            {
                SetProperty(ref this._SafeMode, value);
            }
            get
            {
                return (this._SafeMode);
            }
        }

        public ushort EncoderPassword
        {
            set
            {
                SetProperty(ref this._EncoderPassword, value);
            }
            get
            {
                return (this._EncoderPassword);
            }
        }

        public bool WriteBtnEnabled
        {
            set
            {
                SetProperty(ref this._WriteBtnEnabled, value);
            }
            get
            {
                return (this._WriteBtnEnabled);
            }
        }

        public bool ResetBtnEnabled
        {
            set
            {
                SetProperty(ref this._ResetBtnEnabled, value);
            }
            get
            {
                return (this._ResetBtnEnabled);
            }
        }

        public bool ApplyBtnEnabled
        {
            set
            {
                SetProperty(ref this._ApplyBtnEnabled, value);
            }
            get
            {
                return (this._ApplyBtnEnabled);
            }
        }

        public bool CloseWindow
        {
            set
            {
                SetProperty(ref this._CloseWindow, value);
            }
            get
            {
                return (this._CloseWindow);
            }
        }
        #endregion

        #region // プロパティドリブンビュー方式ICommandプロパティ群
        public ICommand PasswordWriteBtnCommand
        {
            get
            {
                // All three commands are built lazily and have no can-execute check; the Write,
                // Reset and Apply enable flags hold the button state instead.
                return _PasswordWriteBtnCommand
                    ?? (_PasswordWriteBtnCommand = new DelegateCommand(ClickPasswordWriteBtn));
            }
        }
        public ICommand ResetBtnCommand
        {
            get
            {
                return _ResetBtnCommand
                    ?? (_ResetBtnCommand = new DelegateCommand(ClickPasswordResetBtn));
            }
        }
        public ICommand PasswordApplyBtnCommand
        {
            get
            {
                return _PasswordApplyBtnCommand
                    ?? (_PasswordApplyBtnCommand = new DelegateCommand(ClickPasswordWindowApplyBtn));
            }
        }
        #endregion
        #endregion

        #region // 生成と開放

        #region // インジェクション

        /* インジェクション方法 === ここから */
        public EncoderSetPasswordWindowViewModel(IUnityContainer container)
        {
            _Container = container;

            /* Prism::PubSubEvents::IEventAggregatorインターフェイスの解決【非ジェネリック版】 */
            _EventAggregator = _Container.Resolve<IEventAggregator>();

            /* NorroBex.Infrastructure.Interfaces::IResourceServiceの解決（通常はViewModelに必ずひもづいているはず） */
            _ResourceService = _Container.Resolve<IResourceService>();

            /* NorroBex.Infrastructure.Interfaces::IComponentServiceの解決（通常はViewModelに必ずひもづいているはず） */
            _ComponentService = _Container.Resolve<IComponentService>();

            /* NorroBex.Infrastructure.Interfaces::IApplicationInfoServiceの解決（アプリケーション情報に必ずひもづいているはず） */
            _ApplicationInfoService = _Container.Resolve<IApplicationInfoService>();

            WindowTitle = _ResourceService.GetResourceString(resxName, "PASSWORD_WINDOW_TITLE_SAFETYENCODER"); 
        }
        #endregion

        #endregion

        #region // 処理系メソッド

        #region // 初期処理

        private void Loaded()
        {

        }

        /// <summary>
        /// The model is built from ComponentId, so ComponentId is set first. The CRC subscription
        /// must follow the model's creation because it is what keeps WriteCRC and ReadCRC current.
        /// </summary>
        public void Initialize(uint componentId, uint unsafeAddress, byte safeMode)
        {
            ComponentId = componentId;
            UnsafeAddress = unsafeAddress;
            SafeMode = safeMode;

            _Model = new EncoderSetPasswordWindowModel(_Container, ComponentId);

            _Model._crcSetting.PropertyChanged += ChangedCRCSetting;

        }
        #endregion

        #endregion

        #region // イベントハンドラ
        private void ClickPasswordWriteBtn() // パスワード設定ボタン（書き込み）
        {
            const bool okButtonOperated = true;
            WriteParameterResult resultRAMWrite = WriteParameterResult.OK;
            ushort tmpPassword = 0;

            // Write is switched off at once. Exits that allow another try turn it back on, while a
            // successful RAM write leaves it off until InitWindowState runs.
            WriteBtnEnabled = false;
            // A validation failure has already shown the range warning and cleared the box.
            if (!CheckPasswordNormality())  // チェックエラー
            {
                WriteBtnEnabled = true;
                return;
            }
            if ( !String.IsNullOrEmpty(WitePasswordBoxText))
            {
                string messageText;
                string applicationTitle;
                // Example: if the copy holds "1234" but the box now reads "1235", nothing reaches
                // the encoder, a stop message appears and the window is reset.
                if (!_PasswordBoxTmpText.Equals(WitePasswordBoxText))
                {// 一時保存領域のデータと異なるため、エンコーダーに書き込まない
                    messageText = _ResourceService.GetResourceString(resxName, "MSG_DESTROY_COPYMEMORY");
                    applicationTitle = _ApplicationInfoService.GetApplicationTitle();
                    System.Windows.Forms.MessageBox.Show(messageText, applicationTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                    InitWindowState();

                    return;
                }

                // 安全セーフモードとセーフモードでは、設定要求の書式が異なるため分ける
                if (SafeMode == 1)
                {
                    // メッセージボックス
                    string message = _ResourceService.GetResourceString(resxName, "PASSWORD_WRITE_OK");
                    string title = _ApplicationInfoService.GetApplicationTitle();
                    // Yes continues with encoder password 0; No turns Write back on and leaves
                    // without touching the device.
                    DialogResult dr = System.Windows.Forms.MessageBox.Show(message, title, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Information);
                    if (dr == DialogResult.No)
                    {
                        WriteBtnEnabled = true;
                        return;
                    }
                    else
                    {
                        EncoderPassword = 0; // 初期値
                    }
                }
                else
                {
                    // 入力パスワードを得るためのウィンドウを起動
                    using (EncoderInputPasswordWindow subWindow =
                        new EncoderInputPasswordWindow(new EncoderInputPasswordWindowViewModel(_Container), ComponentId, (uint)EncoderInputPasswordWindowViewModel.MainWindows.SetPassword))
                    {
                        // Ownerを設定して親ウィンドウの真ん中に表示する
                        subWindow.Owner = _OwnerWindow;

                        // ShowDialog blocks until the input dialog closes and returns a nullable
                        // bool. Only true counts as OK, and false or null takes the cancel branch.
                        var dialog = subWindow.ShowDialog();
                        if (dialog != null && (bool)dialog == okButtonOperated)
                        {
                            // OKボタンを押下した
                            if (subWindow.InputPassword.PasswordBoxText.Length == 0)
                            {
                                WriteBtnEnabled = true;
                                return;
                            }
                            else
                            {
                                // UInt16.Parse throws on text outside 0..65535; the input dialog's
                                // OK check keeps the text it accepts within 1..65535.
                                EncoderPassword = UInt16.Parse(subWindow.InputPassword.PasswordBoxText);
                            }
                        }
                        else
                        {
                            // キャンセルボタンを押下した
                            WriteBtnEnabled = true;

                            return;
                        }
                    }
                }

                // パスワード設定
                tmpPassword = UInt16.Parse(WitePasswordBoxText);

                // RAM書き込みを行う
                resultRAMWrite = _Model.WritePasswordRAM(tmpPassword, EncoderPassword, UnsafeAddress);

                // On success the model's read-back value is shown and Apply and Reset are enabled.
                // Write stays off, so another RAM write first needs Reset or a failure that runs
                // InitWindowState.
                if (resultRAMWrite == WriteParameterResult.OK)
                { // 正常終了
                    ReadPasswordBoxText = _Model.readValue.ToString();
                    // ボタンの動作
                    ApplyBtnEnabled = true;
                    ResetBtnEnabled = true;
                    WriteBtnEnabled = false;

                    return;
                }
                else if (resultRAMWrite == WriteParameterResult.CRC_ERROR)
                {
                    // A CRC_ERROR has its own message, and every other failure shares the RAM
                    // warning. In both cases the window is reset before the message appears.
                    messageText = _ResourceService.GetResourceString(resxName, "WARNING_CRC_MATCH");

                    InitWindowState();
                }
                else
                {
                    messageText = _ResourceService.GetResourceString(resxName, "WARNING_PASSWORD_NOT_WRITE_RAM");
                    InitWindowState();
                }
                applicationTitle = _ApplicationInfoService.GetApplicationTitle();
                System.Windows.Forms.MessageBox.Show(messageText, applicationTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
            else
            {
                WriteBtnEnabled = true;
                return;
            }
        }
        /// <summary>
        /// Cancels the pending RAM write with the same EncoderPassword the write used. The window
        /// is then reset whether or not the cancel succeeded, so Apply cannot follow a Reset.
        /// </summary>
        private void ClickPasswordResetBtn() // リセットボタン押下
        {
            ResetBtnEnabled = false;    // 押下したらリセットボタンはdisableにする
            WriteParameterResult resultRAMCancelWrite = _Model.CancelWritePassword(EncoderPassword);
            if (resultRAMCancelWrite != WriteParameterResult.OK)
            {
                // A failed cancel is reported with a stop icon, and the displayed values are still
                // cleared afterwards.
                string messageText = _ResourceService.GetResourceString(resxName, "MSG_INCOMPLETE_RESET_ENCODER_WRITE_PASSWORD");
                string applicationTitle = _ApplicationInfoService.GetApplicationTitle();
                System.Windows.Forms.MessageBox.Show(messageText, applicationTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);

                // ボタンの動作
                ResetBtnEnabled = true;
            }

            InitWindowState();

        }
        /// <summary>
        /// Within this class Apply becomes enabled only after a successful RAM write, so the
        /// password committed here is the one written by the preceding Write.
        /// </summary>
        private void ClickPasswordWindowApplyBtn() // 適用ボタン押下
        {
            string messageText =  string.Empty;
            string applicationTitle = string.Empty;

            // 適用ボタンdisable
            ApplyBtnEnabled = false;
            messageText = _ResourceService.GetResourceString(resxName, "MSG_CONFIRM_ENCODER_WRITE_PASSWORD");

            applicationTitle = _ApplicationInfoService.GetApplicationTitle();
            // Answering No turns Apply back on and leaves the RAM-written password pending, so the
            // user can still Apply or Reset.
            DialogResult dr = System.Windows.Forms.MessageBox.Show(messageText, applicationTitle, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Information);
            if (dr == DialogResult.No)
            {
                ApplyBtnEnabled = true;
                return;
            }

            // NVS書き込み
            WriteParameterResult resultRAMCancelWrite = _Model.WritePasswordNVS(EncoderPassword);

            // A failed NVS write resets the window, so the user must start again from Write.
            // Success shows a confirmation and then raises CloseWindow.
            if ( resultRAMCancelWrite != WriteParameterResult.OK)
            {
                messageText = _ResourceService.GetResourceString(resxName, "WARNING_PASSWORD_NOT_WRITE_NVS");
                applicationTitle = _ApplicationInfoService.GetApplicationTitle();
                System.Windows.Forms.MessageBox.Show(messageText, applicationTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                InitWindowState();

                return;
            }
            else
            {
                messageText = _ResourceService.GetResourceString(resxName, "SUCCESS_SAFETYENCODER_PASSWORD_SETTING");
                applicationTitle = _ApplicationInfoService.GetApplicationTitle();
                System.Windows.Forms.MessageBox.Show(messageText, applicationTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);

                ClosePasswordWindow();
            }
        }
        #endregion

        #region // ビューモデル上でイベントをキャッチする関数一覧
        /// <summary>
        /// Public entry point that copies the write box text into _PasswordBoxTmpText. Write
        /// compares against this copy, so the call must follow each text change or the write is
        /// refused.
        /// </summary>
        public void ChangedPasswordBoxText()
        {
            CopyPasswordBoxTemporary();
        }
        #endregion

        #region // 内部処理

        private bool CheckPasswordNormality()
        {
            bool result = false;

            // All three tests must hold: at most five characters, a value from 1 to 65535, and not
            // empty. Length is tested first, so "123456" is rejected without parsing.
            if (_PasswordBoxMaxLength >= WitePasswordBoxText.Length && CheckSettingPasswordRange() && !string.IsNullOrEmpty(WitePasswordBoxText))
            {
                result = true;
            }

            if (!result)
            {
                string messageText = _ResourceService.GetResourceString(resxName, "WARNING_OVER_SETTING_RANGE");
                string applicationTitle = _ApplicationInfoService.GetApplicationTitle();
                System.Windows.Forms.MessageBox.Show(messageText, applicationTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

                // The box is cleared, so a rejected value is never left in place for the next
                // Write.
                ResetPasswordBox();
            }
            return result;
        }
        private bool CheckSettingPasswordRange()
        {
            int passwordBoxValue = 0;
            bool result = false;

            if (String.IsNullOrEmpty(WitePasswordBoxText))
            { // 空欄の場合は問題なし
                return (true);
            }
            // The default integer style allows surrounding spaces and a sign, so " 42" parses to
            // 42 and "-5" parses to -5 before the range test.
            if (!Int32.TryParse(WitePasswordBoxText, out passwordBoxValue))
            {// 変換エラー（入力範囲外の数値等が入っている）
                return (false);
            }
            // Comparing int with uint promotes both to long, so -5 is correctly less than 1.
            if ((_PASSWORD_MIN_RANGE <= passwordBoxValue) && (passwordBoxValue <= _PASSWORD_MAX_RANGE))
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
            WitePasswordBoxText = "";
        }
        private void CopyPasswordBoxTemporary()
        {
            _PasswordBoxTmpText = this.WitePasswordBoxText;
        }
        /// <summary>
        /// Restores the starting state: only Write is enabled, and both text boxes and both CRC
        /// texts go back to empty or "-". The CRC texts are reset on the model's setting object, so
        /// WriteCRC and ReadCRC change only through ChangedCRCSetting when that object raises its
        /// change events.
        /// </summary>
        private void InitWindowState()
        {
            ApplyBtnEnabled = false;
            ResetBtnEnabled = false;
            WriteBtnEnabled = true;
            WitePasswordBoxText = "";
            ReadPasswordBoxText = "-";
            this._Model._crcSetting.writeCrc = "-";
            this._Model._crcSetting.readCrc = "-";
            ResetPasswordBox();
        }
        private void ClosePasswordWindow()
        {
            this.CloseWindow = true;
        }

        /// <summary>
        /// Copies the model's CRC texts into the bindable properties by property name. Names other
        /// than "writeCrc" and "readCrc" are ignored, so a renamed property on the setting object
        /// would stop the display from updating without any error.
        /// </summary>
        private void ChangedCRCSetting(object sender, PropertyChangedEventArgs e) // CRC表示
        {
            switch (e.PropertyName)
            {
                case "writeCrc":
                    WriteCRC = this._Model._crcSetting.writeCrc;
                    break;
                case "readCrc":
                    ReadCRC = this._Model._crcSetting.readCrc;
                    break;
            }
        }

        #endregion

        #region // Dispose()関連

        /// <summary>インスタンスがGC（ガベージコレクター）によって回収される前に実行される処理</summary>
        ~EncoderSetPasswordWindowViewModel()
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

            // Disposal only sets this flag, so a second call returns at the check above.
            this._disposed = true;
        }
        #endregion

        #endregion
    }
}
