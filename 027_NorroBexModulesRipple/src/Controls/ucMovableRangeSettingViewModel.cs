/*
 * Drives a two-stage dialog for setting a servo axis's movable range. In the first stage the user
 * turns the servo on, jogs the axis while a jog button is held, and captures the encoder reading
 * at each end. In the second stage a table run moves the axis to the start position and then does
 * a round trip while a trace records it. The stage flags (IsServoOn, IsMovePosi, IsStartRoundTrip,
 * IsCompStartPos, IsCompRound and the trace flags) are shared by the command handlers and the
 * background event handlers, and ChangeBtnStatus turns them into button states. The owner
 * constructs the view model, calls SetInit before showing the window, and must call Dispose so the
 * event subscriptions end and the edges and power-cycle register go back to their saved values
 * unless OnSettingComp finished.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.Commands;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.Service;
using NorroBex.Modules.Ripple.DataItem;
using NorroBex.Modules.Ripple.Events;
using static NorroBex.Modules.Ripple.Events.RippleEvents;
using static NorroBex.Modules.Ripple.Events.TraceEvents;
using System.Threading;
using NorroBex.Modules.Ripple.Models;
using NorroBex.Modules.Ripple.ViewModels;

namespace NorroBex.Modules.Ripple.Controls
{
	/// <summary>
	/// Commands change drive state directly through RippleDataModel, and table-run and trace
	/// progress come back through event-aggregator callbacks. Dispose is therefore the only place
	/// that ends both subscriptions and rolls back the captured edges.
	/// </summary>
	public class ucMovableRangeSettingViewModel : BindableBase, IDisposable
	{
		/// <summary>
		/// Resource base name passed to every GetResourceString call for titles, labels and message
		/// boxes.
		/// </summary>
		private readonly string _resxName = "NorroBex.Modules.Ripple.Properties.Resources";
		private readonly IUnityContainer _container;
		private readonly IResourceService _resourceService;
		private readonly IMessageBoxService _messageBoxService;
		private readonly IEventAggregator _eventAggregator;
		private readonly IErrorService _errorService;
		private readonly IFunctionServo _functionServo;
        private readonly IComponentService _componentService;

        #region フィールド

        // データモデルのポインタ
        private RippleDataModel m_DataM;
        // 親画面のポインタ
        public System.Windows.Window OwnerWindow;

        // OKないしキャンセルで終了する
        public bool OKFlg;
        // 電源再投入後の高精度移行を促すか
        // NoはServoPlusVerに応じて高精度移行を行わない場合と、高精度移行済の場合の双方
        public bool IsHighPrecision;

        // JOG運転用キャンセルトークンソース
        CancellationTokenSource m_JogTokenSource;
        // モニター用キャンセルトークンソース
        CancellationTokenSource m_MonTokenSource;

        // JOG中かどうか
        bool IsJogDrive = false;

        // 軸構成ID
        uint m_AxisCompID = UInt32.MaxValue;
        // パラメータ情報
        private EvlavanServoPRMINFO m_info = new EvlavanServoPRMINFO();
        // モニター情報
        private EvlavanServoMONINFO m_MonInfo = new EvlavanServoMONINFO();

        // 動作速度
        uint m_MovingSpeedVal = 25;
        // 加減速時間
        uint m_ACTimeVal;

        // 反転時の値
        int m_oldNgtv = 0;
        /// <summary>
        /// Holds the data model's positive edge, paired with m_oldNgtv. Both are captured in the
        /// constructor and again in SetInit, and Dispose writes them back unless m_DisposeRoute was
        /// set by OnSettingComp.
        /// </summary>
        int m_oldPstv = 0;
        // 解放して良いかどうか
        bool m_DisposeRoute = false;
        // 電源再投入後の高精度移行制御レジスタ
        uint m_oldPowerCycleReg;

        // モニター実行中かどうか
        bool m_monitorStart = false;

        #endregion

        #region プロパティ
        /// <summary>
        /// TraceExec clears this list and then adds a single entry, the parent component ID of the
        /// axis.
        /// </summary>
        List<uint> m_StartTraceList = new List<uint>();

		/// <summary>
		/// Only OnSettingComp and OnCancel set this, and only to true. SetProperty raises the
		/// change notification that a view binding can react to.
		/// </summary>
		private bool _CloseWindow;
		/// <summary>
		/// ウィンドウ閉鎖フラグ
		/// </summary>
		public bool CloseWindow
		{
			get => _CloseWindow;
			set => SetProperty(ref _CloseWindow, value);
		}

		/// <summary>
		/// ウインドウタイトル
		/// </summary>
		private string _WindowTitle = string.Empty;
		/// <summary>
		/// Set once in the constructor from the MOVABLERANGESETTING_TITLE resource.
		/// </summary>
		public string WindowTitle
		{
			get => _WindowTitle;
			set => SetProperty(ref _WindowTitle, value);
		}

		private bool _IsDirective;
		/// <summary>
		/// Directive使用時かどうか
		/// </summary>
		public bool IsDirective
		{
			// Set from the constructor's nDirective argument. It selects the explanation text,
			// skips jog-speed setup in SetInit, and changes the servo checks done in OnNext.
			get => _IsDirective;
			set => SetProperty(ref _IsDirective, value);
		}

		/// <summary>
		/// ウインドウの説明内容
		/// </summary>
		private string _WindowExplanation = string.Empty;
		public string WindowExplanation
		{
			get => _WindowExplanation;
			set => SetProperty(ref _WindowExplanation, value);
		}

		private bool _IsServoOn;
		/// <summary>
		/// サーボオンかどうか
		/// </summary>
		public bool IsServoOn
		{
			get => _IsServoOn;
			set => SetProperty(ref _IsServoOn, value);
		}

		private bool _IsOperationCheck;
		/// <summary>
		/// 動作確認中かどうか
		/// </summary>
		public bool IsOperationCheck
		{
			get => _IsOperationCheck;
			// The return value of SetProperty is ignored, so the visibility updates below run on
			// every assignment, even when the value does not change.
			set
			{
				SetProperty(ref _IsOperationCheck, value);
				// True means the second stage: Next is hidden, and Back and Setting complete are
				// shown. False restores the first-stage layout, which matches the field defaults
				// below.
				if (_IsOperationCheck)
				{
					VisibilityNext = Visibility.Collapsed;
					VisibilityBack = Visibility.Visible;
					VisibilitySettingComp = Visibility.Visible;
				}
				else
				{
					VisibilityNext = Visibility.Visible;
					VisibilityBack = Visibility.Collapsed;
					VisibilitySettingComp = Visibility.Collapsed;
				}
			}
		}

        /// <summary>
        /// トレース状態
        /// </summary>
		public bool IsTraceStart { get; set; }

		/// <summary>
		/// ジョグ速度パラメータID
		/// </summary>
		private string _JogSpeedPrmID = string.Empty;
		public string JogSpeedPrmID
		{
			get => _JogSpeedPrmID;
			set => SetProperty(ref _JogSpeedPrmID, value);
		}

		/// <summary>
		/// ジョグ速度パラメータ名
		/// </summary>
		private string _JogSpeedPrmNm = string.Empty;
		public string JogSpeedPrmNm
		{
			get => _JogSpeedPrmNm;
			set => SetProperty(ref _JogSpeedPrmNm, value);
		}

		/// <summary>
		/// ジョグ速度パラメータ値
		/// </summary>
		private string _JogSpeedVal = string.Empty;
		/// <summary>
		/// Kept as a string for display. OnEditJogSpeed parses it back to an int and uses 0 when
		/// parsing fails.
		/// </summary>
		public string JogSpeedVal
		{
			get => _JogSpeedVal;
			set => SetProperty(ref _JogSpeedVal, value);
		}

		/// <summary>
		/// ジョグ速度パラメータ単位
		/// </summary>
		private string _JogSpeedPrmUnit = string.Empty;
		public string JogSpeedPrmUnit
		{
			get => _JogSpeedPrmUnit;
			set => SetProperty(ref _JogSpeedPrmUnit, value);
		}

		/// <summary>
		/// FBパルスモニタ名
		/// </summary>
		private string _FBPulseCntPrmNm = string.Empty;
		public string FBPulseCntPrmNm
		{
			get => _FBPulseCntPrmNm;
			set => SetProperty(ref _FBPulseCntPrmNm, value);
		}

		/// <summary>
		/// FBパルスモニタ値
		/// </summary>
		private string _FBPulseCntVal = string.Empty;
		/// <summary>
		/// Written about every 500 ms by FBPulseMonProc through the dispatcher while the monitor
		/// loop runs.
		/// </summary>
		public string FBPulseCntVal
		{
			get => _FBPulseCntVal;
			set => SetProperty(ref _FBPulseCntVal, value);
		}

		/// <summary>
		/// FBパルスモニタ単位
		/// </summary>
		private string _FBPulseCntPrmUnit = string.Empty;
		public string FBPulseCntPrmUnit
		{
			get => _FBPulseCntPrmUnit;
			set => SetProperty(ref _FBPulseCntPrmUnit, value);
		}

		/// <summary>
		/// FBパルスモニタ値（逆方向位置）
		/// </summary>
		private string _FBPulseCntVal_Ngtv = string.Empty;
		public string FBPulseCntVal_Ngtv
		{
			get => _FBPulseCntVal_Ngtv;
			set => SetProperty(ref _FBPulseCntVal_Ngtv, value);
		}

		/// <summary>
		/// FBパルスモニタ値（正方向位置）
		/// </summary>
		private string _FBPulseCntVal_Pstv = string.Empty;
		/// <summary>
		/// Shows the captured positive edge, or the LBL_UNSETTING text when no edge has been
		/// captured or after an edge-order error.
		/// </summary>
		public string FBPulseCntVal_Pstv
		{
			get => _FBPulseCntVal_Pstv;
			set => SetProperty(ref _FBPulseCntVal_Pstv, value);
		}

		/// <summary>
		/// This and every other Enabled property below are recomputed by ChangeBtnStatus. Their
		/// initializers only apply until SetInit first calls it.
		/// </summary>
		private bool _EnabledEditJogSpeed = true;
		public bool EnabledEditJogSpeed
		{
			get => _EnabledEditJogSpeed;
			set => SetProperty(ref _EnabledEditJogSpeed, value);
		}

		private bool _EnabledServoOn = true;
		public bool EnabledServoOn
		{
			get => _EnabledServoOn;
			set => SetProperty(ref _EnabledServoOn, value);
		}

		/// <summary>
		/// サーボオンのステータス表示
		/// </summary>
		private string _ServoOnStatus = string.Empty;
		/// <summary>
		/// Switched between the MVSTA_SERVO_ON and MVSTA_SERVO_OFF resource texts whenever
		/// IsServoOn changes.
		/// </summary>
		public string ServoOnStatus
		{
			get => _ServoOnStatus;
			set => SetProperty(ref _ServoOnStatus, value);
		}

		private bool _EnabledPositiveDirection = true;
		public bool EnabledPositiveDirection
		{
			get => _EnabledPositiveDirection;
			set => SetProperty(ref _EnabledPositiveDirection, value);
		}

		private bool _EnabledReverseDirection = true;
		public bool EnabledReverseDirection
		{
			get => _EnabledReverseDirection;
			set => SetProperty(ref _EnabledReverseDirection, value);
		}

		private bool _IsSetPositive;
		/// <summary>
		/// Becomes true only after SetPositiveDirection stores an edge and the register write
		/// succeeds. Next is enabled only when both this and IsSetReverse are true.
		/// </summary>
		public bool IsSetPositive
		{
			get => _IsSetPositive;
			set => SetProperty(ref _IsSetPositive, value);
		}

		private bool _IsSetReverse;
		/// <summary>
		/// Cleared together with IsSetPositive on an edge-order error or when
		/// CheckSoftRstOrPowerOff reports false, so both edges must then be captured again.
		/// </summary>
		public bool IsSetReverse
		{
			get => _IsSetReverse;
			set => SetProperty(ref _IsSetReverse, value);
		}

		private bool _EnabledSetPositiveDirection = true;
		public bool EnabledSetPositiveDirection
		{
			get => _EnabledSetPositiveDirection;
			set => SetProperty(ref _EnabledSetPositiveDirection, value);
		}

		private bool _EnabledSetReverseDirection = true;
		public bool EnabledSetReverseDirection
		{
			get => _EnabledSetReverseDirection;
			set => SetProperty(ref _EnabledSetReverseDirection, value);
		}

		/// <summary>
		/// 検出した可動範囲端の値（正方向位置）
		/// </summary>
		public int MovableRngEdge_Pstv { get; set; }

		/// <summary>
		/// 検出した可動範囲端の値（逆方向位置）
		/// </summary>
		public int MovableRngEdge_Ngtv { get; set; }

		/// <summary>
		/// 動作速度
		/// </summary>
		private string _MovingSpeedVal = string.Empty;
		/// <summary>
		/// Display copy of m_MovingSpeedVal. SetInit shows "25", which matches that field's initial
		/// value.
		/// </summary>
		public string MovingSpeedVal
		{
			get => _MovingSpeedVal;
			set => SetProperty(ref _MovingSpeedVal, value);
		}

		/// <summary>
		/// 加減速時間
		/// </summary>
		private string _AcDeTimeVal = string.Empty;
		public string AcDeTimeVal
		{
			get => _AcDeTimeVal;
			set => SetProperty(ref _AcDeTimeVal, value);
		}

		private bool _EnabledEditMoveSpeed = true;
		public bool EnabledEditMoveSpeed
		{
			get => _EnabledEditMoveSpeed;
			set => SetProperty(ref _EnabledEditMoveSpeed, value);
		}

		private bool _IsMovePosi;
		/// <summary>
		/// True from a successful ExecTableRun in OnMovePosi until the COMPLETE or ABNORMAL
		/// table-run status arrives or the user aborts.
		/// </summary>
		public bool IsMovePosi
		{
			get => _IsMovePosi;
			set => SetProperty(ref _IsMovePosi, value);
		}

		/// <summary>
		/// 動作位置に移動が完了しているかどうか
		/// </summary>
		public bool IsCompStartPos { get; set; }

		private bool _IsStartRoundTrip;
		/// <summary>
		/// True while the round trip runs. The COMPLETE handler clears it and then stops the trace.
		/// </summary>
		public bool IsStartRoundTrip
		{
			get => _IsStartRoundTrip;
			set => SetProperty(ref _IsStartRoundTrip, value);
		}

		/// <summary>
		/// 往復実行が完了しているかどうか
		/// </summary>
		public bool IsCompRound { get; set; }

		/// <summary>
		/// トレース状態監視。開始・終了ボタンの制御に使う
		/// </summary>
		public bool IsStartTraceEnd;

		/// <summary>
		/// トレース状態監視。完了ボタンの制御に使う
		/// </summary>
		public bool IsCompTraceEnd;

		private bool _EnabledMovePosi = true;
		public bool EnabledMovePosi
		{
			get => _EnabledMovePosi;
			set => SetProperty(ref _EnabledMovePosi, value);
		}

		private bool _EnabledStartRoundTrip = true;
		public bool EnabledStartRoundTrip
		{
			get => _EnabledStartRoundTrip;
			set => SetProperty(ref _EnabledStartRoundTrip, value);
		}

		/// <summary>
		/// Starts false and is enabled by ChangeBtnStatus only in the first stage once both edges
		/// are set.
		/// </summary>
		private bool _EnabledNext = false;
		public bool EnabledNext
		{
			get => _EnabledNext;
			set => SetProperty(ref _EnabledNext, value);
		}

		private bool _EnabledBack = false;
		public bool EnabledBack
		{
			get => _EnabledBack;
			set => SetProperty(ref _EnabledBack, value);
		}

		/// <summary>
		/// Mirrors IsCompTraceEnd in the second stage, so Setting complete is available only after
		/// a round-trip trace finishes.
		/// </summary>
		private bool _EnabledSettingComp;
		public bool EnabledSettingComp
		{
			get => _EnabledSettingComp;
			set => SetProperty(ref _EnabledSettingComp, value);
		}

		/// <summary>
		/// Starts false so that Cancel stays disabled until SetInit succeeds and calls
		/// ChangeBtnStatus.
		/// </summary>
		private bool _EnabledCancel;
		public bool EnabledCancel
		{
			get => _EnabledCancel;
			set => SetProperty(ref _EnabledCancel, value);
		}

		/// <summary>
		/// These three defaults match IsOperationCheck being false.
		/// </summary>
		private Visibility _VisibilityNext = Visibility.Visible;
		public Visibility VisibilityNext
		{
			get => _VisibilityNext;
			set => SetProperty(ref _VisibilityNext, value);
		}

		private Visibility _VisibilityBack = Visibility.Collapsed;
		public Visibility VisibilityBack
		{
			get => _VisibilityBack;
			set => SetProperty(ref _VisibilityBack, value);
		}

		private Visibility _VisibilitySettingComp = Visibility.Collapsed;
		public Visibility VisibilitySettingComp
		{
			get => _VisibilitySettingComp;
			set => SetProperty(ref _VisibilitySettingComp, value);
		}

		/// <summary>
		/// JOG速度入力画面起動
		/// </summary>
		ICommand _CommandEditJogSpeed;
		public ICommand CommandEditJogSpeed
		{
			get
			{
				// Each command is created on first access and then reused, so bindings always get
				// the same instance.
				if (_CommandEditJogSpeed == null)
					_CommandEditJogSpeed = new DelegateCommand(OnEditJogSpeed);
				return _CommandEditJogSpeed;
			}
		}

		/// <summary>
		/// 動作速度・加減速時間設定
		/// </summary>
		ICommand _CommandEditMoveSpeed;
		public ICommand CommandEditMoveSpeed
		{
			get
			{
				if (_CommandEditMoveSpeed == null)
					_CommandEditMoveSpeed = new DelegateCommand(OnEditMoveSpeed);
				return _CommandEditMoveSpeed;
			}
		}

		/// <summary>
		/// サーボオン
		/// </summary>
		ICommand _CommandServoOn;
		public ICommand CommandServoOn
		{
			get
			{
				if (_CommandServoOn == null)
					_CommandServoOn = new DelegateCommand(OnServoOn);
				return _CommandServoOn;
			}
		}

		/// <summary>
		/// 可動範囲端検出（正方向）マウス押下
		/// </summary>
		ICommand _CommandPositiveDirectionPreMouseDown;
		public ICommand CommandPositiveDirectionPreMouseDown
		{
			get
			{
				// The preview mouse-down and mouse-up commands form a pair. Pressing starts
				// repeated jog drive in one direction, and releasing stops it.
				if (_CommandPositiveDirectionPreMouseDown == null)
					_CommandPositiveDirectionPreMouseDown = new DelegateCommand(PreMouseDownPositiveDirection);
				return _CommandPositiveDirectionPreMouseDown;
			}
		}

		/// <summary>
		/// 可動範囲端検出（正方向）マウスリリース
		/// </summary>
		ICommand _CommandPositiveDirectionPreMouseUp;
		public ICommand CommandPositiveDirectionPreMouseUp
		{
			get
			{
				if (_CommandPositiveDirectionPreMouseUp == null)
					_CommandPositiveDirectionPreMouseUp = new DelegateCommand(PreMouseUpPositiveDirection);
				return _CommandPositiveDirectionPreMouseUp;
			}
		}

		/// <summary>
		/// 可動範囲端検出（逆方向）マウス押下
		/// </summary>
		ICommand _CommandReverseDirectionPreMouseDown;
		public ICommand CommandReverseDirectionPreMouseDown
		{
			get
			{
				if (_CommandReverseDirectionPreMouseDown == null)
					_CommandReverseDirectionPreMouseDown = new DelegateCommand(PreMouseDownReverseDirection);
				return _CommandReverseDirectionPreMouseDown;
			}
		}

		/// <summary>
		/// 可動範囲端検出（逆方向）マウスリリース
		/// </summary>
		ICommand _CommandReverseDirectionPreMouseUp;
		public ICommand CommandReverseDirectionPreMouseUp
		{
			get
			{
				if (_CommandReverseDirectionPreMouseUp == null)
					_CommandReverseDirectionPreMouseUp = new DelegateCommand(PreMouseUpReverseDirection);
				return _CommandReverseDirectionPreMouseUp;
			}
		}

		/// <summary>
		/// 正方向取得
		/// </summary>
		ICommand _CommandSetPositiveDirection;
		public ICommand CommandSetPositiveDirection
		{
			get
			{
				// Captures the current encoder value as the positive edge, as opposed to the
				// press-and-hold jog commands above.
				if (_CommandSetPositiveDirection == null)
					_CommandSetPositiveDirection = new DelegateCommand(SetPositiveDirection);
				return _CommandSetPositiveDirection;
			}
		}

		/// <summary>
		/// 逆方向取得
		/// </summary>
		ICommand _CommandSetReverseDirection;
		public ICommand CommandSetReverseDirection
		{
			get
			{
				if (_CommandSetReverseDirection == null)
					_CommandSetReverseDirection = new DelegateCommand(SetReverseDirection);
				return _CommandSetReverseDirection;
			}
		}

		/// <summary>
		/// 動作位置まで移動
		/// </summary>
		ICommand _CommandMovePosi;
		public ICommand CommandMovePosi
		{
			get
			{
				// Pressing this once starts the move to the start position, and pressing it again
				// while moving aborts the move.
				if (_CommandMovePosi == null)
					_CommandMovePosi = new DelegateCommand(OnMovePosi);
				return _CommandMovePosi;
			}
		}

		/// <summary>
		/// 往復を開始
		/// </summary>
		ICommand _CommandStartRoundTrip;
		public ICommand CommandStartRoundTrip
		{
			get
			{
				if (_CommandStartRoundTrip == null)
					_CommandStartRoundTrip = new DelegateCommand(OnStartRoundTrip);
				return _CommandStartRoundTrip;
			}
		}

		/// <summary>
		/// 次へ
		/// </summary>
		ICommand _CommandNext;
		public ICommand CommandNext
		{
			get
			{
				// Moves from edge capture to the operation check stage.
				if (_CommandNext == null)
					_CommandNext = new DelegateCommand(OnNext);
				return _CommandNext;
			}
		}

		/// <summary>
		/// 戻る
		/// </summary>
		ICommand _CommandBack;
		public ICommand CommandBack
		{
			get
			{
				// Returns from the operation check stage to edge capture and restarts the monitor.
				if (_CommandBack == null)
					_CommandBack = new DelegateCommand(OnBack);
				return _CommandBack;
			}
		}

		/// <summary>
		/// 設定完了
		/// </summary>
		ICommand _CommandSettingComp;
		public ICommand CommandSettingComp
		{
			get
			{
				if (_CommandSettingComp == null)
					_CommandSettingComp = new DelegateCommand(OnSettingComp);
				return _CommandSettingComp;
			}
		}

		/// <summary>
		/// キャンセル
		/// </summary>
		ICommand _CommandCancel;
		public ICommand CommandCancel
		{
			get
			{
				if (_CommandCancel == null)
					_CommandCancel = new DelegateCommand(OnCancel);
				return _CommandCancel;
			}
		}

		#endregion

		#region コンストラクタ、デストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="container">UnityContainer</param>
		/// <param name="dataM">RippleDataModel</param>
		/// <param name="prmInfo">EvlavanServoPRMINFO</param>
		/// <param name="axisCompId">軸構成ID</param>
		/// <param name="nDirective">Directive使用時かどうか</param>
        public ucMovableRangeSettingViewModel(IUnityContainer container, RippleDataModel dataM, EvlavanServoPRMINFO prmInfo, uint axisCompId, bool nDirective)
		{
			// Each service is resolved from the container once and kept in a readonly field for
			// the lifetime of the view model.
			_container = container;
			_resourceService = _container.Resolve<IResourceService>();
			_messageBoxService = _container.Resolve<IMessageBoxService>();
			_eventAggregator = _container.Resolve<IEventAggregator>();
			_errorService = _container.Resolve<IErrorService>();
			_functionServo = _container.Resolve<IFunctionServo>();
			_componentService = _container.Resolve<IComponentService>();

			// Both subscriptions run their handlers on a background thread and keep a strong
			// reference to this instance. Dispose must unsubscribe, or the aggregator keeps this
			// object alive.
			_eventAggregator.GetEvent<SetTraceStatusEvent>().Subscribe(SetTraceStatus, ThreadOption.BackgroundThread, true);
			_eventAggregator.GetEvent<SetTableRunStatusEvent>().Subscribe(SetTableRunStatus, ThreadOption.BackgroundThread, true);

			WindowTitle = _resourceService.GetResourceString(_resxName, "MOVABLERANGESETTING_TITLE");
            // The axis component ID is used to filter the event callbacks and as input to
            // GetComponentParentID in TraceExec.
            m_AxisCompID = axisCompId;
            m_DataM = dataM;
            // First backup of the edges. SetInit takes it again once monitor info has loaded.
            m_oldNgtv = m_DataM.m_MovableRngEdge_Ngtv;
            m_oldPstv = m_DataM.m_MovableRngEdge_Pstv;
		    m_info = prmInfo;
            IsDirective = nDirective;
            // Called on the data model before SetInit. Its result is not checked here.
            m_DataM.GetTracePrm_ForDecisionHighPrecisionMode();
		}
		#endregion

		#region UI設定メソッド

		/// <summary>
		/// 画面初期化
		/// </summary>
		/// <param name="jogSpd">JOG速度</param>
		public bool SetInit(uint jogSpd)
		{
			// Returns true only when the register read, the register write and the monitor-info
			// load all succeed. The jog-speed calls in the non-Directive path must also succeed.
			bool rtn = false;

			WindowExplanation = _resourceService.GetResourceString(_resxName, "STA_SETTING_EXPLANATION");

			if (IsDirective) 
			{
				WindowExplanation = _resourceService.GetResourceString(_resxName, "STA_SETTING_EXPLANATION_DIRECTIVE");
			}

			// Saves the current power-cycle register into m_oldPowerCycleReg so that Dispose can
			// write it back when the dialog closes without completing.
			if(m_DataM.GetPowerCycleReg(ref m_oldPowerCycleReg))
            {
			    if(m_DataM.SetPowerCycleReg(0x00004, false)) //bit2のりセットおよびビット0, bit1のりセットを確実にする
			    {
					// サーボオフ
					ServoOnStatus = _resourceService.GetResourceString(_resxName, "MVSTA_SERVO_OFF");

					// In Directive mode the jog-speed parameter is not written, and the JogSpeed
					// display properties stay empty.
					if(!IsDirective)
					{
						// JOG駆動開始
						m_DataM.BeginJog();

						// JOG速度パラメータを取得し
						uint umJogSpeedPrmID = 0;
						// A failure in either jog-speed call jumps to EndFunction, so SetInit
						// returns false and the monitor never starts.
						if (!m_DataM.GetJogSpeedPrmID(ref umJogSpeedPrmID)) goto EndFunction;

						if (!m_DataM.SetPrmInfoValue(umJogSpeedPrmID, jogSpd)) goto EndFunction;

						// JOG駆動終了
						m_DataM.EndJog();

						// The value shown comes from jogSpd. The parameter number, name and unit
						// come from the m_info passed to the constructor.
						JogSpeedVal = jogSpd.ToString();
						JogSpeedPrmID = m_info.prm_number;
						JogSpeedPrmNm = m_info.prm_name;
						JogSpeedPrmUnit = m_info.unit;
					}

					// 動作速度初期値
					MovingSpeedVal = "25";
					// 加減速時間初期値
					AcDeTimeVal = "0";

					// モニター情報取得
					if (m_DataM.GetMonitorInfo(ref m_MonInfo))
					{
						// FBパルスモニタ名設定
						FBPulseCntPrmNm = m_MonInfo.mon_name;
						FBPulseCntPrmUnit = m_MonInfo.unit_name;

						// Both edges show the unsetting label until SetPositiveDirection or
						// SetReverseDirection captures a value.
						FBPulseCntVal_Pstv = _resourceService.GetResourceString(_resxName, "LBL_UNSETTING");
						FBPulseCntVal_Ngtv = _resourceService.GetResourceString(_resxName, "LBL_UNSETTING");

						// 一時変数に退避（キャンセル処理用、この呼出し元になる）
						m_oldNgtv = m_DataM.m_MovableRngEdge_Ngtv;
						m_oldPstv = m_DataM.m_MovableRngEdge_Pstv;

						// ボタン群の状態変更
						ChangeBtnStatus();

						// rtn is set before the monitor starts because FBPulseMonStart does not
						// wait for its loop.
						rtn = true;

						// モニター開始
						m_monitorStart = true;
						// This call is not awaited, so SetInit returns while FBPulseMonProc keeps
						// polling until m_monitorStart is cleared.
						FBPulseMonStart();
					}
			    }
            }
		// Both the success path and the early failure jumps return through here.
		EndFunction:
			return rtn;
		}

		/// <summary>
		/// トレース状態取得
		/// </summary>
		/// <param name="arg">トレースイベント引数</param>
		private void SetTraceStatus(SetTraceStatusArgs arg)
		{
			//２重Subscribe対応
			if (this.m_AxisCompID != arg.AxisCompID)
			{
				return;
			}

			// Every subscribed instance receives every published trace status, so the axis check
			// above makes each dialog react only to its own axis.
			TraceStatus nowStatus = arg.status;

			switch (nowStatus)
			{
				case TraceStatus.DONE_TRACE: // トレース完了
					// A finished trace counts only after the round trip has completed (IsCompRound
					// is set by the table-run COMPLETE handler). It then marks the trace as ended
					// so that Setting complete becomes enabled.
					if(IsCompRound)
					{
						IsStartTraceEnd = false;
						IsCompTraceEnd = true;
						ChangeBtnStatus();
					}
					return;
				case TraceStatus.CANCEL_TRACE: // キャンセル
				case TraceStatus.FAILURE_TRACE: // 失敗
					// A cancelled or failed trace clears IsCompStartPos, so the move to the start
					// position must be repeated before another round trip. This path does not call
					// ChangeBtnStatus.
					IsCompStartPos = false;
					IsStartTraceEnd = false;
					return;
				// Execution-end and data-transfer statuses leave every flag unchanged.
				case TraceStatus.ENDOFEXECUTE_TRACE: // 実行終了
				case TraceStatus.TRANS_DATA: // データ転送中
					return;
			}
		}

		/// <summary>
		/// ボタン群の状態変更
		/// </summary>
		private void ChangeBtnStatus()
		{
			// Disables everything first, so any button not switched back on below stays disabled
			// in the current stage.
			ResetBtnStatus();

			EnabledServoOn = true;

			if (!IsOperationCheck)
			{
				// 可動範囲端検出
				EnabledSetPositiveDirection = true;
				EnabledSetReverseDirection = true;
				EnabledPositiveDirection = IsServoOn;
				EnabledReverseDirection = IsServoOn;
				// The jog speed can only be edited while the servo is off.
				EnabledEditJogSpeed = !IsServoOn;

				if (IsSetPositive && IsSetReverse)
				{
					EnabledNext = true;
				}
				EnabledCancel = true;
			}
			else
			{
				// 動作確認
				EnabledBack = !IsStartTraceEnd;
				// While a trace is ending, Back and Cancel stay disabled so the user cannot leave
				// the stage mid-trace.
				EnabledCancel = !IsStartTraceEnd;
				EnabledEditMoveSpeed = !IsServoOn;
				// Example: with the servo on, IsCompStartPos true, IsCompRound false and no trace
				// ending, MovePosi evaluates to false and StartRoundTrip evaluates to true. Round
				// trip is only possible once the start position has been reached.
				EnabledMovePosi = IsServoOn && !IsCompStartPos && !IsCompRound;
				EnabledStartRoundTrip = IsServoOn && (IsCompStartPos || IsCompRound) && !IsStartTraceEnd;
				EnabledSettingComp = IsCompTraceEnd;

				// 動作位置へ移動中・往復中は操作不可
				if (IsMovePosi || IsStartRoundTrip)
				{
					EnabledBack = false;
					EnabledCancel = false;
					EnabledEditMoveSpeed = false;
					EnabledSettingComp = false;
				}
			}
		}

		/// <summary>
		/// ボタン群を全て無効化
		/// </summary>
		private void ResetBtnStatus()
		{
			// Covers every Enabled flag that ChangeBtnStatus sets, so the two methods must stay in
			// step when buttons are added.
			EnabledServoOn = false;
			EnabledCancel = false;
			EnabledEditJogSpeed = false;
			EnabledPositiveDirection = false;
			EnabledReverseDirection = false;
			EnabledSetPositiveDirection = false;
			EnabledSetReverseDirection = false;
			EnabledNext = false;
			EnabledEditMoveSpeed = false;
			EnabledMovePosi = false;
			EnabledStartRoundTrip = false;
			EnabledBack = false;
			EnabledSettingComp = false;
		}
		#endregion

		#region コマンドメソッド

		/// <summary> 
		/// ジョグ速度入力画面起動
		/// </summary>
		private void OnEditJogSpeed()
		{
			// The edit window and its view model are disposed when the using block ends, after the
			// modal dialog closes.
			using (var win = new ucEditParamWindow(new ucEditParamViewModel(m_DataM, _container,false,MotorType.ROTARY,0,true,false)))
			{
				win.Owner = OwnerWindow;
				win.VM.SetJogSpeedPrmInfo(m_info);
				int intVl = 0;
				// A JogSpeedVal that does not parse as an int starts the editor at 0.
				win.VM.JogSpeedVal = Int32.TryParse(JogSpeedVal, out intVl) ? intVl : 0;
				int oldJogSpeedVal = win.VM.JogSpeedVal;
				win.ShowDialog();

				if (win.VM.OKFlg == true)
				{
					// The drive is written only when the user confirms with OK and the value
					// differs from the one shown at open.
					if (oldJogSpeedVal != win.VM.JogSpeedVal)
					{
						// サービスにジョグ速度設定
						uint JogSpeed = (uint)win.VM.JogSpeedVal;
						uint umJogSpeedPrmID = 0;

						// JOG駆動開始
						m_DataM.BeginJog();

						// JOG速度パラメータを取得
						if (!m_DataM.GetJogSpeedPrmID(ref umJogSpeedPrmID)) return;

						if (!m_DataM.SetPrmInfoValue(umJogSpeedPrmID, JogSpeed)) return;

						// JOG速度パラメータの表示パラメータ群の初期値とする
						JogSpeedVal = JogSpeed.ToString();

						// JOG駆動終了
						m_DataM.EndJog();
					}
				}
			}
			// Refreshes the buttons after the dialog whether or not anything changed.
			ChangeBtnStatus();
		}

		/// <summary>
		/// 動作速度・加減速時間設定入力画面起動
		/// </summary>
		private void OnEditMoveSpeed()
		{
			// 動作速度入力画面起動のため、サンプリング時間を取得する
			ItemAxisInfo item = new ItemAxisInfo();
			item.TraceSetting = new ItemTraceSetting();
			// The sampling time calculation below starts from the data model's current sampling
			// count.
			item.TraceSetting.ReqSamplingCount = m_DataM.SamplingCount;

			int nCalcFlag = 0;
			// Computes a linear sampling time for a round trip between the captured edges at the
			// current m_MovingSpeedVal. The result fills item.TraceSetting.SamplingTimeVal. A
			// failed calculation ends the handler without opening the editor.
			if (!m_DataM.SetSamplingTimeLinear(item, m_MovingSpeedVal, 0, MovableRngEdge_Pstv, MovableRngEdge_Ngtv, TableRunMode.MOVE_ROUNDTRIP, ref nCalcFlag))
			{
				return;
			}

			// A non-zero flag shows a warning but still opens the editor.
			if(nCalcFlag != 0)
			{
				// サンプリング周期超え警告
				_messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_SAMPLINGCYCLE_OVER"),
					MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
			}

			// 動作速度入力画面起動
			using(var win = new ucEditParamWindow(new ucEditParamViewModel(
				m_DataM, _container, true, MotorType.ROTARY, item.TraceSetting.SamplingTimeVal, true,true)))
			{
				win.Owner = OwnerWindow;
				int intVl = 0;
				// The editor opens with the parsed display strings, and text that does not parse
				// becomes 0.
				win.VM.MovingSpeedVal = Int32.TryParse(MovingSpeedVal, out intVl) ? intVl : 0;
				int oldMovingSpeedVal = win.VM.MovingSpeedVal;
				win.VM.ACTimeVal = Int32.TryParse(AcDeTimeVal, out intVl) ? intVl : 0;
				int oldACTimeVal = win.VM.ACTimeVal;
				win.ShowDialog();

				if(win.VM.OKFlg == true)
				{

					// Only changed values are written back. Both the uint field used by the
					// table-run calls and its display string are updated.
					if(oldMovingSpeedVal != win.VM.MovingSpeedVal)
					{
						// 動作速度
						m_MovingSpeedVal = (uint)win.VM.MovingSpeedVal;
						MovingSpeedVal = m_MovingSpeedVal.ToString();
					}

					if(oldACTimeVal != win.VM.ACTimeVal)
					{
						// 加減速時間
						m_ACTimeVal = (uint)win.VM.ACTimeVal;
						AcDeTimeVal = m_ACTimeVal.ToString();
					}
				}
			}
			ChangeBtnStatus();
		}

		/// <summary>
		/// サーボオン
		/// </summary>
		private void OnServoOn()
		{
			// The drive is reported as servo on; if CheckNormalMode also says normal mode, the
			// toggle is refused with a warning. A failed mode check ends the handler silently.
			if (m_DataM.GetServoOn(true))
			{
				bool IsNormalMode = false;
				if (!m_DataM.CheckNormalMode(ref IsNormalMode)) return;

				if (IsNormalMode)
				{
					_messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_EDGESETTING_PAGE"),
						MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
					return;
				}
			}

			// The direction of the toggle follows the view model's own IsServoOn flag, not the
			// drive's reply.
			if (!IsServoOn)
			{
				// サーボオンへ遷移
				TurnOnServo();
			}
			else
			{
				// サーボオフへ遷移
				TurnOffServo();
			}
		}

		/// <summary>
		/// サーボオンへ遷移
		/// </summary>
		/// <returns>工程完了：true、未完了：false</returns>
		private bool TurnOnServo()
		{
			// rtn becomes true only when the end of the try block is reached. Every goto
			// EndFunction leaves through the finally block, which restores the cursor, and returns
			// false.
			uint ulCommandResult = 0;
			bool rtn = false;

			// Jog駆動中はWaitCursor
			var preCursor = Mouse.OverrideCursor;
			try
			{
				Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

				// In the first stage the servo is turned on in jog mode. A command result of 1
				// means the servo is on, and any other result leaves IsServoOn false.
				if (!IsOperationCheck)
				{
					// JOG駆動開始
					m_DataM.BeginJog();

					// サーボオン
					if (!m_DataM.JogServoOn(ref ulCommandResult)) goto EndFunction;

					//サーボオンに成功した
					if (ulCommandResult == 1)
					{
						//状態変更
						IsServoOn = true;
						ServoOnStatus = _resourceService.GetResourceString(_resxName, "MVSTA_SERVO_ON");
					}
				}
				else
				{
					//信頼性確保対応
					bool bpwoffrst = false;
					// When CheckSoftRstOrPowerOff reports false, both edge flags are cleared and
					// the servo is not turned on, so the user has to capture the edges again.
					if (!m_DataM.CheckSoftRstOrPowerOff(3, ref bpwoffrst)) goto EndFunction;
					if (!bpwoffrst)
					{
						_messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_DETECT_SRESET_OR_POWEROFF"),
						MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

						IsSetPositive = false;
						IsSetReverse = false;

						goto EndFunction;
					}

					// サーボオン確認動作
					if (!m_DataM.CheckSamplingCycleLinear(TableRunMode.MOVE_STARTINGPOINT)) goto EndFunction;

					m_DataM.BeginTableRun();

					// サーボオン
					if (!m_DataM.TableRunServoOn(ref ulCommandResult)) goto EndFunction;

					//サーボオンに成功した
					if (ulCommandResult == 1)
					{
						//状態変更
						IsServoOn = true;
						ServoOnStatus = _resourceService.GetResourceString(_resxName, "MVSTA_SERVO_ON");

						bool good = false;

						// If the start position has already been reached, the table run is
						// configured for a round trip; otherwise it is configured to move to the
						// start position. Both use the current speed and acceleration time.
						if (IsCompStartPos)
						{
							good = m_DataM.SetTableRunSetting(TableRunMode.MOVE_ROUNDTRIP, m_MovingSpeedVal, m_ACTimeVal);
						}
						else
						{
							// テーブル運転パラメータ設定
							good = m_DataM.SetTableRunSetting(TableRunMode.MOVE_STARTINGPOINT, m_MovingSpeedVal, m_ACTimeVal);
						}

						// When the setting fails, the servo is turned straight back off. The flags
						// are reset and the table run ends only when the off command returns 0.
						if (!good)
						{
							// サーボオフ
							if (!m_DataM.TableRunServoOff(ref ulCommandResult)) goto EndFunction;
							//サーボオフに成功した
							if (ulCommandResult == 0)
							{
								IsServoOn = false;
								IsMovePosi = false;
								IsStartRoundTrip = false;

								// サーボオフ
								ServoOnStatus = _resourceService.GetResourceString(_resxName, "MVSTA_SERVO_OFF");

								IsCompStartPos = false;
								IsCompRound = false;

								m_DataM.EndTableRun();
							}
						}
					}
				}
				// A goto EndFunction skips this call, so the buttons keep their previous state on
				// failure.
				ChangeBtnStatus();
			}
			finally
			{
				Mouse.OverrideCursor = preCursor;
			}

			rtn = true;
		EndFunction:
			return rtn;
		}

		/// <summary>
		/// サーボオフへ遷移
		/// </summary>
		/// <returns>工程完了：true、未完了：false</returns>
		private bool TurnOffServo()
		{
			uint ulCommandResult = 0;
			bool rtn = false;

			// Jog駆動中はWaitCursor
			var preCursor = Mouse.OverrideCursor;
			try
			{
				Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

				if (!IsOperationCheck)
				{
					// In the first stage a command result of 0 means the servo is off. EndJog runs
					// after the off call whatever that result is.
					if (!m_DataM.JogServoOff(ref ulCommandResult)) goto EndFunction;

					//サーボオフに成功した
					if (ulCommandResult == 0)
					{
						//状態変更
						IsServoOn = false;
						ServoOnStatus = _resourceService.GetResourceString(_resxName, "MVSTA_SERVO_OFF");
						IsStartRoundTrip = false;
						IsMovePosi = false;
					}
					
					// JOG駆動終了
					m_DataM.EndJog();
				}
				else
				{
					 // サーボオフ
					if (!m_DataM.TableRunServoOff(ref ulCommandResult)) goto EndFunction;

					//信頼性確保対応
					bool stopOKFlg = false;
					// A move or round trip in progress is suspended first. stopOKFlg then prevents
					// the EndTableRun call further down.
					if (IsMovePosi || IsStartRoundTrip)
					{
						//往復運転を一時停止
						if (!m_DataM.SuspendTableRun()) goto EndFunction;

						stopOKFlg = true;
						if (IsMovePosi)
						{
							// 動作位置への移動中止メッセージ
							_messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_MOVEPOSI_CANCEL"),
								MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
						}
						else
						{
							// 往復中止メッセージ
							_messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_ROUND_CANCEL"),
								MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
						}
					}

					// トレース中の場合はキャンセル
					if (IsTraceStart)
					{
						// TraceExec toggles, so calling it while IsTraceStart is true stops the
						// running trace.
						TraceExec();
					}

					//サーボオフに成功した
					if (ulCommandResult == 0)
					{
						//状態変更
						IsServoOn = false;
						IsMovePosi = false;
						IsStartRoundTrip = false;

						// サーボオフ
						ServoOnStatus = _resourceService.GetResourceString(_resxName, "MVSTA_SERVO_OFF");

						IsCompStartPos = false;
						IsCompRound = false;
						// The table run is ended here only when no suspend was issued above.
						if(!stopOKFlg)
						{
							m_DataM.EndTableRun();
						}
					}
				}
				
				ChangeBtnStatus();
			}
			finally
			{
				Mouse.OverrideCursor = preCursor;
			}
			rtn = true;

		EndFunction:
			return rtn;
		}

		/// <summary>
		/// 可動範囲端検出（正方向）押下
		/// </summary>
		private void PreMouseDownPositiveDirection()
		{
			// The enum value is cast to uint because ProcJogStart and JogStartDrive take the
			// direction as uint.
			ProcJogStart((uint)JOG_STATUS.POSITIVE);
		}

		/// <summary>
		/// 可動範囲端検出（正方向）リリース
		/// </summary>
		private void PreMouseUpPositiveDirection()
		{
			// Releasing the button cancels the jog token source and stops the jog loop.
			JogStop();
		}

		/// <summary>
		/// 可動範囲端検出（逆方向）押下
		/// </summary>
		private void PreMouseDownReverseDirection()
		{
			ProcJogStart((uint)JOG_STATUS.NEGATIVE);
		}

		/// <summary>
		/// 可動範囲端検出（逆方向）リリース
		/// </summary>
		private void PreMouseUpReverseDirection()
		{
			JogStop();
		}

		/// <summary>
		/// 可動範囲端検出（正方向）
		/// </summary>
		private void SetPositiveDirection()
		{
			// An edge that has already been captured is overwritten only after the user confirms.
			// Choosing Cancel keeps it.
			if (IsSetPositive)
			{
				// すでに取得済の場合は上書き確認を行う
				DialogResult rtnMsgBox = _messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_EDGESETTING_RE"),
					MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

				// 上書きを中止した場合は終了
				if (rtnMsgBox == DialogResult.Cancel) return;
			}

			// MOTOR_ENCODER2_IF値取得
			int lValue = 0;
			// The edge value is the current MOTOR_ENCODER2_IF reading. A failed read changes
			// nothing.
			if (!m_DataM.GetMotorEncoder2IF(ref lValue)) return;

			if (IsSetReverse)
			{
				// The positive edge may not lie below an already captured reverse edge. Example:
				// reverse 1000 and reading 500 fails, so both edges reset to 0 and show unsetting;
				// a reading of 1000 is accepted.
				if (lValue < MovableRngEdge_Ngtv)
				{
                    // メッセージ出力
					_messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_EDGESETTING_ERR"),
						MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

					// ステータスをクリア
					MovableRngEdge_Pstv = 0;
					MovableRngEdge_Ngtv = 0;

					FBPulseCntVal_Pstv = _resourceService.GetResourceString(_resxName, "LBL_UNSETTING");
					FBPulseCntVal_Ngtv = _resourceService.GetResourceString(_resxName, "LBL_UNSETTING");

					// 状態変更
					IsSetPositive = false;
					IsSetReverse = false;

					return;
				}
			}
			// The edge is written to the data model straight away. Dispose restores the backup
			// unless the dialog finishes through OnSettingComp.
			MovableRngEdge_Pstv = lValue;
			m_DataM.m_MovableRngEdge_Pstv = lValue;
			
			FBPulseCntVal_Pstv = lValue.ToString();

			// The register write with 0x001 follows the positive capture. If it fails, the value
			// stays stored but IsSetPositive and the buttons do not change.
			if (!m_DataM.SetPowerCycleReg(0x001, true)) return;

			// 状態変更
			IsSetPositive = true;
			// ボタン群の状態変更
			ChangeBtnStatus();
		}

		/// <summary>
		/// 可動範囲端検出（逆方向）
		/// </summary>
		private void SetReverseDirection()
		{
			if (IsSetReverse)
			{
				// すでに取得済の場合は上書き確認を行う
				DialogResult rtnMsgBox = _messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_EDGESETTING_RE"),
					MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

				// 上書きを中止した場合は終了
				if (rtnMsgBox == DialogResult.Cancel) return;
			}

			// MOTOR_ENCODER2_IF値取得
			int lValue = 0;
			if (!m_DataM.GetMotorEncoder2IF(ref lValue)) return;
			
			if (IsSetPositive)
			{
				// Mirror of the positive check. Example: positive 2000 and reading 2500 fails and
				// clears both edges; a reading of 2000 is accepted.
				if (MovableRngEdge_Pstv < lValue)
				{
                    // メッセージ出力
					_messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_EDGESETTING_ERR"),
						MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

					// ステータスをクリア
					MovableRngEdge_Pstv = 0;
					MovableRngEdge_Ngtv = 0;

					FBPulseCntVal_Pstv = _resourceService.GetResourceString(_resxName, "LBL_UNSETTING");
					FBPulseCntVal_Ngtv = _resourceService.GetResourceString(_resxName, "LBL_UNSETTING");

					// 状態変更
					IsSetPositive = false;
					IsSetReverse = false;

					return;
				}
			}
			MovableRngEdge_Ngtv = lValue;
			m_DataM.m_MovableRngEdge_Ngtv = lValue;
			FBPulseCntVal_Ngtv = lValue.ToString();

			// Matches the 0x001 write done after a positive capture, here with 0x002 after a
			// reverse capture.
			if (!m_DataM.SetPowerCycleReg(0x002, true)) return;

			// 状態変更
			IsSetReverse = true;
			// ボタン群の状態変更
			ChangeBtnStatus();
		}

		/// <summary>
		/// 動作位置まで移動
		/// </summary>
		private void OnMovePosi()
		{
			// Does nothing when the servo is off. The button is also disabled in that state.
			if (!IsServoOn) return;

			if (!IsMovePosi)
			{
				//信頼性確保対応
				bool bpwoffrst = false;
				// A failed check call returns silently. A false result forces IsServoOn false and
				// clears both edges.
				if (!m_DataM.CheckSoftRstOrPowerOff(3, ref bpwoffrst)) return;
				if(!bpwoffrst)
				{
					_messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_DETECT_SRESET_OR_POWEROFF"),
					MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

					IsServoOn = false;
					IsSetPositive = false;
					IsSetReverse = false;
					
					return;
				}

				if (!m_DataM.CheckSamplingCycleLinear(TableRunMode.MOVE_STARTINGPOINT)) return;

				// The move starts only after the user confirms the MSG_SECURITY_VERIFICATION
				// prompt.
				if (_messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_SECURITY_VERIFICATION"),
					MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Cancel) return;

				//テーブル運転を実行する
				if (!m_DataM.ExecTableRun()) return;


				// 状態更新
				IsMovePosi = true;
			}
			else
			{
				// 動作位置への移動を中止する
				if (!m_DataM.SuspendTableRun()) return;

				//サーボオフになるため
				IsServoOn = false;
				// The drive ends up servo off after a suspend, so the view model's flag and status
				// text are updated to match.
				ServoOnStatus = _resourceService.GetResourceString(_resxName, "MVSTA_SERVO_OFF");
				//先に状態変更しておかないと中止ダイアログの『OK』押下を待つため、
				//下の処理でイベントが発生した場合に状態が未定になる
				//これを防ぐため、先に状態を変更する
				_messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_MOVEPOSI_CANCEL"),
					MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

				// 状態更新
				IsMovePosi = false;
				// An aborted move does not count as reaching the start position, so the move must
				// be run again.
				IsCompStartPos = false;
			}

			// ボタン群の状態変更
			ChangeBtnStatus();
		}

		/// <summary>
		/// 往復を開始
		/// </summary>
		private void OnStartRoundTrip()
		{
			// Does nothing when the servo is off. A second press while running aborts the round
			// trip.
			if (!IsServoOn) return;

			if (!IsStartRoundTrip)
			{
				//信頼性確保対応
				bool bpwoffrst = false;
				if (!m_DataM.CheckSoftRstOrPowerOff(3, ref bpwoffrst)) return;
				if (!bpwoffrst)
				{
					_messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_DETECT_SRESET_OR_POWEROFF"),
					MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

					IsServoOn = false;
					IsSetPositive = false;
					IsSetReverse = false;

					return;
				}

				//サンプリング周期計算（直線インターポレーション）
				if (!m_DataM.CheckSamplingCycleLinear(TableRunMode.MOVE_ROUNDTRIP)) return;

				if (_messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_SECURITY_VERIFICATION"),
					MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Cancel) return;

				// 信頼性確保対応
				m_DataM.m_TableRunState = TableRunStatus.INITIAL;

				//トレースを開始する
				TraceExec();
				// The trace is started and confirmed before ExecTableRun so that the recording
				// covers the whole motion.
				if (!m_DataM.WaitStartTrace()) return;
				
				//テーブル運転を実行する
				if (!m_DataM.ExecTableRun()) return;

				// 状態更新
				IsStartRoundTrip = true;
			}
			else
			{
				// 往復中止
				if (!m_DataM.SuspendTableRun()) return;

				// サーボオフになるため
				IsServoOn = false;
				// An aborted round trip also stops the trace through the TraceExec toggle.
				ServoOnStatus = _resourceService.GetResourceString(_resxName, "MVSTA_SERVO_OFF");
				// トレース中止
				TraceExec();
				//先に状態変更しておかないと中止ダイアログの『OK』押下を待つため、
				//下の処理でイベントが発生した場合に状態が未定になる
				//これを防ぐため、先に状態を変更する
				_messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_ROUND_CANCEL"),
					MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);


				// 状態更新
				IsStartRoundTrip = false;
				// The start position reached earlier is kept, so the round trip can be started
				// again without moving back first.
				IsCompRound = false;
			}

			// ボタン群の状態変更
			ChangeBtnStatus();
		}

		/// <summary>
		/// 次へ
		/// </summary>
		private void OnNext()
		{
            // サーボ状態確認
			if (IsDirective)
			{
				// サーボオン中ならダイアログ表示後にサーボオフ
				if (IsServoOn)
				{
					// In Directive mode the servo is turned off after the user confirms. If the
					// view model shows the servo off but the drive reports it on, the stage change
					// is refused.
					if (_messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_WRITE_SERVO_OFF_QUESTION"),
						MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Cancel) return;
					if (!TurnOffServo()) return;
				}
				else
				{
					if (m_DataM.GetServoOn(true))
					{
						_messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_EDGESETTING_PAGE"),
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);

						return;
					}
				}
			}
			else
			{
				// サーボオン中ならダイアログ表示後にサーボオフ
				if (IsServoOn)
				{
					// Outside Directive mode only the view model's own servo flag is checked
					// before turning off.
					if (_messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_WRITE_SERVO_OFF_QUESTION"),
						MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Cancel) return;
					if (!TurnOffServo()) return;
				}
			}

			bool bpwoffrst = false;
			// A false reset/power-off result clears both edges and stays in the first stage.
			if (!m_DataM.CheckSoftRstOrPowerOff(3, ref bpwoffrst)) return;
			if (!bpwoffrst)
			{
				_messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_DETECT_SRESET_OR_POWEROFF"),
				MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

				IsSetPositive = false;
				IsSetReverse = false;

				return;
			}

			// Clearing the flag ends FBPulseMonProc on its next loop check.
			m_monitorStart = false;

			//テーブル運転開始
			m_DataM.BeginTableRun();

			//状態確認画面通過時にサンプリング周期213.3usとなるように設定
			NorroBex.Infrastructure.Interfaces.EvlavanServoTABLERUN_COMMAND_INFO ComandParm = new EvlavanServoTABLERUN_COMMAND_INFO();
			// Only nSamplingTime is set. The other members keep the defaults of a new instance,
			// and the call runs between BeginTableRun and EndTableRun.
			ComandParm.nSamplingTime = 125;
			if (!m_DataM.SetTableRunControlMethod(ComandParm)) return;

			//IsOperationCheckをTrueにする
			IsOperationCheck = true;

			// テーブル運転終了
			m_DataM.EndTableRun();

			//ボタン状態更新
			ChangeBtnStatus();
		}

		/// <summary>
		/// 戻る
		/// </summary>
		private void OnBack()
		{
            // サーボ状態確認
			// サーボオン中ならダイアログ表示後にサーボオフ
			if (IsServoOn)
			{
				// Leaving the second stage requires the servo to be off. Cancelling the prompt or
				// a failed off step stays in the stage.
				if (_messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_WRITE_SERVO_OFF_QUESTION"),
					MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Cancel) return;
				if (!TurnOffServo()) return;
			}

			// Sets the flag before starting so the new loop runs. Each start creates a new token
			// source.
			m_monitorStart = true;

			FBPulseMonStart();

			//IsOperationCheckをFalseにする
			IsOperationCheck = false;
			// Clears the trace completion so Setting complete stays disabled until a new
			// round-trip trace finishes.
			IsCompTraceEnd = false;

			//ボタン状態更新
			ChangeBtnStatus();
		}

		/// <summary>
		/// 設定完了
		/// </summary>
		private void OnSettingComp()
		{
			// サーボ状態確認
			if (m_DataM.GetServoOn(true))
			{
				// Same normal-mode refusal as OnServoOn. It is checked before the servo off
				// prompt.
				bool IsNormalMode = false;
				if (!m_DataM.CheckNormalMode(ref IsNormalMode)) return;

				if (IsNormalMode)
				{
					_messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_EDGESETTING_PAGE"),
						MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
					return;
				}
			}

			if (IsServoOn)
			{
				if (_messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_WRITE_SERVO_OFF_QUESTION"),
					MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Cancel) return;
				if (!TurnOffServo()) return;
			}

			// Commits the edges to the data model before the final checks. If a check returns
			// early, the dialog stays open, and a later Dispose without m_DisposeRoute writes the
			// backups back.
			m_DataM.m_MovableRngEdge_Pstv = MovableRngEdge_Pstv;
			m_DataM.m_MovableRngEdge_Ngtv = MovableRngEdge_Ngtv;

			uint TempPowerCycleReg=0;
			if (!m_DataM.GetPowerCycleReg(ref TempPowerCycleReg)) return;

			//信頼性確保対応
			bool bpwoffrst = false;
			// A false result clears both edges and keeps the dialog open.
			if (!m_DataM.CheckSoftRstOrPowerOff(3, ref bpwoffrst)) return;
			if (!bpwoffrst)
			{
				_messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_DETECT_SRESET_OR_POWEROFF"),
				MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

				IsSetPositive = false;
				IsSetReverse = false;

				return;
			}


			// m_DisposeRoute tells Dispose to keep the new edges and the power-cycle register
			// rather than restoring the backups.
			OKFlg = true;
			m_DisposeRoute = true;

			CloseWindow = true;
		}

		/// <summary>
		/// キャンセル
		/// </summary>
		private void OnCancel()
		{
			// サーボ状態確認
			if(m_DataM.GetServoOn(true))
			{
				bool IsNormalMode = false;
				if (!m_DataM.CheckNormalMode(ref IsNormalMode)) return;

				if(IsNormalMode)
				{
					_messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_EDGESETTING_PAGE"),
						MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
					return;
				}
			}

			if (IsServoOn)
			{
				if (_messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_WRITE_SERVO_OFF_QUESTION"),
					MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Cancel) return;
				// Unlike OnSettingComp, the result of TurnOffServo is not checked before closing.
				TurnOffServo();
			}

			// Cancel leaves m_DisposeRoute false, so Dispose restores the saved edges and
			// register.
			m_monitorStart = false;

			CloseWindow = true;
		}
		#endregion

		#region JOG操作

		/// <summary>
		/// Runs as async void, so exceptions other than cancellation are not returned to the
		/// command.
		/// </summary>
		private async void ProcJogStart(uint dir)
		{
			//サーボオンでないなら実行しない
			if (!IsServoOn)
			{
				return;
			}

			EvlavanServoMONITOR_STATUS Status = new EvlavanServoMONITOR_STATUS();
			// Each press creates a new token source, which JogStop cancels on release.
			m_JogTokenSource = new CancellationTokenSource();
			CancellationToken cancelToken = m_JogTokenSource.Token;
            // The loop in RunJobProc keeps running while this flag is true.
            IsJogDrive = true;

			// Jogging moves the axis away from the start position, so both completion flags are
			// cleared.
			IsCompStartPos = false;
			IsCompRound = false;

			try
			{
				// Cancellation before the task starts raises OperationCanceledException, which is
				// caught and ignored.
				await Task.Run(() => RunJobProc(dir, cancelToken, ref Status), cancelToken);
			}
			catch (OperationCanceledException)
			{
			}
		}

		/// <summary>
		/// マウス離したら停止処理
		/// </summary>
		private void JogStop()
		{
			// The null check covers a release that comes before any press has created a token
			// source.
			if (m_JogTokenSource != null)
			{
				m_JogTokenSource.Cancel();
			}
			IsJogDrive = false;
			// The data model's stop is always called, even when no jog loop is running.
			m_DataM.JogStop();
		}

		/// <summary>
		/// バックグラウンド処理メソッド
		/// </summary>
		/// <param name="dir">JOG方向</param>
		private void RunJobProc(uint dir, CancellationToken token, ref EvlavanServoMONITOR_STATUS Status)
		{
			bool resultJogStartDrive = false;

			if (!IsServoOn)
			{
				return;
			}

			// Each pass sends one jog drive command on the UI thread and then sleeps. The loop
			// ends when JogStop clears IsJogDrive, up to one sleep later, or when a drive call
			// returns false.
			while (IsJogDrive)
			{
				System.Windows.Application.Current.Dispatcher.Invoke(() =>
                {
                    resultJogStartDrive = m_DataM.JogStartDrive(dir);
                });
				//呼び出し成功してないのなら処理を終了する
				if (resultJogStartDrive == false)
				{
					return;
				}
				//0.5秒待つ
				System.Threading.Thread.Sleep(500);
			}
		}
		#endregion

		#region テーブル運転ステータス取得処理
		/// <summary>
		/// テーブル運転状態取得
		/// </summary>
		/// <param name="arg">テーブル運転イベント引数</param>
		private void SetTableRunStatus(SetTableRunStatusArgs arg)
		{
			//２重Subscribe対応
			if (this.m_AxisCompID != arg.AxisCompID)
			{
				return;
			}

			// Other axes are ignored as in SetTraceStatus. This handler runs on a background
			// thread, so UI-bound flags are set through Dispatcher.Invoke where shown.
			TableRunStatus nowStatus = arg.status;
			ExcutiveStatus runstatus = arg.subStatus;

			switch (nowStatus)
			{
				// 動作中
				case TableRunStatus.MOVING:
					break;
				case TableRunStatus.COMPLETE:
					//動作位置へ移動
					if (IsMovePosi)
					{
						//動作位置へ移動終了、動作位置へ移動ボタンを変更する
						System.Windows.Application.Current.Dispatcher.Invoke(() =>
                        {
                            // Disables MovePosi while the state flips to start-position-reached,
                            // then enables it again. ChangeBtnStatus at the end sets its final
                            // value.
                            EnabledMovePosi = false;
                        });
						// Marks the start position as reached and reconfigures the table run for a
						// round trip, so the next run uses round-trip mode.
						IsCompStartPos = true;


						IsCompRound = false;
						//往復開始ボタンを応じて動動作速度、加減速時間を設定しなおす
						m_DataM.SetTableRunSetting(TableRunMode.MOVE_ROUNDTRIP, m_MovingSpeedVal, m_ACTimeVal);

						IsMovePosi = false;

						System.Windows.Application.Current.Dispatcher.Invoke(() =>
                        {
                            EnabledMovePosi = true;
                        });
					}
					//往復をやる
					else if (IsStartRoundTrip)
					{
						// A round trip completed, so the trace is ended here. The DONE_TRACE
						// status later sets IsCompTraceEnd.
						System.Windows.Application.Current.Dispatcher.Invoke(() =>
                        {
                            EnabledStartRoundTrip = false;
                        });

						IsCompStartPos = false;

						//トレースを終了する
						IsCompRound = true;
						IsStartRoundTrip = false;
						// IsStartTraceEnd keeps Back and Cancel disabled until the trace-done
						// event arrives.
						IsStartTraceEnd = true;
						TraceExec();

						System.Windows.Application.Current.Dispatcher.Invoke(() =>
                        {
                            EnabledStartRoundTrip = true;
                        });
					}
					else
					{
						// A completion with neither a move nor a round trip active only clears the
						// flags.
						IsCompStartPos = false;
						IsCompRound = false;
						IsStartRoundTrip = false;
					}
					break;
				case TableRunStatus.ABNORMAL:   //異常終了
												//信頼性確保対応
												//処理終了がダイアログ表示前にある
												//ダイアログ表示が遅れる事があるため、ダイアログ表示を待つ前に各種ボタンを無効化しておく
					System.Windows.Application.Current.Dispatcher.Invoke(() =>
                    {
                        EnabledMovePosi = false;
                        EnabledStartRoundTrip = false;
                    });

					//トレース終了
					if (IsTraceStart)
					{
						// The trace is stopped before the error message so the recording ends with
						// the fault.
						TraceExec();
					}
					// The flag is forced false after any running trace has been stopped.
					IsTraceStart = false;

					string msg = "";
					// GetTableRunErrorMsg fills msg from the sub-status. An empty result shows no
					// message box.
					m_DataM.GetTableRunErrorMsg(runstatus, ref msg);
					if (!string.IsNullOrEmpty(msg))
					{
						//異常終了メッセージ表示
						System.Windows.Application.Current.Dispatcher.Invoke(() =>
                        {
                            _messageBoxService.ShowMsg(msg,
                                MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                        });

					}

					//テーブル運転を終了する
					m_DataM.SuspendTableRun();

					//サーボオフとなるので、サーボオフ表示に遷移
					ServoOnStatus = _resourceService.GetResourceString(_resxName, "MVSTA_SERVO_OFF");

					//往復が中止したので
					IsCompStartPos = false;
					// After an abnormal end, both the start position and the round trip must be
					// redone with the servo on again.
					IsCompRound = false;

					//サーボオフ
					IsServoOn = false;
					//動作位置へ移動・往復
					IsMovePosi = false;
					IsStartRoundTrip = false;

					//信頼性確保対応
					System.Windows.Application.Current.Dispatcher.Invoke(() =>
                    {
                        EnabledMovePosi = true;
                        EnabledStartRoundTrip = true;
                    });
					// Buttons are enabled again after the state has been reset, and
					// ChangeBtnStatus below then applies the servo-off rules.
					break;
				case TableRunStatus.INITIAL:   //初期値
					break;
			}
			// Runs for every status of this axis, including MOVING and INITIAL, on the event's
			// background thread.
			ChangeBtnStatus();
		}
		#endregion

		#region FBパルスモニタ取得
		/// <summary>
		/// Each call creates a new token source. FBPulseMonProc does not check the token and stops
		/// only through m_monitorStart.
		/// </summary>
		private async void FBPulseMonStart()
		{
			EvlavanServoMONITOR_STATUS Status = new EvlavanServoMONITOR_STATUS();
			m_MonTokenSource = new CancellationTokenSource();
			CancellationToken cancelToken = m_MonTokenSource.Token;

			await Task.Run(() => FBPulseMonProc(cancelToken, ref Status), cancelToken);
		}

		/// <summary>
		/// モニタ取得
		/// </summary>
		/// <param name="token">キャンセルトークン</param>
		private void FBPulseMonProc(CancellationToken token, ref EvlavanServoMONITOR_STATUS Status)
		{
			uint monValue = 0;

			// Runs until m_monitorStart is cleared by OnNext, OnCancel or Dispose, or until a read
			// fails.
			while(m_monitorStart)
			{
				//モニタ監視ループ
				if (!m_DataM.GetMonValue(m_MonInfo.id, ref monValue)) {
					// A failed read stops the monitor and clears the flag, so OnBack is needed to
					// start it again.
					m_monitorStart = false;
					return;
				}

				// The raw uint is shown as a signed int. Example: 4294967295 is displayed as -1.
				System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
					FBPulseCntVal = ((int)monValue).ToString()));

				// 0.5秒スリープ
				System.Threading.Thread.Sleep(0x01F4);
			}
		}
		#endregion

		#region トレース実行
		/// <summary>
		/// トレースを開始する
		/// </summary>
		private void TraceExec()
		{
			//view側では何もしない。外側（fnuTableRun内）にてトレースを監視し、
			//トレース開始と終了のハンドリングを行う
			if (!IsTraceStart)
			{
				// The first call starts a trace and the next call stops it, so callers use
				// IsTraceStart to choose the action.
				IsTraceStart = true;
				IsCompTraceEnd = false;

				// The list is cleared and then holds only the drive block ID for this axis.
				m_StartTraceList.Clear();

				//軸の構成IDより、自分が含まれる駆動ブロックのIDを取得する
				uint Traceprimno = _componentService.GetComponentParentID(m_AxisCompID);

				m_StartTraceList.Add(Traceprimno);
				// If the start fails, IsTraceStart is reset so the next call tries to start again
				// instead of stopping.
				if (!m_DataM.StartTraceSW_ForDecisionHighPrecisionMode()) {
					IsTraceStart = false; //トレース開始に失敗したならトレースボタンをもとに戻す
					return;
				}
				
			}
			else
			{
				//往復運転中に状態確認画面以外に移動した等の場合以外での、アボートの場合は
				//運転を停止しないで、トレースだけ終了する。
				IsTraceStart = false;
				// Stopping here leaves the table run running. Only the trace ends.
				m_DataM.StopTraceSW_ForDecisionHighPrecisionMode();
			}
		}
		#endregion

		#region ディスポーザ（アンマネージドリソースの開放）

		// 重複する呼び出しを検出するには
		private bool disposedValue = false;

		/// <summary>
		/// 各種リソース解放
		/// </summary>
		/// <param name="disposing">アンマネージリソースを開放すればtrue</param>
		protected virtual void Dispose(bool disposing)
		{
			// disposedValue makes repeated calls do nothing once the full sequence has run.
			if (!disposedValue)
			{
				if (disposing)
				{
					// イベント情報解放
					_eventAggregator.GetEvent<SetTableRunStatusEvent>().Unsubscribe(SetTableRunStatus);
					_eventAggregator.GetEvent<SetTraceStatusEvent>().Unsubscribe(SetTraceStatus);
					// テーブル運転解放
					if (IsTraceStart)
					{
						// Stops a trace that is still running, through the TraceExec toggle.
						TraceExec();
					}

					// IsTableRunCancel is set on the data model before jog and table-run mode are
					// ended.
					m_DataM.IsTableRunCancel = true;

					// JOG駆動終了
					m_DataM.EndJog();
					// テーブル運転終了
					m_DataM.EndTableRun();
				}

				//「設定完了」以外での終了時はバックアップを戻す
				if (!m_DisposeRoute)
				{
					// 一時変数に退避した値に戻す
					m_DataM.m_MovableRngEdge_Ngtv = m_oldNgtv;
					// Without a completed setting, the edges return to the values saved in SetInit
					// or the constructor.
					m_DataM.m_MovableRngEdge_Pstv = m_oldPstv;

					// Also stops the monitor loop on this path. OnSettingComp does not clear the
					// flag.
					m_monitorStart = false;

					//信頼性確保対応
					bool itfok = false;
					// The saved register is written back only when the check reports true. A false
					// result shows the reset/power-off warning instead.
					if (!m_DataM.CheckSoftRstOrPowerOff(4, ref itfok)) return;
					if (itfok)
					{
						//元に戻す
						m_DataM.SetPowerCycleReg(m_oldPowerCycleReg, false);
					}
					else
					{
						//異常終了メッセージ表示
						_messageBoxService.ShowMsg(_resourceService.GetResourceString(_resxName, "MSG_DETECT_SRESET_OR_POWEROFF"),
						MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
					}
				}

				// Set only at the end, so an early return from the check above leaves
				// disposedValue false.
				disposedValue = true;
			}
		}

		/// <summary>
		/// リソース解放
		/// </summary>
		public void Dispose()
		{
			// This class calls Dispose(bool) only from here, always with true.
			Dispose(true);
		}
		#endregion
	}
}
