/*
 * Drives the per-axis ripple-compensation workflow: a linear axis first sets a movable range, then
 * each axis measures ripple (by jog, or by table run in linear high-precision mode), writes the
 * compensation to the drive, verifies it with a second measurement and confirms it. Button
 * commands call into the RippleDataModel held in m_DataM and update flags such as IsServoOn,
 * IsMovePosi, IsStartMeasure, IsCompMeasure and IsCompVerify. ChangeViewStatus then recomputes the
 * enable flags and flow arrows from those flags. Trace, table-run and soft-reset events from the
 * event aggregator are filtered by axis component ID and move the same flags forward, partly on
 * background threads. SetInit must run after the constructor, and Dispose unsubscribes, stops
 * tracing and closes the jog or table-run session.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NorroBex.Infrastructure.Interfaces;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.PubSubEvents;
using NorroBex.Modules.Ripple.Enums;
using static NorroBex.Modules.Ripple.Events.TraceEvents;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using System.Threading;
using NorroBex.Infrastructure;
using NorroBex.Modules.Ripple.Controls;
using Microsoft.Practices.Prism.Mvvm;
using System.Windows;
using System.Windows.Forms;
using static NorroBex.Infrastructure.Service.ProductInfoService;
using NorroBex.Modules.Ripple.DataItem;
using static NorroBex.Modules.Ripple.Events.RippleEvents;
using NorroBex.Modules.Ripple.Events;
using NorroBex.Modules.Ripple.Models;
using NorroBex.Modules.Ripple.Interface;
using NorroBex.Modules.Ripple.Views;
using NorroBex.Infrastructure.Events;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using Cursor = System.Windows.Input.Cursor;
using Cursors = System.Windows.Input.Cursors;
using Application = System.Windows.Application;

namespace NorroBex.Modules.Ripple.ViewModels
{
	// 軸単位のViewModel
	public class RippleAxisViewModel : BindableBase, IDisposable
	{
        // IUnityContainer
        private readonly IUnityContainer _container;
        // IResourceService
        private readonly IResourceService _resourceService;
        // IFunctionService
        private readonly IFunctionService _funcCallService;
        // IProductInfoService
        private readonly IProductInfoService _productInfoService;
        // IInterprocessComService
        private readonly IInterprocessComService _interprocComService;
        // IEventAggregator
        private readonly IEventAggregator _eventAggregator;
        // IMessageBoxService
        private readonly IMessageBoxService _msgboxService;
        // IErrorService
        private readonly IErrorService _errorService;
        // IComponentService
        private readonly IComponentService _componentService;
        // IFunctionServo
        private readonly IFunctionServo _functionServo;

        // リソースファイル名
        private readonly string _resxName = "NorroBex.Modules.Ripple.Properties.Resources";
        // 軸コンポーネントID
        private uint m_AxisCompID = uint.MaxValue;
        // 機種分類
        private MotorType m_MotorType = MotorType.NONE;

        // マスタ連動のコンポーネントIDリスト
        private List<uint> m_StartTraceList = new List<uint>();

        // JOG情報
        private EvlavanServoPRMINFO m_info = new EvlavanServoPRMINFO();

        // リプル計測の移動速度のデフォルト値
        private uint m_moveSpd = 25;

        // ゲイン%初期値
        private uint m_Gain = 80;

        // 現在の処理状態
        private EnumProcessingState m_OnState = EnumProcessingState.Non;

        // リプル計測のデータモデル
        private RippleDataModel m_DataM;
        // Axis.xamlのView
        public RippleAxisView m_AxisV;
        // MainViewModel
        private IRippleMainViewModel m_MainVM;

        // 目標値読み取りの状態
        private bool m_bFCUsage;

        // JOG
        private CancellationTokenSource m_JogTokenSource;
        /// <summary>
        /// Stop signal for the RunJobProc loop, which runs on a pool thread. ProcJogStart sets it
        /// to true and JogStop sets it to false; the loop checks it once per 500 ms pass rather
        /// than checking the cancellation token.
        /// </summary>
        private bool IsJogDrive;

        // ドライブ動作指示中
        private bool _isDriveButtonDown;

        // 加減速時間
        private uint m_accTime;
        // データ書込み指示
        private bool IsBtnServoWrite;
        // ON（true）/OFF（False）待ち
        private bool IsTraceDataTransfer;
        // 終了待ち（ON/OFF待ち）
        private bool IsTraceEnd;
        // 完了フラグ（正回転動作/逆回転動作/移動位置へ移動/計測開始）
        private bool IsTraceSuccessed;
        // サーボON/OFF
        private bool _IsServoOn;

        /// <summary>
        /// サーボON/OFF
        /// </summary>
        public bool IsServoOn
        {
            get { return _IsServoOn; }
            // BindableBase.SetProperty raises PropertyChanged only when the value actually
            // changes. ChangeBtnStatus reads this flag to gate the edit, jog, move and measure
            // buttons, so setting it directly without calling ChangeViewStatus leaves the buttons
            // stale.
            set { SetProperty(ref _IsServoOn, value); }
        }

        // マスタ連動起動（true）/停止（False）
        public bool IsTraceStart { get; set; }

        // リニアか
        private bool _IsLinear;

        /// <summary>
        /// リニアか
        /// </summary>
        public bool IsLinear
        {
            get { return _IsLinear; }
            // Set only in SetInit for a LINEAR motor type. It selects the linear or rotation
            // branch in servo on/off, reset, button status and the status list, so it must be set
            // before CreateStatusLIst runs.
            set { SetProperty(ref _IsLinear, value); }
        }

        // 現在のモードは高精度か
        private bool _IsHighPrecision;

        /// <summary>
        /// 現在のモードは高精度か
        /// </summary>
        public bool IsHighPrecision
        {
            get { return _IsHighPrecision; }
            // Normally written through SetIsHighPrecision, which also copies the value into
            // m_DataM.m_HighPrecisionMode. Code that branches on the model flag rather than this
            // property only sees a change made through that helper.
            set { SetProperty(ref _IsHighPrecision, value); }
        }


        // 可動域の設定が完了しているか
        public bool IsMoveRngSet = false;
        // 移動位置へ実行ボタンを押下した是非（リニアのみ）
        private bool _IsMovePosi;

        /// <summary>
        /// 移動位置へ移動ボタンを押下したか
        /// </summary>
        public bool IsMovePosi
        {
            get { return _IsMovePosi; }
            // True from a successful ExecTableRun in OnMovePosi until the table run reports
            // COMPLETE, is cancelled by a second press, turns servo off, or reports ABNORMAL.
            // While it is true, ChangeBtnStatus_Linear locks out editing, writing, reset and
            // completion, and CanClose returns false.
            set { SetProperty(ref _IsMovePosi, value); }
        }

        // 計測開始位置への移動完了（リニアのみ）
        public bool IsCompStartPos { get; set; }

        // 計測開始を実行ボタンを押下した是非（リニアのみ）
        private bool _IsIsStartMeasure;

        /// <summary>
        /// 計測開始ボタンを押下したか
        /// </summary>
        public bool IsStartMeasure
        {
            get { return _IsIsStartMeasure; }
            // True while a moving measurement table run is active. It is cleared on COMPLETE, on
            // cancellation, on servo off and on ABNORMAL, and it blocks closing the axis in the
            // same way as IsMovePosi.
            set { SetProperty(ref _IsIsStartMeasure, value); }
        }
        // 計測完了済みか(計測値を扱うボタンが有効化になる)
        public bool IsCompMeasure { get; set; }
        // 検証完了済みか(リセット以外押下不可)
        public bool IsCompVerify { get; set; }
        // ゲイン%の設定完了済みか
        public bool IsSetGain { get; set; }

        // 現在呼び出されているウィンドウの種類
        public RippleWindowStatus CurrentWindowStatus { get; set; }

        //******************************************************************************************************
        // プロパティ
        //******************************************************************************************************

        // グラフ
        private ucChartControlViewModel _ChartVM;
        /// <summary>
        /// Placeholder text that stays until SetInit (rotation) or a confirmed movable-range
        /// setting (linear) writes a resource string for the high-precision or normal mode.
        /// </summary>
        private string _CompensationMode = "ー";
        private StateArrow _MovableRangeToMeasure;
        private StateArrow _MeasureToWrite;
        private StateArrow _WriteToVerifi;
        private StateArrow _WriteToComplete;

        // 補正モード
        public string CompensationMode
        {
            get { return _CompensationMode; }
            set { SetProperty(ref _CompensationMode, value); }
        }

        // グラフ
        public ucChartControlViewModel ChartVM
        {
            get { return _ChartVM; }
            set { SetProperty(ref _ChartVM, value); }
        }

        // 可動域設定、計測間の矢印画像
        public StateArrow StateTransitionArrow_MovableRangeToMeasure
        {
            get { return _MovableRangeToMeasure; }
            set { SetProperty(ref _MovableRangeToMeasure, value); }
        }

        // 計測、書込み間の矢印画像
        public StateArrow StateTransitionArrow_MeasureToWrite
        {
            get { return _MeasureToWrite; }
            set { SetProperty(ref _MeasureToWrite, value); }
        }

        // 書込み、検証間の矢印画像
        public StateArrow StateTransitionArrow_WriteToVerifi
        {
            get { return _WriteToVerifi; }
            set { SetProperty(ref _WriteToVerifi, value); }
        }

        // 書込み、完了間の矢印画像
        public StateArrow StateTransitionArrow_WriteToComplete
        {
            get { return _WriteToComplete; }
            set { SetProperty(ref _WriteToComplete, value); }
        }
        /// <summary>
        /// Holds one entry per workflow stage. CreateStatusLIst replaces the whole list, and
        /// ChangeStatus only flips each item's IsOn in place, so the bound view depends on the
        /// items themselves raising change notifications.
        /// </summary>
        private List<ItemProcessingState> _StatusList = new List<ItemProcessingState>();

        /// <summary>
        /// ステータスリスト
        /// </summary>
        public List<ItemProcessingState> StatusList
        {
            get { return _StatusList; }
            // Replacing the list raises PropertyChanged for StatusList; ChangeStatus never
            // replaces it, so edits to individual stages reach the view only through the items.
            set { SetProperty(ref _StatusList, value); }
        }

        //可動域設定（方向性あり）ボタン有効/無効
        private bool _EnabledMovableRangeSetting_Directive = true;

        /// <summary>
        /// Only MovableRangeSetting writes this flag, and ResetBtnStatus does not touch it. As a
        /// result it stays true across ordinary status refreshes and is false only while the range
        /// dialog is open.
        /// </summary>
        public bool EnabledMovableRangeSetting_Directive
        {
            get { return _EnabledMovableRangeSetting_Directive; }
            set { SetProperty(ref _EnabledMovableRangeSetting_Directive, value); }
        }
        //可動域設定（方向性なし）ボタン有効/無効
        private bool _EnabledMovableRangeSetting_NoDirective = true;

        /// <summary>
        /// ResetBtnStatus sets this to false on every refresh, and only ChangeBtnStatus_Linear sets
        /// it back to true, when neither a move nor a measurement is running. It therefore stays
        /// false for rotation axes after the first refresh.
        /// </summary>
        public bool EnabledMovableRangeSetting_NoDirective
        {
            get { return _EnabledMovableRangeSetting_NoDirective; }
            set { SetProperty(ref _EnabledMovableRangeSetting_NoDirective, value); }
        }

        //JOG速度ターゲット
        private string _JogSpeedPrmID = string.Empty;
        /// <summary>
        /// Filled from m_info.prm_number in SetInit once the jog speed parameter info has been
        /// read.
        /// </summary>
        public string JogSpeedPrmID
        {
            get { return _JogSpeedPrmID; }
            set { SetProperty(ref _JogSpeedPrmID, value); }
        }

        //JOG速度名
        private string _JogSpeedPrmNm = string.Empty;
        public string JogSpeedPrmNm
        {
            get { return _JogSpeedPrmNm; }
            set { SetProperty(ref _JogSpeedPrmNm, value); }
        }

        //JOG速度（設定値）
        private string _JogSpeedVal = string.Empty;
        /// <summary>
        /// Kept as text for binding and parsed with int.TryParse wherever it is used. In
        /// MovableRangeSetting a value that does not parse stops the parameter write. In
        /// OnEditJogSpeed it becomes 0 as the dialog's starting value.
        /// </summary>
        public string JogSpeedVal
        {
            get { return _JogSpeedVal; }
            set { SetProperty(ref _JogSpeedVal, value); }
        }

        //JOG速度単位
        private string _JogSpeedPrmUnit = string.Empty;
        public string JogSpeedPrmUnit
        {
            get { return _JogSpeedPrmUnit; }
            set { SetProperty(ref _JogSpeedPrmUnit, value); }
        }

        // JOG速度留意事項
        private string _JogSpeedPrecautions = string.Empty;
        /// <summary>
        /// Formatted in SetInit from the JOGSP_PRECAUTIONS resource with the default speed and
        /// unit, for example 33 with "0.1min-1" for a TORQUE motor.
        /// </summary>
        public string JogSpeedPrecautions
        {
            get { return _JogSpeedPrecautions; }
            set { SetProperty(ref _JogSpeedPrecautions, value); }
        }

        // 移動速度（設定値）
        private string _MovingSpeedVal = string.Empty;
        /// <summary>
        /// Linear only. SetInit starts it at "25", matching the field m_moveSpd, and
        /// OnEditMoveSpeed rewrites it together with m_moveSpd and m_DataM.m_MoveSpd whenever the
        /// dialog returns a different value.
        /// </summary>
        public string MovingSpeedVal
        {
            get { return _MovingSpeedVal; }
            set { SetProperty(ref _MovingSpeedVal, value); }
        }

        // 移動速度単位
        private string _MovingSpeedPrmUnit = string.Empty;
        public string MovingSpeedPrmUnit
        {
            get { return _MovingSpeedPrmUnit; }
            set { SetProperty(ref _MovingSpeedPrmUnit, value); }
        }

        // 加減速時間（設定値）
        private string _AcDeTimeVal = string.Empty;
        /// <summary>
        /// Linear only and starts at "0". OnEditMoveSpeed keeps it in step with m_accTime and
        /// m_DataM.m_AccTime, which SetTableRunSetting receives.
        /// </summary>
        public string AcDeTimeVal
        {
            get { return _AcDeTimeVal; }
            set { SetProperty(ref _AcDeTimeVal, value); }
        }

        // 加減速時間単位
        private string _AcDeTimePrmUnit = string.Empty;
        public string AcDeTimePrmUnit
        {
            get { return _AcDeTimePrmUnit; }
            set { SetProperty(ref _AcDeTimePrmUnit, value); }
        }

        // 移動速度／加減速時間留意事項
        private string _MovingAcDePrecautions = string.Empty;
        public string MovingAcDePrecautions
        {
            get { return _MovingAcDePrecautions; }
            set { SetProperty(ref _MovingAcDePrecautions, value); }
        }

        // 編集ボタン（JOG速度、移動速度／加減速時間）ボタン有効/無効
        private bool _EnabledEdit = true;
        /// <summary>
        /// Rotation allows editing whenever the servo is off. Linear also requires IsMoveRngSet,
        /// and it is forced to false while a move or measurement is running.
        /// </summary>
        public bool EnabledEdit
        {
            get { return _EnabledEdit; }
            set { SetProperty(ref _EnabledEdit, value); }
        }

        // さらに調整（ゲイン%）ボタン有効/無効
        private bool _EnabledFurther = true;
        public bool EnabledFurther
        {
            get { return _EnabledFurther; }
            set { SetProperty(ref _EnabledFurther, value); }
        }

        // サーボON/OFFボタン有効/無効
        private bool _EnabledServoOn = true;
        /// <summary>
        /// Always enabled for rotation. For linear it is enabled only after a movable range has
        /// been set.
        /// </summary>
        public bool EnabledServoOn
        {
            get { return _EnabledServoOn; }
            set { SetProperty(ref _EnabledServoOn, value); }
        }

        // 　元に戻す（リセット）押下可否状態
        private bool _EnabledBtnRest;

        /// <summary>
        /// 元に戻す（リセット）押下可否状態
        /// </summary>
        public bool EnabledBtnRest
        {
            // Mirrors m_DataM.IsSetRipple, so reset becomes available once compensation has been
            // written, except during a linear move or measurement.
            get { return _EnabledBtnRest; }
            set { SetProperty(ref _EnabledBtnRest, value); }
        }


        // モード
        private string _MeasureVerifiStatus = string.Empty;
        /// <summary>
        /// Shows one of the MVSTA_* resource strings. Both UI-thread handlers and background event
        /// handlers (SetTraceStatus, SetTableRunStatus) assign it.
        /// </summary>
        public string MeasureVerifiStatus
        {
            get { return _MeasureVerifiStatus; }
            set { SetProperty(ref _MeasureVerifiStatus, value); }
        }

        // 正回転動作ボタン有効/無効
        private bool _EnabledForward;
        /// <summary>
        /// ChangeBtnStatus recomputes this only when IsTraceEnd is false. After a release in which
        /// the trace had not yet finished, it stays disabled until a CANCEL, FAILURE or DONE trace
        /// status clears IsTraceEnd.
        /// </summary>
        public bool EnabledForward
        {
            get { return _EnabledForward; }
            set { SetProperty(ref _EnabledForward, value); }
        }

        // 逆回転動作ボタン有効/無効
        private bool _EnabledReverse;
        public bool EnabledReverse
        {
            get { return _EnabledReverse; }
            set { SetProperty(ref _EnabledReverse, value); }
        }

        // 移動位置へ移動ボタン有効/無効
        private bool _EnabledMovePosi = true;
        /// <summary>
        /// Initial value only; the first ChangeViewStatus call overwrites it with IsServoOn
        /// &amp;&amp; !IsCompStartPos for a linear axis. SetTableRunStatus briefly clears it and
        /// sets it again through the dispatcher.
        /// </summary>
        public bool EnabledMovePosi
        {
            get { return _EnabledMovePosi; }
            set { SetProperty(ref _EnabledMovePosi, value); }
        }

        // 計測開始ボタン有効/無効
        private bool _EnabledStartMeasure = true;
        public bool EnabledStartMeasure
        {
            get { return _EnabledStartMeasure; }
            set { SetProperty(ref _EnabledStartMeasure, value); }
        }

        // 計測データ書込みボタン押下可否状態
        private bool _EnabledWriteToServo;

        /// <summary>
        /// 計測データ書込みボタン押下可否状態
        /// </summary>
        public bool EnabledWriteToServo
        {
            // Follows IsBtnServoWrite, which a DONE trace status sets to true before the first
            // write, and which OnWriteToServo and Rest set back to false.
            get { return _EnabledWriteToServo; }
            set { SetProperty(ref _EnabledWriteToServo, value); }
        }
        // 完了ボタン押下可否状態
        private bool _EnabledBtnCompleted;

        /// <summary>
        /// 完了ボタン押下可否状態
        /// </summary>
        public bool EnabledBtnCompleted
        {
            get { return _EnabledBtnCompleted; }
            set { SetProperty(ref _EnabledBtnCompleted, value); }
        }


        // ターゲット
        private string _EncoderTarget = string.Empty;
        /// <summary>
        /// Set by SetFCUsage to the external or the motor encoder resource text, depending on one
        /// bit of the usage value.
        /// </summary>
        public string EncoderTarget
        {
            get { return _EncoderTarget; }
            set { SetProperty(ref _EncoderTarget, value); }
        }

        // エンコーダ分解能
        private uint _ResolutionVal;
        /// <summary>
        /// Encoder resolution read once in SetInit from the model; it is used only for display.
        /// </summary>
        public uint ResolutionVal
        {
            get { return _ResolutionVal; }
            set { SetProperty(ref _ResolutionVal, value); }
        }

        // 補正前リプル補正量
        private string _FBPP_Before = "-";
        /// <summary>
        /// "-" means not yet measured. A DONE trace before writing replaces it with
        /// m_DataM.m_FbPPBefore, and Rest puts the dash back.
        /// </summary>
        public string FBPP_Before
        {
            get { return _FBPP_Before; }
            set { SetProperty(ref _FBPP_Before, value); }
        }

        // 補正後リプル補正量
        private string _FBPP_After = "-";
        public string FBPP_After
        {
            get { return _FBPP_After; }
            set { SetProperty(ref _FBPP_After, value); }
        }

        // リプル補正量単位
        private string _FBPP_Unit;
        /// <summary>
        /// Unit shown with the ripple amounts: "min-1" for ROTARY, "0.1min-1" for TORQUE, and the
        /// moving speed unit "mm/s" for LINEAR.
        /// </summary>
        public string FBPP_Unit
        {
            get { return _FBPP_Unit; }
            set { SetProperty(ref _FBPP_Unit, value); }
        }

        //******************************************************************************************************
        // コマンド
        //******************************************************************************************************

        // 可動域設定（方向性あり）ボタン
        private DelegateCommand _CommandMovableRangeSetting_Directive;
        /// <summary>
        /// Each command property creates its DelegateCommand on first access and then returns the
        /// same instance. None of them has a CanExecute delegate, so whether a button can be used
        /// is decided only by the Enabled* properties bound in the view.
        /// </summary>
        public ICommand CommandMovableRangeSetting_Directive
        {
            get
            {
                if (_CommandMovableRangeSetting_Directive == null)
                {
                    _CommandMovableRangeSetting_Directive = new DelegateCommand(OnMovableRangeSetting_Directive);
                }
                return _CommandMovableRangeSetting_Directive;
            }
        }
        // 可動域設定（方向性なし）ボタン
        private DelegateCommand _CommandMovableRangeSetting_NoDirective;
        /// <summary>
        /// Runs MovableRangeSetting(false) through OnMovableRangeSetting, which skips the
        /// table-run-executed check that the directive variant performs.
        /// </summary>
        public ICommand CommandMovableRangeSetting_NoDirective
        {
            get
            {
                if (_CommandMovableRangeSetting_NoDirective == null)
                {
                    _CommandMovableRangeSetting_NoDirective = new DelegateCommand(OnMovableRangeSetting);
                }
                return _CommandMovableRangeSetting_NoDirective;
            }
        }

        // JOG速度の編集ボタン
        private DelegateCommand _CommandEditJogSpeed;
        public ICommand CommandEditJogSpeed
        {
            get
            {
                if (_CommandEditJogSpeed == null)
                {
                    _CommandEditJogSpeed = new DelegateCommand(OnEditJogSpeed);
                }
                return _CommandEditJogSpeed;
            }
        }

        // 移動速度／加減速時間の編集ボタン（リニアのみ）
        private DelegateCommand _CommandEditMoveSpeed;
        public ICommand CommandEditMoveSpeed
        {
            get
            {
                if (_CommandEditMoveSpeed == null)
                {
                    _CommandEditMoveSpeed = new DelegateCommand(OnEditMoveSpeed);
                }
                return _CommandEditMoveSpeed;
            }
        }

        // サーボON/OFFボタン
        private DelegateCommand _CommandServoOn;
        public ICommand CommandServoOn
        {
            get
            {
                if (_CommandServoOn == null)
                {
                    _CommandServoOn = new DelegateCommand(OnServoOn);
                }
                return _CommandServoOn;
            }
        }

        // 正回転動作ボタン
        private DelegateCommand _CommandFowardPreMouseDown;
        /// <summary>
        /// Forward jog uses a press and release pair of commands. The press starts the drive and
        /// the trace, the release stops both, and _isDriveButtonDown keeps the two halves matched.
        /// </summary>
        public ICommand CommandFowardPreMouseDown
        {
            get
            {
                if (_CommandFowardPreMouseDown == null)
                {
                    _CommandFowardPreMouseDown = new DelegateCommand(PreMouseDownFoward);
                }
                return _CommandFowardPreMouseDown;
            }
        }

        // 正回転動作ボタン
        private DelegateCommand _CommandFowardPreMouseUp;
        public ICommand CommandFowardPreMouseUp
        {
            get
            {
                if (_CommandFowardPreMouseUp == null)
                {
                    _CommandFowardPreMouseUp = new DelegateCommand(PreMouseUpFoward);
                }
                return _CommandFowardPreMouseUp;
            }
        }

        // 逆回転動作ボタン
        private DelegateCommand _CommandReversePreMouseDown;
        public ICommand CommandReversePreMouseDown
        {
            get
            {
                if (_CommandReversePreMouseDown == null)
                {
                    _CommandReversePreMouseDown = new DelegateCommand(PreMouseDownReverse);
                }
                return _CommandReversePreMouseDown;
            }
        }
        // 逆回転動作ボタン
        private DelegateCommand _CommandReversePreMouseUp;
        /// <summary>
        /// Release half of reverse jog. It ignores a release that has no matching accepted press,
        /// because _isDriveButtonDown is then false.
        /// </summary>
        public ICommand CommandReversePreMouseUp
        {
            get
            {
                if (_CommandReversePreMouseUp == null)
                {
                    _CommandReversePreMouseUp = new DelegateCommand(PreMouseUpReverse);
                }
                return _CommandReversePreMouseUp;
            }
        }

        // 移動位置へ移動ボタン
        private DelegateCommand _CommandMovePosi;
        /// <summary>
        /// One command both starts and cancels the move. OnMovePosi branches on IsMovePosi, so a
        /// second press while moving suspends the table run.
        /// </summary>
        public ICommand CommandMovePosi
        {
            get
            {
                if (_CommandMovePosi == null)
                {
                    _CommandMovePosi = new DelegateCommand(OnMovePosi);
                }
                return _CommandMovePosi;
            }
        }

        // 計測開始ボタン
        private DelegateCommand _CommandStartMeasure;
        /// <summary>
        /// Toggles in the same way as CommandMovePosi: the first press starts a measuring table
        /// run, and a press while IsStartMeasure is true cancels it.
        /// </summary>
        public ICommand CommandStartMeasure
        {
            get
            {
                if (_CommandStartMeasure == null)
                {
                    _CommandStartMeasure = new DelegateCommand(OnStartMeasure);
                }
                return _CommandStartMeasure;
            }
        }

        // さらに調整（ゲイン%）ボタン
        private DelegateCommand _CommandFurther;
        public ICommand CommandFurther
        {
            get
            {
                if (_CommandFurther == null)
                {
                    _CommandFurther = new DelegateCommand(OnFurtherAdjust);
                }

                return _CommandFurther;
            }
        }

        // 計測データ書込みボタン
        private DelegateCommand _CommandWriteToServo;
        public ICommand CommandWriteToServo
        {
            get
            {
                if (_CommandWriteToServo == null)
                {
                    _CommandWriteToServo = new DelegateCommand(OnWriteToServo);
                }
                return _CommandWriteToServo;
            }
        }

        // 元に戻す（リセット）ボタン
        private DelegateCommand _CommandRest;
        /// <summary>
        /// Reset keeps the movable range: OnRest calls Rest(true), which returns a linear axis to
        /// the Measurement stage rather than to range setting.
        /// </summary>
        public ICommand CommandRest
        {
            get
            {
                if (_CommandRest == null)
                {
                    _CommandRest = new DelegateCommand(OnRest);
                }
                return _CommandRest;
            }
        }

        // 完了ボタン
        private DelegateCommand _CommandCompleted;
        public ICommand CommandCompleted
        {
            get
            {
                if (_CommandCompleted == null)
                {
                    _CommandCompleted = new DelegateCommand(OnCompleted);
                }
                return _CommandCompleted;
            }
        }
        /// <summary>
        /// Guards Dispose(bool) so the unsubscribe and shutdown sequence runs once, even when
        /// SetInit has already disposed after a failure.
        /// </summary>
        private bool disposedValue;

        #region "コンストラクタ"
        /// <summary>
        /// Only resolves services, subscribes and creates the model; SetInit must be called before
        /// the axis can be used. The subscriptions pass keepSubscriberReferenceAlive true, so the
        /// aggregator holds this instance strongly until Dispose unsubscribes. Trace status and
        /// table-run status arrive on a background thread, while trace data and soft-reset end run
        /// on the publisher's thread.
        /// </summary>
        public RippleAxisViewModel(IUnityContainer container, uint axisCompId, IRippleMainViewModel mainVM, RippleAxisView view)
        {
            _container = container;

            // リソースサービスを取得
            _resourceService = container.Resolve<IResourceService>();

            // ファンクションサービスを取得
            _funcCallService = container.Resolve<IFunctionService>();

            // イベントアグリゲーターを取得
            _eventAggregator = container.Resolve<IEventAggregator>();

            // エラー通知サービスを取得
            _errorService = container.Resolve<IErrorService>();

            // プロダクト情報サービスを取得
            _productInfoService = container.Resolve<IProductInfoService>();

            // プロセス間通信サービスを取得
            _interprocComService = container.Resolve<IInterprocessComService>();

            // メッセージボックスサービスを取得
            _msgboxService = container.Resolve<IMessageBoxService>();

            // コンポーネントサービスを取得
            _componentService = container.Resolve<IComponentService>();

            // ファンクションサーボサービスを取得
            _functionServo = container.Resolve<IFunctionServo>();

            // (トレース)ステータス設定イベントの購読
            _eventAggregator.GetEvent<SetTraceStatusEvent>().Subscribe(this.SetTraceStatus, ThreadOption.BackgroundThread, true);
            // (トレース)データ設定イベントの購読
            _eventAggregator.GetEvent<SetTraceDataEvent>().Subscribe(this.SetTraceData, true);
            // (テーブルラン)ステータス設定イベントの購読
            _eventAggregator.GetEvent<SetTableRunStatusEvent>().Subscribe(this.SetTableRunStatus, ThreadOption.BackgroundThread, true);
            // 既存ファンクション終了イベントの購読
            _eventAggregator.GetEvent<ExistingFunctionalityEndEvents>().Subscribe(this.EndSReset, true);

            // 軸コンポーネントID
            m_AxisCompID = axisCompId;
            // MainViewModel
            m_MainVM = mainVM;
            // Axis.xamlのView
            m_AxisV = view;

            // データ操作
            m_DataM = new RippleDataModel(container, axisCompId);
        }
        #endregion

        #region "コマンドメソッド"

        /// <summary>
        ///可動域設定（方向性あり）ボタン
        /// </summary>
        private void OnMovableRangeSetting_Directive()
        {
            // テーブルランコマンドを実行したか
            if (m_DataM.IsTableRunExecuted)
            {
                // After a table run has been executed, directive range setting is refused with a
                // warning and none of the range-setting state is touched.
                _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_TABLERUN_EXECUTED"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            // Directive range setting skips the servo and normal-mode checks that the
            // non-directive path performs before the dialog opens.
            MovableRangeSetting(true);
        }

        /// <summary>
        /// 可動域設定（方向性なし）ボタン
        /// </summary>
        private void OnMovableRangeSetting()
        {
            // Non-directive entry point; it has no table-run guard of its own.
            MovableRangeSetting(false);
        }

        /// <summary>
        /// 可動域設定（方向性あり/なし）
        /// </summary>
        /// <param name="Directive"></param>
        private void MovableRangeSetting(bool Directive)
        {
            // Set before any dialog opens so trace and table-run events are ignored while range
            // setting runs. It is cleared again however the method ends.
            m_DataM.IsMovableRangeSetting_Open = true;
            // Every early return inside this try still reaches the finally block, so the model
            // flag is cleared and ChangeViewStatus runs even when the dialog never opened.
            try
            {

            // 可動域設定（方向性なし）はサーボがONの状態か
            if (!Directive)
            {
                // Only the non-directive path asks the model whether the servo is on. When it is,
                // a normal-mode drive is sent to the edge-setting screen instead.
                if (m_DataM.GetServoOn(true))
                {
                    bool isNormalMode = false;

                    // サーボアラームを未発報か
                    if (!m_DataM.CheckNormalMode(ref isNormalMode))
                    {
                        // CheckNormalMode returning false ends range setting; the finally block
                        // still refreshes the view.
                        return;
                    }

                    // isNormalMode is filled by the CheckNormalMode call above, and a true value
                    // blocks non-directive range setting.
                    if (isNormalMode)
                    {
                        // エッジ設定画面のメッセージ：通常モードでは、エッジ設定画面から可動域設定を行ってください。
                        _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_EDGESETTING_PAGE"),
                                                 MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        return;
                    }
                }

                // サーボがONの状態か
                if (IsServoOn)
                {
                    // サーボをOFF状態にしてください
                    if (_msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_WRITE_SERVO_OFF_QUESTION"),
                                            MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
                    {
                        // Cancel keeps the servo on and abandons range setting. OK turns the servo
                        // off through TurnOffServo before the dialog is built.
                        return;
                    }

                    // サーボをOFFにするボタンの処理
                    TurnOffServo();
                }
            }

            // 可動域設定画面
            ucMovableRangeSettingViewModel vModel = new ucMovableRangeSettingViewModel(_container, m_DataM, m_info, m_AxisCompID, Directive);

            // 設定の情報を取得
            if (!vModel.SetInit(m_DataM.m_JogSpd))
            {
                // If the dialog's view model cannot initialise with the current jog speed, no
                // window is created.
                return;
            }

            // The range buttons stay disabled while the dialog is open and are enabled again when
            // the method ends.
            using (ucMovableRangeSettingWindow window = new ucMovableRangeSettingWindow(vModel))
            {
                // ボタンを無効化
                EnabledMovableRangeSetting_Directive = false;
                // Both range buttons are cleared before ShowDialog. The finally block re-enables
                // only the directive one, and ChangeViewStatus decides the non-directive one.
                EnabledMovableRangeSetting_NoDirective = false;

                // オーナー
                window.Owner = m_MainVM.OwnerWindow;
                // Gives the dialog's view model a reference to its own window, separate from the
                // owner set on the line above.
                window.VM.OwnerWindow = window;

                // ShowDialog blocks until the dialog closes. Trace and table-run events arriving
                // meanwhile return early because IsMovableRangeSetting_Open is true.
                window.ShowDialog();

                if (window.VM.OKFlg == true)
                {
                    // 可動域設定が再設定されたら、補正範囲がリセットされる
                    if (IsCompMeasure == true)
                    {
                        // A new range invalidates an earlier measurement. Rest(true) clears
                        // compensation and returns to the Measurement stage while keeping the
                        // range it has just set.
                        Rest(true);
                    }

                    // Marks the range as set, which is what ChangeBtnStatus_Linear requires before
                    // enabling servo on and edit.
                    IsMoveRngSet = true;
                    // 計測中
                    ChangeStatus(EnumProcessingState.Measurement);

                    // 高精度か（方向性の有無にかかわらず変更することがある）
                    if (m_DataM.m_HighPrecisionMode)
                    {
                        // リニア（高精度）
                        CompensationMode = _resourceService.GetResourceString(_resxName, "MODE_HIGHPRECISION");
                        // The dialog or model chooses the precision mode, so CompensationMode and
                        // IsHighPrecision are set here after the dialog rather than in SetInit for
                        // linear axes.
                        SetIsHighPrecision(true);
                    }
                    else
                    {
                        // リニア（通常）
                        _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_LINEAR_MODE_NORMAL"),
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        CompensationMode = _resourceService.GetResourceString(_resxName, "MODE_NORMAL");
                        // Normal linear mode writes the jog speed parameter now. It opens a jog
                        // session, writes the parsed JogSpeedVal to the parameter ID from the
                        // model, then ends the session. Each failure returns straight to the
                        // finally block.
                        SetIsHighPrecision(false);

                        // テーブルランの状態初期化
                        m_DataM.m_TableRunState = TableRunStatus.INITIAL;
                        // テーブルラン開始
                        m_DataM.BeginJog();

                        // JOG速度
                        uint prmId = 0;
                        // Failure here returns after BeginJog without reaching EndJog below.
                        if (!m_DataM.GetJogSpeedPrmID(ref prmId))
                        {
                            return;
                        }

                        int value = 0;
                        // 編集ボタン（JOG速度、移動速度／加減速時間）ボタンのValueを変更。
                        if (!int.TryParse(JogSpeedVal, out value))
                        {
                            // A JogSpeedVal that does not parse as an int stops here before any
                            // parameter write.
                            return;
                        }

                        // JOG速度パラメータ書込み
                        if (!m_DataM.SetPrmInfoValue(prmId, (uint)value))
                        {
                            // The parsed value is cast to uint for the write, so a negative text
                            // value would wrap to a large unsigned number.
                            return;
                        }

                        // テーブルラン終了
                        m_DataM.EndJog();
                    }

                }

                // マスタ連動用パラメータの情報を取得
                if (!m_DataM.GetTracePrm())
                {
                    // Trace parameters are fetched whether or not the dialog returned OK. A
                    // failure only skips the rest of the block; the finally block still runs.
                    return;
                }
            }

            }
            finally
            {
                // 可動域設定が終了
                m_DataM.IsMovableRangeSetting_Open = false;
                // Only the directive button is restored here. ChangeViewStatus below recomputes
                // the non-directive one from the linear move and measure flags.
                EnabledMovableRangeSetting_Directive = true;

                // 表示ステータスの更新
                ChangeViewStatus();
            }
        }

        /// <summary>
        /// JOG速度の編集ボタン
        /// 仕様書P10 3-4編集完了を押下時の処理は、JobサーボON、Jobサーボのテーブルラン「テーブルランの時間設定」
        /// </summary>
        private void OnEditJogSpeed()
        {
            // Builds the edit dialog in jog-speed mode (the third argument is false, unlike the
            // move-speed editor). The using block disposes the window on every exit.
            using (ucEditParamWindow window = new ucEditParamWindow(new ucEditParamViewModel(m_DataM, _container, false, m_MotorType, 0, false, true)))
            {
                // オーナー
                window.Owner = m_MainVM.OwnerWindow;

                // JOG速度の情報
                EvlavanServoPRMINFO jogSpeedInfo = new EvlavanServoPRMINFO();
                // Starts from the jog parameter info read in SetInit. In linear normal mode it is
                // replaced below with info read again from the drive.
                jogSpeedInfo = m_info;

                // A jog session is opened before the dialog and closed at the end of the using
                // block. The early returns inside skip that EndJog.
                m_DataM.BeginJog();

                // JOG速度のパラメータ
                if (IsLinear && !IsHighPrecision)
                {
                    uint prmId = 0;
                    if (!m_DataM.GetJogSpeedPrmID(ref prmId))
                    {
                        return;
                    }

                    if (!m_DataM.GetPrmInfo(prmId, ref jogSpeedInfo))
                    {
                        return;
                    }
                }

                // JOG速度のセット
                window.VM.SetJogSpeedPrmInfo(jogSpeedInfo);

                // JOG速度の設定値セット
                int.TryParse(JogSpeedVal, out int intval);
                // A JogSpeedVal that cannot be parsed gives the dialog 0 as its starting value,
                // and that 0 also becomes the baseline tmpJogSpd.
                window.VM.JogSpeedVal = intval;

                // JOG速度の設定値共通
                int tmpJogSpd = window.VM.JogSpeedVal;

                // ウィンドウを開く
                window.ShowDialog();

                // Nothing is written unless the dialog returned OK and the value differs from the
                // baseline captured before ShowDialog.
                if (window.VM.OKFlg == true && tmpJogSpd != window.VM.JogSpeedVal)
                {
                    // UI側反映
                    uint setJogspeedval = (uint)window.VM.JogSpeedVal;

                    // JOG速度のパラメータ
                    uint prmId = 0;
                    if (!m_DataM.GetJogSpeedPrmID(ref prmId))
                    {
                        return;
                    }

                    // パラメータの書込み処理(警告、エラーは出力しない)
                    if (!m_DataM.SetPrmInfoValue(prmId, setJogspeedval))
                    {
                        return;
                    }

                    // Keeps the model's copy in step, because MovableRangeSetting passes
                    // m_DataM.m_JogSpd to the range dialog.
                    m_DataM.m_JogSpd = setJogspeedval;

                    // Updates the displayed text only after the parameter write has succeeded.
                    JogSpeedVal = setJogspeedval.ToString();

                    // 計測値がある場合は再計測を促す。計測値がある場合は破棄して、補正範囲を未計測にする。
                    if (IsCompMeasure && tmpJogSpd != setJogspeedval)
                    {
                        // A changed jog speed invalidates an existing measurement. Linear resets
                        // with status true and keeps its range; rotation passes false, and Rest's
                        // rotation branch goes back to Measurement either way.
                        bool isRest = false;
                        // リニア
                        if (IsLinear)
                        {
                            isRest = true;
                        }

                        // 元に戻す処理
                        Rest(isRest);
                    }
                }

                // Closes the jog session opened before the dialog on the normal path, whether or
                // not OK was pressed.
                m_DataM.EndJog();
            }
        }

        /// <summary>
        /// 移動速度／加減速時間の編集ボタン（リニアのみ）
        /// 仕様書P23 3-4編集完了を押下時の処理は、Jobサーボ ON、Jobサーボのテーブルラン「テーブルランの時間設定」
        /// </summary>
        private void OnEditMoveSpeed()
        {
            //テーブルランの最大時間を算出する
            ItemAxisInfo axisInfo = new ItemAxisInfo();
            // A temporary ItemAxisInfo carries the sampling count into SetSamplingTimeLinear,
            // which fills TraceSetting.SamplingTimeVal for the dialog below.
            axisInfo.TraceSetting = new ItemTraceSetting();

            // サンプリング数
            axisInfo.TraceSetting.ReqSamplingCount = m_DataM.SamplingCount;

            // サンプリング周期のオーバー検出用
            int DefCompId = 0;

            // テーブルラン開始
            m_DataM.BeginTableRun();

            // サンプリング周期設定
            if (!m_DataM.SetSamplingTimeLinear(axisInfo, m_moveSpd, 0, m_DataM.m_MovableRngEdge_Pstv, m_DataM.m_MovableRngEdge_Ngtv, TableRunMode.MOVE_MEASURE, ref DefCompId))
            {
                // Returns before the dialog if the sampling time cannot be set; the table run
                // begun above is left without its EndTableRun.
                return;
            }

            // A non-zero DefCompId only produces a warning, and editing continues with the
            // computed sampling time.
            if (DefCompId != 0)
            {
                //サンプリング周期のオーバー
                _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_SAMPLINGCYCLE_OVER"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }

            // 移動速度／加減速時間画面
            using (ucEditParamWindow window = new ucEditParamWindow(new ucEditParamViewModel(m_DataM, _container, true, m_MotorType, axisInfo.TraceSetting.SamplingTimeVal, false, true)))
            {
                // オーナー
                window.Owner = m_MainVM.OwnerWindow;

                // 移動速度
                int.TryParse(MovingSpeedVal, out int intval);
                // A MovingSpeedVal that cannot be parsed shows 0 in the dialog.
                window.VM.MovingSpeedVal = intval;

                // 加減速時間
                int.TryParse(AcDeTimeVal, out intval);
                // intval is reused for the acceleration time; a value that cannot be parsed gives
                // 0 here as well.
                window.VM.ACTimeVal = intval;

                // 移動速度
                int tmpMovingSpd = window.VM.MovingSpeedVal;

                // 加減速時間
                int tmpACTime = window.VM.ACTimeVal;

                // ウィンドウを開く
                window.ShowDialog();

                // Each changed value is written to the local field, the model and the bound text.
                // If either value changed and a measurement exists, Rest(true) discards it and
                // keeps the range.
                if (window.VM.OKFlg == true)
                {
                    bool isRest = false;

                    if (tmpMovingSpd != window.VM.MovingSpeedVal)
                    {
                        isRest = true;
                        // Cast from the dialog's int to uint, so a negative value would wrap.
                        m_moveSpd = (uint)window.VM.MovingSpeedVal;
                        m_DataM.m_MoveSpd = m_moveSpd;
                        MovingSpeedVal = m_moveSpd.ToString();
                    }

                    if (tmpACTime != window.VM.ACTimeVal)
                    {
                        isRest = true;
                        m_accTime = (uint)window.VM.ACTimeVal;
                        m_DataM.m_AccTime = m_accTime;
                        AcDeTimeVal = m_accTime.ToString();
                    }

                    // 移動速度／加減速時間が再設定された場合は補正値がリセットされる
                    if (IsCompMeasure && isRest)
                    {
                        // Compensation is cleared but the movable range stays, because status is
                        // true.
                        Rest(true);
                    }
                }
            }

            // テーブルラン終了
            m_DataM.EndTableRun();
        }

        /// <summary>
        ///  サーボON/OFFボタン
        /// </summary>
        private void OnServoOn()
        {
            // 動作指示中は、押せない
            if (_isDriveButtonDown)
            {
                // While a jog button is held down the servo cannot be toggled, so a running drive
                // cannot lose its servo underneath it.
                return;
            }

            // サーボON
            if (!IsServoOn)
            {
                // TurnOnServo and TurnOffServo report success as a bool, which is ignored here
                // because ChangeViewStatus redraws from IsServoOn either way.
                TurnOnServo();
            }
            // サーボOFF
            else
            {
                TurnOffServo();
            }

            // 表示ステータスの更新
            ChangeViewStatus();
        }

        /// <summary>
        /// サーボON
        /// </summary>
        /// <returns></returns>
        private bool TurnOnServo()
        {
            // servoOn is filled by the model call; only a value of 1 sets IsServoOn.
            uint servoOn = 0;
            bool ret = false;

            // 回転
            if (!IsLinear)
            {
                // 仕様書P11 3-4サーボをONにするボタン
                // Jobサーボ ON

                // テーブルラン開始
                m_DataM.BeginJog();

                // サーボON
                if (!m_DataM.JogServoOn(ref servoOn))
                {
                    // A failed JogServoOn returns false after BeginJog without setting IsServoOn.
                    return ret;
                }

                // ONか
                if (servoOn == 1)
                {
                    IsServoOn = true;
                    MeasureVerifiStatus = _resourceService.GetResourceString(_resxName, "MVSTA_SERVO_ON");
                }
            }
            // リニア
            else
            {
                // 精度重視か
                if (m_DataM.m_HighPrecisionMode)
                {
                    // 待機カーソルの表示
                    Cursor bakcursor = Mouse.OverrideCursor;

                    // The finally block restores the previous override cursor even when one of the
                    // returns below is taken.
                    try
                    {
                        Mouse.OverrideCursor = Cursors.Wait;

                        bool IsSRestOrPowerOff = false;

                        // ソフトリセット か 電源OFF-ONを行ったか
                        if (!m_DataM.CheckSoftRstOrPowerOff(3, ref IsSRestOrPowerOff))
                        {
                            // A failed check returns false and leaves the servo off.
                            return ret;
                        }

                        // まだ行っていない場合のみ
                        if (!IsSRestOrPowerOff)
                        {
                            // リセットかパネルオフを必ず実行するように促す。
                            _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_DETECT_SRESET_OR_POWEROFF"),
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

                            // 元に戻す
                            Rest(false);
                            // When the drive reports neither a soft reset nor a power cycle, the
                            // servo is not turned on. Rest(false) also drops the linear movable
                            // range and returns to range setting.
                            return ret;
                        }
                        // 仕様書P11 3-4サーボをONにするボタンは、
                        // リニア　Jobサーボ ON、
                        // （精度重視時）サーボアラーム確認機能 コマンドのサーボアラーム参照機能、
                        // リニア　Jobサーボのテーブルラン「サンプリング周期設定用（移動時）」「移動位置へ移動用（移動時）」「計測用（移動時）」

                        // サンプリング周期の確認
                        if (!m_DataM.CheckSamplingCycleLinear(TableRunMode.MOVE_STARTINGPOINT))
                        {
                            // The sampling cycle is checked for the starting-point move before the
                            // table run begins.
                            return ret;
                        }

                        // テーブルラン開始
                        m_DataM.BeginTableRun();

                        // サーボON
                        if (!m_DataM.TableRunServoOn(ref servoOn))
                        {
                            // The table run begun on the line above is left open if servo on
                            // fails.
                            return ret;
                        }

                        // ONか
                        if (servoOn == 1)
                        {
                            // Table-run servo on uses the same convention as the jog path: a value
                            // of 1 means the servo is on.
                            IsServoOn = true;
                            MeasureVerifiStatus = _resourceService.GetResourceString(_resxName, "MVSTA_SERVO_ON");
                        }

                        // 計測開始位置のとき
                        if (!IsCompStartPos)
                        {
                            //計測開始位置への移動用ボタン押下時は計測開始位置の情報を設定する
                            if (!m_DataM.SetTableRunSetting(TableRunMode.MOVE_STARTINGPOINT, m_moveSpd, m_accTime))
                            {
                                // IsCompStartPos chooses the table-run profile: false prepares the
                                // move to the starting point, true prepares the moving
                                // measurement, both with m_moveSpd and m_accTime.
                                return ret;
                            }

                        }
                        // 計測（動きながらの計測）のとき
                        else
                        {
                            //計測ボタン押下時は計測の情報を設定する
                            if (!m_DataM.SetTableRunSetting(TableRunMode.MOVE_MEASURE, m_moveSpd, m_accTime))
                            {
                                return ret;
                            }
                        }
                    }
                    // 元に戻す
                    finally
                    {
                        Mouse.OverrideCursor = bakcursor;
                    }
                }
                // ISO
                else
                {
                    // サンプリング周期の確認
                    if (!m_DataM.CheckSamplingCycleLinear_ForSigma7())
                    {
                        // Normal (non-high-precision) linear uses the jog path for servo on after
                        // its own sampling-cycle check.
                        return ret;
                    }

                    // テーブルラン開始
                    m_DataM.BeginJog();

                    // サーボON
                    if (!m_DataM.JogServoOn(ref servoOn))
                    {
                        return ret;
                    }

                    // ONか
                    if (servoOn == 1)
                    {
                        IsServoOn = true;
                        MeasureVerifiStatus = _resourceService.GetResourceString(_resxName, "MVSTA_SERVO_ON");
                    }
                }
            }

            // 計測モードでサーボをONにした時
            if (m_OnState.Equals(EnumProcessingState.WritingResults) && servoOn == 1)
            {
                // 検証モードとする
                ChangeStatus(EnumProcessingState.Verification);
            }

            // Just before this, a WritingResults stage with servoOn 1 moves to Verification, so
            // turning the servo on after writing begins verification. The method returns true once
            // the calls succeed, even when the drive did not report 1.
            ret = true;

            return ret;
        }

        /// <summary>
        /// サーボOFF
        /// </summary>
        private bool TurnOffServo()
        {
            // servoOff is filled by the model; only 0 counts as off.
            uint servoOff = 0;
            bool ret = false;

            // 回転
            if (!IsLinear)
            {
                // マスタ連動停止
                if (IsTraceStart)
                {
                    // Calling TraceExec while IsTraceStart is true takes its stop branch, so any
                    // running trace on a rotation axis is stopped before the servo goes off.
                    TraceExec();
                }

                // 仕様書P11 3-4サーボをOFFにするボタン
                //Jobサーボ OFF

                // サーボOFF
                if (!m_DataM.JogServoOff(ref servoOff))
                {
                    // A failed JogServoOff returns false and leaves IsServoOn unchanged.
                    return ret;
                }

                // OFFか
                if (servoOff == 0)
                {
                    IsServoOn = false;
                    MeasureVerifiStatus = _resourceService.GetResourceString(_resxName, "MVSTA_SERVO_OFF");
                }

                // テーブルラン終了
                m_DataM.EndJog();
            }
            // リニア
            else
            {
                // 精度重視か
                if (m_DataM.m_HighPrecisionMode)
                {
                    // 待機カーソルの表示
                    Cursor bakcursor = Mouse.OverrideCursor;

                    try
                    {
                        Mouse.OverrideCursor = Cursors.Wait;

                        // サーボOFF
                        if (!m_DataM.TableRunServoOff(ref servoOff))
                        {
                            return ret;
                        }

                        // Remembers that SuspendTableRun has already ended the table run, so
                        // EndTableRun below is not called a second time.
                        bool endTableRun = false;

                        // 仕様書P11 3-4サーボをOFFにするボタン
                        // リニアのみ 移動位置へ移動、計測開始へ移動ボタンそれぞれ押下していれば、Jobサーボのテーブルラン終了と、テーブルラン終了
                        // 移動位置へ移動
                        if (IsMovePosi || IsStartMeasure)
                        {
                            // マスタ連動 否
                            IsTraceStart = false;

                            // テーブルラン停止
                            if (!m_DataM.SuspendTableRun())
                            {
                                // If the suspend fails, the method returns before the servo flags
                                // are cleared; the finally block only restores the cursor.
                                return ret;
                            }

                            // テーブルラン終了処理済み
                            endTableRun = true;

                            // 移動位置への移動中止・計測中止メッセージ表示
                            if (IsMovePosi)
                            {
                                // Only one cancel message is shown; a pending move takes
                                // precedence over a running measurement.
                                _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_MOVEPOSI_CANCEL"),
                                                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            }
                            else if (IsStartMeasure == true)
                            {
                                _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_MEASURE_CANCEL"),
                                                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            }
                        }

                        // OFFか
                        if (servoOff == 0)
                        {
                            // Servo off also clears the move and measure flags. Together with
                            // IsCompStartPos below, the next servo on starts again from the
                            // starting-point move.
                            IsServoOn = false;

                            // 移動位置位置へ移動 否
                            IsMovePosi = false;

                            // 計測開始へ移動 否
                            IsStartMeasure = false;

                            MeasureVerifiStatus = _resourceService.GetResourceString(_resxName, "MVSTA_SERVO_OFF");
                        }

                        // テーブルラン終了
                        if (!endTableRun)
                        {
                            // EndTableRun runs only when no move or measurement was running, since
                            // SuspendTableRun already ended the table run in that case.
                            m_DataM.EndTableRun();
                        }

                        // 計測開始位置 否
                        IsCompStartPos = false;
                    }
                    // 元に戻す
                    finally
                    {
                        Mouse.OverrideCursor = bakcursor;
                    }
                }
                // ISO
                else
                {
                    // サーボOFF
                    if (!m_DataM.JogServoOff(ref servoOff))
                    {
                        // Normal linear mode turns the servo off through the jog API and closes
                        // the jog session, like rotation, but without touching the trace.
                        return ret;
                    }

                    // OFFか
                    if (servoOff == 0)
                    {
                        IsServoOn = false;
                        MeasureVerifiStatus = _resourceService.GetResourceString(_resxName, "MVSTA_SERVO_OFF");
                    }

                    // テーブルラン終了
                    m_DataM.EndJog();
                }
            }

            // Returns true once the model calls succeed, even if the drive did not report 0.
            ret = true;

            return ret;
        }

        /// <summary>
        ///  正回転動作ボタンのマウスを押下する想定処理
        /// </summary>
        private void PreMouseDownFoward()
        {
            // サーボON
            if (!IsServoOn)
            {
                // Both jog press handlers ignore presses while the servo is off.
                return;
            }

            // 動作指示中
            if (_isDriveButtonDown)
            {
                return;
            }

            // Marked before the ripple checks so a second press cannot start another drive. Each
            // rejection path clears the flag again; a successful path calls ProcJogStart(0) and
            // then TraceExec to start the trace.
            _isDriveButtonDown = true;

            // リプル補正機能実行中では動作できない
            if (m_DataM.IsSetRipple)
            {
                uint isRriple = 0;
                // After compensation has been written, jogging is allowed only when the model
                // reports the ripple function mode. A failed query or a value of 0 stops the
                // press.
                if (!m_DataM.CheckFuncmode_RippleFMode(ref isRriple))
                {
                    _isDriveButtonDown = false;
                    return;
                }

                // A value of 0 rejects the press with MSG_FUNCMODE_ERROR.
                if (isRriple == 0)
                {
                    _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_FUNCMODE_ERROR"),
                                            MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    _isDriveButtonDown = false;
                    return;
                }
            }


            // ドライブ 正回転
            ProcJogStart(0);

            // マスタ連動開始
            TraceExec();
        }

        /// <summary>
        /// 正回転動作ボタンのマウスを離す想定処理
        /// </summary>
        private void PreMouseUpFoward()
        {
            // サーボON
            if (!IsServoOn)
            {
                return;
            }

            // Ignores a release whose press was rejected or never arrived.
            if (!_isDriveButtonDown)
            {
                return;
            }

            // ドライブ　停止
            JogStop();

            // If no DONE trace status has set IsTraceSuccessed by release time, the forward button
            // is disabled and IsTraceEnd is set. ChangeBtnStatus then leaves jog buttons alone
            // until a CANCEL, FAILURE or DONE trace status clears IsTraceEnd.
            if (!IsTraceSuccessed)
            {
                // エンコーダ位置読み取れない場合は、
                EnabledForward = false;
                IsTraceEnd = true;
            }

            // マスタ連動停止
            TraceExec();

            // Cleared last, after the stop and the trace toggle, so OnServoOn stays blocked until
            // the release has been fully handled.
            _isDriveButtonDown = false;
        }

        /// <summary>
        ///  逆回転動作ボタンのマウスを押下する想定処理
        /// </summary>
        private void PreMouseDownReverse()
        {
            // サーボON
            if (!IsServoOn)
            {
                return;
            }

            // 動作指示中
            if (_isDriveButtonDown)
            {
                return;
            }

            // Same sequence as forward, except that the model's IsJogRunNgtv flag is set before
            // ProcJogStart(1). This handler does not clear that flag.
            _isDriveButtonDown = true;

            // リプル補正機能実行中では動作できない
            if (m_DataM.IsSetRipple)
            {
                uint isRriple = 0;
                if (!m_DataM.CheckFuncmode_RippleFMode(ref isRriple))
                {
                    _isDriveButtonDown = false;
                    return;
                }

                if (isRriple == 0)
                {
                    _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_FUNCMODE_ERROR"),
                                            MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    _isDriveButtonDown = false;
                    return;
                }
            }


            // 逆回転動作中
            m_DataM.IsJogRunNgtv = true;

            // ドライブ 逆回転
            ProcJogStart(1);

            // マスタ連動開始
            TraceExec();
        }

        /// <summary>
        /// 逆回転動作ボタンのマウスを離す想定処理
        /// </summary>
        private void PreMouseUpReverse()
        {
            // サーボON
            if (!IsServoOn)
            {
                return;
            }

            if (!_isDriveButtonDown)
            {
                return;
            }

            // ドライブ　停止
            JogStop();

            // Mirrors the forward release: when the trace has not finished, the reverse button is
            // disabled until a trace status clears IsTraceEnd.
            if (!IsTraceSuccessed)
            {
                // エンコーダ位置読み取れない場合は、
                EnabledReverse = false;
                IsTraceEnd = true;
            }

            // マスタ連動停止
            TraceExec();

            _isDriveButtonDown = false;
        }

        /// <summary>
        ///  移動位置へ移動ボタン
        /// </summary>
        private void OnMovePosi()
        {
            // サーボON
            if (!IsServoOn)
            {
                // OnMovePosi acts only while the servo is on. The first press starts the move and
                // a press while IsMovePosi is true cancels it.
                return;
            }

            // 移動位置へ移動ボタンを押下した時
            if (!IsMovePosi)
            {
                bool IsSRestOrPowerOff = false;

                // ソフトリセット か 電源OFF-ONを行ったか
                if (!m_DataM.CheckSoftRstOrPowerOff(3, ref IsSRestOrPowerOff))
                {
                    return;
                }

                // まだ行っていない場合のみ
                if (!IsSRestOrPowerOff)
                {
                    // リセットかパネルオフを必ず実行するように促す。
                    _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_DETECT_SRESET_OR_POWEROFF"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

                    // IsServoOn is cleared before Rest(false), so Rest skips its servo-off prompt
                    // and goes straight to clearing compensation and the range.
                    IsServoOn = false;

                    // 元に戻す
                    Rest(false);
                    return;
                }

                // 安全確認の為、移動位置へ移動を促す
                if (_msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_SECURITY_VERIFICATION"),
                                        MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
                {
                    // Cancel at the confirmation aborts before any table-run state changes.
                    return;
                }

                // サンプリング周期の確認
                if (!m_DataM.CheckSamplingCycleLinear(TableRunMode.MOVE_STARTINGPOINT))
                {
                    // Checks the sampling cycle for the starting-point profile that TurnOnServo
                    // prepared.
                    return;
                }

                // 移動位置へ移動
                m_DataM.m_TableRunState = TableRunStatus.MOVING;
                // The model state is set to MOVING before the table run starts. A failure returns
                // with IsMovePosi still false and no view refresh.
                if (!m_DataM.ExecTableRun())
                {
                    return;
                }

                // Once set, this flag blocks directive range setting and makes Dispose show the
                // reset-or-power-off reminder.
                m_DataM.IsTableRunExecuted = true;

                // 移動位置へ移動ボタンは実行後に表示を変更する。実行を促すメッセージは有効なので、表示を残す
                IsMovePosi = true;

                // 検証済みの場合は、距離を変更する場合があるから再度計測する
                if (IsCompVerify)
                {
                    // A new move after verification discards the verified result, because the
                    // distance may have changed.
                    IsCompVerify = false;
                }
            }
            else
            {
                // サーボOFFは移動位置へ移動をキャンセル

                // テーブルランの停止
                if (!m_DataM.SuspendTableRun())
                {
                    // A failed suspend keeps the move running and all flags unchanged.
                    return;
                }

                // The model suspends the table run, so the view model treats the servo as off
                // without calling TurnOffServo.
                IsServoOn = false;
                // テーブルランの状態初期化
                m_DataM.m_TableRunState = TableRunStatus.INITIAL;

                // 移動位置への移動中止メッセージ表示
                _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_MOVEPOSI_CANCEL"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

                // Clearing IsCompStartPos as well means the next servo on prepares the
                // starting-point profile again.
                IsMovePosi = false;

                // 計測開始へ移動ボタンでキャンセル時は計測開始へ移動ボタンを、再度押下させる必要がある
                IsCompStartPos = false;
            }

            // 表示ステータスの更新
            ChangeViewStatus();
        }

        /// <summary>
        /// 計測開始ボタン
        /// </summary>
        private void OnStartMeasure()
        {
            // サーボON
            if (!IsServoOn)
            {
                // Start and cancel share the same button; IsStartMeasure chooses the branch.
                return;
            }

            // 計測開始ボタンを押下した時
            if (!IsStartMeasure)
            {
                bool IsSRestOrPowerOff = false;

                // ソフトリセット か 電源OFF-ONを行ったか
                if (!m_DataM.CheckSoftRstOrPowerOff(3, ref IsSRestOrPowerOff))
                {
                    return;
                }

                // まだ行っていない場合のみ
                if (!IsSRestOrPowerOff)
                {
                    // リセットかパネルオフを必ず実行するように促す。
                    _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_DETECT_SRESET_OR_POWEROFF"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

                    // As in OnMovePosi, the servo flag is cleared first so Rest(false) runs
                    // without a servo-off prompt and drops the range.
                    IsServoOn = false;

                    // 元に戻す
                    Rest(false);
                    return;
                }

                // サンプリング周期の確認
                if (!m_DataM.CheckSamplingCycleLinear(TableRunMode.MOVE_MEASURE))
                {
                    return;
                }

                // リプル補正機能実行中では動作できない
                if (m_DataM.IsSetRipple)
                {
                    uint isRriple = 0;
                    if (!m_DataM.CheckFuncmode_RippleFMode(ref isRriple))
                    {
                        return;
                    }

                    if (isRriple == 0)
                    {
                        _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_FUNCMODE_ERROR"),
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        return;
                    }
                }

                // 安全確認
                if (_msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_SECURITY_VERIFICATION"),
                                        MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
                {
                    return;
                }

                // The state is INITIAL while the trace starts, and moves to MOVING only after
                // WaitStartTrace confirms the trace is running.
                m_DataM.m_TableRunState = TableRunStatus.INITIAL;

                // マスタ連動開始
                TraceExec();

                // 待機カーソルの表示
                Cursor bakcursor = Mouse.OverrideCursor;

                try
                {
                    Mouse.OverrideCursor = Cursors.Wait;

                    // マスタ連動開始完了待ち
                    if (!m_DataM.WaitStartTrace())
                    {
                        // If the trace does not start, the method returns with the trace flag
                        // possibly still set by TraceExec and no table run started.
                        return;
                    }

                    // マスタ連動が起動するまで直ぐに以下の処理には行かないので、行ってテーブルラン移行して問題なし
                    m_DataM.m_TableRunState = TableRunStatus.MOVING;

                    MeasureVerifiStatus = _resourceService.GetResourceString(_resxName, "MVSTA_UNDER_MEASURE");

                    // テーブルラン移行
                    if (!m_DataM.ExecTableRun())
                    {
                        // A failed ExecTableRun leaves IsStartMeasure false, although the status
                        // text already reads as measuring.
                        return;
                    }

                    m_DataM.IsTableRunExecuted = true;

                    // From here, SetTableRunStatus COMPLETE with IsStartMeasure true records the
                    // measurement or verification.
                    IsStartMeasure = true;
                }

                finally
                {
                    Mouse.OverrideCursor = bakcursor;
                }
            }
            else
            {
                // サーボOFFは計測開始ボタンをキャンセル

                // テーブルランの停止
                if (!m_DataM.SuspendTableRun())
                {
                    // If the suspend fails, the measurement keeps running and nothing else
                    // changes.
                    return;
                }

                // Servo is treated as off after suspending, and TraceExec below stops the trace
                // started for this measurement.
                IsServoOn = false;

                // マスタ連動停止
                TraceExec();

                // テーブルランの状態初期化
                m_DataM.m_TableRunState = TableRunStatus.INITIAL;

                // 計測中止メッセージ表示
                _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_MEASURE_CANCEL"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

                IsStartMeasure = false;

                // 計測開始へ移動ボタンは計測終了まで、表示しない
                IsCompStartPos = false;

                // 検証中の場合は、検証未完了にする
                if (IsCompVerify)
                {
                    IsCompVerify = false;
                }
                // 検証中でない場合は、計測未完了にする
                else
                {
                    // A cancelled measurement during verification only drops the verification;
                    // before writing, it drops the measurement through SetIsCompMeasure so the
                    // model flag is cleared too.
                    SetIsCompMeasure(false);
                }
            }

            // 表示ステータスの更新
            ChangeViewStatus();
        }

        /// <summary>
        ///  さらに調整（ゲイン%）
        /// </summary>
        private void OnFurtherAdjust()
        {
            // サーボをONのときはサーボをOFFにする
            if (IsServoOn == true)
            {
                // サーボOFFにしますか？
                if (_msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_WRITE_SERVO_OFF_QUESTION"),
                                        MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
                {
                    // The gain dialog opens only with the servo off. Cancel at the prompt, or a
                    // failed TurnOffServo, abandons it.
                    return;
                }

                if (!TurnOffServo())
                {
                    return;
                }
            }

            using (ucFurtherAdjustWindow window = new ucFurtherAdjustWindow(new ucFurtherAdjustViewModel(_container, m_DataM, IsLinear, m_MotorType)))
            {
                // オーナー
                window.Owner = m_MainVM.OwnerWindow;

                // The dialog starts from the stored gain, 80 until a previous OK changes it.
                window.VM.GainVal = m_Gain;

                window.ShowDialog();

                if (window.VM.OKFlg == true)
                {
                    // UI側反映
                    uint _Gain = window.VM.GainVal;
                    // An OK result always marks the gain as set and drops verification, even if
                    // the value did not change, so verification has to be repeated.
                    m_Gain = _Gain;

                    // ゲイン%設定済み
                    IsSetGain = true;

                    // 検証を完了しているのに、ゲイン値を変更した場合は、再検証を認める
                    IsCompVerify = false;
                }
            }

            // 表示ステータスの更新
            ChangeViewStatus();

        }

        /// <summary>
        ///  計測データ書込みボタン
        /// 仕様書P20 3-4計測データ書込みボタンを押下したとき
        /// </summary>
        private void OnWriteToServo()
        {
            //サーボがONになっている場合はメッセージを出してサーボをOFFにする。
            if (IsServoOn == true)
            {
                // サーボをOFFにしますか？
                if (_msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_WRITE_SERVO_OFF_QUESTION"),
                                        MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
                {
                    // Writing needs the servo off. Cancel keeps the servo on and writes nothing.
                    return;
                }

                // サーボをOFFにする　（Job サーボOFF,Jobサーボのテーブルラン終了）
                if (!TurnOffServo())
                {
                    return;
                }
            }

            // リプル補正機能実行中の場合は書込めないので、警告だして、終了
            uint isRriple = 0;
            // Checks the ripple function mode; a failed query or a value of 0 blocks writing.
            if (!m_DataM.CheckFuncmode_RippleFMode(ref isRriple))
            {
                return;
            }

            if (isRriple == 0)
            {
                _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_FUNCMODE_ERROR"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                // A value of 0 from the check shows MSG_FUNCMODE_ERROR and writes nothing.
                return;
            }

            // 待機カーソルの表示
            Cursor bakcursor = Mouse.OverrideCursor;

            try
            {
                // IsSetRipple is cleared before writing. It is set back to true only after
                // ExeRippleCompensation succeeds, so a failed write leaves it false.
                Mouse.OverrideCursor = Cursors.Wait;

                // リプル補正機能を使用中フラグ
                m_DataM.IsSetRipple = false;

                // 補正実行はJOGを使う処理のため
                m_DataM.BeginJog();

                // Both positions stay 0 unless the axis is linear and in high-precision mode, in
                // which case the model's edge positions become the compensation range.
                uint start_pos = 0;
                uint end_pos = 0;
                // エッジ位置取得（高精度選択時の可動域設定時のみ）
                if (m_MotorType == MotorType.LINEAR && m_DataM.m_HighPrecisionMode)
                {
                    start_pos = m_DataM.m_edge_start;
                    end_pos = m_DataM.m_edge_end;
                }

                // 補正範囲の設定
                if (!m_DataM.SetCompensateRange(start_pos, end_pos))
                {
                    // If the range cannot be set, the method returns; the finally block restores
                    // the cursor but no refresh runs.
                    return;
                }

                // リプル補正の実行
                if (!m_DataM.ExeRippleCompensation(IsLinear, 0))
                {
                    // リプル補正の書込みに失敗しました。
                    _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_SERV_WRT_ERR"),
                                            MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    // A failed write shows MSG_SERV_WRT_ERR and returns before EndJog and before
                    // the view is refreshed.
                    return;
                }

                // Ends the jog session opened for the write before the success flags are set.
                m_DataM.EndJog();

                // 仕様書P20 3-4計測データ書込みボタンを押下したとき 上側　完了時（bContinueにFALSEで保存）

                // リプル補正機能を使用中フラグ
                m_DataM.IsSetRipple = true;

                // Disables the write button until a new measurement makes a DONE trace status set
                // it again.
                IsBtnServoWrite = false;

                // 計測開始へ移動ボタンを表示する
                IsCompStartPos = false;

                // 検証未完了
                IsCompVerify = false;

                // 検証実施することを促す
                _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_SERVO_WRITE"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

                // 書込み中に状態変更
                ChangeStatus(EnumProcessingState.WritingResults);
            }
            finally
            {
                // The final ChangeViewStatus runs only on the successful path, because the earlier
                // returns inside the try exit the method.
                Mouse.OverrideCursor = bakcursor;
            }

            // 表示ステータスの更新
            ChangeViewStatus();
        }

        /// <summary>
        /// 元に戻す（リセット）ボタン
        /// </summary>
        private void OnRest()
        {
            // 待機カーソルの表示
            Cursor bakcursor = Mouse.OverrideCursor;

            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                // A reset from the button keeps the range: status true sends linear axes to
                // Measurement instead of MovableRangeSetting.
                Rest(true);
            }
            finally
            {
                Mouse.OverrideCursor = bakcursor;
            }
        }

        /// <summary>
        /// 元に戻す（リセット）
        /// </summary>
        private void Rest(bool status = false)
        {
            //サーボがONになっている場合はメッセージを出してサーボをOFFにする。
            if (IsServoOn == true)
            {
                // サーボOFFにしますか？
                if (_msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_WRITE_SERVO_OFF_QUESTION"),
                                        MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
                {
                    // Cancel at the servo-off prompt aborts the whole reset, including for callers
                    // such as range setting and jog-speed editing.
                    return;
                }

                // サーボをOFFにする　（Job サーボOFF）
                if (!TurnOffServo())
                {
                    return;
                }
            }

            // 待機カーソルの表示
            Cursor bakcursor = Mouse.OverrideCursor;

            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                // リプル補正データ元に戻す
                if (!m_DataM.FixRippleCompensation(0))
                {
                    // Mode 0 restores the drive's compensation data; OnCompleted uses mode 1 to
                    // fix it. A failure leaves every flag as it was.
                    return;
                }

                // リプル補正機能を使用中フラグ
                m_DataM.IsSetRipple = false;

                // 計測データ書込み不可
                IsBtnServoWrite = false;
                // Measurement, verification, gain and write availability are all cleared, so the
                // workflow restarts from measuring.
                IsCompVerify = false;
                SetIsCompMeasure(false);
                IsSetGain = false;

                FBPP_Before = "-";
                FBPP_After = "-";

                // リニアの場合
                if (IsLinear)
                {
                    if (status)
                    {
                        // 計測中
                        ChangeStatus(EnumProcessingState.Measurement);
                    }
                    else
                    {
                        // status false also drops the linear movable range, including both edge
                        // positions, and returns to the range-setting stage.
                        IsMoveRngSet = false;
                        m_DataM.m_MovableRngEdge_Pstv = 0;
                        m_DataM.m_MovableRngEdge_Ngtv = 0;

                        // 可動域設定中
                        ChangeStatus(EnumProcessingState.MovableRangeSetting);
                    }

                    // マスタ連動停止
                    if (IsTraceStart)
                    {
                        // Calls TraceExec only while a trace is marked as started, so it always
                        // stops rather than starts.
                        TraceExec();
                    }

                    // The table run is ended in both linear cases. The jog session is ended only
                    // when no range remains set.
                    m_DataM.EndTableRun();

                    if (!IsMoveRngSet)
                    {
                        m_DataM.EndJog();
                    }

                }
                // 回転の場合
                else
                {
                    // 計測中
                    ChangeStatus(EnumProcessingState.Measurement);

                    // Rotation goes back to Measurement and closes the jog session.
                    m_DataM.EndJog();
                }
                // サーボアラーム確認機能.サーボアラーム参照機能にて使用（上記と順番を入れ替えると、Jobサーボになるため、記載場所注意）
                m_DataM.ServoSetFuncmode_RippleFModeWrite(false);

                // 波形描画のリセット
                ChartVM?.ResetChart();

                // 表示ステータスの更新
                ChangeViewStatus();
            }
            finally
            {
                // The view refresh inside the try runs only when FixRippleCompensation succeeds.
                Mouse.OverrideCursor = bakcursor;
            }
        }

        // 完了ボタンイベントハンドラ
        private void OnCompleted()
        {
            //サーボがONになっている場合はメッセージを出してサーボをOFFにする。
            if (IsServoOn == true)
            {
                // サーボOFFにしますか？
                if (_msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_WRITE_SERVO_OFF_QUESTION"),
                                        MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
                {
                    // Completion needs the servo off, then a ripple-mode check and a fix of the
                    // compensation with mode 1. It ends the session and removes this axis tab
                    // through m_MainVM.DeleteAxis.
                    return;
                }

                // サーボをOFFにする　（Job サーボOFF）
                if (!TurnOffServo())
                {
                    return;
                }
            }

            // リプル補正機能実行中の場合は書込めないので、警告だして、終了
            uint isRriple = 0;
            if (!m_DataM.CheckFuncmode_RippleFMode(ref isRriple))
            {
                // If the mode query fails, the method returns with the tab left open.
                return;
            }

            if (isRriple == 0)
            {
                _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_FUNCMODE_ERROR"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                // A value of 0 shows MSG_FUNCMODE_ERROR and keeps the axis open.
                return;
            }

            // リプル補正データ補正量確定
            if (!m_DataM.FixRippleCompensation(1))
            {
                //リプル補正の書込みに失敗しました。
                _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_SERV_WRT_ERR"),
                                                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

                //元に戻す
                Rest();
                // After a failed fix, Rest() runs with the default false, so a linear axis also
                // loses its movable range.
                return;
            }


            // 回転の場合
            if (!IsLinear)
            {
                //テーブルラン終了
                m_DataM.EndJog();
            }
            //リニアの場合
            else
            {
                //テーブルラン終了
                m_DataM.EndTableRun();
            }

            // サーボアラーム確認機能.サーボアラーム参照機能にて使用（上記と順番を入れ替えると、Jobサーボになるため、記載場所注意）
            m_DataM.ServoSetFuncmode_RippleFModeWrite(false);

            // 軸タブの削除
            m_MainVM.DeleteAxis(m_AxisCompID);
        }
        #endregion

        #region "起動処理"
        /// <summary>
        /// 軸を開く際に実施する初期化処理
        /// </summary>
        public bool SetInit()
        {
            // Returns true only when every step of the nested chain below succeeds. Any failure
            // after the motor type check disposes this instance before returning false.
            bool ret = false;

            // 機種分類取得
            m_DataM.GetMotorType(ref m_MotorType);

            // 適用外のものを省く
            if (m_MotorType.Equals(MotorType.NONE) == true)
            {
                // A NONE motor type returns false straight away, before the Dispose call at the
                // end of the method.
                return ret;
            }

            // Copies the motor type into the model before AddNewAxis, which then sees it.
            m_DataM.m_MotorType = m_MotorType;

            // 検出軸情報
            ItemAxisInfo rippleAxrcd = new ItemAxisInfo();

            //検出軸を追加
            if (!m_DataM.AddNewAxis(ref rippleAxrcd))
            {
                // A failure to add the axis returns false straight away, also before the Dispose
                // at the end.
                return ret;
            }

            // JOG速度の設定値
            uint defJogSpd = 0;

            // モータ機種により初期値が変わる
            switch (m_MotorType)
            {
                // The default jog speed and unit depend on the motor type: 10 in min-1, or 33 in
                // 0.1min-1 for DD (TORQUE); linear axes use 25 mm/s, with a default move speed of 25
                // and an acceleration time of 0.
                case MotorType.ROTARY:
                // TORQUE shares the ROTARY branch, and the if below then overrides its speed and
                // unit.
                case MotorType.TORQUE:
                    // For example, ROTARY gives jog speed 10 in "min-1", while TORQUE goes on to
                    // 33 in "0.1min-1".
                    FBPP_Unit = "min-1";//回転
                    defJogSpd = 10;

                    // ロータリーの場合は減速比によるから単位が違う
                    if (m_MotorType == MotorType.TORQUE)
                    {
                        defJogSpd = 33;
                        FBPP_Unit = "0.1min-1";
                    }

                    // JOG速度留意事項
                    JogSpeedPrecautions = string.Format(_resourceService.GetResourceString(_resxName, "JOGSP_PRECAUTIONS"), defJogSpd, FBPP_Unit);

                    // 軸目標検出オプションコードが255でない場合は、高精度の補正モード
                    if ((_componentService.GetComponentAxisInfo(m_AxisCompID).motor & 255u) != 255u)
                    {
                        // 高精度
                        CompensationMode = _resourceService.GetResourceString(_resxName, "MODE_HIGHPRECISION");
                        // Mode for rotation axes comes from the low 8 bits of the component's
                        // motor field: any value other than 255 in those bits selects high
                        // precision. For example 0x1FF gives 255 and normal mode, while 0x103
                        // gives 3 and high precision.
                        SetIsHighPrecision(true);
                    }
                    else
                    {
                        CompensationMode = _resourceService.GetResourceString(_resxName, "MODE_NORMAL");
                        SetIsHighPrecision(false);
                    }

                    // マスタ連動用パラメータの情報を取得
                    if (!m_DataM.GetTracePrm())
                    {
                        // If trace parameters cannot be read for a rotation axis, SetInit returns
                        // before the Dispose at the end.
                        ret = false;
                        return ret;
                    }
                    break;

                // For linear axes the precision mode is left unset here; MovableRangeSetting
                // decides it after the range dialog.
                case MotorType.LINEAR:

                    // リニアの場合は、選択できるモードに違いがあるので、ここで切り分け
                    IsLinear = true;
                    defJogSpd = 25;
                    MovingSpeedVal = "25";
                    MovingSpeedPrmUnit = "mm/s";
                    AcDeTimeVal = "0";
                    AcDeTimePrmUnit = "ms";
                    // The ripple amounts on a linear axis share the moving speed unit.
                    FBPP_Unit = MovingSpeedPrmUnit;

                    break;
            }

            // The default jog speed is shown before it is written to the drive below.
            JogSpeedVal = defJogSpd.ToString();

            // serv_open
            if (!m_DataM.BeginJog()) { return ret; }

            // fn_getPrmID
            uint jogspeedPrmId = 0;
            // && short-circuits, so the parameter write runs only when the ID was found. The jog
            // speed is written to the drive during initialisation.
            if (m_DataM.GetJogSpeedPrmID(ref jogspeedPrmId) && m_DataM.SetPrmInfoValue(jogspeedPrmId, defJogSpd))
            {
                // The model's jog speed is updated only after the write succeeds.
                m_DataM.m_JogSpd = defJogSpd;
                // ジョグ速度の情報取得
                if (m_DataM.GetPrmInfo(jogspeedPrmId, ref m_info))
                {
                    // m_info is filled here and later passed to the range-setting dialog and used
                    // as the base for the jog speed editor.
                    JogSpeedPrmID = m_info.prm_number;
                    JogSpeedPrmNm = m_info.prm_name;
                    JogSpeedPrmUnit = m_info.unit;

                    // モード　サーボOFF
                    MeasureVerifiStatus = _resourceService.GetResourceString(_resxName, "MVSTA_SERVO_OFF");

                    // エンコーダ分解能取得
                    uint encoderResolution = 0;
                    if (m_DataM.GetEncoderResolution(ref encoderResolution))
                    {
                        ResolutionVal = encoderResolution;

                        // フルクローズ制御かの取得
                        bool IsFCModelChanged = false;
                        uint FCUsage = 0;
                        // The usage value also drives EncoderTarget through SetFCUsage.
                        // IsFCModelChanged is requested but not read here.
                        if (m_DataM.GetFCUsageChangeMode(ref IsFCModelChanged, ref FCUsage))
                        {
                            // 目標領域取得
                            SetFCUsage(FCUsage);

                            // ドライブの回転方向
                            if (m_DataM.GetDirectionMode())
                            {
                                // モータ相順
                                if (m_DataM.GetMotorPhaseSequence())
                                {
                                    // Must come after IsLinear is set, because it decides whether
                                    // the range-setting stage is included and which stage starts
                                    // active.
                                    CreateStatusLIst();

                                    // グラフ初期化
                                    ChartVM = new ucChartControlViewModel(_container, m_AxisCompID, m_AxisV.uiChart);

                                    // JOG終了
                                    m_DataM.EndJog();

                                    // 表示ステータスの更新
                                    ChangeViewStatus();
                                    // EndJog and the first view refresh happen only on this fully
                                    // successful path. On a failure, Dispose below ends the
                                    // session instead.
                                    ret = true;
                                }
                            }
                        }
                    }
                }

            }

            // Dispose(true) unsubscribes the events and ends the jog or table-run session, so a
            // failed SetInit leaves no live subscriptions.
            if (!ret)
            {
                Dispose(true);
            }
            return ret;
        }

        //--------------------------------------------------
        // 機 能： 読取り対象のエンコーダを更新する
        // 引 数：(I )usStatus フルクローズ使用状態
        //--------------------------------------------------
        private void SetFCUsage(uint usStatus)
        {
            // フルクローズ情報取得 0b100000000 使用しているか使用できている場合1
            if ((usStatus & 256u) == 256u)
            {
                // Only bit 8 (value 256) of the usage value is tested. For example 0x101 selects
                // the external encoder, while 0x0FF selects the motor encoder.
                m_bFCUsage = true;

                // 外部エンコーダ
                EncoderTarget = _resourceService.GetResourceString(_resxName, "ENCODER_EXTERNAL");
            }
            else
            {
                m_bFCUsage = false;

                // モータエンコーダ
                EncoderTarget = _resourceService.GetResourceString(_resxName, "ENCODER_MOTOR");

            }

        }

        /// <summary>
        ///  表示ステータスの更新
        /// </summary>
        private void ChangeViewStatus()
        {
            // Buttons are computed before arrows. Both are derived only from the current flags, so
            // calling this repeatedly is harmless.
            ChangeBtnStatus();
            ChangeStatusArrow();
        }

        /// <summary>
        ///  ボタンステータスの更新
        /// </summary>
        private void ChangeBtnStatus()
        {
            // 処理状態に関わらず押下できない
            ResetBtnStatus();

            // All buttons are first cleared by ResetBtnStatus; each branch then re-enables only
            // what its rules allow.
            if (!IsLinear)
            {
                // 回転
                ChangeBtnStatus_Rotation();
            }
            else
            {
                // リニア
                ChangeBtnStatus_Linear();
            }
        }

        /// <summary>
        /// ボタンステータスの更新（回転）
        /// </summary>
        private void ChangeBtnStatus_Rotation()
        {
            // サーボON状態は編集をさせない
            EnabledEdit = !IsServoOn;

            // 回転の場合は、常にサーボONできる
            EnabledServoOn = true;

            // 計測データ書込みボタン
            EnabledWriteToServo = IsBtnServoWrite;

            // 完了ボタン
            EnabledBtnCompleted = IsCompVerify;

            // Reset is offered only once compensation has been written to the drive.
            EnabledBtnRest = m_DataM.IsSetRipple;

            // チャタリング防止で、マスタ連動のON・OFFを待つ時は操作できない
            if (!IsTraceEnd)
            {
                // Skipped while IsTraceEnd is true, so jog buttons keep the false value from
                // ResetBtnStatus until the trace finishes.
                EnabledForward = IsServoOn;
                EnabledReverse = IsServoOn;
            }

            // ゲイン%
            EnabledFurther = IsCompVerify || IsSetGain;
        }

        /// <summary>
        /// ボタンステータスの更新（リニア）
        /// </summary>
        private void ChangeBtnStatus_Linear()
        {
            // 可動域設定中のみ変更できる
            EnabledEdit = IsMoveRngSet && !IsServoOn;

            // 可動域設定の後は、サーボONできる
            EnabledServoOn = IsMoveRngSet;

            // 計測データ書込みボタン
            EnabledWriteToServo = IsBtnServoWrite;

            // 完了ボタン
            EnabledBtnCompleted = IsCompVerify;

            // 元に戻す
            EnabledBtnRest = m_DataM.IsSetRipple;

            // チャタリング防止で、マスタ連動のON・OFFを待つ時は操作できない
            if (!IsTraceEnd)
            {
                // High-precision linear measures by table run, so jog is never offered in that
                // mode.
                EnabledForward = IsServoOn && !IsHighPrecision;
                EnabledReverse = IsServoOn && !IsHighPrecision;
            }

            // サーボONしないと、押下できないのは、当然だけど
            // 高精度モードの場合移動位置へ移動、計測開始が行われているか
            EnabledMovePosi = IsServoOn && !IsCompStartPos;
            // For example, servo on with the start position reached, measured but not verified,
            // gives true; once both measured and verified, it gives false.
            EnabledStartMeasure = IsServoOn && IsCompStartPos && (!IsCompMeasure || !IsCompVerify);

            //ゲイン%
            EnabledFurther = IsCompVerify || IsSetGain;

            // 移動位置への移動もしくは計測開始をした場合は、別のことはできない
            if (IsMovePosi || IsStartMeasure)
            {
                // 可動域設定も押下できない
                EnabledMovableRangeSetting_NoDirective = false;

                // 編集ボタン
                EnabledEdit = false;

                // 計測データ書込みボタン
                EnabledWriteToServo = false;

                // 完了
                EnabledBtnCompleted = false;

                // 元に戻す
                EnabledBtnRest = false;

                // 各ボタン無効化
                if (IsMovePosi)
                {
                    // While moving, only the move button stays usable, so the same button can
                    // cancel. The measure branch below does the same for measuring.
                    EnabledMovePosi = true;
                    EnabledStartMeasure = false;
                }
                if (IsStartMeasure)
                {
                    EnabledMovePosi = false;
                    EnabledStartMeasure = true;
                }


            }
            else
            {
                // 可動域設定（方向性なし）を押下できる
                EnabledMovableRangeSetting_NoDirective = true;
            }


            // While trace data is being transferred, from ENDOFEXECUTE_TRACE until DONE_TRACE,
            // gain and measure start are both locked.
            if (IsTraceDataTransfer)
            {
                // マスタ連動終了中はほかのことできない

                //  ゲイン% 計測開始は不可
                EnabledFurther = false;
                EnabledStartMeasure = false;

            }

        }

        /// <summary>
        /// ButtonStatusのリセット
        /// </summary>
        private void ResetBtnStatus()
        {
            // EnabledFurther and the directive range button are not reset here; the per-axis
            // methods set EnabledFurther and MovableRangeSetting owns the directive button.
            EnabledEdit = false;
            EnabledServoOn = false;
            EnabledForward = false;
            EnabledReverse = false;
            EnabledWriteToServo = false;
            EnabledBtnRest = false;
            EnabledBtnCompleted = false;

            EnabledMovableRangeSetting_NoDirective = false;

            EnabledMovePosi = false;
            EnabledStartMeasure = false;
        }

        /// <summary>
        /// フローの矢印情報更新
        /// </summary>
        private void ChangeStatusArrow()
        {
            //事前状態
            StateTransitionArrow_MovableRangeToMeasure = StateArrow.BFORE;
            // All arrows start at BFORE, and later checks override earlier ones. For example, with
            // the range set and a measurement done, the first arrow ends as AFTER and the second
            // as NEXT.
            StateTransitionArrow_MeasureToWrite = StateArrow.BFORE;
            StateTransitionArrow_WriteToVerifi = StateArrow.BFORE;
            StateTransitionArrow_WriteToComplete = StateArrow.BFORE;

            //可動域設定が完了したら この矢印を黄色にして、あとは、次工程のNextを青色にする
            if (IsMoveRngSet)
            {
                StateTransitionArrow_MovableRangeToMeasure = StateArrow.NEXT;
            }

            if (IsCompMeasure)
            {
                // A completed measurement overrides the NEXT set for the range arrow just above.
                StateTransitionArrow_MovableRangeToMeasure = StateArrow.AFTER;
                StateTransitionArrow_MeasureToWrite = StateArrow.NEXT;
            }

            //計測データが書込みが完了したら この矢印を黄色にして、あとは、次工程のNextを青色にする
            if (m_DataM.IsSetRipple)
            {
                // Compensation written to the drive advances the arrow past writing, whatever the
                // measurement flag says.
                StateTransitionArrow_MeasureToWrite = StateArrow.AFTER;
                StateTransitionArrow_WriteToVerifi = StateArrow.NEXT;
            }

            if (IsCompVerify)
            {
                // Verification completes the chain by pointing the last arrow at confirmation.
                StateTransitionArrow_WriteToVerifi = StateArrow.AFTER;
                StateTransitionArrow_WriteToComplete = StateArrow.NEXT;
            }
        }

        /// <summary>
        ///  ステータスリストの作成
        /// </summary>
        private void CreateStatusLIst()
        {
            // Linear gets five stages with range setting first; rotation gets four, starting at
            // Measurement.
            List<ItemProcessingState> processStatus = new List<ItemProcessingState>();

            // リニアのみ可動域設定
            if (IsLinear)
            {
                //可動域設定
                processStatus.Add(new ItemProcessingState()
                {
                    StatusNm = _resourceService.GetResourceString(_resxName, "STA_MOVABLERANGESETTING"),
                    StateType = EnumProcessingState.MovableRangeSetting
                });
            }

            //計測
            processStatus.Add(new ItemProcessingState()
            {
                StatusNm = _resourceService.GetResourceString(_resxName, "STA_MEASUREMENT"),
                StateType = EnumProcessingState.Measurement
            });

            //書込み
            processStatus.Add(new ItemProcessingState()
            {
                StatusNm = _resourceService.GetResourceString(_resxName, "STA_WRITINGRESULTS"),
                StateType = EnumProcessingState.WritingResults
            });

            //検証
            processStatus.Add(new ItemProcessingState()
            {
                StatusNm = _resourceService.GetResourceString(_resxName, "STA_VERIFICATION"),
                StateType = EnumProcessingState.Verification
            });

            //完了
            processStatus.Add(new ItemProcessingState()
            {
                StatusNm = _resourceService.GetResourceString(_resxName, "STA_CONFIRM"),
                StateType = EnumProcessingState.Confirm
            });

            //選択中のステータスのみ表示色を変更する
            processStatus[0].IsOn = true;
            // The first stage becomes active, so a linear axis starts in MovableRangeSetting and a
            // rotation axis in Measurement.
            m_OnState = processStatus[0].StateType;

            StatusList = processStatus;
        }

        /// <summary>
        ///  ステータスの更新
        /// </summary>
        /// <param name="state"></param>
        private void ChangeStatus(EnumProcessingState state)
        {
            // ステータスリストがない時は更新しない
            if (StatusList == null)
            {
                // Before CreateStatusLIst runs, the list is the empty one from the field
                // initialiser rather than null, so the loop simply does nothing but m_OnState is
                // still updated.
                return;
            }

            // 指定したステータスのみ表示色を変更する
            foreach (ItemProcessingState _item in StatusList)
            {
                // 指定したステータス
                if (_item.StateType.Equals(state))
                {
                    // Exactly one stage is on after the loop, or none if the state is not in the
                    // list, such as MovableRangeSetting on a rotation axis.
                    _item.IsOn = true;
                }
                else
                {
                    _item.IsOn = false;
                }
            }

            // m_OnState decides whether trace data is drawn as before or after data, and whether
            // servo on moves WritingResults to Verification.
            m_OnState = state;
        }

        /// <summary>
        ///  JOGの開始
        ///    1-1. ドライブ処理(JOG)のスレッド
        /// </summary>
        /// <param name="dir"></param>
        private async void ProcJogStart(uint dir)
        {
            //サーボOFFの時は動作しない
            if (!IsServoOn)
            {
                // async void, so the caller returns at the first await while the loop runs on a
                // pool thread. The press handler then starts the trace straight away.
                return;
            }

            // モニタ状態
            EvlavanServoMONITOR_STATUS Status = new EvlavanServoMONITOR_STATUS();

            // サーボがONならばJOG開始
            m_JogTokenSource = new CancellationTokenSource();
            // Each start creates a new token source. JogStop cancels the most recent one, and the
            // loop itself stops through IsJogDrive.
            CancellationToken cancelToken = m_JogTokenSource.Token;

            IsJogDrive = true;
            MeasureVerifiStatus = _resourceService.GetResourceString(_resxName, "MVSTA_UNDER_MEASURE");

            await Task.Run(() =>
            {
                // Status is a captured local passed by ref; the loop does not read it.
                RunJobProc(dir, cancelToken, ref Status);
            }, cancelToken);
        }

        /// <summary>
        ///  ドライブ処理(JOG)のスレッドの実行
        /// </summary>
        /// <param name="dir"></param>
        /// <param name="token"></param>
        /// <param name="Status"></param>
        private void RunJobProc(uint dir, CancellationToken token, ref EvlavanServoMONITOR_STATUS Status)
        {
            //サーボOFFの時は動作しない
            if (!IsServoOn)
            {
                // Checked again on the pool thread, because the servo may have gone off between
                // the press and the task starting.
                return;
            }

            // 実行中にサーボOFFまたSResetボタンが押されるまで、ドライブ処理の停止はしない

            // 正常にノーオーバートラベルか
            bool ret = true;

            // Each pass reissues JogStartDrive, waits 500 ms and checks GetOriginPassing. The loop
            // ends when IsJogDrive is cleared or either call fails, and only a failure sets ret to
            // false.
            do
            {
                // 動作状態の確認
                if (!IsJogDrive)
                {
                    // サーボOFFもしくはSResetボタン
                    break;
                }

                // 動作開始
                if (!m_DataM.JogStartDrive(dir))
                {
                    ret = false;
                    break;
                }

                // The 500 ms pause sets how often the drive command is repeated and the
                // origin-passing check is made.
                Thread.Sleep(500);

                // オーバートラベルがなければ、継続
                if (!m_DataM.GetOriginPassing())
                {
                    // オーバートラベルが発生した場合は、処理を終了する
                    ret = false;
                    // A false result from GetOriginPassing ends the drive through the failure path
                    // below.
                    break;
                }
            }
            while (true);

            // 終了するときは、停止処理を入れる
            if (!ret)
            {
                // ドライブ　停止
                JogStop();

                // The failure path repeats the release handling from this pool thread: it stops
                // the drive, disables the direction button if the trace has not finished, and
                // stops the trace.
                if (!IsTraceSuccessed)
                {
                    // エンコーダ位置読み取れない場合は、
                    if (dir == 0)
                    {
                        EnabledForward = false;
                    }
                    else
                    {
                        EnabledReverse = false;
                    }

                    IsTraceEnd = true;
                }

                // マスタ連動停止
                TraceExec();

                // Frees the servo button and jog presses after an automatic stop. A normal stop
                // clears this in the release handler instead.
                _isDriveButtonDown = false;
            }
        }

        /// <summary>
        ///   ドライブ処理の停止
        /// </summary>
        private void JogStop()
        {
            if (m_JogTokenSource != null)
            {
                m_JogTokenSource.Cancel();
            }
            // Clearing IsJogDrive is what ends the RunJobProc loop, at its next check after the
            // current 500 ms sleep.
            IsJogDrive = false;


            MeasureVerifiStatus = _resourceService.GetResourceString(_resxName, "MVSTA_SERVO_ON");
            // Always shows the servo-on text, even when called while no jog was running, as when
            // trace data arrives.
            m_DataM.JogStop();

        }

        /// <summary>
        ///  (テーブルラン)ステータス設定メソッド
        /// </summary>
        /// <param name="arg"></param>
        private void SetTableRunStatus(SetTableRunStatusArgs arg)
        {
            // 自身の軸か（共通）
            if (m_AxisCompID != arg.AxisCompID)
            {
                // Runs on a background thread. Every subscribed axis receives each event, so
                // events for other axes are dropped here.
                return;
            }

            // 可動域設定中は、何もしない（画面が固まる可能性がある）、最終リフレッシュで取得するようにする。（本来は、共通部へ移したかったが、シーケンスごとトレースしないといけないため、現状このままです。）
            if (m_DataM.IsMovableRangeSetting_Open)
            {
                // While the range dialog is open, table-run results are ignored rather than
                // queued.
                return;
            }

            TableRunStatus status = arg.status;

            // サブステータス（NGのときのエラー理由）
            ExcutiveStatus subStatus = arg.subStatus;

            // テーブルランの結果に応じて描画処理を行う
            switch (status)
            {
                // 正常終了
                case TableRunStatus.COMPLETE:
                    {
                        // 移動位置を完了したか（リニアのみ対象のフラグ）
                        if (IsMovePosi)
                        {
                            // 移動位置へ移動ボタンを無効化
                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                // The Enabled* toggles go through Dispatcher.Invoke, but the other
                                // properties in this handler are set directly from the background
                                // thread.
                                EnabledMovePosi = false;
                            });

                            // 計測開始へ移動が完了
                            IsCompStartPos = true;

                            //計測開始へ移動ボタンの情報を設定する
                            m_DataM.SetTableRunSetting(TableRunMode.MOVE_MEASURE, m_moveSpd, m_accTime);

                            // 移動位置へ移動 否
                            IsMovePosi = false;

                            // 移動位置へ移動ボタン無効化を外す
                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                // After a finished move, the measurement profile is loaded,
                                // IsCompStartPos is set and IsMovePosi is cleared, so
                                // ChangeBtnStatus_Linear offers measure start instead of the move.
                                EnabledMovePosi = true;
                            });
                        }
                        // 動きながら計測が完成したか（リニアのみ対象のフラグ）
                        else if (IsStartMeasure)
                        {
                            // 計測開始ボタンを無効化
                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                // A finished moving measurement counts as the measurement before
                                // writing and as verification after writing, depending on
                                // IsSetRipple.
                                EnabledStartMeasure = false;
                            });

                            // 計測開始へ移動 否
                            IsCompStartPos = false;

                            // 書込み前
                            if (!m_DataM.IsSetRipple)
                            {
                                // 計測完了
                                SetIsCompMeasure(true);
                            }
                            // 検証中
                            else
                            {
                                // 検証完了
                                IsCompVerify = true;
                            }

                            // マスタ連動停止
                            TraceExec();

                            // 移動位置への移動のテーブルラン設定情報を設定する
                            m_DataM.SetTableRunSetting(TableRunMode.MOVE_STARTINGPOINT, m_moveSpd, m_accTime);

                            // 計測開始 否
                            IsStartMeasure = false;

                        }

                        // Statuses other than COMPLETE and ABNORMAL fall through to the view
                        // refresh with nothing changed.
                        break;
                    }

                // 異常（NG）アラームが発生した場合
                case TableRunStatus.ABNORMAL:
                    {
                        // 移動位置へ移動、計測開始を無効化
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            // An abnormal stop stops the trace if one is running, shows the
                            // model's error text if there is one, suspends the table run and
                            // clears the servo, move and measure flags.
                            EnabledMovePosi = false;
                            EnabledStartMeasure = false;
                        });


                        // マスタ連動停止
                        if (IsTraceStart)
                        {
                            TraceExec();
                        }

                        IsTraceStart = false;

                        // テーブルランのエラー理由によってメッセージ変更
                        string msg = string.Empty;
                        m_DataM.GetTableRunErrorMsg(subStatus, ref msg);

                        // GetTableRunErrorMsg may leave msg empty, and then no message box is
                        // shown.
                        if (!string.IsNullOrEmpty(msg))
                        {

                            // メッセージ表示
                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                _msgboxService.ShowMsg(msg,
                                                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            });

                        }

                        // テーブルラン終了
                        m_DataM.SuspendTableRun();

                        // No servo-off call is made here; the flag is cleared after
                        // SuspendTableRun.
                        IsServoOn = false;
                        // 移動位置位置へ移動 否
                        IsMovePosi = false;

                        // 計測開始へ移動 否
                        IsStartMeasure = false;

                        MeasureVerifiStatus = _resourceService.GetResourceString(_resxName, "MVSTA_SERVO_OFF");

                        // 計測開始位置 否
                        IsCompStartPos = false;

                        // 移動位置へ移動、計測開始の無効化を外す
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            EnabledMovePosi = true;
                            EnabledStartMeasure = true;
                        });

                        break;
                    }
            }

            // 表示ステータスの更新
            ChangeViewStatus();
        }

        /// <summary>
        /// マスタ連動起動/停止
        /// </summary>
        private void TraceExec()
        {
            // 起動
            if (!IsTraceStart)
            {

                // マスタ連動起動
                IsTraceSuccessed = false;

                // TraceExec toggles: with IsTraceStart false it starts tracing, otherwise it
                // stops. IsTraceSuccessed is cleared so that only a later DONE_TRACE marks this
                // run as successful.
                IsTraceStart = true;

                // 停止時に、呼び出すため、事前に、軸の親コンポーネントIDを取得しておく
                m_StartTraceList.Clear();
                // The list is cleared on each start and then holds the single parent component ID
                // of this axis.
                uint CompId = _componentService.GetComponentParentID(m_AxisCompID);
                m_StartTraceList.Add(CompId);

                // マスタ連動開始
                if (!m_DataM.StartTraceSW(IsCompMeasure))
                {
                    // If the start fails, the flag is rolled back so the next TraceExec call tries
                    // to start again rather than stop.
                    IsTraceStart = false;
                    return;
                }

            }
            // 停止
            else
            {

                // マスタ連動解除
                IsTraceStart = false;

                // The flag is cleared before StopTraceSW, so it reads as stopped even if that call
                // fails.
                m_DataM.StopTraceSW();
            }

        }

        /// <summary>
        ///    (トレース)ステータス設定メソッド
        /// </summary>
        /// <param name="arg"></param>
        private void SetTraceStatus(SetTraceStatusArgs arg)
        {
            // 自身の軸か（共通）
            if (m_AxisCompID != arg.AxisCompID)
            {
                // Runs on a background thread for every axis's trace events; only this axis's
                // events continue.
                return;
            }

            // 可動域設定中は、何もしない（画面が固まる可能性がある）、最終リフレッシュで取得するようにする。
            // （本来は、共通部へ移したかったが、シーケンスごとトレースしないといけないため、現状このままです。）
            if (m_DataM.IsMovableRangeSetting_Open)
            {
                return;
            }

            // AxisCompID is used in the LED event published after the switch, for every status
            // including ones the switch does not handle.
            uint AxisCompID = arg.AxisCompID;
            TraceStatus status = arg.status;

            // 結果に応じて描画処理を行う
            switch (status)
            {
                // キャンセル
                case TraceStatus.CANCEL_TRACE:
                    {

                        // リニアか
                        if (IsLinear && m_DataM.m_HighPrecisionMode)
                        {
                            // 計測開始位置では、いつでもキャンセルが可能
                            IsCompStartPos = false;
                        }
                        // 回転の場合
                        else
                        {
                            // Rotation and normal linear axes get a cancel message; high-precision
                            // linear only clears the start position.
                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                //計測中止メッセージ表示
                                _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_MEASURE_CANCEL"),
                                                              MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            });
                        }

                        // チャタリング防止の状態管理
                        IsTraceEnd = false;

                        // Clearing IsTraceEnd lets ChangeBtnStatus re-enable the jog buttons on
                        // the refresh below.
                        break;
                    }


                // 失敗
                case TraceStatus.FAILURE_TRACE:
                    {
                        // リニアの場合
                        if (IsLinear)
                        {
                            IsCompStartPos = false;
                        }

                        // チャタリング防止の状態管理
                        IsTraceEnd = false;

                        // A failed trace resets the linear start position, so the starting-point
                        // move must be repeated.
                        break;
                    }


                // 終了
                case TraceStatus.DONE_TRACE:
                    {
                        // マスタ連動終了が完了した時点でエンコーダ位置を正しく割り出した
                        IsTraceSuccessed = true;

                        // トレース実施完了で、十分なデータ存在しているか
                        if (!m_DataM.IsEfctvDataGet)
                        {

                            // リニアの場合
                            if (IsLinear && m_DataM.m_HighPrecisionMode)
                            {
                                // データ不足（テーブルランでの計測）
                                Application.Current.Dispatcher.Invoke(() =>
                                {
                                    // In high-precision linear mode the table run has its own
                                    // stop, so only a warning is shown; the other modes stop the
                                    // jog first.
                                    _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_MEASURE_TRACEDATA_LACK_TABLE"),
                                                            MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                });
                            }
                            else
                            {
                                // ドライブ　停止
                                JogStop();

                                // データ不足（JOGでの計測）
                                Application.Current.Dispatcher.Invoke(() =>
                                {
                                    _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_MEASURE_TRACEDATA_LACK_JOG"),
                                                            MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                });
                            }

                            // 計測完了せず
                            IsCompStartPos = false;
                            // Too little data cancels the measurement and verification flags and
                            // marks the trace as stopped without calling StopTraceSW.
                            IsCompVerify = false;
                            SetIsCompMeasure(false);

                            // チャタリング防止の状態管理
                            IsTraceStart = false;

                        }
                        else
                        {
                            // トルク制限のアラームを検出したか
                            if (m_DataM.IsTrqueAlarm)
                            {
                                // モータの規格外になるくらい、エッジ設定の可動域を広げて、可動域設定を実施しています。
                                string key = "MSG_ERROR_LIMIT_TORQUE_CLT";
                                // The linear variant of the torque-limit message is chosen for
                                // LINEAR motors.
                                if (m_MotorType == MotorType.LINEAR)
                                {
                                    //モータの規格外になるくらい、エッジ設定の可動域を広げて、エッジ設定を実施しています。（リニアの場合）
                                    key = "MSG_ERROR_LIMIT_TORQUE_CLT_LINEAR";
                                }

                                // BeginInvoke queues this message box without waiting, unlike the
                                // Invoke calls elsewhere in this handler.
                                Application.Current.Dispatcher.BeginInvoke(() =>
                                {
                                    _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, key),
                                                            MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                });

                                //計測完了せず
                                IsCompStartPos = false;
                                // A torque-limit alarm discards the measurement in the same way as
                                // missing data.
                                IsCompVerify = false;
                                SetIsCompMeasure(false);

                                // チャタリング防止の状態管理
                                IsTraceStart = false;
                            }
                            // 計測データ書込み前
                            else if (!m_DataM.IsSetRipple)
                            {
                                // 計測データ書込み可能
                                IsBtnServoWrite = true;

                                // 補正前計測完了
                                SetIsCompMeasure(true);

                                //補正前リプル補正量
                                FBPP_Before = m_DataM.m_FbPPBefore.ToString();
                            }
                            else
                            {
                                // 検証完了
                                IsCompVerify = true;

                                // 補正後リプル補正量
                                FBPP_After = m_DataM.m_FbPPAfter.ToString();

                            }
                        }

                        // 計測終了完了待ち解除
                        IsTraceEnd = false;

                        // 表示データの更新完了
                        IsTraceDataTransfer = false;

                        // Both waits end on DONE_TRACE, so the jog buttons, gain and measure start
                        // become available again on the refresh below.
                        break;
                    }

                // データ転送中
                case TraceStatus.TRANS_DATA:
                    {
                        // Only the status text changes while data is being transferred.
                        MeasureVerifiStatus = _resourceService.GetResourceString(_resxName, "MVSTA_MEASURE_COMP");
                        break;
                    }

                // トレース実行終了
                case TraceStatus.ENDOFEXECUTE_TRACE:
                    {
                        // 表示データの更新開始フラグ変更
                        IsTraceDataTransfer = true;

                        // Together with the DONE_TRACE case, this brackets the transfer window
                        // that ChangeBtnStatus_Linear uses to lock gain and measure start.
                        break;
                    }

            }

            // LEDの色変更イベント発行
            _eventAggregator.GetEvent<SetOnProgressLEDEvent>().Publish(new SetOnProgressLEDArgs() { AxisCompID = AxisCompID, status = (int)status });

            // 表示ステータスの更新
            ChangeViewStatus();

        }

        /// <summary>
        ///   (トレース)データ設定メソッド
        /// </summary>
        /// <param name="arg"></param>
        private void SetTraceData(SetTraceDataArgs arg)
        {
            // 自身の軸か（共通）
            if (m_AxisCompID != arg.AxisCompID)
            {
                // Runs on the publisher's thread and is filtered by axis like the status handlers.
                return;
            }

            // 可動域設定中は、何もしない（画面が固まる可能性がある）、最終リフレッシュで取得するようにする。（本来は、共通部へ移したかったが、シーケンスごとトレースしないといけないため、現状このままです。）
            if (m_DataM.IsMovableRangeSetting_Open)
            {
                return;
            }

            // トレース実施完了で、十分なデータ存在しているか
            if (!m_DataM.IsEfctvDataGet)
            {
                // Data is drawn only when the model has flagged enough valid data.
                return;
            }

            // Holds the chart's result, or null when ChartVM is null; the chart is chosen by
            // m_OnState.
            bool? isAbnormalReadData = false;

            // 計測中の場合
            if (m_OnState.Equals(EnumProcessingState.Measurement))
            {
                // In the Measurement stage the trace is drawn as data before compensation.
                isAbnormalReadData = _ChartVM?.SetBeforeData(arg.AxisInfo, IsLinear);
            }
            // 検証中の場合
            else if (m_OnState.Equals(EnumProcessingState.Verification))
            {
                // In the Verification stage it is drawn as data after compensation; other stages
                // draw nothing.
                isAbnormalReadData = _ChartVM?.SetAfterData(arg.AxisInfo, IsLinear);
            }


            // 回転の場合
            if (!IsLinear)
            {
                // 回転の場合はここで、ドライブ処理（動きながらの計測の場合は、マスタ連動終了で、ドライブ処理がストップになる）
                // リニアの場合は、移動位置へ移動、計測開始へ移動で明確にストップさせるので、
                // 下記処理が重複して実行されても動く場合があるが、処理終了で Exceptionエラーになる。ように使用アプリケーションが動いてしまっているため、
                // リニアはここで呼び出さない。
                JogStop();
            }
            // リニアでの計測は常に実施して問題ない
            else
            {
                // Only normal-mode linear stops the jog here; high-precision linear stops through
                // its table-run buttons.
                if (!m_DataM.m_HighPrecisionMode)
                {
                    // ドライブ　停止
                    JogStop();
                }
            }
        }

        /// <summary>
        /// Called from outside to ask whether this axis may close: any running move, measurement or
        /// trace blocks it.
        /// </summary>
        public bool CanClose()
        {
            bool ret = false;

            // 移動位置へ移動、計測開始、マスタ連動のいずれも実行中でなければ閉じられる
            if (!IsMovePosi && !IsStartMeasure && !IsTraceStart)
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// 既存ファンクション終了イベントメソッド
        /// </summary>
        /// <param name="arg"></param>
        private void EndSReset(ExistingFunctionalityEndEventArgs arg)
        {

            // ソフトリセット画面のときのみ
            if (arg.FuncID != (uint)SigmaFuncExecuteID.SRESET)
            {
                // Only the soft-reset function end is handled; other functions are ignored.
                return;
            }

            // リプル補正の対象軸で、ソフトリセットを検出したか
            bool bMyAxisReset = false;

            // 親コンポーネント取得
            uint paraId = _componentService.GetComponentParentID(m_AxisCompID);
            // The reset is matched by axis index across every component under this axis's parent,
            // so a reset of any listed component with the same index counts.
            List<uint> axisCompList = _componentService.GetComponentList(paraId);
            foreach (uint itemcomp in axisCompList)
            {
                if (_componentService.GetComponent(itemcomp).GetAxisIndex() == arg.AxisIndex)
                {
                    bMyAxisReset = true;
                    break;
                }
            }

            // Sets the model's soft-reset flag once; nothing here clears it.
            if (bMyAxisReset)
            {
                // 1回実施すればよい
                // アプリケーションが動作する限りにおいて、軸情報（既存機能も含め）は、増減しない
                // 共通部の場合は、ケーブルの再接続などで、増減する可能性がある。
                // その為、「既存機能が実行済みの状態」については、共通部へ記載するのが望ましい
                m_DataM.IsSResetImplement = true;
            }
        }

        /// <summary>
        ///    補正状態のフラグを設定する
        /// </summary>
        /// <param name="value"></param>
        private void SetIsCompMeasure(bool value)
        {
            // 書込みや検証で、データ取得失敗で未完了になった時になり場合を想定して、モデルも管理する
            m_DataM.IsCompMeasure = value;

            // UI表示に反映
            IsCompMeasure = value;
        }

        /// <summary>
        ///  リニアのモードを設定する
        /// </summary>
        /// <param name="value"></param>
        private void SetIsHighPrecision(bool value)
        {
            // アプリケーション動作中で、リニアの補正モード情報は変更しないから、呼び出し先で変更情報が見れるようにする
            if (m_DataM != null)
            {
                // The model may be null after Dispose, in which case only the bound property
                // changes.
                m_DataM.m_HighPrecisionMode = value;
            }

            // UI表示に反映
            IsHighPrecision = value;
        }


        #region IDisposable Support

        // 解放処理
        protected virtual void Dispose(bool disposing)
        {
            // Shutdown order matters. Events are unsubscribed first, then the trace is stopped and
            // the jog or table-run session ended, a reminder is shown if a table run ran, and the
            // function mode write runs before the axis info is deleted and the model disposed.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // (トレース)ステータス設定イベントの購読解除
                    _eventAggregator.GetEvent<SetTraceStatusEvent>().Unsubscribe(this.SetTraceStatus);
                    // (トレース)データ設定イベントの購読解除
                    _eventAggregator.GetEvent<SetTraceDataEvent>().Unsubscribe(this.SetTraceData);
                    // (テーブルラン)ステータス設定イベントの購読解除
                    _eventAggregator.GetEvent<SetTableRunStatusEvent>().Unsubscribe(this.SetTableRunStatus);
                    // 既存ファンクション終了イベントの購読解除
                    _eventAggregator.GetEvent<ExistingFunctionalityEndEvents>().Unsubscribe(this.EndSReset);

                    // 実施時に前の状態にマスタ連動開始状態にしていた場合
                    if (IsTraceStart)
                    {
                        // マスタ連動停止
                        TraceExec();
                    }

                    // リニアの場合はテーブルランモード終了
                    if (IsLinear)
                    {
                        // A linear axis ends its table run, and ends its jog session only when no
                        // range is set.
                        m_DataM.EndTableRun();

                        // 可動域設定が完了してなければジョグを終了する
                        if (!IsMoveRngSet)
                        {
                            m_DataM.EndJog();
                        }

                    }
                    else
                    {
                        // Rotation axes always end the jog session on dispose.
                        m_DataM.EndJog();
                    }


                    // 計測状態が残る形で閉じる場合は、回復してない状況が起こり得るので警告を出して、サーボソフトリセットをかけてほしい
                    // 重要度は小さいが、補正を反映してしまった後や、ゲインなどにチューニングをかけた場合は、ないようにユーザー努力してもらったほうが良い。
                    if (m_DataM.IsTableRunExecuted)
                    {
                        // 本体の調整状態が元に戻らない可能性があるから、リセット・パネルオフを行ってください。
                        _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_REMINDER_SRESET_OR_POWEROFF"),
                                               MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    }

                    // サーボアラーム確認機能.サーボアラーム参照機能（ここの処理が最後でないと、Jobサーボの手前で終了することになる。）
                    m_DataM.ServoSetFuncmode_RippleFModeWrite(false);

                    // 軸情報の削除
                    m_DataM.DeleteAxisInfo();

                    // The model is set to null afterwards, so SetIsHighPrecision's null check
                    // matters for any late call.
                    m_DataM?.Dispose();
                    m_DataM = null;
                }

                // Set even when disposing is false, so a later Dispose(true) does nothing.
                disposedValue = true;
            }
        }

        /// <summary>
        /// Public Dispose runs the managed cleanup; there is no finalizer, so it relies on callers
        /// calling it.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion IDisposable Support

        #endregion
    }
}
