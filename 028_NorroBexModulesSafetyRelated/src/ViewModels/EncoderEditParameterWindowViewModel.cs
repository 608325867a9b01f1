/*
 * Backs a WPF dialog that changes one encoder parameter in two stages. The typed value is checked
 * against 1..63 and a two-character limit, then written to RAM after a password dialog, and
 * afterwards either committed to NVS with Apply or cancelled with Reset. Initialize must run
 * before any command, because it creates the model every handler calls and subscribes to that
 * model's CRC object. The four button-enabled flags form a small state machine, and
 * InitWindowState returns them to their start after any failure. A successful Apply also writes
 * the encoder resolution mode, taken from PC170/PC068 when an ASMX option is connected, then
 * closes the dialog and opens a modal log of the write.
 */
using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Functions.Jaltavia;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SafetyRelated.Interfaces;
using NorroBex.Modules.SafetyRelated.Models;
using NorroBex.Modules.SafetyRelated.Models.EditParameterModels;
using static NorroBex.Modules.SafetyRelated.Models.EditParameterModels.WriteParameterModel;
using NorroBex.Modules.SafetyRelated.Properties;
using NorroBex.Modules.SafetyRelated.ViewModels.EditParameterViewModels;
using NorroBex.Modules.SafetyRelated.Views;
using NorroBex.Modules.SafetyRelated.Views.EditParameterViews;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;

