/*
 * Drives the safety-related main menu for one servo component. It listens for
 * AddFunctionServoEvents, picks a component, loads its state through SafetyRelatedMainMenuModel,
 * and enables the ASMX and safety encoder buttons to match. Each button command runs its own
 * checks against the servo or encoder, such as administrator login, alarm state and encoder mode.
 * It then either opens a modal dialog for the component or, for ASMX parameters, closes the menu
 * and runs a function through IFunctionService. The model exists only after ComponentId has been
 * set, so the commands depend on a component having been chosen first. The event subscription
 * holds a strong reference and is released by UnloadedCommand or Dispose; CloseWindow, which
 * ICloseService.Close also raises, asks the view to close.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Events;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SafetyRelated.Interfaces;
using NorroBex.Modules.SafetyRelated.Models;
using NorroBex.Modules.SafetyRelated.Views;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace NorroBex.Modules.SafetyRelated.ViewModels
{
    /// <summary>
    /// ICloseService lets the host ask whether the menu may close and request that it does.
    /// </summary>
    internal class SafetyRelatedMainMenuViewModel : BindableBase, ISafetyRelatedMainMenuViewModel, ICloseService
    {
        /// <summary>
        /// Model
        /// </summary>
        private SafetyRelatedMainMenuModel _SafetyRelatedMainMenuModel;

        /// <summary>
        /// Passed to the model and to each dialog so that they can resolve their own services.
        /// </summary>
        private readonly IUnityContainer _Container;
        private readonly IEventAggregator _EventAggregator;
        private readonly IResourceService _ResourceService;
        private readonly IMessageBoxService _MessageBoxService;
        private readonly IComponentService _ComponentService;
        private readonly IFunctionService _funcCallService;
        private readonly IApplicationInfoService _ApplicationInfoService;
        private readonly IAsmxComponentService _AsmxComponentService;
        private readonly IFunctionServo _FunctionServo;

        /// <summary>
        /// Resource set from which every warning text in this class is read.
        /// </summary>
        private readonly string _ResxName = "NorroBex.Modules.SafetyRelated.Properties.Resources";

        /// <summary>
        /// Alarm identifier passed to GetServoPackAlarm by the ASMX password, parameter and
        /// position reset handlers.
        /// </summary>
        private readonly ushort PASSWORD_NO_SETTING_ALARM_ID = 0x0ec5; // パスワード 未設定アラーム ID
        /// <summary>
        /// Resource key for the warning shown by both refusals in ClickASMXPasswordBtn.
        /// </summary>
        private readonly string WARNING_PASSWORD_SETTING_NOT_OPEN
            = "WARNING_PASSWORD_SETTING_NOT_OPEN";                     // リソース名：パスワード設定エラー

        /** 状態異常要因一覧 */
        /* セーフティ・エンコーダ初期化非対象 **/
        private readonly ushort PASSWORD_NOT_SETTING = 0x0001;         // パスワード未設定

        /// <summary>
        /// サーボ名
        /// </summary>
        private string _ServoName = "";

        /// <summary>
        /// 接続状態
        /// </summary>
        private bool _IsOnline;

        /// <summary>
        /// セーフティオプション有無
        /// </summary>
        private bool _SafetyOptionIsAsmx;

        /// <summary>
        /// 画面を閉じるように要求する
        /// </summary>
        private bool _CloseWindow;

        /// <summary>
        /// コンポーネントID
        /// </summary>
        private uint _ComponentId;

        /// <summary>
        /// ★セーフティ★ ASM（パスワード設定）ボタン活性状態
        /// </summary>
        private bool _ASMXPasswordBtnEnabled;
        /// <summary>
        /// ★セーフティ★ ASM（初期化設定）ボタン活性状態
        /// </summary>
        private bool _ASMXInitBtnEnabled;
        /// <summary>
        /// ★セーフティ★ ASM（パラメータ設定）ボタン活性状態
        /// </summary>
        private bool _ASMXEditParameterBtnEnabled;
        /// <summary>
        /// ★セーフティ★ ASM（原点リセット）ボタン活性状態
        /// </summary>
        private bool _ASMXResetPositionBtnEnabled;
        /// <summary>
        /// ★セーフティ★ セーフティエンコーダ(初期化)ボタン活性状態
        /// </summary>
        private bool _SafetyEncoderInitBtnEnabled;
        /// <summary>
        /// ★セーフティ★ セーフティエンコーダ(パスワード設定)ボタン活性状態
        /// </summary>
        private bool _SafetyEncoderPasswordBtnEnabled;
        /// <summary>
        /// ★セーフティ★ セーフティエンコーダ(パラメータ設定)ボタン活性状態
        /// </summary>
        private bool _SafetyEncoderParameterBtnEnabled;
        /// <summary>
        /// delegate command (use for UnloadedCommand)
        /// </summary>
        private DelegateCommand unloadedCommand;
        /// <summary>
        /// パスワード設定
        /// </summary>
        private DelegateCommand _ASMXPasswordCommand;
        /// <summary>
        /// 初期化設定
        /// </summary>
        private DelegateCommand _ASMXInitCommand;
        /// <summary>
        /// パラメータ設定
        /// </summary>
        private DelegateCommand _ASMXParameterCommand;
        /// <summary>
        /// 原点リセット
        /// </summary>
        private DelegateCommand _ASMXResetPositionCommand;
        /// <summary>
        /// エンコーダパスワード設定
        /// </summary>
        private DelegateCommand _EncorderPasswordCommand;
        /// <summary>
        /// エンコーダ初期化
        /// </summary>
        private DelegateCommand _EncorderInitCommand;
        /// <summary>
        /// エンコーダパラメータ設定
        /// </summary>
        private DelegateCommand _EncorderParameterCommand;

        #region Dispose
        /// <summary>
        /// Makes the body of Dispose(bool) run only once.
        /// </summary>
        private bool _disposed = false;
        #endregion

        #region Method

        /// <summary>
        /// Setters pass explicit names; with no argument, CallerMemberName fills in the caller's
        /// name.
        /// </summary>
        public void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            this.OnPropertyChanged(propertyName);
        }

        #endregion

        #region Property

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
                // SetProperty notifies only on a change, so once the flag is true, later close
                // requests raise nothing new.
                this.SetProperty(ref this._CloseWindow, value);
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
            // Every assignment, including GetComponentId picking the same ID again, reruns Loaded
            // and rebuilds the model.
            set
            {
                _ComponentId = value;
                Loaded();
                return;
            }
        }

        /// <summary>
        /// サーボ名
        /// </summary>
        public string ServoName
        {
            get
            {
                return _ServoName;
            }
            set
            {
                // Filled from the model in Loaded; notification is raised only when the name
                // changes.
                if (this._ServoName != value)
                {
                    this._ServoName = value;
                    this.RaisePropertyChanged("ServoName");
                }
            }
        }

        /// <summary>
        /// ★セーフティ★ ASM（パスワード設定）ボタン活性状態
        /// </summary>
        public bool ASMXPasswordBtnEnabled
        {
            get
            {
                return _ASMXPasswordBtnEnabled;
            }
            set
            {
                // Like the other Btn properties, this one stores the value and notifies only on a
                // change; Loaded only ever assigns true.
                if (this._ASMXPasswordBtnEnabled != value)
                {
                    this._ASMXPasswordBtnEnabled = value;
                    this.RaisePropertyChanged("ASMXPasswordBtnEnabled");
                }
            }
        }
        /// <summary>
        /// ★セーフティ★ ASM（初期化設定）ボタン活性状態
        /// </summary>
        public bool ASMXInitBtnEnabled
        {
            get
            {
                return _ASMXInitBtnEnabled;
            }
            set
            {
                if (this._ASMXInitBtnEnabled != value)
                {
                    this._ASMXInitBtnEnabled = value;
                    this.RaisePropertyChanged("ASMXInitBtnEnabled");
                }
            }
        }
        /// <summary>
        /// ★セーフティ★ ASM（パラメータ設定）ボタン活性状態
        /// </summary>
        public bool ASMXEditParameterBtnEnabled
        {
            get
            {
                return _ASMXEditParameterBtnEnabled;
            }
            set
            {
                if (this._ASMXEditParameterBtnEnabled != value)
                {
                    this._ASMXEditParameterBtnEnabled = value;
                    this.RaisePropertyChanged("ASMXEditParameterBtnEnabled");
                }
            }
        }
        /// <summary>
        /// ★セーフティ★ ASM（原点リセット）ボタン活性状態
        /// </summary>
        public bool ASMXResetPositionBtnEnabled
        {
            get
            {
                return _ASMXResetPositionBtnEnabled;
            }
            set
            {
                if (this._ASMXResetPositionBtnEnabled != value)
                {
                    this._ASMXResetPositionBtnEnabled = value;
                    this.RaisePropertyChanged("ASMXResetPositionBtnEnabled");
                }
            }
        }
        /// <summary>
        /// ★セーフティ★ セーフティエンコーダ(初期化)ボタン活性状態
        /// </summary>
        public bool SafetyEncoderInitBtnEnabled
        {
            get
            {
                return _SafetyEncoderInitBtnEnabled;
            }
            set
            {
                if (this._SafetyEncoderInitBtnEnabled != value)
                {
                    this._SafetyEncoderInitBtnEnabled = value;
                    this.RaisePropertyChanged("SafetyEncoderInitBtnEnabled");
                }
            }
        }
        /// <summary>
        /// ★セーフティ★ セーフティエンコーダ(パスワード設定)ボタン活性状態
        /// </summary>
        public bool SafetyEncoderPasswordBtnEnabled
        {
            get
            {
                return _SafetyEncoderPasswordBtnEnabled;
            }
            set
            {
                if (this._SafetyEncoderPasswordBtnEnabled != value)
                {
                    this._SafetyEncoderPasswordBtnEnabled = value;
                    this.RaisePropertyChanged("SafetyEncoderPasswordBtnEnabled");
                }
            }
        }
        /// <summary>
        /// ★セーフティ★ セーフティエンコーダ(パラメータ設定)ボタン活性状態
        /// </summary>
        public bool SafetyEncoderParameterBtnEnabled
        {
            get
            {
                return _SafetyEncoderParameterBtnEnabled;
            }
            set
            {
                if (this._SafetyEncoderParameterBtnEnabled != value)
                {
                    this._SafetyEncoderParameterBtnEnabled = value;
                    this.RaisePropertyChanged("SafetyEncoderParameterBtnEnabled");
                }
            }
        }

        /// <summary>
        /// use for UnloadedCommand
        /// </summary>
        public ICommand UnloadedCommand
        {
            get
            {
                // Each command here is created on first read and cached, so a binding always gets
                // the same instance.
                if (this.unloadedCommand == null)
                {
                    this.unloadedCommand = new DelegateCommand(this.Unloaded);
                }

                return this.unloadedCommand;
            }
        }
        public ICommand ASMXPasswordCommand
        {
            get
            {
                if (this._ASMXPasswordCommand == null)
                {
                    this._ASMXPasswordCommand = new DelegateCommand(this.ClickASMXPasswordBtn);
                }

                return this._ASMXPasswordCommand;
            }
        }
        public ICommand ASMXInitCommand
        {
            get
            {
                if (this._ASMXInitCommand == null)
                {
                    this._ASMXInitCommand = new DelegateCommand(this.ClickASMXInitBtn);
                }

                return this._ASMXInitCommand;
            }
        }
        public ICommand ASMXParameterCommand
        {
            get
            {
                if (this._ASMXParameterCommand == null)
                {
                    this._ASMXParameterCommand = new DelegateCommand(this.ClickASMXParameterBtn);
                }

                return this._ASMXParameterCommand;
            }
        }
        public ICommand ASMXResetPositionCommand
        {
            get
            {
                if (this._ASMXResetPositionCommand == null)
                {
                    this._ASMXResetPositionCommand = new DelegateCommand(this.ClickASMXResetPositionBtn);
                }

                return this._ASMXResetPositionCommand;
            }
        }
        public ICommand EncorderPasswordCommand
        {
            get
            {
                if (this._EncorderPasswordCommand == null)
                {
                    this._EncorderPasswordCommand = new DelegateCommand(this.ClickEncorderSetPasswordBtn);
                }

                return this._EncorderPasswordCommand;
            }
        }
        public ICommand EncorderInitCommand
        {
            get
            {
                if (this._EncorderInitCommand == null)
                {
                    this._EncorderInitCommand = new DelegateCommand(this.ClickEncorderResetBtn);
                }

                return this._EncorderInitCommand;
            }
        }
        public ICommand EncorderParameterCommand
        {
            get
            {
                if (this._EncorderParameterCommand == null)
                {
                    this._EncorderParameterCommand = new DelegateCommand(this.ClickEncorderEditParameterBtn);
                }

                return this._EncorderParameterCommand;
            }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container"></param>
        public SafetyRelatedMainMenuViewModel(IUnityContainer container)
        {
            this._Container = container;
            this._EventAggregator = container.Resolve<IEventAggregator>();
            this._MessageBoxService = container.Resolve<IMessageBoxService>();
            this._ResourceService = container.Resolve<IResourceService>();
            this._ComponentService = container.Resolve<IComponentService>();
            this._funcCallService = container.Resolve<IFunctionService>();
            this._ApplicationInfoService = container.Resolve<IApplicationInfoService>();
            this._AsmxComponentService = container.Resolve<IAsmxComponentService>();
            this._FunctionServo = container.Resolve<IFunctionServo>();

            // The second argument keeps a strong reference to the handler, so the subscription
            // keeps this view model alive until Unloaded or Dispose unsubscribes it.
            this._EventAggregator.GetEvent<AddFunctionServoEvents>().Subscribe(
                GetComponentId,
                true);
        }
        /// <summary>
        /// バックグラウンド時に実行
        /// </summary>
        /// <param name="arg">アドイン用イベント情報</param>
        private void GetComponentId(AddFunctionEventArgs arg)
        {
            // 限定条件：パネル内に同じ機能呼出ボタンが複数あるケースを想定
            // コンポーネント一覧が取れないとき⇒ボタン非活性
            // サーボと繋がっていないとき⇒パスワードの設定をするボタンは活性、初期化ボタンは非活性

            if (!arg.TargetType.Equals(typeof(SafetyRelatedMainMenuView)))
            {
                // Events whose TargetType is another view are ignored.
                return;
            }

            //パネル内の機能呼出を判定
            List<uint> IDList = arg.IDList;
            if (IDList.Count <= 0)
            {
                // With no source IDs, the current component and button states stay as they are.
                return;
            }
            List<uint> List = new List<uint>();
            // Gathers the component lists of all source IDs in order, keeping duplicates. For
            // IDList {10, 20} with lists {3, 4} and {5}, List becomes {3, 4, 5}, and ComponentId
            // is then set to 3, which runs Loaded.
            foreach (uint sourceCID in IDList)
            {
                foreach (uint targetCID in _ComponentService.GetComponentList(sourceCID) )
                {
                    List.Add(targetCID);
                }
            }

            // パネルに関連しているサーボがなければ終了
            if (List.Count <= 0)
            {
                return;
            }
            // 1つ目のコンポーネントで固定
            ComponentId = List[0] ;

        }

        /// <summary>
        /// コンポーネントIDをもとに情報を読み込む
        /// </summary>
        private void Loaded()
        {
            // サーボから情報を取る前に初期化
            _SafetyRelatedMainMenuModel = new SafetyRelatedMainMenuModel(_Container, ComponentId);

            // サーボ名
            ServoName = _SafetyRelatedMainMenuModel.GetServoName();

            // 接続状態
            _IsOnline = _SafetyRelatedMainMenuModel.GetOnlineStatus();

            // セーフティオプション有無の確認
            IComponent Comp = _ComponentService.GetComponent(ComponentId);
            // Whether the axis has the ASMX safety option decides all four ASMX buttons.
            _SafetyOptionIsAsmx = _AsmxComponentService.GetServoAxisOptionIsAsmx(Comp.GetAxisInfo());

            // Buttons are only switched on here, never off. ASMX parameter setting needs only the
            // option, while password, init and position reset also need the servo online. For
            // example, an ASMX axis that is offline gets just the parameter button.
            if (_SafetyOptionIsAsmx)
            {
                // ASMX（パラメータ設定）の使用可否は、セーフティオプションアンプに接続されているか？だけで判断

                // ASMX（パラメータ設定）ボタン活性
                ASMXEditParameterBtnEnabled = true;

                // 接続時は他のパスワード・初期化用ボタンも一律活性化
                if (_IsOnline)
                {
                    // ASMX（パスワード設定）ボタン活性
                    ASMXPasswordBtnEnabled = true;
                    //ASMX（初期化設定）ボタン活性
                    ASMXInitBtnEnabled = true;
                    //ASMX（原点リセット）ボタン活性
                    ASMXResetPositionBtnEnabled = true;
                }
            }

            // The encoder buttons depend on being online, whatever the ASMX option. All three are
            // enabled together by a single connection result.
            if (_IsOnline)
            {
                // セーフティ・エンコーダが接続されているか
                bool IsEncoderConnected = false;

                // Firmware that supports the read uses the model's connection check. Otherwise a
                // successful GetEncoderSafeMode call is taken to mean that an encoder is
                // connected.
                if (_SafetyRelatedMainMenuModel.IsSupportedReadSafetyEncoderFirmVersion())
                {
                    // チェックサム計算結果（EB81運転でセーフティ・エンコーダが接続されているか確認）
                    IsEncoderConnected = _SafetyRelatedMainMenuModel.IsSafetyEncoderConnected();
                }
                else
                {
                    // Password and mode are read only to fill the out parameters and are not used
                    // here.
                    uint PassWord = 0;      // ユーザパスワードは使わない
                    byte Mode = 0;
                    // エンコーダ設定エラー確認結果（初期化対象外エラーの確認）
                    IsEncoderConnected = _SafetyRelatedMainMenuModel.GetEncoderSafeMode(out PassWord, out Mode);
                }

                if (IsEncoderConnected)
                {
                    // エンコーダパスワード設定ボタン活性
                    SafetyEncoderPasswordBtnEnabled = true;
                    // エンコーダ初期化ボタン活性
                    SafetyEncoderInitBtnEnabled = true;
                    // エンコーダパラメータ設定ボタン活性
                    SafetyEncoderParameterBtnEnabled = true;
                }
            }
        }

        /// <summary>
        /// 機能呼出ウィンドウを閉じたときに実行
        /// </summary>
        private void Unloaded()
        {
            // Releases the strong subscription taken in the constructor; after this,
            // AddFunctionServoEvents no longer changes ComponentId.
            this._EventAggregator.GetEvent<AddFunctionServoEvents>().Unsubscribe(GetComponentId);
        }
        /// <summary>
        ///　ASMXパスワード設定の対処
        /// （リソース「実行エラー メインメニュー（セーフティ）」 ） 
        /// </summary>
        private void ClickASMXPasswordBtn()
        {
            // 0.ログイン確認（管理者ログインしていない場合は実行不可）
            if (!_SafetyRelatedMainMenuModel.IsLoggedInAdministrator())
            {
                string AddMess = _ResourceService.GetResourceString(_ResxName, WARNING_PASSWORD_SETTING_NOT_OPEN);
                string Title = _ApplicationInfoService.GetApplicationTitle();
                System.Windows.Forms.MessageBox.Show(
                    AddMess,
                    Title,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            // 1. サーボパックエラー読み込み
            // 3781	未設定アラーム
            if (!_SafetyRelatedMainMenuModel.GetServoPackAlarm(PASSWORD_NO_SETTING_ALARM_ID))
            {
                // The dialog opens only when GetServoPackAlarm returns true for
                // PASSWORD_NO_SETTING_ALARM_ID; false shows the same warning as the login refusal.
                string AddMess = _ResourceService.GetResourceString(_ResxName, WARNING_PASSWORD_SETTING_NOT_OPEN);
                string Title = _ApplicationInfoService.GetApplicationTitle();
                System.Windows.Forms.MessageBox.Show(
                   AddMess,
                   Title,
                   System.Windows.Forms.MessageBoxButtons.OK,
                   System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            // 2.機能呼出を実行（アドイン用機能）
            SetPasswordWindow _SetPasswordWindow = new SetPasswordWindow(_Container, _ComponentId);
            // Modal: the menu waits here until the dialog closes, and button states are not
            // reloaded afterwards.
            _SetPasswordWindow.ShowDialog();

            return;
        }
        /// <summary>
        ///　ASMX初期化設定の対処
        /// （リソース「実行エラー メインメニュー（セーフティ）」 ） 
        /// </summary>
        private void ClickASMXInitBtn()
        {
            // 0.ログイン確認（管理者ログインしていない場合は実行不可）
            if (!_SafetyRelatedMainMenuModel.IsLoggedInAdministrator())
            {
                string AddMess = _ResourceService.GetResourceString(_ResxName, "WARNING_PASSWORD_INIT_NOT_OPEN");
                string Title = _ApplicationInfoService.GetApplicationTitle();
                System.Windows.Forms.MessageBox.Show(
                    AddMess,
                    Title,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            // 1.機能呼出を実行（アドイン用機能）
            // パスワードリセットはエラーが発生していても実行可能とする
            ResetWindow _ResetWindow = new ResetWindow(_Container, _ComponentId);
            // Unlike the password handler, no alarm is read before ResetWindow opens.
            _ResetWindow.ShowDialog();

            return;
        }
        /// <summary>
        ///　ASMXパラメータ設定の対処
        /// （リソース「実行エラー メインメニュー（セーフティ）」 ） 
        /// </summary>
        private void ClickASMXParameterBtn()
        {
            bool PasswordSetAlarmNumber = _SafetyRelatedMainMenuModel.GetServoPackAlarm(PASSWORD_NO_SETTING_ALARM_ID);
            // The alarm is read even when the servo is offline, and & evaluates both operands. The
            // function is refused only when the servo is online and the alarm query returns true;
            // offline it always runs.
            bool CanParamTune = _IsOnline & PasswordSetAlarmNumber;

            if (CanParamTune)
            {
                string AddMess = _ResourceService.GetResourceString(_ResxName, "WARNING_PARAMETER_SETTING_NOT_OPEN");
                string Title = _ApplicationInfoService.GetApplicationTitle();
                System.Windows.Forms.MessageBox.Show(
                    AddMess,
                    Title,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
                return;

            }

            // 1.機能呼出「パッケージセットアップ」を実行（アドイン用機能）
            List<uint> List = new List<uint>();
            uint ComponentParentID = _ComponentService.GetComponentParentID(_ComponentId);
            List.Add(ComponentParentID);            // アドインの実行した機能で使われるのは親コンポーネント（アンプ）

            // The close request is raised first, and then SigmaFuncExecuteID.SafetyRelated is run
            // with a one-element list holding the parent ID.
            this.CloseWindow = true;
            _funcCallService.FuncExecute(SigmaFuncExecuteID.SafetyRelated, List);

            return;
        }
        /// <summary>
        ///　ASMX原点リセットの対処
        /// （リソース「実行エラー メインメニュー（セーフティ）」 ） 
        /// </summary>
        private void ClickASMXResetPositionBtn()
        {
            // 0.原点リセットのエラーチェック
            // ①サーボパックエラー読み込み
            bool PasswordSetAlarmNumber = _SafetyRelatedMainMenuModel.GetServoPackAlarm(PASSWORD_NO_SETTING_ALARM_ID);
            // ②モード取得し、確認（EB81運転か）
            bool CanResetPosition = _SafetyRelatedMainMenuModel.IsPositionResetEnabled();
            // Both queries run before this test. The dialog needs the alarm query to return false
            // and position reset to be enabled; either a true alarm or a disabled reset shows the
            // warning.
            if (PasswordSetAlarmNumber || (!CanResetPosition) )
            {
                string AddMess = _ResourceService.GetResourceString(_ResxName, "WARNING_POSITION_RESET_NOT_OPEN");
                string Title = _ApplicationInfoService.GetApplicationTitle();
                System.Windows.Forms.MessageBox.Show(
                    AddMess,
                    Title,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            // 1.機能呼出を実行（アドイン用機能）
            ResetPositionWindow _ResetPositionWindow = new ResetPositionWindow(_Container, _ComponentId);
            _ResetPositionWindow.ShowDialog();

            return;
        }

        /// <summary>
        /// エンコーダパスワード設定の対処
        /// （リソース「エンコーダメインメニュー（セーフティ）」 ） 
        /// </summary>
        private void ClickEncorderSetPasswordBtn()
        {
            // 0.ログイン確認（管理者ログインしていない場合は実行不可）
            if (!_SafetyRelatedMainMenuModel.IsLoggedInAdministrator())
            {
                // The encoder handlers warn through IMessageBoxService instead of a direct
                // MessageBox call, so no application title is passed here.
                string AddMess = _ResourceService.GetResourceString(_ResxName, "WARNING_ENCODER_PASSWORD_WINDOW_NOT_OPEN");
                _MessageBoxService.ShowMsg(AddMess,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning,
                    System.Windows.Forms.MessageBoxDefaultButton.Button1);

                return;
            }

            // 1. エンコーダエラー読み込み
            uint Password = 0;
            byte Mode = 0;
            // A failed read blocks the dialog. On success, the password and mode that were read
            // are handed to EncoderSetPasswordWindow.
            if (!_SafetyRelatedMainMenuModel.GetEncoderSafeMode(out Password, out Mode))
            {
                string AddMess = _ResourceService.GetResourceString(_ResxName, "WARNING_ENCODER_PASSWORD_WINDOW_NOT_OPEN");
                _MessageBoxService.ShowMsg(AddMess,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning,
                    System.Windows.Forms.MessageBoxDefaultButton.Button1);

                return;
            }

            // 2.機能呼出を実行（アドイン用機能）
            EncoderSetPasswordWindow _EncoderSetPasswordWindow = new EncoderSetPasswordWindow(_Container, _ComponentId, Password, Mode);
            // Modal; the menu waits until the dialog closes.
            _EncoderSetPasswordWindow.ShowDialog();
        }

        /// <summary>
        /// エンコーダ初期化の対処
        /// （リソース「エンコーダメインメニュー（セーフティ）」 ） 
        /// </summary>
        private void ClickEncorderResetBtn()
        {
            // 0.ログイン確認（管理者ログインしていない場合は実行不可）
            if (!_SafetyRelatedMainMenuModel.IsLoggedInAdministrator())
            {
                string AddMess = _ResourceService.GetResourceString(_ResxName, "WARNING_ENCODER_RESET_WINDOW_NOT_OPEN");
                _MessageBoxService.ShowMsg(AddMess,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning,
                    System.Windows.Forms.MessageBoxDefaultButton.Button1);

                return;
            }

            // 1. エンコーダエラー読み込み
            uint Password = 0;
            byte Mode = 0;
            // Same two checks as the password handler, but only the password goes to
            // EncoderResetWindow; the mode is not used.
            if (!_SafetyRelatedMainMenuModel.GetEncoderSafeMode(out Password, out Mode))
            {
                string AddMess = _ResourceService.GetResourceString(_ResxName, "WARNING_ENCODER_RESET_WINDOW_NOT_OPEN");
                _MessageBoxService.ShowMsg(AddMess,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning,
                    System.Windows.Forms.MessageBoxDefaultButton.Button1);

                return;
            }

            // 2.機能呼出を実行（アドイン用機能）
            EncoderResetWindow _EncoderResetWindow = new EncoderResetWindow(_Container, _ComponentId, Password);
            _EncoderResetWindow.ShowDialog();
        }

        /// <summary>
        /// エンコーダパラメータ設定の対処
        /// （リソース「エンコーダメインメニュー（セーフティ）」 ） 
        /// </summary>
        private void ClickEncorderEditParameterBtn()
        {
            // 1. エンコーダエラー読み込み
            uint Password = 0;
            byte Mode = 0;
            // Unlike the other encoder handlers there is no administrator check here; access
            // depends only on the encoder read and its mode.
            if (!_SafetyRelatedMainMenuModel.GetEncoderSafeMode(out Password, out Mode))
            {
                string AddMess = _ResourceService.GetResourceString(_ResxName, "WARNING_ENCODER_PARAMETER_WINDOW_NOT_OPEN");
                _MessageBoxService.ShowMsg(AddMess,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning,
                    System.Windows.Forms.MessageBoxDefaultButton.Button1);

                return;
            }

            // パスワード未確定の情報(パスワード未設定)が無いか
            if (PASSWORD_NOT_SETTING == Mode)
            {
                // A mode equal to PASSWORD_NOT_SETTING is refused with the same message as a
                // failed read, so the warning text does not tell the two causes apart.
                string AddMess = _ResourceService.GetResourceString(_ResxName, "WARNING_ENCODER_PARAMETER_WINDOW_NOT_OPEN");
                _MessageBoxService.ShowMsg(AddMess,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning,
                    System.Windows.Forms.MessageBoxDefaultButton.Button1);

                return;
            }

            // 2.機能呼出を実行（アドイン用機能）
            EncoderEditParameterWindow _EncoderEditParameterWindow = new EncoderEditParameterWindow(_Container, _ComponentId, Password);
            // The dialog receives the password read from the encoder, not one typed by the user.
            _EncoderEditParameterWindow.ShowDialog();
        }
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls return at once.
            if (this._disposed) return;
            this._disposed = true;

            // Unsubscribing touches the managed event aggregator, so it happens only on an
            // explicit Dispose and not from the finalizer.
            if (disposing)
            {
                // Managed対象を解放
                this._EventAggregator.GetEvent<AddFunctionServoEvents>().Unsubscribe(GetComponentId);
            }
        }

        /// <summary>
        /// Runs Dispose(false) when the object is collected without Dispose having been called,
        /// which skips the unsubscribe.
        /// </summary>
        ~SafetyRelatedMainMenuViewModel()
        {
            // ファイナライザからも呼ばれるようにする
            this.Dispose(false);
        }

        public void Dispose()
        {
            // GCでDisposeを呼び出さなくて良いようにする
            this.Dispose(true);
            // After explicit disposal the finalizer is not needed.
            GC.SuppressFinalize(this);
        }
        #endregion
        #region ICloseService interface
        public bool CanClose()
        {
            // The menu never vetoes closing.
            return true; ;
        }

        public void Close()
        {
            // Same close request that the ASMX parameter handler raises before it runs its
            // function.
            this.CloseWindow = true;
        }
        #endregion
    }
}