namespace NorroBex.Modules.SafetyRelated.ViewModels
{
    /// <summary>
    /// Encoderパラメータ書き込みウィンドウ
    /// </summary>
    internal class EncoderEditParameterWindowViewModel : BindableBase,
                                                  IEncoderEditParameterWindowViewModel
    {
        #region フィールド
        /// <summary>
        /// Services resolved once from the Unity container in the constructor; _Container itself is
        /// kept to build the model, the password dialog, the log model and the log window.
        /// </summary>
        private readonly IUnityContainer _Container;
        private readonly IEventAggregator _EventAggregator;
        private readonly IResourceService _ResourceService;
        private readonly IComponentService _ComponentService;
        private readonly IFunctionServo _FunctionServo;
        private readonly IApplicationInfoService _ApplicationInfoService;
        /// <summary>
        /// パラメータモデル
        /// </summary>
        private EncoderEditParameterWindowModel _Model;
        /// <summary>
        /// オーナーのWindow
        /// </summary>
        private Window _OwnerWindow;
        /// <summary>
        /// パラメータ入力欄文字列
        /// </summary>
        private string _ParameterBoxTmpText = string.Empty;
        /// <summary>
        /// リソースファイル名
        /// </summary>
        private readonly string _ResxName = "NorroBex.Modules.SafetyRelated.Properties.Resources";
        /// <summary>
        /// 入力値欄表示最大文字列数定数
        /// </summary>
        private const int _ParameterBoxMaxLength = 2;
        /// <summary>
        /// 書き込み結果格納変数 エンコーダ用
        /// </summary>
        private WritingResolutionModeParametersModel _EncoderResolutionModeParameters;
        #endregion

        #region プロパティ
        /// <summary>
        /// ウィンドウタイトル
        /// </summary>
        private string _WindowTitle;
        public string WindowTitle
        {
            get { return _WindowTitle; }
            set { SetProperty(ref _WindowTitle, value); }
        }
        
        /// <summary>
        /// コンポーネントID
        /// </summary>
        private uint _ComponentId;
        /// <summary>
        /// The setter stores the id and calls Loaded but raises no change notification, so bindings
        /// to ComponentId are not refreshed by it; Initialize relies on this value being set before
        /// it builds the model.
        /// </summary>
        public uint ComponentId
        {
            get { return _ComponentId; }
            set
            {
                _ComponentId = value;
                Loaded();
            }
        }
        /// <summary>
        /// ｺﾝﾎﾟｰﾈﾝﾄ状態・設定範囲
        /// </summary>
        private string _WindowParameterInputRange = "";
        public string WindowParameterInputRange
        {
            get { return _WindowParameterInputRange; }
            set
            {
                // The equality check keeps PropertyChanged from firing when the same text is
                // assigned again, so bound controls are refreshed only on a real change.
                if (_WindowParameterInputRange != value)
                {   _WindowParameterInputRange = value;
                    RaisePropertyChanged("WindowParameterInputRange");} //プロパティ名を必ず引数で渡すこと！
            }
        }
        /// <summary>
        /// 書込値
        /// </summary>
        private string _WriteValueBoxText = "";
        public string WriteValueBoxText
        {
            get { return _WriteValueBoxText; }
            set
            {
                // Same change-only notification as above; ResetParameterBox and InitWindowState
                // both assign "" here, and the second assignment raises nothing.
                if (_WriteValueBoxText != value)
                {   _WriteValueBoxText = value;
                    RaisePropertyChanged("WriteValueBoxText");} //プロパティ名を必ず引数で渡すこと！
            }
        }
        /// <summary>
        /// Wraps the base class's OnPropertyChanged; with CallerMemberName an omitted argument
        /// becomes the calling member's name, so a call without an argument from inside a setter
        /// names that property.
        /// </summary>
        public void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            OnPropertyChanged(propertyName);
        }
        /// <summary>
        /// 番号
        /// </summary>
        private string _NoValueBoxText = "1";
        /// <summary>
        /// Shown as the parameter number and copied into the log as ParameterNumber; no code in
        /// this class changes it from its default.
        /// </summary>
        public string NoValueBoxText
        {
            get { return _NoValueBoxText; }
            set { SetProperty(ref _NoValueBoxText, value); }
        }
        /// <summary>
        /// 名称
        /// </summary>
        private string _NameValueBoxText = "SafeAddress";
        /// <summary>
        /// Shown as the parameter name and copied into the log as ParameterName; it keeps its
        /// default unless the view sets it.
        /// </summary>
        public string NameValueBoxText
        {
            get { return _NameValueBoxText; }
            set { SetProperty(ref _NameValueBoxText, value); }
        }
        /// <summary>
        /// 読込値
        /// </summary>
        private string _ReadValueBoxText = "-";
        public string ReadValueBoxText
        {
            get { return _ReadValueBoxText; }
            set { SetProperty(ref _ReadValueBoxText, value); }
        }
        /// <summary>
        /// 入力範囲最小値
        /// </summary>
        private uint _MinValueBoxText = 1;
        /// <summary>
        /// Inclusive lower bound used by CheckSettingParameterRange; with the defaults 1 and 63
        /// every accepted value fits in the byte that ClickParameterWriteBtn parses.
        /// </summary>
        public uint MinValueBoxText
        {
            get { return _MinValueBoxText; }
            set { SetProperty(ref _MinValueBoxText, value); }
        }
        /// <summary>
        /// 入力範囲最大値
        /// </summary>
        private uint _MaxValueBoxText = 63;
        public uint MaxValueBoxText
        {
            get { return _MaxValueBoxText; }
            set { SetProperty(ref _MaxValueBoxText, value); }
        }
        /// <summary>
        /// 初期値
        /// </summary>
        private uint _InitValueBoxText;
        public uint InitValueBoxText
        {
            get { return _InitValueBoxText; }
            set { SetProperty(ref _InitValueBoxText, value); }
        }
        /// <summary>
        /// WriteCRC値
        /// </summary>
        private string _writeCRC = "-";
        /// <summary>
        /// Filled only by ChangedCRCSetting from the model's writeCrc; starts as "-", the same text
        /// InitWindowState puts on the model.
        /// </summary>
        public string WriteCRC
        {
            get { return _writeCRC; }
            set { SetProperty(ref _writeCRC, value); }
        }
        /// <summary>
        /// ReadCRC値
        /// </summary>
        private string _readCRC = "-";
        /// <summary>
        /// Filled only by ChangedCRCSetting from the model's readCrc; starts as "-" like WriteCRC.
        /// </summary>
        public string ReadCRC
        {
            get { return _readCRC; }
            set { SetProperty(ref _readCRC, value); }
        }
        /// <summary>
        /// アドレス
        /// </summary>
        private uint _UnsafeAddress;
        public uint UnsafeAddress
        {
            get { return _UnsafeAddress; }
            set { SetProperty(ref _UnsafeAddress, value);
                    // Every assignment also rebuilds the hex display text with at least two
                    // uppercase digits, e.g. 10 becomes "0x0A" and 300 becomes "0x12C";
                    // DispUnsafeAddress is what the log records as the address.
                    DispUnsafeAddress = "0x"+ UnsafeAddress.ToString("X2");
        }
        }
        /// <summary>
        /// 表示
        /// </summary>
        private string _DispUnsafeAddress;
        public string DispUnsafeAddress
        {
            get { return _DispUnsafeAddress; }
            set { SetProperty(ref _DispUnsafeAddress, value); }
        }
        /// <summary>
        /// Encoderパスワード
        /// </summary>
        private ushort _EncoderPassword;
        /// <summary>
        /// Parsed from the password dialog during a RAM write and reused unchanged by Reset, Apply
        /// and the resolution-mode writes; those buttons are enabled only after a successful RAM
        /// write, which sets this value first.
        /// </summary>
        public ushort EncoderPassword
        {
            get { return _EncoderPassword; }
            set { SetProperty(ref _EncoderPassword, value); }
        }
        /// <summary>
        /// 読込ﾎﾞﾀﾝ表示フラグ
        /// </summary>
        public bool ReadBtnEnabled
        {
            // Read and Write start enabled while Reset and Apply start disabled; after a
            // successful RAM write the pairs swap, and InitWindowState restores the start state.
            get { return _ReadBtnEnabled; }
            set { SetProperty(ref _ReadBtnEnabled, value); }
        }
        private bool _ReadBtnEnabled = true;
        /// <summary>
        /// 書込ﾎﾞﾀﾝ表示フラグ
        /// </summary>
        public bool WritingBtnEnabled
        {
            get { return _WritingBtnEnabled; }
            set { SetProperty(ref _WritingBtnEnabled, value); }
        }
        private bool _WritingBtnEnabled = true;
        /// <summary>
        /// ﾘｾｯﾄﾎﾞﾀﾝ表示フラグ
        /// </summary>
        private bool _ResetBtnEnabled;
        public bool ResetBtnEnabled
        {
            get { return _ResetBtnEnabled; }
            set { SetProperty(ref _ResetBtnEnabled, value); }
        }
        /// <summary>
        /// 反映ﾎﾞﾀﾝ表示フラグ
        /// </summary>
        private bool _ApplyBtnEnabled;
        public bool ApplyBtnEnabled
        {
            get { return _ApplyBtnEnabled; }
            set { SetProperty(ref _ApplyBtnEnabled, value); }
        }
        /// <summary>
        /// Windowクローズフラグ
        /// </summary>
        private bool _CloseWindow;
        /// <summary>
        /// The class signals closing only through this property's change notification;
        /// CloseParameterWindow sets it after a successful Apply.
        /// </summary>
        public bool CloseWindow
        {
            get { return _CloseWindow; }
            set { SetProperty(ref _CloseWindow, value); }
        }
        #endregion

        #region コマンドプロパティ
        /// <summary>
        /// 書込ボタン押下
        /// </summary>
        public ICommand ParameterWriteBtnCommand
        {
            get
            {
                // Created lazily on first get and cached in the field, so every binding receives
                // the same command instance.
                if (this._ParameterWriteBtnCommand == null)
                    this._ParameterWriteBtnCommand = new DelegateCommand(ClickParameterWriteBtn);
                return this._ParameterWriteBtnCommand;
            }
        }
        /// <summary>
        /// 読込ボタン押下コマンド
        /// </summary>
        public ICommand ParameterReadBtnCommand
        {
            get
            {
                // Same lazy creation and caching as the Write command.
                if (this._ParameterReadBtnCommand == null)
                    this._ParameterReadBtnCommand = new DelegateCommand(ClickParameterReadBtn);
                return this._ParameterReadBtnCommand;
            }
        }
        /// <summary>
        /// リセットボタン押下
        /// </summary>
        public ICommand ResetBtnCommand
        {
            get
            {
                // Same lazy creation and caching; Reset is reachable only while ResetBtnEnabled is
                // true.
                if (this._ResetBtnCommand == null)
                    this._ResetBtnCommand = new DelegateCommand(ClickParameterResetBtn);
                return this._ResetBtnCommand;
            }
        }
        /// <summary>
        /// 反映ボタン押下
        /// </summary>
        public ICommand ParameterApplyBtnCommand
        {
            get
            {
                // Same lazy creation and caching; Apply is reachable only while ApplyBtnEnabled is
                // true.
                if (this._ParameterApplyBtnCommand == null)
                    this._ParameterApplyBtnCommand = new DelegateCommand(ClickParameterApplyBtn);
                return this._ParameterApplyBtnCommand;
            }
        }
        #endregion

        #region フィールド
        /// <summary>
        /// 書き込みボタンコマンド
        /// </summary>
        private DelegateCommand _ParameterWriteBtnCommand;
        /// <summary>
        /// 読込みボタンコマンド
        /// </summary>
        private DelegateCommand _ParameterReadBtnCommand;
        /// <summary>
        /// リセットボタンコマンド
        /// </summary>
        private DelegateCommand _ResetBtnCommand;
        /// <summary>
        /// 反映ボタンコマンド
        /// </summary>
        private DelegateCommand _ParameterApplyBtnCommand;

        /// <summary>
        /// 破棄済みフラグ
        /// </summary>
        private bool _disposed = false;
        #endregion

        #region 初期化
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">Unityコンテナ</param>
        public EncoderEditParameterWindowViewModel(IUnityContainer container): base()
        {
            // Every service is resolved eagerly here, so a container lacking one of these
            // registrations makes construction fail before the window appears.
            this._Container = container;
            this._EventAggregator = container.Resolve<IEventAggregator>();
            this._ResourceService = container.Resolve<IResourceService>();
            this._ComponentService = container.Resolve<IComponentService>();
            _FunctionServo = this._Container.Resolve<IFunctionServo>();
            //ASMXオプションの接続状態取得するために、定義
            _asmxComponentService = container.Resolve<IAsmxComponentService>();
            _ApplicationInfoService = container.Resolve<IApplicationInfoService>();
            // One result holder per view model; Apply fills it, and ShowOutputLogView reads it
            // afterwards.
            this._EncoderResolutionModeParameters = new WritingResolutionModeParametersModel();
            // The title text is looked up in the resource file named by _ResxName under its
            // resource key.
            this.WindowTitle = this._ResourceService.GetResourceString(_ResxName, "PARAMETER_WINDOW_TITLE_SAFETYENCODER");
        }

        /// <summary>
        /// ウィンドウロード後初期化処理
        /// </summary>
        private void Loaded()
        {
        }

        /// <summary>
        /// ウィンドウ初期化処理
        /// </summary>
        /// <param name="componentId">ComponentId</param>
        public void Initialize(uint componentId, uint unsafeAddress)
        {
            // ComponentId is assigned first because the model constructor two lines below reads
            // it.
            ComponentId = componentId;
            this.UnsafeAddress = unsafeAddress;
            this._Model = new EncoderEditParameterWindowModel(this._Container,this.ComponentId);
            // Subscribing here lets changes to the model's writeCrc and readCrc reach WriteCRC and
            // ReadCRC through ChangedCRCSetting.
            this._Model._crcSetting.PropertyChanged += new PropertyChangedEventHandler(ChangedCRCSetting);
        }
        #endregion
        
        #region イベント
        /// <summary>
        /// 書込ボタン押下イベント
        /// </summary>
        private void ClickParameterWriteBtn()
        {
            byte writeValue = 0;
            // Write stays disabled while the handler runs and is re-enabled on each early exit
            // that leaves the window in its pre-write state.
            this.WritingBtnEnabled = false;
            //入力値チェック
            if (!CheckParameterNormality())
            {
                this.WritingBtnEnabled = true;
                return;
            }
            //未入力時は抜ける
            if (string.IsNullOrEmpty(WriteValueBoxText))
            {
                this.WritingBtnEnabled = true;
                return;
            }
            // If the box text differs from the last copy taken by ChangedWriteValueBoxText, for
            // example because the text was set without that method being called, the write is
            // refused, an error is shown and InitWindowState clears the window.
            if(!_ParameterBoxTmpText.Equals(this.WriteValueBoxText))
            {
                //パラメータ書き込みが無効になっています			
                string errorString = _ResourceService.GetResourceString(_ResxName, "MSG_DESTROY_COPYMEMORY_ENCODER_PARAM");
                string caption = this._ApplicationInfoService.GetApplicationTitle();
                System.Windows.Forms.MessageBox.Show(errorString, caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                this.InitWindowState();
                return;
            }

            //パスワード入力
            using (var window = new NorroBex.Modules.SafetyRelated.Views.EncoderInputPasswordWindow(new EncoderInputPasswordWindowViewModel(this._Container), this._ComponentId, 1u))
            {
                window.Owner = this._OwnerWindow;
                // ShowDialog blocks until the password dialog closes; only a true result
                // continues, and an empty password or a cancelled dialog re-enables Write and
                // stops.
                var windowResult = window.ShowDialog();
                if (windowResult == true)
                {
                    if (window.InputPassword.PasswordBoxText.Length == 0)
                    {
                        this.WritingBtnEnabled = true;
                        return;
                    }
                    // The text must be a decimal number within 0..65535 for UInt16.Parse; the
                    // parsed value is kept for Reset and Apply.
                    this.EncoderPassword = UInt16.Parse(window.InputPassword.PasswordBoxText);
                }
                else
                {
                    this.WritingBtnEnabled = true;
                    return;
                }
            }

            //書込み（RAM）処理を実行
            writeValue = byte.Parse(WriteValueBoxText);
            NorroBex.Modules.SafetyRelated.Models.EditParameterModels.WriteParameterModel.WriteParameterResult WriteResult = WriteParameterResult.NG;
            // Value, password and address go to the RAM write together; OK, CRC_ERROR and any
            // other result each lead to a different branch below.
            WriteResult = this._Model.WriteParameterRAM(writeValue, EncoderPassword, UnsafeAddress);
            if (WriteResult == WriteParameterResult.OK)
            {
                // On OK the model's readValue is shown, Apply and Reset become available and Read
                // and Write are locked, so the user's next step must be Apply or Reset.
                this.ReadValueBoxText = this._Model.readValue.ToString();
                this.ApplyBtnEnabled = true;
                this.ResetBtnEnabled = true;
                this.ReadBtnEnabled = false;
                this.WritingBtnEnabled = false;
            }
            else if(WriteResult == WriteParameterResult.CRC_ERROR)
            {
                string errorString = this._ResourceService.GetResourceString(this._ResxName, "WARNING_CRC_MATCH");
                // On a CRC mismatch the window is reset before the warning opens, so the cleared
                // fields are already visible behind the message.
                this.InitWindowState();
                string caption = this._ApplicationInfoService.GetApplicationTitle();
                System.Windows.Forms.MessageBox.Show(errorString, caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            else
            {
                // Any result other than OK or CRC_ERROR counts as a failed RAM write and resets
                // the window in the same way.
                string errorString = _ResourceService.GetResourceString(_ResxName, "WARNING_PARAMETER_NOT_WRITE_RAM");
                this.InitWindowState();
                string caption = this._ApplicationInfoService.GetApplicationTitle();
                System.Windows.Forms.MessageBox.Show(errorString, caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 読込ボタンクリックイベント
        /// </summary>
        private void ClickParameterReadBtn()
        {
            // Read is disabled while the NVS read runs and is re-enabled at the end whatever the
            // result.
            this.ReadBtnEnabled = false;

            NorroBex.Modules.SafetyRelated.Models.EditParameterModels.WriteParameterModel.WriteParameterResult readResult = WriteParameterResult.NG;
            // A successful read loads the model's writeValue into the input box so the stored
            // value can be edited and written again; on failure the box keeps its text.
            readResult = this._Model.ReadParameterNVS(UnsafeAddress);
            if (readResult != WriteParameterResult.OK)
            {
                //診断用アドレスが読み込めない場合、エラーポップアップを表示
                String errorString = _ResourceService.GetResourceString(_ResxName, "WARNING_NVS_NOT_READ");
                String caption = _ApplicationInfoService.GetApplicationTitle();
                System.Windows.Forms.MessageBox.Show(errorString, caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            else
            {
                this.WriteValueBoxText = this._Model.writeValue.ToString();
            }
            this.ReadBtnEnabled = true;
        }

        /// <summary>
        /// リセットボタンクリックイベント
        /// </summary>
        private void ClickParameterResetBtn()
        {
            this.ResetBtnEnabled = false;

            NorroBex.Modules.SafetyRelated.Models.EditParameterModels.WriteParameterModel.WriteParameterResult resetResult = WriteParameterResult.NG;
            // Reset cancels the pending RAM write using the password from the earlier write;
            // InitWindowState runs on success and failure alike, so the window always returns to
            // its start state.
            resetResult = this._Model.CancelWriteParameter(EncoderPassword);
            if (resetResult != WriteParameterResult.OK)
            {
                //ﾘｾｯﾄ失敗の場合、エラーポップアップを表示
                string errorString = _ResourceService.GetResourceString(_ResxName, "MSG_INCOMPLETE_RESET_ENCODER_WRITE_PARAM");
                String caption = _ApplicationInfoService.GetApplicationTitle();
                System.Windows.Forms.MessageBox.Show(errorString, caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            this.InitWindowState();
        }

        /// <summary>
        /// Used only by Apply to ask whether the axis has an ASMX option, which decides where the
        /// resolution mode comes from.
        /// </summary>
        private readonly IAsmxComponentService _asmxComponentService;

        /// <summary>
        /// 反映ボタンクリックイベント
        /// </summary>
        private void ClickParameterApplyBtn()
        {            
            String errorString = string.Empty;
            string caption = string.Empty;

            this.ApplyBtnEnabled = false;

            //「EEPROMに書き込んでよろしいですか？」
            errorString = _ResourceService.GetResourceString(_ResxName, "MSG_CONFIRM_ENCODER_WRITE_ENCODER_PARAM");
            caption = _ApplicationInfoService.GetApplicationTitle();
            // A No answer re-enables Apply and returns without contacting the device; the RAM
            // write stays pending, so Reset and Apply remain usable.
            DialogResult writeQResult = System.Windows.Forms.MessageBox.Show(errorString, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            if (DialogResult.No == writeQResult)
            {
                this.ApplyBtnEnabled = true;
                return;
            }

            // The parameter value is committed to NVS first; the resolution-mode parameters are
            // written only after this succeeds, so a failure here resets the window and writes
            // nothing more.
            WriteParameterModel.WriteParameterResult writeResult = this._Model.WriteParameterNVS(EncoderPassword);
            if (writeResult != WriteParameterResult.OK)
            {
                errorString = _ResourceService.GetResourceString(_ResxName, "WARNING_PARAMETER_NOT_WRITE_NVS");
                caption = _ApplicationInfoService.GetApplicationTitle();
                System.Windows.Forms.MessageBox.Show(errorString, caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                this.InitWindowState();
                return;
            }
            // Taken right after the NVS commit and passed to the log, so the logged time is that
            // of the parameter commit rather than of the later resolution-mode write.
            DateTime writeTime = DateTime.Now;
            // The axis info of this component is what the ASMX service inspects to report whether
            // that option is connected.
            var productInfo = this._ComponentService.GetComponent(_ComponentId).GetAxisInfo();
            //ASMXオプションの接続チェック
            bool asmxConnectd = this._asmxComponentService.GetServoAxisOptionIsAsmx(productInfo);
            bool writeResolution = false;

            if (asmxConnectd)
            {
                //PC170とPC068を読込
                uint pc170Value = 0;
                uint pc068Value = 0;
                // If PC170 and PC068 cannot be read, the parameter is already in NVS but no
                // resolution mode is written; the window is reset and no log is shown.
                if (!this._Model.GetPc170AndPc068ValueAsmUploadParameter(out pc170Value, out pc068Value))
                {
                    errorString = _ResourceService.GetResourceString(_ResxName, "WARNING_PARAMETER_NOT_READ_CONNECTED_ASMX");
                    caption = _ApplicationInfoService.GetApplicationTitle();
                    System.Windows.Forms.MessageBox.Show(errorString, caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    this.InitWindowState();
                    return;
                }
                //PC170の下位4bit
                uint parameter170 = (pc170Value & 0xF);
                //PC068のbit12～15
                uint parameter068 = (pc068Value & 0xf000) >> 12;

                ActionMode safetyApply = (ActionMode)parameter170;
                // A low nibble of exactly 1 selects HIGH_RESOLUTION; 0 or any other value selects
                // NORMAL.
                if (parameter170 == 1u)
                {
                    safetyApply = ActionMode.HIGH_RESOLUTION;
                }
                else
                {
                    safetyApply = ActionMode.NORMAL;
                }
                _EncoderResolutionModeParameters.SafetyFunctionApplicationSelectionLocal = safetyApply;
                EncoderUsageMode encoderSetting = (EncoderUsageMode)parameter068;
                // Bits 12..15 equal to 1 select ABSOLUTE; any other value selects INCREMENTAL.
                if (parameter068 == 1u)
                {
                    encoderSetting = EncoderUsageMode.ABSOLUTE;
                }
                else
                {
                    encoderSetting = EncoderUsageMode.INCREMENTAL;
                }
                // The chosen modes are kept as the holder's Local values; the RAM write below
                // receives the raw fields as booleans, and Convert.ToBoolean is true for any
                // nonzero value, so 1 gives true and 0 gives false.
                _EncoderResolutionModeParameters.EncoderUsageSelectionLocal = encoderSetting;

                //ON OFF値をboolにするためにConvert
                writeResolution = this._Model.WriteRAMEncoderResolutionMode(UnsafeAddress, EncoderPassword, Convert.ToBoolean(parameter170), Convert.ToBoolean(parameter068));
            }
            else
            {
                // Without ASMX the modes are fixed to HIGH_RESOLUTION and INCREMENTAL and are sent
                // to the RAM write as true and false.
                _EncoderResolutionModeParameters.SafetyFunctionApplicationSelectionLocal = ActionMode.HIGH_RESOLUTION;
                _EncoderResolutionModeParameters.EncoderUsageSelectionLocal = WriteParameterModel.EncoderUsageMode.INCREMENTAL;
                writeResolution = this._Model.WriteRAMEncoderResolutionMode(UnsafeAddress, EncoderPassword, true, false);
            }
            //書込結果を取得
            if (writeResolution)
            {
                // WriteResultLocal records the RAM outcome first and is overwritten by the NVS
                // result when the RAM step succeeded, so it always holds the last step attempted.
                this._EncoderResolutionModeParameters.WriteResultLocal = WriteParameterResult.OK;
            }
            else
            {
                this._EncoderResolutionModeParameters.WriteResultLocal = WriteParameterResult.NG;
            }
                //上位側への書込みを行います。
            if (writeResolution)
            { 
                // The resolution mode is committed with the same password; an error result, tested
                // with IsError, resets the window and skips both the close and the log.
                var writeResult2 = this._Model.WriteNVSEncoder(EncoderPassword);
                this._EncoderResolutionModeParameters.WriteResultLocal = writeResult2;

                if (writeResult2.IsError())
                {
                    //NVS書込失敗の場合、エラーポップアップを表示
                    errorString = _ResourceService.GetResourceString(_ResxName, "WARNING_PARAMETER_NOT_WRITE_NVS");
                    caption = _ApplicationInfoService.GetApplicationTitle();
                    System.Windows.Forms.MessageBox.Show(errorString, caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    this.InitWindowState();
                    return;
                }
            }
            else
            {
                // A failed resolution-mode RAM write reports a RAM warning and resets the window;
                // the parameter value committed earlier stays in NVS.
                errorString = _ResourceService.GetResourceString(_ResxName, "WARNING_PARAMETER_NOT_WRITE_RAM");
                caption = _ApplicationInfoService.GetApplicationTitle();
                System.Windows.Forms.MessageBox.Show(errorString, caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                this.InitWindowState();
                return;
            }

            //書込が正常完了しました
            errorString = _ResourceService.GetResourceString(_ResxName, "SUCCESS_SAFETYENCODER_PARAMETER_SETTING");
            caption = _ApplicationInfoService.GetApplicationTitle();
            // The success note has no icon; the dialog is flagged to close only after the user
            // dismisses this message, and the log window follows.
            System.Windows.Forms.MessageBox.Show(errorString, caption, MessageBoxButtons.OK, MessageBoxIcon.None);

            //パラメータ設定画面を閉じる
            this.CloseParameterWindow();

            //==============================================
            //           出力ログ表示
            //==============================================
            this.ShowOutputLogView(writeTime);
        }
        #endregion

        #region 操作処理系
        /// <summary>
        /// 書込み値のTextChanged更新通知
        /// </summary>
        public void ChangedWriteValueBoxText()
        {
            // Public entry point that snapshots the current box text; ClickParameterWriteBtn
            // refuses to write if the box later differs from this snapshot.
            CopyParameterBoxTemporary();
        }

        /// <summary>
        /// 設定値チェック処理（設定範囲内か、未入力でないか、など）
        /// </summary>
        /// <returns>正常OK or 異常</returns>
        private bool CheckParameterNormality()
        {
            // All three conditions must hold, so "64" fails on range, "063" fails on the length
            // limit of _ParameterBoxMaxLength, and "" fails the empty test even though
            // CheckSettingParameterRange accepts it.
            var ok = false;
            
            //入力値欄書式チェック
            if (_ParameterBoxMaxLength >= WriteValueBoxText.Length &&
                CheckSettingParameterRange() && !string.IsNullOrEmpty(WriteValueBoxText))
                ok = true;
            // On failure a message is shown and the box is cleared here, so the caller only has to
            // restore its own button state.
            if (!ok)
            {
                string errorString = this._ResourceService.GetResourceString(this._ResxName, "MB_ERR_INPUT_VALUE_ENCODER_PARAM");
                string caption = _ApplicationInfoService.GetApplicationTitle();
                System.Windows.Forms.MessageBox.Show(errorString, caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
                ResetParameterBox();
            }

            return ok;
        }

        /// <summary>
        /// 設定範囲内かどうか
        /// </summary>
        /// <returns>設定範囲内 OKtrue NGfalse</returns>
        private bool CheckSettingParameterRange()
        {
            // Empty text counts as in range here, and rejecting it is left to the callers;
            // int.TryParse accepts a sign and surrounding whitespace, so " 5" is read as 5.
            var obj = 0;
            var ok = false;
            //数値でなければfalse
            if (string.IsNullOrEmpty(WriteValueBoxText))
                return true;
            if (!int.TryParse(WriteValueBoxText, out obj))
            {
                return false;
            }
            // Both bounds are inclusive, so with 1 and 63 the inputs "1" and "63" pass and "0"
            // fails; a negative int such as -1 is compared with the uint bounds as a long and
            // fails the lower bound.
            if ((MinValueBoxText <= obj) && (obj <= MaxValueBoxText))
            {
                ok = true;
            }
            else
            {
                ok = false;
            }
            return ok;
        }

        /// <summary>
        /// 書き込み値入力欄の初期化処理
        /// </summary>
        private void ResetParameterBox()
        {
            // Going through the WriteValueBoxText setter means a bound view is notified when the
            // text actually changes.
            WriteValueBoxText = "";
        }
        
        /// <summary>
        /// 書込後試行不可状態の初期化処理
        /// </summary>
        private void InitWindowState()
        {
            //反映・リセット不可、書込可、読込み可
            this.ApplyBtnEnabled = false;
            // The CRC strings are reset on the model's CRC object, and ChangedCRCSetting copies
            // them into WriteCRC and ReadCRC when that object reports the change under those
            // names.
            this.ResetBtnEnabled = false;
            this.WritingBtnEnabled = true;
            this.ReadBtnEnabled = true;
            this.WriteValueBoxText = "";
            this.ReadValueBoxText = "-";
            this._Model._crcSetting.writeCrc = "-";
            this._Model._crcSetting.readCrc = "-";
            ResetParameterBox();
            return;
        }

        /// <summary>
        /// 書き込み値入力欄の文字列を一時保存
        /// </summary>
        private void CopyParameterBoxTemporary()
        {
            // Stores the reference text that ClickParameterWriteBtn compares against;
            // ChangedWriteValueBoxText is the only caller in this class.
            this._ParameterBoxTmpText = this.WriteValueBoxText;
        }

        /// <summary>
        /// パラメータ設定ウィンドウを閉じる
        /// </summary>
        private void CloseParameterWindow()
        {
            // Only the flag is set here; whatever closes the window reacts to the CloseWindow
            // change notification.
            this.CloseWindow = true;
          }

        /// <summary>
        /// CRC値更新通知
        /// </summary>
        private void ChangedCRCSetting(object sender, PropertyChangedEventArgs exception)
        {
            // Dispatches on the changed property's name; names other than writeCrc and readCrc are
            // ignored, and the parameter called exception holds the event arguments.
            switch (exception.PropertyName)
            {
                case "writeCrc":
                    this.WriteCRC = this._Model._crcSetting.writeCrc;
                    break;
                case "readCrc":
                    this.ReadCRC = this._Model._crcSetting.readCrc;
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// デストラクタ
        /// </summary>
        /// <param name="disposing">disposing</param>
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls and the finalizer return at once; no resource
            // is released beyond setting it.
            if (_disposed)
            {
                return;
            }
            _disposed = true;
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~EncoderEditParameterWindowViewModel()
        {
            // The finalizer passes false so the shared Dispose path knows it was not reached
            // through an explicit Dispose call.
            Dispose(false);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // SuppressFinalize after Dispose(true) keeps the finalizer from running for an object
            // that is already disposed.
            Dispose(true);
            //Release after finish
            GC.SuppressFinalize(this);
        }

    #endregion

        /// <summary>
        /// Builds and shows modally a log of the completed Apply: login users, the parameter's
        /// address, number, name and value, motor and encoder product data, and the resolution-mode
        /// outcome read from the holder's WriteResult and selection properties.
        /// </summary>
        private void ShowOutputLogView(DateTime writeTime)
        {

            string userId = string.Empty;
            // The list is passed by ref so the user manager can fill it; a zero return is treated
            // as success.
            List<NorroBex.Infrastructure.Entity.UserManager.UserInfo> userList = new List<NorroBex.Infrastructure.Entity.UserManager.UserInfo>();
            //ユーザ名の取得
            if (JaltaviaUserInfoManager.Instance.GetLoginUserInfoList(ref userList) == 0)
            {
                // User IDs are joined with single spaces, e.g. users "op1" and "op2" give "op1
                // op2"; on a nonzero return the ID stays empty.
                userId = string.Join(" ", userList.Select(userInfo => userInfo.UserId));
            }

            // 製品情報取得
            var productInfo = this._ComponentService.GetComponent(_ComponentId).GetAxisInfo();

            string motoeNumber = string.Empty;
            // Each product string starts empty and is requested by a numeric item code into a ref
            // argument; the log uses whatever the call leaves there.
            this._FunctionServo.YeGetProductNameIF(_ComponentId, 26, ref motoeNumber);
            string encModel = string.Empty;
            this._FunctionServo.YeGetProductNameIF(_ComponentId, 33, ref encModel);
            string encNumber = string.Empty;
            this._FunctionServo.YeGetProductNameIF(_ComponentId, 28, ref encNumber);

            string safetyEncoderSoftNumber = string.Empty;
            // The software number needs ReadParameterEncoderID without error and readBytes holding
            // at least eight bytes; the words at offsets 4 and 6 become four hex digits joined by
            // a dot, e.g. on a little-endian machine bytes 0x10 0x02 and 0x05 0x00 give
            // "0210.0005".
            if (!this._Model.ReadParameterEncoderID(UnsafeAddress).IsError() && this._Model.readBytes != null)
                safetyEncoderSoftNumber = $"{BitConverter.ToUInt16(this._Model.readBytes, 4):X4}.{BitConverter.ToUInt16(this._Model.readBytes, 6):X4}";

            // パラメータ入出力ログ設定
            var outputLogSetting = new EncoderOutputLogModel.EncoderOutputLogSetting
            {
                // 書込日時
                WriteTime = writeTime,
                // ユーザID
                UserID = userId,
                // パラメータ設定
                ParameterSetting = new EncoderOutputLogModel.EncoderParameterSetting
                {
                    UnsafeAddress = DispUnsafeAddress,
                    ParameterNumber = NoValueBoxText,
                    ParameterName = NameValueBoxText,
                    WriteValue = this.WriteValueBoxText,
                },
                // モータ情報
                MotorSetting = new EncoderOutputLogModel.EncoderProductSetting
                {
                    Model = productInfo.motor_str,
                    Number = motoeNumber
                },
                // エンコーダ情報
                EncoderSetting = new EncoderOutputLogModel.EncoderProductSetting
                {
                    Model = encModel,
                    Number = encNumber,
                    SoftwareVersion = productInfo.en_version.ToString("X4"),
                    SafetyEncoderSoftwareVersion = safetyEncoderSoftNumber
                },
                ResolutionModeParametersWriteResult = this._EncoderResolutionModeParameters.WriteResult,
                SafetyFunctionApplicationSelection = this._EncoderResolutionModeParameters.SafetyFunctionApplicationSelection,
                EncoderUsageSelection = this._EncoderResolutionModeParameters.EncoderUsageSelection
            };

            // Model
            var encoderOutputLogmodel = new EncoderOutputLogModel(this._Container, this._ComponentId, outputLogSetting);

            // Window
            var outputLogWindow = new OutputLogView(_Container)
            {
                DataContext = new OutputLogViewModel(this._Container, this._ComponentId, encoderOutputLogmodel),
                Owner = this._OwnerWindow,
            };

            // パラメータ出力ログ表示   
            outputLogWindow.ShowDialog();
        }
    }
}
