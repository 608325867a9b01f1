/*
 * Runs the execution page of a multi-axis vibration-suppression tuning flow. Prepare and then
 * OnMoveTo bind the page to the shared observable model's axis list. The start command launches
 * one polling task per target axis plus a manager loop. That loop folds each device status word
 * into the axis TuningStatus, then runs a pattern-specific gain search and builds a result record
 * per axis. Axis property changes raised on those background threads are marshalled to the UI
 * dispatcher, where they refresh the grid, the result panel and the button states. Leaving through
 * Prev, Cancel or Complete either finalises written parameters or restores pre-tuning values,
 * after asking the user.
 */
using C1.WPF.FlexGrid;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Tuning.Converters;
using NorroBex.Modules.Tuning.DataItem;
using NorroBex.Modules.Tuning.DataItem.MultiTuning;
using NorroBex.Modules.Tuning.Interface.MultiTuning;
using NorroBex.Modules.Tuning.Views.MultiTuning;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using static NorroBex.Infrastructure.Interfaces.ComponentInfo;

namespace NorroBex.Modules.Tuning.ViewModels.MultiTuning
{
    /// <summary>
    /// 自動振動抑制調整実行ページのViewModelクラスです。
    /// </summary>
    public class MultiTuningRunningPageViewModel : MultiTuningPageViewModel, IMultiTuningRunningPageViewModel
    {
        /// <summary>
        /// Services resolved from the Unity container in the constructor. m_functionServo does the
        /// raw parameter and monitor reads, and m_msgboxService shows every confirmation and error
        /// dialog on this page.
        /// </summary>
        private readonly IEventAggregator m_eventAggregator;
        private readonly IResourceService m_resourceService;
        private readonly IFunctionServo m_functionServo;
        private readonly IMessageBoxService m_msgboxService;
        private readonly IErrorService m_errorService;
        private readonly IComponentService m_componentService;
        private readonly IFunctionService m_funcCallService;

        /// <summary>
        /// Resource set name used for nearly every GetResourceString call below. Mode also passes
        /// the same literal directly, so renaming the resource set means changing both places.
        /// </summary>
        private readonly string _resxName = "NorroBex.Modules.Tuning.Properties.Resources";

        /// <summary>完了　振動抑制タブ番号 停止:0 ノッチ:1 A型:2 制振:3 </summary>
        public const ushort VIB_TYPE_NUM = 3;

        /// <summary>
        /// Device-facing model taken from _observableModel.ModelFunc in Prepare. It is null until
        /// Prepare runs, so every tuning, abort, servo and write call depends on Prepare having
        /// been called first.
        /// </summary>
        private IMultiTuningDataModelFunc _dataModel = null;
        /// <summary>
        /// The same collection instance as _observableModel.AxisSettings, holding all axes. Only
        /// those with IsTarget set take part in tuning, writing and display rows.
        /// </summary>
        private ObservableCollection<MultiTuningAxisSetting> _axisInformation = null;             // 軸状態情報
        /// <summary>
        /// Per-axis settings keyed by axis ID, taken from the observable model. The IC member
        /// carries tuning conditions, parameter lists and the m_AutoAjustInitSetting flag that
        /// decides whether leaving the page restores initial values.
        /// </summary>
        private Dictionary<uint, SettingData> _axisSettingDatas = null;                             // 調整実行に使用するパラメータ情報
        /// <summary>
        /// Filtered view over AxisSettings that shows only IsTarget axes. It is rebuilt in
        /// OnMoveTo, and its row order is what GridMouseMoveEvent assumes when it maps a grid row
        /// back to an axis.
        /// </summary>
        protected CollectionView _collectionView;                       // 振動抑制実行対象軸のみの軸状態情報（_AxisInformation から絞込）

        private TuningStatusConverter _tuningStatusConverter;
        private ParamWriteStatusConverter _paramWrtConverter;

        /// <summary>
        /// Recreated on every start in AjstOrderCommStart. Cancelling it ends the manager loop and
        /// each per-axis polling loop at their next 100 ms check.
        /// </summary>
        private CancellationTokenSource m_TokenSource;                  // 振動抑制実行タスクのキャンセル

        /// <summary>
        /// Status-line texts filled by CreateMessageResource and assigned to MsgCOIN as the run
        /// moves from before-start to running to finished.
        /// </summary>
        public string m_MsgExecInit;                                	    // 実行履歴  初期メッセージ
        public string m_MsgExecProcess;                                 // 実行履歴  実行中のメッセージ
        public string m_MsgExecComplete;                                // 実行履歴  完了のメッセージ

        /// <summary>
        /// Result and tooltip state per target axis ID. OnMoveTo creates the entries and leaving
        /// the page clears them. Many methods index it directly, so a lookup for an axis without an
        /// entry throws KeyNotFoundException.
        /// </summary>
        private Dictionary<uint, MultiTuningRunningData> _runningData = new Dictionary<uint, MultiTuningRunningData>();
        /// <summary>
        /// Polling state per target axis for the current run. RunOrderCommManager fills it, and the
        /// abort paths and the Pattern1 retry logic walk it.
        /// </summary>
        private Dictionary<uint, ExecStatus> m_StatusMgr = new Dictionary<uint, ExecStatus>();

        private bool _isStartAjst;
        private bool _enabledStartAjst;
        private bool _enabledAllWrite;
        private bool _enabledSingleWrite;
        private string _msgCOIN;
        private Visibility _visibilityCOINMsgLabel;
        private C1.WPF.FlexGrid.C1FlexGrid _flexGridItem;
        /// <summary>
        /// Default position of the start button. OnMoveTo moves it to 600 for non-directive input
        /// and to 580 for directive Pattern1, so the warning or notice label has room.
        /// </summary>
        private Thickness _MarginStartAjst = new Thickness(420, 31, 0, 0);
        private Visibility _VisibilityPattern1Warning;
        private Visibility _VisibilityNonDirective;
        private DelegateCommand _CommandServoOn;
        private bool _IsServoOn;
        /// <summary>
        /// Starts true so the servo-on button can be used before the first run; AjstOrderCommStart
        /// disables it while tuning runs.
        /// </summary>
        private bool _EnabledServoOn = true;
        private bool _Pause;
        private bool _AxisNameVisibility;
        private string _AxisNameText;
        private string _ModeText;
        private string _MechanismText;
        private string _MoveDescript;
        private string _MoveDescriptUnit;
        private string _RotationCount;
        private string _RotationCountUnit;
        private string _SettingTime;
        private string _OverShoot;
        private string _FeedBackLevelLimit;
        private string _FeedBackLevelLimitUnit;
        private string _FeedBackLevelCurrent;
        private string _FeedBackLevelCurrentUnit;
        private string _FeedBackLevelCurrentPercent;
        private string _FeedForwardLevel;
        private string _FeedForwardLevelUnit;
        private string _NotchFilter1;
        private string _NotchFilterUnit1;
        private string _NotchFilter2;
        private string _NotchFilterUnit2;
        private string _ATypeVibeControl;
        private string _ATypeVibeControlUnit;
        private string _VibeSuppressionFuncA;
        private string _VibeSuppressionFuncUnitA;
        private string _VibeSuppressionFuncB;
        private string _VibeSuppressionFuncUnitB;
        /// <summary>
        /// Parameter rows for the axis whose result is shown. OnShowTuningResult replaces the whole
        /// list with that axis's ChangedParameters.
        /// </summary>
        private List<ItemGridEditPrm> _EditPrmList = new List<ItemGridEditPrm>();
        private DelegateCommand _CommandStartAjst;
        private DelegateCommand _CommandAllWrite;
        private DelegateCommand _CommandSimpleWrite;

        /// <summary>
        /// 実行状態を管理する内部クラスです。
        /// </summary>
        public class ExecStatus
        {
            /// <summary>
            /// Polling state shared between one axis's background task and the manager loop. The
            /// task writes Status and NotchStatNow. The manager reads them and sets Stop to pause
            /// the task's polling during the Pattern1 gain search.
            /// </summary>
            public Task TaskObj;					    // タスクハンドラ
            public EvlavanServoMONITOR_STATUS Status; 	// 実行ステータス
            public ushort[] NotchStatNow;				// ノッチ検出ステータス(現状)
            public ushort[] NotchStatOld;				// ノッチ検出ステータス(過去)
            public bool Stop;                           // 終了フラグ
            public bool IsGetStatus;                    // AATEXStartの1回目の問い合わせ実施済み判定
            /// <summary>
            /// Leaves Status null. RunOrderCommManager calls Clear right after construction, before
            /// starting the task, so the polling code never reads a null Status.
            /// </summary>
            public ExecStatus() {
                TaskObj = null;
                Status = null;
                NotchStatNow = new ushort[(int)VIB_TYPE.CTRL + 1];
                NotchStatOld = new ushort[(int)VIB_TYPE.CTRL + 1];
                Stop = false;
                IsGetStatus = false;
            }
            /// <summary>
            /// Resets the object for a new polling round: a fresh Status object, zeroed notch
            /// arrays and both flags cleared. Because the task holds a reference to this same
            /// ExecStatus, it sees the new Status on its next poll.
            /// </summary>
            public void Clear()
            {
                Status = new EvlavanServoMONITOR_STATUS();
                NotchStatNow = new ushort[(int)VIB_TYPE.CTRL + 1];
                NotchStatOld = new ushort[(int)VIB_TYPE.CTRL + 1];
                Stop = false;
                IsGetStatus = false;
            }
        }
        /// <summary>
        /// 振動抑制実行状態 
        /// </summary>
        private enum PROC_STATUS
        {
            /// <summary>
            /// Values of the low byte of the status data word (data &amp; 0xFF). For example, data
            /// 0x0050 gives 0x50 = 80, which is ESTIMATION_PROC.
            /// </summary>
            INIT_PAUSE = 0, 	        //初期値/サーボ指令オフ
            COMPLETE = 1,		        //完了
            TUNING_FAILE = 17,          //調整失敗（ゲイン調整失敗)
            MOTION_NG = 33,		        //動作失敗
            PAUSE = 34,                 //一時停止（AATEXStart中のみ）
            ESTIMATION_NG = 49,         //調整失敗（推定失敗）
            WAITTING = 65,		        //待機中
            ESTIMATION_PROC = 80,       //推定計算中
            ESTIMATION_COMP = 81,       //推定計算完了
            VIBRATION_PROC = 96,       //振動抑制制御 検出中
            GAINSEARCH_PROC = 128,      //ゲイン探索
            VIBSTOP_PROC = 144,         //振動抑制制御 停止中
            SERVODATA = 587202594,      //クリアリスタート中
            /// <summary>
            /// Values of bits 8–15 of the same data word (data &amp; 0xFF00), compared against the
            /// positioning state. For example, data 0x0151 gives 0x0100 = COIN_ERROR, while its low
            /// byte 0x51 = 81 is ESTIMATION_COMP.
            /// </summary>
            COIN_OK = 0x00000000,       //位置決め完了時発報
            COIN_ERROR = 0x00000100,    //位置決め完了エラー
            COIN_WAIT = 0x00000200,     //位置決め完了待ち
            COIN_WAR = 0x00000300,      //位置決め完了時間オーバ時発報
        }
        /// <summary>
        /// 表示グリッドのカラム
        /// </summary>
        private enum GRID_COL
        {
            /// <summary>
            /// Column indexes of the status grid. They must stay in the same order as the INFO list
            /// in SetGridInit, because the code casts these values to column positions for merging,
            /// redraw and hit tests.
            /// </summary>
            RESULT_DISP,                //調整結果表示
            SERVO_TYPE,                 //サーボパック型式
            AXIS_NAME,                  //軸名称
            TUNING_STAT,                //調整結果
            PARAM_WRITE,                //パラメータ書き込み
        }
        /// <summary>
        /// 振動抑制タイプ
        /// </summary>
        private enum VIB_TYPE
        {
            /// <summary>
            /// Slots of the NotchStatNow and NotchStatOld arrays, which are sized CTRL + 1 = 3.
            /// UpdateVibrationDetectionStatus maps each slot to one detection flag in the running
            /// data.
            /// </summary>
            NOTCH = 0,                  //ノッチフィルタ
            ATYPE = 1,                  //A型 制振制御
            CTRL = 2,                   //制振
        }

        /// <summary>
        /// Describes one grid column: a resource key for the caption, a binding path, a pixel
        /// width, read-only state, alignment and an optional value converter. SetGridInit consumes
        /// it.
        /// </summary>
        public class ColInfo
        {
            public string Caption;
            public string BindName;
            public uint Width;
            public bool ReadOnly;
            public HorizontalAlignment Alignment;
            public IValueConverter Converter;
            public ColInfo(string cap, string bind, uint wid, bool read, HorizontalAlignment align, IValueConverter convt)
            {
                this.Caption = cap;
                this.BindName = bind;
                this.Width = wid;
                this.ReadOnly = read;
                this.Alignment = align;
                this.Converter = convt;
            }
        }


        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="eventAggregator">PRISMイベントアグリゲータ</param>
        /// <param name="componentService">コンポーネント情報サービスインスタンス</param>
        /// <param name="funcCallService">機能呼び出しサービスインスタンス</param>
        /// <param name="resourceService">リソースサービスインスタンス</param>
        /// <param name="container">コンテナー</param>
        public MultiTuningRunningPageViewModel(
            IEventAggregator eventAggregator,
            IComponentService componentService,
            IFunctionService funcCallService,
            IResourceService resourceService,
            IUnityContainer container)
            : base(eventAggregator, componentService, funcCallService, resourceService, container)
        {
            //  フィールドに各サービス・インスタンスを初期化
            this.m_eventAggregator = container.Resolve<IEventAggregator>();
            // The base class receives the injected services, and each field is then filled again
            // by resolving from the container. m_funcCallService is read from the base class's
            // _container rather than the container parameter.
            this.m_resourceService = container.Resolve<IResourceService>();
            this.m_functionServo = container.Resolve<IFunctionServo>();
            this.m_msgboxService = container.Resolve<IMessageBoxService>();
            this.m_errorService = container.Resolve<IErrorService>();
            this.m_componentService = container.Resolve<IComponentService>();
            this.m_funcCallService = _container.Resolve<IFunctionService>();
        }

        #region プロパティ

        /// <summary>
        /// 調整実行中かどうか
        /// </summary>
        public bool IsStartAjst
        {
            // Doubles as the start/stop toggle. ExecuteStartAjst starts a run when this is false
            // and aborts every axis when it is true.
            get { return _isStartAjst; }
            set { this.SetProperty(ref _isStartAjst, value); }
        }

        /// <summary>
        /// 調整開始ボタンの有効状態
        /// </summary>
        public bool EnabledStartAjst
        {
            get { return _enabledStartAjst; }
            set { this.SetProperty(ref _enabledStartAjst, value); }
        }

        /// <summary>
        /// 一括更新ボタンの有効状態
        /// </summary>
        public bool EnabledAllWrite
        {
            // Returns false as soon as any target axis has a tuning status the result button does
            // not accept, or is mid-write. Otherwise it is true when at least one target has a
            // created result that is not yet written. A running progress status forces false. The
            // getter never reads _enabledAllWrite.
            get
            {
                if (_observableModel == null)
                {
                    return false;
                }
                if (_axisInformation == null)
                {
                    return false;
                }
                bool bEnable = false;
                foreach (var e in _axisInformation)
                {
                    // Non-target axes are ignored entirely, so an error on a non-target axis
                    // cannot block the all-write button.
                    if (e.IsTarget)
                    {
                        if (!MultiTuningCommon.IsResultBtnEnableStatus(e.TuningStatus))
                        {
                            return false;
                        }
                        if (e.ParamWrtStatus == MultiTuningCommon.MultiParamWriteStatus.Writting)
                        {
                            return false;
                        }
                        // Example: targets A (result created, write None) and B (no result, status
                        // acceptable) give true. If B were Writting, the early return would give
                        // false.
                        if (e.IsCreatedResult && e.ParamWrtStatus != MultiTuningCommon.MultiParamWriteStatus.Complete)
                        {
                            bEnable = true;
                        }
                    }
                }
                // The progress check comes after the loop, so a running tuning disables the button
                // even when some axes already have results.
                if (_observableModel.ProgressStatus == (int)TuningCommon.ADVTUNE_EXEC.RUNNING)
                {
                    bEnable = false;
                }
                return bEnable;
            }
            set { this.SetProperty(ref _enabledAllWrite, value); }
        }

        /// <summary>
        /// 1軸更新ボタンの有効状態
        /// </summary>
        public bool EnabledSingleWrite
        {
            // Single-axis writing applies only to Pattern3. In Pattern1 and Pattern2 parameters
            // are shared across axes and are written through ExecuteAllParamWrite instead.
            get
            {
                if (_observableModel == null)
                {
                    return false;
                }
                if (_axisInformation == null)
                {
                    return false;
                }
                if (_observableModel.Mode == MultiTuningMode.Pattern1 || _observableModel.Mode == MultiTuningMode.Pattern2)
                {
                    return false;
                }
                bool bEnable = false;
                foreach (var e in _axisInformation)
                {
                    // True when the shown target axis has a result that is not yet written.
                    // ShowResultPropertyChanged keeps ShowResult on a single target, so this in
                    // practice tests that one axis.
                    if (e.IsTarget && e.ShowResult && e.IsCreatedResult && e.ParamWrtStatus != MultiTuningCommon.MultiParamWriteStatus.Complete)
                    {
                        bEnable = true;
                    }
                }
                if (_observableModel.ProgressStatus == (int)TuningCommon.ADVTUNE_EXEC.RUNNING)
                {
                    bEnable = false;
                }
                return bEnable;
            }
            set { this.SetProperty(ref _enabledSingleWrite, value); }
        }

        /// <summary>
        /// 実行状態メッセージ
        /// </summary>
        public string MsgCOIN
        {
            get { return _msgCOIN; }
            set { this.SetProperty(ref _msgCOIN, value); }
        }

        /// <summary>
        /// 実行状態メッセージの表示状態
        /// </summary>
        public Visibility VisibilityCOINMsgLabel
        {
            get { return _visibilityCOINMsgLabel; }
            set { this.SetProperty(ref _visibilityCOINMsgLabel, value); }
        }

        /// <summary>
        /// 軸状態表示グリッド
        /// </summary>
        public C1.WPF.FlexGrid.C1FlexGrid FlexGridItem
        {
            get { return _flexGridItem; }
            set { this.SetProperty(ref _flexGridItem, value); }
        }

        /// <summary>
        /// 調整対象軸のみの軸状態情報
        /// </summary>
        public CollectionView AxisSettingCollectionView
        {
            get { return _collectionView; }
        }

        /// <summary>
        /// 選択中の調整モード表示文字列
        /// </summary>
        public string Mode
        {
            // Builds the mode caption by filling the MULTITUNING_SELECTION_MODE format string with
            // a pattern label and a directive label. A mode other than Pattern1–3 leaves the
            // pattern part as an empty string.
            get
            {
                string modeText = string.Empty;
                if (_observableModel.Mode == MultiTuningMode.Pattern1)
                {
                    modeText = _resourceService.GetResourceString(_resxName, "MULTITUNING_SELECTMODE_PATTERN1_LABEL");
                }
                else if (_observableModel.Mode == MultiTuningMode.Pattern2)
                {
                    modeText = _resourceService.GetResourceString(_resxName, "MULTITUNING_SELECTMODE_PATTERN2_LABEL");
                }
                else if (_observableModel.Mode == MultiTuningMode.Pattern3)
                {
                    modeText = _resourceService.GetResourceString(_resxName, "MULTITUNING_SELECTMODE_PATTERN3_LABEL");
                }

                string directiveText = string.Empty;
                if (_observableModel.Directive == DirectiveMode.Directive)
                {
                    directiveText = _resourceService.GetResourceString(_resxName, "MULTITUNING_DIRECTIVEMODE_DIRECTIVE_LABEL");
                }
                else
                {
                    directiveText = _resourceService.GetResourceString(_resxName, "MULTITUNING_DIRECTIVEMODE_NONDIRECTIVE_LABEL");
                }

                // The resource key must contain placeholders {0} and {1}: string.Format puts the
                // pattern text into {0} and the directive text into {1}.
                return string.Format(_resourceService.GetResourceString("NorroBex.Modules.Tuning.Properties.Resources", "MULTITUNING_SELECTION_MODE"), modeText, directiveText);
            }
        }

        /// <summary>
        /// 調整開始ボタンの位置
        /// </summary>
        public Thickness MarginStartAjst
        {
            // Bound to the start button's margin. OnMoveTo raises change notification for it
            // explicitly after setting it.
            get { return _MarginStartAjst; }
            set { this.SetProperty(ref _MarginStartAjst, value); }
        }

        /// <summary>
        /// パターン1注釈の表示状態
        /// </summary>
        public Visibility VisibilityPattern1Warning
        {
            get { return _VisibilityPattern1Warning; }
            set { this.SetProperty(ref _VisibilityPattern1Warning, value); }
        }

        /// <summary>
        /// デジタル指令非選択時の表示状態
        /// </summary>
        public Visibility VisibilityNonDirective
        {
            get { return _VisibilityNonDirective; }
            set { this.SetProperty(ref _VisibilityNonDirective, value); }
        }

        /// <summary>
        /// サーボオン状態
        /// </summary>
        public bool IsServoOn
        {
            // Reflects whether every target axis reports servo on. UpdateServoControlState and
            // ExecuteAllChangeServoOn set it, and EnabledStartAjst follows it in directive mode.
            get { return _IsServoOn; }
            set { this.SetProperty(ref _IsServoOn, value); }
        }

        /// <summary>
        /// サーボオンボタンの有効状態
        /// </summary>
        public bool EnabledServoOn
        {
            get { return _EnabledServoOn; }
            set { this.SetProperty(ref _EnabledServoOn, value); }
        }

        /// <summary>
        /// This and the following string properties mirror the fields of the shown axis's result
        /// record. OnShowTuningResult copies them one by one, and each setter raises change
        /// notification for its binding.
        /// </summary>
        public bool AxisNameVisibility
        {
            get { return _AxisNameVisibility; }
            set { this.SetProperty(ref _AxisNameVisibility, value); }
        }

        public string AxisNameText
        {
            get { return _AxisNameText; }
            set { this.SetProperty(ref _AxisNameText, value); }
        }

        public string ModeText
        {
            get { return _ModeText; }
            set { this.SetProperty(ref _ModeText, value); }
        }

        public string MechanismText
        {
            get { return _MechanismText; }
            set { this.SetProperty(ref _MechanismText, value); }
        }

        public string MoveDescript
        {
            get { return _MoveDescript; }
            set { this.SetProperty(ref _MoveDescript, value); }
        }

        public string MoveDescriptUnit
        {
            get { return _MoveDescriptUnit; }
            set { this.SetProperty(ref _MoveDescriptUnit, value); }
        }

        public string RotationCount
        {
            get { return _RotationCount; }
            set { this.SetProperty(ref _RotationCount, value); }
        }

        public string RotationCountUnit
        {
            get { return _RotationCountUnit; }
            set { this.SetProperty(ref _RotationCountUnit, value); }
        }

        public string SettingTime
        {
            get { return _SettingTime; }
            set { this.SetProperty(ref _SettingTime, value); }
        }

        public string OverShoot
        {
            get { return _OverShoot; }
            set { this.SetProperty(ref _OverShoot, value); }
        }

        public string FeedBackLevelLimit
        {
            get { return _FeedBackLevelLimit; }
            set { this.SetProperty(ref _FeedBackLevelLimit, value); }
        }

        public string FeedBackLevelLimitUnit
        {
            get { return _FeedBackLevelLimitUnit; }
            set { this.SetProperty(ref _FeedBackLevelLimitUnit, value); }
        }

        public string FeedBackLevelCurrent
        {
            get { return _FeedBackLevelCurrent; }
            set { this.SetProperty(ref _FeedBackLevelCurrent, value); }
        }

        public string FeedBackLevelCurrentUnit
        {
            get { return _FeedBackLevelCurrentUnit; }
            set { this.SetProperty(ref _FeedBackLevelCurrentUnit, value); }
        }

        public string FeedBackLevelCurrentPercent
        {
            get { return _FeedBackLevelCurrentPercent; }
            set { this.SetProperty(ref _FeedBackLevelCurrentPercent, value); }
        }

        public string FeedForwardLevel
        {
            get { return _FeedForwardLevel; }
            set { this.SetProperty(ref _FeedForwardLevel, value); }
        }

        public string FeedForwardLevelUnit
        {
            get { return _FeedForwardLevelUnit; }
            set { this.SetProperty(ref _FeedForwardLevelUnit, value); }
        }

        public string NotchFilter1
        {
            get { return _NotchFilter1; }
            set { this.SetProperty(ref _NotchFilter1, value); }
        }

        public string NotchFilterUnit1
        {
            get { return _NotchFilterUnit1; }
            set { this.SetProperty(ref _NotchFilterUnit1, value); }
        }

        public string NotchFilter2
        {
            get { return _NotchFilter2; }
            set { this.SetProperty(ref _NotchFilter2, value); }
        }

        public string NotchFilterUnit2
        {
            get { return _NotchFilterUnit2; }
            set { this.SetProperty(ref _NotchFilterUnit2, value); }
        }

        public string ATypeVibeControl
        {
            get { return _ATypeVibeControl; }
            set { this.SetProperty(ref _ATypeVibeControl, value); }
        }

        public string ATypeVibeControlUnit
        {
            get { return _ATypeVibeControlUnit; }
            set { this.SetProperty(ref _ATypeVibeControlUnit, value); }
        }

        public string VibeSuppressionFuncA
        {
            get { return _VibeSuppressionFuncA; }
            set { this.SetProperty(ref _VibeSuppressionFuncA, value); }
        }

        public string VibeSuppressionFuncUnitA
        {
            get { return _VibeSuppressionFuncUnitA; }
            set { this.SetProperty(ref _VibeSuppressionFuncUnitA, value); }
        }

        public string VibeSuppressionFuncB
        {
            get { return _VibeSuppressionFuncB; }
            set { this.SetProperty(ref _VibeSuppressionFuncB, value); }
        }

        public string VibeSuppressionFuncUnitB
        {
            get { return _VibeSuppressionFuncUnitB; }
            set { this.SetProperty(ref _VibeSuppressionFuncUnitB, value); }
        }

        /// <summary>
        /// 調整結果のパラメータ一覧
        /// </summary>
        public List<ItemGridEditPrm> EditPrmList
        {
            // Replaced as a whole rather than edited in place, so the SetProperty notification
            // makes the parameter grid rebind to the new list.
            get { return _EditPrmList; }
            set { this.SetProperty(ref _EditPrmList, value); }
        }

        public override bool IsEnabledNext
        {
            // This page is the last one in the flow, so Next is never enabled or shown.
            get { return false; }
        }

        public override bool IsEnabledPrev
        {
            get
            {
                // Prev is allowed only when the model exists, tuning is not running and no axis is
                // mid-write. The write check covers all axes in the list, not only targets.
                bool result = false;
                if (_observableModel != null)
                {
                    result = !(_observableModel.ProgressStatus == (int)TuningCommon.ADVTUNE_EXEC.RUNNING);
                }
                if (result && _axisInformation != null)
                {
                    _axisInformation.ForEach(item =>
                    {
                        if (item.ParamWrtStatus == MultiTuningCommon.MultiParamWriteStatus.Writting)
                        {
                            result = false;
                        }
                    });
                }
                return result;
            }
        }

        public override bool IsEnabledCancel
        {
            get
            {
                // Same rule as IsEnabledPrev: blocked while running or while any axis is writing.
                bool result = false;
                if (_observableModel != null)
                {
                    result = !(_observableModel.ProgressStatus == (int)TuningCommon.ADVTUNE_EXEC.RUNNING);
                }
                if (result && _axisInformation != null)
                {
                    _axisInformation.ForEach(item =>
                    {
                        if (item.ParamWrtStatus == MultiTuningCommon.MultiParamWriteStatus.Writting)
                        {
                            result = false;
                        }
                    });
                }
                return result;
            }
        }

        public override bool IsEnabledComplete
        {
            get
            {
                // Complete only depends on tuning not running. It does not check writes in
                // progress, unlike Prev and Cancel.
                if (_observableModel == null)
                {
                    return false;
                }
                return !(_observableModel.ProgressStatus == (int)TuningCommon.ADVTUNE_EXEC.RUNNING);
            }
        }

        public override bool IsVisibleNext
        {
            get { return false; }
        }

        public override bool IsVisiblePrev
        {
            // Prev stays visible; whether it works is decided by IsEnabledPrev and CanExecutePrev.
            get { return true; }
        }

        public override bool IsVisibleCancel
        {
            get
            {
                // Cancel is shown while at least one target axis is not fully written.
                // IsVisibleComplete is the exact opposite for targets, so exactly one of the two
                // buttons is visible once the model and axis list exist.
                if (_observableModel == null)
                {
                    return false;
                }
                if (_observableModel.AxisSettings == null)
                {
                    return false;
                }
                bool bRet = false;
                _observableModel.AxisSettings.ForEach(e =>
                {
                    if (!e.IsTarget)
                    {
                        return;
                    }
                    if (e.ParamWrtStatus != MultiTuningCommon.MultiParamWriteStatus.Complete)
                    {
                        bRet = true;
                    }
                });
                return bRet;
            }
        }

        public override bool IsVisibleComplete
        {
            get
            {
                // Starts true and drops to false on the first unwritten target. With no target
                // axes Complete is shown and Cancel hidden.
                if (_observableModel == null)
                {
                    return false;
                }
                if (_observableModel.AxisSettings == null)
                {
                    return false;
                }
                bool bRet = true;
                _observableModel.AxisSettings.ForEach(e =>
                {
                    if (!e.IsTarget)
                    {
                        return;
                    }
                    if (e.ParamWrtStatus != MultiTuningCommon.MultiParamWriteStatus.Complete)
                    {
                        bRet = false;
                    }
                });
                return bRet;
            }
        }

        #endregion

        /// <summary>
        /// 画面表示
        /// </summary>
        public void Prepare()
        {
            // Must run before OnMoveTo: it creates the converters, caches the model references
            // into _dataModel, _axisInformation and _axisSettingDatas, and builds FlexGridItem,
            // all of which OnMoveTo uses without null checks. The cursor is restored in finally
            // even when setup throws.
            System.Windows.Forms.Cursor cur = System.Windows.Forms.Cursor.Current;
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                // 実行ページに表示するメッセージ作成
                CreateMessageResource();

                // These are references, not copies, so status changes made here show up directly
                // in the shared observable model and in other pages that bind to it.
                _dataModel = _observableModel.ModelFunc;
                _axisInformation = _observableModel.AxisSettings;
                _axisSettingDatas = _observableModel.AxisSettingDatas;

                // Setting BEFORE also raises the enabled-state notifications through
                // SetProgressStatus, so the navigation buttons reflect a fresh, not-yet-run page.
                SetProgressStatus(TuningCommon.ADVTUNE_EXEC.BEFORE);

                // グリッド初期化
                SetGridInit();

                // 処理開始前の初期表示
                VisibilityCOINMsgLabel = Visibility.Visible;
                MsgCOIN = m_MsgExecInit;
                EnabledStartAjst = true;

                IsStartAjst = false;
                // Drops polling state left from an earlier run, so the abort paths do not act on
                // axes from a previous visit.
                m_StatusMgr.Clear();
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = cur;
            }
        }

        /// <summary>
        /// 実行ページメッセージ作成
        /// </summary>
        private void CreateMessageResource()
        {
            // 実行処理遷移メッセージリソース作成
            m_MsgExecInit = m_resourceService.GetResourceString(_resxName, "LABEL_COIN_INIT");
            // Loads the status-line texts and fills both grid converters with localized labels. It
            // must run before SetGridInit, because the column definitions and the cell factory
            // take these converter instances.
            m_MsgExecProcess = m_resourceService.GetResourceString(_resxName, "LABEL_COIN_PROCESS");
            m_MsgExecComplete = m_resourceService.GetResourceString(_resxName, "MULTITUNING_EXEC_MSG_COMPLETE");

            // TuningStatusConverter maps each tuning-status value to one of the labels set below;
            // the grid's TuningStatus column and the custom cell factory share this instance.
            _tuningStatusConverter = new TuningStatusConverter();
            _tuningStatusConverter.StatusInitialize = m_resourceService.GetResourceString(_resxName, "MULTITUNING_TUNING_STATUS_INIT");
            _tuningStatusConverter.StatusAllComplete = m_resourceService.GetResourceString(_resxName, "MULTITUNING_TUNING_STATUS_ALLCOMP");
            _tuningStatusConverter.StatusComplete = m_resourceService.GetResourceString(_resxName, "MULTITUNING_TUNING_STATUS_GAIN");
            _tuningStatusConverter.StatusAbort = m_resourceService.GetResourceString(_resxName, "MULTITUNING_TUNING_STATUS_ABORT");
            _tuningStatusConverter.StatusWaitting = m_resourceService.GetResourceString(_resxName, "MULTITUNING_TUNING_STATUS_WAIT");
            _tuningStatusConverter.StatusVibration = m_resourceService.GetResourceString(_resxName, "MULTITUNING_TUNING_STATUS_VIB");
            _tuningStatusConverter.StatusSearchGain = m_resourceService.GetResourceString(_resxName, "MULTITUNING_TUNING_STATUS_GAIN");
            _tuningStatusConverter.StatusEstimation = m_resourceService.GetResourceString(_resxName, "MULTITUNING_TUNING_STATUS_ESTIMATION");
            _tuningStatusConverter.StatusError = m_resourceService.GetResourceString(_resxName, "MULTITUNING_TUNING_STATUS_ERR_CONNECT");
            _tuningStatusConverter.StatusErrCOIN = m_resourceService.GetResourceString(_resxName, "MULTITUNING_TUNING_STATUS_ERR_COIN");
            _tuningStatusConverter.StatusErrConnect = m_resourceService.GetResourceString(_resxName, "MULTITUNING_TUNING_STATUS_ERR_CONNECT");
            _tuningStatusConverter.StatusErrEstimation = m_resourceService.GetResourceString(_resxName, "MULTITUNING_TUNING_STATUS_ERR_ESTIM");
            _tuningStatusConverter.StatusErrGain = m_resourceService.GetResourceString(_resxName, "MULTITUNING_TUNING_STATUS_ERR_GAIN");
            _tuningStatusConverter.StatusErrMotion = m_resourceService.GetResourceString(_resxName, "MULTITUNING_TUNING_STATUS_ERR_MOTION");

            // ParamWriteStatusConverter maps None, Writting, Complete and Fail to their labels for
            // the parameter-write column.
            _paramWrtConverter = new ParamWriteStatusConverter();
            _paramWrtConverter.StatusNone = m_resourceService.GetResourceString(_resxName, "MULTITUNING_PARAM_WRT_STATUS_NONE");
            _paramWrtConverter.StatusWritting = m_resourceService.GetResourceString(_resxName, "MULTITUNING_PARAM_WRT_STATUS_WRITTING");
            _paramWrtConverter.StatusComplete = m_resourceService.GetResourceString(_resxName, "MULTITUNING_PARAM_WRT_STATUS_COMP");
            _paramWrtConverter.StatusFail = m_resourceService.GetResourceString(_resxName, "MULTITUNING_PARAM_WRT_STATUS_FAIL");
        }

        /// <summary>
        /// グリッド初期化
        /// </summary>
        private void SetGridInit()
        {
            // Builds a new grid object on each call, fully in code, and assigns it to
            // FlexGridItem. OnMoveTo later sets its ItemsSource to the filtered axis view.
            FlexGridItem = new C1.WPF.FlexGrid.C1FlexGrid();
            C1.WPF.FlexGrid.C1FlexGrid grd = FlexGridItem;
            grd.SelectionMode = C1.WPF.FlexGrid.SelectionMode.Cell;
            grd.ShowSort = false;
            grd.AllowSorting = false;
            grd.AutoGenerateColumns = false;
            grd.HeadersVisibility = C1.WPF.FlexGrid.HeadersVisibility.Column;
            grd.AllowDragging = C1.WPF.FlexGrid.AllowDragging.None;
            // The grid is editable overall, but only the ShowResult checkbox column is marked
            // writable in INFO; the other four columns are read-only.
            grd.IsReadOnly = false;
            grd.ClipboardCopyMode = C1.WPF.FlexGrid.ClipboardCopyMode.None;
            grd.ClipboardPasteMode = C1.WPF.FlexGrid.ClipboardCopyMode.None;
            grd.FontSize = 14;
            grd.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            grd.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            grd.Background = System.Windows.Media.Brushes.DimGray;
            grd.BorderBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 163, 174, 185));
            grd.BorderThickness = new System.Windows.Thickness(1);
            grd.GridLinesVisibility = C1.WPF.FlexGrid.GridLinesVisibility.All;
            grd.GridLinesBrush = System.Windows.Media.Brushes.LightSteelBlue;
            grd.HeaderGridLinesBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 158, 182, 206));

            // カラム情報
            List<ColInfo> INFO = new List<ColInfo>(){
                new ColInfo("MULTITUNING_AXIS_GRID_COL_DISP", "ShowResult", 70, false, HorizontalAlignment.Center, null),
                new ColInfo("MULTITUNING_AXIS_GRID_COL_SERVO", "TypeName", 250, true, HorizontalAlignment.Left, null),
                new ColInfo("MULTITUNING_AXIS_GRID_COL_AXIS", "AxisName", 200, true, HorizontalAlignment.Left, null),
                new ColInfo("MULTITUNING_AXIS_GRID_COL_TUNING_STAT", "TuningStatus", 230, true, HorizontalAlignment.Left, _tuningStatusConverter),
                new ColInfo("MULTITUNING_AXIS_GRID_COL_PRMWRT_STAT", "ParamWrtStatus", 150, true, HorizontalAlignment.Left, _paramWrtConverter),
            };

            // グリッド設定
            C1.WPF.FlexGrid.GridPanel HEADER = grd.ColumnHeaders;
            // Adds one column per INFO entry, in order. Column index col therefore equals the
            // matching GRID_COL value, which the later casts depend on.
            for (int col = 0; col < INFO.Count; col++)
            {
                C1.WPF.FlexGrid.Column DataColumn = new C1.WPF.FlexGrid.Column();
                // The real caption is written into header row 0 after the column is added, so the
                // header starts as a blank placeholder.
                DataColumn.Header = " ";                                    // 初期値はブランク
                DataColumn.HeaderHorizontalAlignment = HorizontalAlignment.Left;
                DataColumn.Binding = new Binding(INFO[col].BindName);       // binding data
                DataColumn.Width = new GridLength(INFO[col].Width, GridUnitType.Pixel);
                DataColumn.IsReadOnly = INFO[col].ReadOnly;
                DataColumn.ValueConverter = INFO[col].Converter;
                HEADER.Columns.Add(DataColumn);

                // ヘッダー名設定
                HEADER[0, col] = m_resourceService.GetResourceString(_resxName, INFO[col].Caption);

                // カラムの位置を調整
                grd.Columns[col].HorizontalAlignment = INFO[col].Alignment;
            }

            // 行単位の結合
            grd.AllowMerging = C1.WPF.FlexGrid.AllowMerging.Cells;
            // Merging is enabled only on the servo type column, so adjacent rows with the same
            // type name display as one merged cell.
            grd.Columns[(int)GRID_COL.SERVO_TYPE].AllowMerging = true;

            // カスタムセル作成
            AxisStatusGridCellFactory GridCell = new AxisStatusGridCellFactory();
            // The cell factory receives the same tuning converter so its custom cells render
            // statuses with the same labels as the bound column.
            GridCell.TuningConvter = _tuningStatusConverter;
            grd.CellFactory = GridCell;

            // マウスによるセル取得の追加
            grd.MouseMove += new MouseEventHandler(GridMouseMoveEvent);
        }

        /// <summary>
        /// 実行処理進捗状態を設定処理の際に使用 
        /// </summary>
        /// <param name="status">実行処理進捗状態</param>
        private void SetProgressStatus(TuningCommon.ADVTUNE_EXEC status)
        {
            // Central place to change ProgressStatus. It raises change notification for every
            // property whose getter reads the status, so navigation and write buttons refresh
            // together. It is also called from the background manager thread.
            _observableModel.ProgressStatus = (int)status;
            OnPropertyChanged(() => IsEnabledNext);
            OnPropertyChanged(() => IsEnabledCancel);
            OnPropertyChanged(() => IsEnabledComplete);

            OnPropertyChanged(() => EnabledAllWrite);
            OnPropertyChanged(() => EnabledSingleWrite);
        }

        #region 振動抑制実行ページイベント処理

        /// <summary>
        /// 自動振動抑制調整実行ページ表示時のイベント処理
        /// </summary>
        /// <param name="navigationContext">PRISMナビゲーションのコンテキスト</param>
        protected override void OnMoveTo(NavigationContext navigationContext)
        {
            // For each target axis: create a fresh running-data entry, build its placeholder
            // result, select only the first target for display and subscribe to its changes.
            // bFirst turns false after the first target, so exactly one target starts with
            // ShowResult true.
            bool bFirst = true;
            _axisInformation.AsEnumerable<MultiTuningAxisSetting>().
                Where(e => e.IsTarget).
                ForEach(e => {
                    _runningData[e.AxisID] = new MultiTuningRunningData();
                    InitializeResultData(e.AxisID);

                    // Setting ShowResult here happens before this axis's handler is attached, so
                    // it does not trigger ShowResultPropertyChanged.
                    e.ShowResult = (bFirst) ? true : false;
                    bFirst= false;
                    // Every subscription added here is removed in OnMoveFrom. Without that, a
                    // second visit would add a second handler and process each change twice.
                    e.PropertyChanged += MultiTuningSettingPropertyChanged;
                });
            // A new view is created on each visit and filtered to targets. The explicit
            // notification makes the binding pick up the new object, because the field is replaced
            // rather than updated.
            _collectionView = new ListCollectionView(_observableModel.AxisSettings);
            _collectionView.Filter = x => { return ((MultiTuningAxisSetting)x).IsTarget; };

            OnPropertyChanged(() => AxisSettingCollectionView);
            FlexGridItem.ItemsSource = AxisSettingCollectionView;

            // Fills the result panel from the first target's placeholder record, so values show as
            // "----" before any run.
            OnShowTuningResult();

            EnabledStartAjst = true;        //　調整開始前は「調整開始」有効
            MsgCOIN = m_MsgExecInit;        //　調整開始前のメッセージは「調整開始前の状態です。」
            OnPropertyChanged(() => EnabledAllWrite);
            OnPropertyChanged(() => EnabledSingleWrite);

            OnPropertyChanged(() => Mode);

            // With directive input the positioning-status line is shown. Otherwise it is hidden,
            // the non-directive notice is shown and the start button moves right.
            if (_observableModel.Directive == DirectiveMode.Directive)
            {
                VisibilityCOINMsgLabel = Visibility.Visible;    //デジタル指令選択時は完了表示を有効にする。
                VisibilityNonDirective = Visibility.Hidden;
            }
            else
            {
                VisibilityCOINMsgLabel = Visibility.Hidden;     //デジタル指令非選択時は完了表示を無効にする。
                VisibilityNonDirective = Visibility.Visible;
                MarginStartAjst = new Thickness(600, 31, 0, 0);
            }

            //デジタル指令モードかつパターン1調整開始ボタンの注釈表示
            if (_observableModel.Directive == DirectiveMode.Directive && _observableModel.Mode == MultiTuningMode.Pattern1)
            {
                // Directive Pattern1 shows its warning and uses margin 580, which replaces the 600
                // value only set in the non-directive branch.
                VisibilityPattern1Warning = Visibility.Visible;
                MarginStartAjst = new Thickness(580, 31, 0, 0);
            }
            else
            {
                VisibilityPattern1Warning = Visibility.Collapsed;
            }

            OnPropertyChanged(() => VisibilityCOINMsgLabel);
            OnPropertyChanged(() => VisibilityNonDirective);
            OnPropertyChanged(() => VisibilityPattern1Warning);
            OnPropertyChanged(() => MarginStartAjst);

            // In directive mode the start button follows the actual servo state: it is enabled
            // only when UpdateServoControlState finds every target axis servo-on.
            if(_observableModel.Directive == DirectiveMode.Directive)
            {
                UpdateServoControlState();

                EnabledServoOn = true;

                OnPropertyChanged(() => EnabledServoOn);
                EnabledStartAjst = IsServoOn;
                OnPropertyChanged(() => EnabledStartAjst);
            }
            // Clears the pause flag that a stop during an earlier visit may have left set.
            _Pause = false;
        }

        /// <summary>
        /// 画面離脱
        /// </summary>
        /// <param name="navigationContext">PRISMナビゲーションのコンテキスト</param>
        protected override void OnMoveFrom(NavigationContext navigationContext)
        {
            // Resets results before unsubscribing, so the status changes it makes still reach the
            // handlers and the grid. _runningData is cleared afterwards, because the reset
            // rebuilds placeholder records through it.
            ResetAxisTuningResult();

            _axisInformation.AsEnumerable<MultiTuningAxisSetting>().
                Where(e => e.IsTarget).
                ForEach(e => {
                    e.PropertyChanged -= MultiTuningSettingPropertyChanged;
                });
            _runningData.Clear();
        }

        /// <summary>
        /// 前の状態が戻れるかどうかを返します。
        /// </summary>
        /// <returns>前の状態が戻れる場合は true 戻れない場合は false</returns>
        public override bool CanExecutePrev()
        {
            // Prev, Cancel and Complete share CanLeaveRunningPage, so each way off the page runs
            // the same confirmation, restore and cleanup steps.
            return CanLeaveRunningPage();
        }

        /// <summary>
        /// キャンセルが実行できるかどうかを返します。
        /// </summary>
        /// <returns>キャンセルが実行できる場合は true できない場合は false</returns>
        public override bool CanExecuteCancel()
        {
            return CanLeaveRunningPage();
        }

        /// <summary>
        /// 完了が実行できるかどうかを返します。
        /// </summary>
        /// <returns>完了が実行できる場合は true できない場合は false</returns>
        public override bool CanExecuteComplete()
        {
            return CanLeaveRunningPage();
        }

        /// <summary>
        /// 実行ページから他のページへ遷移できるかを判定
        /// </summary>
        /// <returns>実行ページから他のページへ遷移できる場合はtrue</returns>
        private bool CanLeaveRunningPage()
        {
            // 実行中は次のページへ遷移できない
            bool bCheck = true;
            // Blocks leaving while tuning runs. Otherwise it decides between finalising and
            // restoring. It returns true only when the page may be left, and then resets the
            // tuning state. Example: three targets with two written and one result created show
            // the discard dialog; OK then restores parameters for the unwritten axis.
            if (_observableModel.ProgressStatus == (int)TuningCommon.ADVTUNE_EXEC.RUNNING)
            {
                bCheck = false;
            }
            else {
                // 共通パラメータファイル保存が未実行だった場合はファイル保存を実施
                bool bAllWriteOk = true;
                // bAllWriteOk is true when every target axis has a Complete write, and also when
                // there are no target axes. bSaveOk is true when any target has a created result.
                bool bSaveOk = false;
                _axisInformation.AsEnumerable<MultiTuningAxisSetting>().
                    Where(e => e.IsTarget).
                    ForEach(e =>
                    {
                        if (e.ParamWrtStatus != MultiTuningCommon.MultiParamWriteStatus.Complete)
                        {
                            bAllWriteOk = false;
                        }
                        if (e.IsCreatedResult)
                        {
                            bSaveOk = true;
                        }
                    });

                // All targets are written. In directive mode the user may send a full parameter
                // write to MP devices. Choosing Cancel there only skips that write; it does not
                // stop leaving the page.
                if (bAllWriteOk)
                {
                    if (_observableModel.Directive == DirectiveMode.Directive)
                    {
                        // The default button is the second one (Cancel), so pressing Enter does
                        // not start the write. MPWriteAutoParam results are ignored; a failed
                        // device write does not block leaving.
                        if (m_msgboxService.ShowMsg(
                            m_resourceService.GetResourceString(_resxName, "MSG_AUTO_AUTOPARAM"),
                            System.Windows.Forms.MessageBoxButtons.OKCancel,
                            System.Windows.Forms.MessageBoxIcon.Question, 
                            System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.OK)
                        {
                            _axisInformation.AsEnumerable<MultiTuningAxisSetting>().
                                Where(e => e.IsTarget).
                                ForEach(e =>
                                {
                                    MPWriteAutoParam(e.AxisID);
                                });
                        }
                    }
                    else
                    {
                        // Non-directive runs finish by asking the observable model to start its
                        // reset process instead of writing to MP devices.
                        _observableModel.SwResetProcStart();
                    }
                }
                else if (bSaveOk && m_msgboxService.ShowMsg(
                        m_resourceService.GetResourceString(_resxName, "MSG_RESULT_DISCARD"),
                        System.Windows.Forms.MessageBoxButtons.OKCancel,
                        System.Windows.Forms.MessageBoxIcon.Asterisk,
                        System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Cancel)
                {
                    // Unwritten results exist and the user declined to discard them, so the page
                    // stays open and nothing is restored.
                    bCheck = false;
                }
                else if (_observableModel.Mode == MultiTuningMode.Pattern2)
                {
                    // Pattern2 uses its own restore routine. If it fails to write a value back,
                    // leaving is refused and the restore may have been partial.
                    if (!ReturnParamValueXYZMode())
                    {
                        bCheck = false;
                    }
                }
                else
                {
                    // Pattern1 and Pattern3 restore through ReturnParamValue. This branch is also
                    // reached when no result was created, because the discard dialog only appears
                    // when bSaveOk is true.
                    if (!ReturnParamValue())
                    {
                        bCheck = false;
                    }
                }
            }

            if (bCheck)
            {
                if (_observableModel.Directive == DirectiveMode.Directive)
                {
                    // In directive mode each target is switched servo-off before leaving. Passing
                    // true means the axis is currently on, and ChangeServoOn turns it off.
                    _axisInformation.AsEnumerable<MultiTuningAxisSetting>().
                        Where(e => e.IsTarget).
                        ForEach(e =>
                        {
                            ChangeServoOn(e.AxisID, true);
                        });
                }

                // 次の調整を実施していた時の調整結果を終了前に元に戻すための処理
                ResetAxisTuningResult();
                // The running data is cleared after ResetAxisTuningResult, because the reset uses
                // these entries to rebuild placeholder results.
                _runningData.Clear();

                // Puts the tuning mode of each target that allows it back to Pattern3, so the
                // device leaves this page in the default mode whatever pattern was run.
                _axisInformation.AsEnumerable<MultiTuningAxisSetting>().
                    Where(e => e.IsTarget && e.CanSetTuningMode).
                    ForEach(e =>
                    {
                        _dataModel.SetMultiTuningSetting(e.AxisID, MultiTuningMode.Pattern3);
                    });
            }
            return bCheck;
        }

        /// <summary>
        /// 調整前のパラメータに戻す
        /// </summary>
        private bool ReturnParamValue()
        {
            // Restores target axes that were not written. An axis finished through gain search is
            // restored with the restore flag false; any other axis is restored with true only if
            // its initial-setting flag is still set. It stops at the first failure and returns
            // false, leaving the remaining axes untouched.
            bool result = true;

            System.Windows.Forms.Cursor cur = null;
            try
            {
                cur = System.Windows.Forms.Cursor.Current;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                //セーブ後のパラメータに戻す
                ushort funcId = 0;
                // The function ID tells the device which tuning function the restore belongs to:
                // AATEX for directive input, ADV_TUNE2 otherwise.
                if(_observableModel.Directive == DirectiveMode.Directive)
                {
                    funcId = (ushort)SigmaFuncExecuteID.AATEX;
                }
                else
                {
                    funcId = (ushort)SigmaFuncExecuteID.ADV_TUNE2;
                }

                // Written axes (Complete) are skipped, so a successful write is never rolled back
                // by leaving the page.
                foreach (var e in _axisInformation)
                {
                    //パラメータ保存中または保存済みの軸はパラメータを調整前に戻さない
                    if (e.IsTarget && e.ParamWrtStatus != MultiTuningCommon.MultiParamWriteStatus.Complete)
                    {
                        //正常に振動抑制調整完了して、GS終了後の軸
                        if(e.TuningStatus == MultiTuningCommon.MultiTuningStatus.AllComplete)
                        {
                            // AllComplete axes pass false as the third argument to the data
                            // model's ReturnParamValue; the else branch below passes true.
                            if(!_dataModel.ReturnParamValue(
                                e.AxisID, _axisSettingDatas[e.AxisID].IC, false, funcId, _observableModel.Mode, e.IsDirectiveInput))
                            {
                                result = false;
                                break;
                            }
                        }
                        else
                        {
                            //振動抑制調整失敗後、パラメータ調整の1度目実施のみ自動調整開始前の値に戻す
                            if(_axisSettingDatas[e.AxisID].IC.m_AutoAjustInitSetting)
                            {
                                // Only axes whose initial-setting flag is still set are restored
                                // here. A failed or aborted axis without the flag keeps its
                                // current device values.
                                if (!_dataModel.ReturnParamValue(
                                    e.AxisID, _axisSettingDatas[e.AxisID].IC, true, funcId, _observableModel.Mode, e.IsDirectiveInput))
                                {
                                    result = false;
                                    break;
                                }
                                // Clearing the flag after a successful restore means a later leave
                                // does not restore this axis to its pre-tuning values again.
                                _axisSettingDatas[e.AxisID].IC.m_AutoAjustInitSetting = false;
                            }
                        }
                    }
                }
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = cur;
            }
            return result;
        }

        /// <summary>
        /// 調整前のパラメータに戻す(XYZ調整)
        /// </summary>
        private bool ReturnParamValueXYZMode()
        {
            // Restore variant for Pattern2, with the same function-ID choice and wait cursor as
            // ReturnParamValue. It decides for each target which ReturnParamValue variant to call,
            // and the first failing call stops the loop with false.
            bool result = true;

            bool hasAATEXStatus = false;
            bool hasAdvTune2Status = false;

            System.Windows.Forms.Cursor cur = null;
            try
            {
                cur = System.Windows.Forms.Cursor.Current;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                ushort funcId = 0;
                if(_observableModel.Directive == DirectiveMode.Directive)
                {
                    funcId = (ushort)SigmaFuncExecuteID.AATEX;
                }
                else
                {
                    funcId = (ushort)SigmaFuncExecuteID.ADV_TUNE2;
                }

                // hasAATEXStatus and hasAdvTune2Status are declared before the loop and are never
                // set back to false inside it.
                foreach (var e in _axisInformation)
                {
                    if (e.IsTarget)
                    {
                        if (e.ParamWrtStatus != MultiTuningCommon.MultiParamWriteStatus.Complete && e.TuningStatus == MultiTuningCommon.MultiTuningStatus.AllComplete)
                        {
                            hasAATEXStatus = true;
                        }
                        else if (e.ParamWrtStatus != MultiTuningCommon.MultiParamWriteStatus.Complete && _axisSettingDatas[e.AxisID].IC.m_AutoAjustInitSetting)
                        {
                            hasAdvTune2Status = true;
                        }

                        if(hasAATEXStatus)
                        {
                            // Same call as the AllComplete branch in ReturnParamValue, with the
                            // restore flag false.
                            if (!_dataModel.ReturnParamValue(e.AxisID, _axisSettingDatas[e.AxisID].IC, false, funcId, _observableModel.Mode, e.IsDirectiveInput))
                            {
                                result = false;
                                break;
                            }
                        }

                        if(hasAdvTune2Status)
                        {
                            if (!_dataModel.ReturnParamValue(e.AxisID, _axisSettingDatas[e.AxisID].IC, true, funcId, _observableModel.Mode, e.IsDirectiveInput))
                            {
                                result = false;
                                break;
                            }
                            // As in ReturnParamValue, the initial-setting flag is cleared once
                            // this restore succeeds.
                            _axisSettingDatas[e.AxisID].IC.m_AutoAjustInitSetting = false;
                        }
                    }
                }
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = cur;
            }

            return result;
        }

        /// <summary>
        /// 振動抑制調整STOP指令を全軸に発行
        /// </summary>
        private bool AbortAllAxis(bool bForceAbort=false)
        {
            // タスク終了
            m_TokenSource?.Cancel();

            // Cancels the run token, then walks every axis in the current run. With bForceAbort
            // each axis gets the abort command for its input mode and is marked Abort. Without it,
            // only axes whose status IsAbortTuningStatus accepts get the command, and statuses are
            // left unchanged. It returns true in every case.
            foreach (var stat in m_StatusMgr)
            {
                var axisData = _axisInformation.AsEnumerable<MultiTuningAxisSetting>().FirstOrDefault(e => e.AxisID == stat.Key);

                // Directive runs abort through AATExAbort and non-directive runs through
                // AdvTune2Abort, matching the command that started each axis.
                if (bForceAbort || MultiTuningCommon.IsAbortTuningStatus(axisData.TuningStatus)) {
                    if (_observableModel.Directive == DirectiveMode.Directive)
                    {
                        _dataModel.AATExAbort(axisData.AxisID);
                    }
                    else
                    {
                        _dataModel.AdvTune2Abort(axisData.AxisID);
                    }
                }

                // Marking Abort only on a forced abort keeps Error statuses visible when this is
                // called from an error path with false.
                if (bForceAbort)
                {
                    axisData.TuningStatus = MultiTuningCommon.MultiTuningStatus.Abort;
                }
            }
            return true;
        }

        /// <summary>
        /// 指定軸に振動抑制調整中止指令を発行
        /// </summary>
        private bool AbortAxis(uint uiAxisCompID)
        {
            // タスク終了
            m_TokenSource?.Cancel();

            // Cancels the shared token, which stops every polling loop and not only this axis. The
            // abort command goes to this axis only, and only if its status accepts an abort. An ID
            // that matches no axis skips both steps.
            var axisData = _axisInformation.AsEnumerable<MultiTuningAxisSetting>().FirstOrDefault(e => e.AxisID == uiAxisCompID);
            if (axisData != null)
            {
                // The abort issued matches the current DirectiveMode.
                if (MultiTuningCommon.IsAbortTuningStatus(axisData.TuningStatus))
                {
                    if (_observableModel.Directive == DirectiveMode.Directive)
                    {
                        _dataModel.AATExAbort(axisData.AxisID);
                    }
                    else
                    {
                        _dataModel.AdvTune2Abort(axisData.AxisID);
                    }
                }

                // The Abort status is set whether or not the device command was sent, so the grid
                // shows the axis as aborted.
                axisData.TuningStatus = MultiTuningCommon.MultiTuningStatus.Abort;
            }
            return true;
        }

        /// <summary>
        /// 軸ごとの調整結果をクリア
        /// </summary>
        private void ResetAxisTuningResult()
        {
            // Puts each target back to Initialize / None / no result. Each assignment raises
            // PropertyChanged, so while handlers are attached the grid and buttons refresh. Axes
            // with running data also get a cleared tooltip and a fresh placeholder result.
            _axisInformation.AsEnumerable<MultiTuningAxisSetting>().
                Where(e => e.IsTarget).
                ForEach(e =>
                {
                    e.TuningStatus = MultiTuningCommon.MultiTuningStatus.Initialize;
                    e.ParamWrtStatus = MultiTuningCommon.MultiParamWriteStatus.None;
                    e.IsCreatedResult = false;

                    // The key check lets this run when leaving before OnMoveTo created entries, or
                    // after the running data was cleared.
                    if (_runningData.ContainsKey(e.AxisID))
                    {
                        _runningData[e.AxisID].ToolTipError = "";
                        InitializeResultData(e.AxisID);
                    }
                });
        }

        #endregion

        #region MultiTuningSettingプロパティ変更時のイベント処理

        /// <summary>
        /// プロパティ変更イベント処理
        /// </summary>
        private void MultiTuningSettingPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Status properties are changed from the background manager thread, so the work is
            // moved to the UI dispatcher. Invoke blocks the caller until it finishes, so a status
            // change takes effect in the UI before the manager goes on.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                var tgtSetting = (MultiTuningAxisSetting)sender;

                if (e.PropertyName == "ShowResult")
                {
                    ShowResultPropertyChanged(tgtSetting.AxisID);
                }
                if (e.PropertyName == "TuningStatus")
                {
                    TuningResultPropertyChanged(tgtSetting.AxisID);
                }
                if (e.PropertyName == "ParamWrtStatus")
                {
                    ParamWrtStatusPropertyChanged();
                }
                if (e.PropertyName == "IsCreatedResult")
                {
                    IsCreatedResultPropertyChanged(tgtSetting.AxisID);
                }
            }));
        }

        /// <summary>
        /// Makes ShowResult behave like a radio group across targets: the changed axis ends up true
        /// and every other target false. Example: targets 1, 2 and 3 with 3 ticked leave only 3
        /// shown. Unticking the shown axis sets it back to true, so one target stays shown.
        /// </summary>
        private void ShowResultPropertyChanged(uint uiAxisID)
        {
            foreach (var item in _axisInformation)
            {
                if (item.IsTarget)
                {
                    // The handler is detached while each flag is set. Otherwise every sibling
                    // change would call this method again, one level deeper for each axis.
                    item.PropertyChanged -= MultiTuningSettingPropertyChanged;
                    item.ShowResult = (item.AxisID == uiAxisID) ? true : false;
                    item.PropertyChanged += MultiTuningSettingPropertyChanged;
                }
            }

            var tgtSetting = _axisInformation.AsEnumerable<MultiTuningAxisSetting>().
                FirstOrDefault(e => e.IsTarget && e.AxisID == uiAxisID);

            // The panel is refreshed only when the selected axis is a shown target; an ID that
            // matches no target changes only the flags.
            if (tgtSetting != null && tgtSetting.ShowResult)
            {
                OnShowTuningResult();
            }
            OnPropertyChanged(() => EnabledSingleWrite);
        }

        /// <summary>
        /// Forces the status column to repaint. The custom cells do not redraw on value changes
        /// alone, so the width is nudged by 0.001 pixels and set back. Scroll position is kept
        /// because the grid itself is not rebuilt.
        /// </summary>
        private void TuningResultPropertyChanged(uint uiAxisID)
        {
            // 調整状態変更時はセルを再描画する。描画は最後にスクロールした状態が保持される
            GridLength tmp = FlexGridItem.Columns[(int)GRID_COL.TUNING_STAT].Width;
            FlexGridItem.Columns[(int)GRID_COL.TUNING_STAT].Width = new GridLength(tmp.Value - 0.001, GridUnitType.Pixel);
            FlexGridItem.Columns[(int)GRID_COL.TUNING_STAT].Width = tmp;

            OnPropertyChanged(() => EnabledAllWrite);
            OnPropertyChanged(() => EnabledSingleWrite);
        }

        /// <summary>
        /// Recomputes the start-button state and messages after a write status changes. Starting is
        /// blocked once the run has ended, or while any target is writing. When every target is
        /// written, the status line is blanked.
        /// </summary>
        private void ParamWrtStatusPropertyChanged()
        {
            bool bChange = true;
            // After END a new run is not allowed from this page, even after writes finish.
            if (_observableModel.ProgressStatus == (int)TuningCommon.ADVTUNE_EXEC.END)
            {
                bChange = false;
            }
            else
            {
                foreach (var item in _axisInformation)
                {
                    if (item.IsTarget && item.ParamWrtStatus == MultiTuningCommon.MultiParamWriteStatus.Writting)
                    {
                        bChange = false;
                        break;
                    }
                }
            }
            EnabledStartAjst = bChange;

            // Example: targets A Complete and B Fail leave bAllWriteOk false, so the completion
            // message stays. Once B is rewritten to Complete, the message clears.
            bool bAllWriteOk = true;
            foreach (var item in _axisInformation)
            {
                if (item.IsTarget && item.ParamWrtStatus != MultiTuningCommon.MultiParamWriteStatus.Complete)
                {
                    bAllWriteOk = false;
                    break;
                }
            }
            if (bAllWriteOk)
            {
                //振動抑制調整
                MsgCOIN = "";
            }

            OnPropertyChanged(() => EnabledAllWrite);
            OnPropertyChanged(() => EnabledSingleWrite);

            OnPropertyChanged(() => IsVisibleCancel);
            OnPropertyChanged(() => IsVisibleComplete);
        }

        /// <summary>
        /// Shows a newly created result only if the axis is the one on display, so results that
        /// finish in the background do not take over the panel. An axis that is not a target falls
        /// through and also triggers a refresh.
        /// </summary>
        private void IsCreatedResultPropertyChanged(uint uiAxisID)
        {
            var tgt = _axisInformation.AsEnumerable<MultiTuningAxisSetting>().
                FirstOrDefault(e => e.IsTarget && e.AxisID == uiAxisID);
            if(tgt != null && !tgt.ShowResult)
            {
                return;
            }

            OnShowTuningResult();
            OnPropertyChanged(() => EnabledSingleWrite);
        }

        #endregion

        #region グリッドマウス移動によるセル取得

        /// <summary>
        /// マウス移動イベントフック処理
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">マウスカーソルが移動したことを示すイベントデータ</param>
        private void GridMouseMoveEvent(object sender, MouseEventArgs e)
        {
            // Shows the stored error text as a tooltip when the pointer is over the tuning-status
            // column. Grid rows follow the filtered view, so row n is the n-th target axis in
            // _axisInformation order. Example: axes A target, B non-target, C target gives row 1 =
            // C.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                HitTestInfo info = FlexGridItem.HitTest(e);
                if ((int)GRID_COL.TUNING_STAT == info.Column)           // USER定義による調整結果の際のみ
                {
                    // dispRowNo counts only target axes; non-target axes are not in the view and
                    // must not advance the row counter.
                    int dispRowNo = 0;
                    foreach (var item in _axisInformation)
                    {
                        if (item.IsTarget)
                        {
                            if (info.Row == dispRowNo)
                            {
                                // An empty tooltip text is skipped, so a cell without an error
                                // gets no tooltip set by this handler.
                                if ("" != _runningData[item.AxisID].ToolTipError)
                                {
                                    ToolTipService.SetToolTip(FlexGridItem.Cells.GetCellElement(new C1.WPF.FlexGrid.CellRange(info.Row, info.Column)), _runningData[item.AxisID].ToolTipError);
                                }
                                break;
                            }
                            dispRowNo++;
                        }
                    }
                }
            }));
        }

        #endregion

        #region ボタン処理

        /// <summary>
        /// 一括更新ボタン実行処理
        /// </summary>
        public ICommand CommandAllWrite
        {
            get
            {
                // Created once and cached, so the view binds to the same command instance on each
                // read.
                if (this._CommandAllWrite == null)
                {
                    this._CommandAllWrite = new DelegateCommand(this.ExecuteAllParamWrite);
                }
                return this._CommandAllWrite;
            }
        }
        /// <summary>
        /// Writes results for every target under a wait cursor. Pattern1 and Pattern2 read the
        /// shared gain parameters back and write them through WriteNonVolatile, whether or not a
        /// result was created. Pattern3 saves each axis through ExecuteParamWrite, which skips axes
        /// without a result or already written.
        /// </summary>
        private void ExecuteAllParamWrite()
        {
            System.Windows.Forms.Cursor cur = System.Windows.Forms.Cursor.Current;
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                foreach (var e in _axisInformation)
                {
                    if (e.IsTarget)
                    {
                        // Mode is checked for each axis rather than once, but it comes from the
                        // shared model and does not change during the loop.
                        if (_observableModel.Mode == MultiTuningMode.Pattern1 || _observableModel.Mode == MultiTuningMode.Pattern2)
                        {
                            WriteNonVolatile(e);
                        }
                        else
                        {
                            ExecuteParamWrite(e.AxisID);
                        }
                    }
                }
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = cur;
            }
        }


        /// <summary>
        /// 1軸更新ボタン実行処理
        /// </summary>
        public ICommand CommandSingleWrite
        {
            get
            {
                // Lazily created and cached, like the other commands on this page.
                if (this._CommandSimpleWrite == null)
                {
                    this._CommandSimpleWrite = new DelegateCommand(this.ExecuteSingleParamWrite);
                }
                return this._CommandSimpleWrite;
            }
        }
        /// <summary>
        /// Writes only the axis currently shown. If no target has ShowResult set, it returns
        /// without writing and the cursor is restored in finally.
        /// </summary>
        private void ExecuteSingleParamWrite()
        {
            System.Windows.Forms.Cursor cur = System.Windows.Forms.Cursor.Current;
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                var tgt = _axisInformation.AsEnumerable<MultiTuningAxisSetting>().FirstOrDefault(e => e.IsTarget && e.ShowResult);
                if (tgt == null)
                {
                    return;
                }
                ExecuteParamWrite(tgt.AxisID);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = cur;
            }
        }

        /// <summary>
        /// 調整開始ボタン実行処理
        /// </summary>
        public ICommand CommandStartAjst
        {
            get
            {
                // Lazily created; one command serves both start and stop, as ExecuteStartAjst
                // toggles on IsStartAjst.
                if (this._CommandStartAjst == null)
                {
                    this._CommandStartAjst = new DelegateCommand(this.ExecuteStartAjst);
                }
                return this._CommandStartAjst;
            }
        }
        /// <summary>
        /// Start path: after a Yes/No confirmation, every target must report servo-on. In Pattern1
        /// no target may have the PRG_JOG function running. The first axis that fails shows its
        /// message and cancels the start. Stop path: force-abort every axis, set CANCEL and report
        /// the stop.
        /// </summary>
        private void ExecuteStartAjst()
        {
            // The confirmation defaults to No, so pressing Enter does not start motion.
            if (!IsStartAjst)
            {
                // サーボオンチェック
                if (m_msgboxService.ShowMsg(
                    m_resourceService.GetResourceString(_resxName, "MSG_EXEC_START"),
                    System.Windows.Forms.MessageBoxButtons.YesNo,
                    System.Windows.Forms.MessageBoxIcon.Exclamation, 
                    System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
                foreach (var e in _axisInformation)
                {
                    if (e.IsTarget)
                    {
                        // Checks are done one axis at a time in list order, so a later axis's
                        // problem is reported only after earlier axes pass.
                        if (!_dataModel.GetServoOn(e.AxisID, true))
                        {
                            m_msgboxService.ShowMsg(m_resourceService.GetResourceString(_resxName, "MSG_EXEC_SERVOOFF"),
                                System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Exclamation,
                                System.Windows.Forms.MessageBoxDefaultButton.Button1);
                            return;
                        }

                        // サーボONされた時点から調整GSまでずっと、機能排他のチェック
                        if(_observableModel.Mode == MultiTuningMode.Pattern1)
                        {
                            // パターン1はデジタル指令モードで入力された軸は機能別PGを起動する為、Func_ID36201がLaunchされているかチェックしてから開始する
                            var funcId = SigmaFuncExecuteID.PRG_JOG;
                            // Pattern1 refuses to start while the program-jog function is launched
                            // on any target axis. Both use the device, and running them together
                            // would conflict.
                            if (m_funcCallService.IsLaunchFunc(funcId, e.AxisID))
                            {                                
                                m_msgboxService.ShowMsg(m_resourceService.GetResourceString(_resxName, "MSG_PRGJOG_WORKING_ERR"),
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Exclamation,
                                    System.Windows.Forms.MessageBoxDefaultButton.Button1);
                                return;
                            }
                        }
                    }
                }
                // AjstOrderCommStart is async void, so the command returns at its first await
                // while tuning goes on in the background.
                AjstOrderCommStart();
            }
            else
            {
                // 実行中の軸を全て中止する必要があるため、AbortAllAxis(abortAllAxis=true)にて実施
                if (!AbortAllAxis(true))
                {
                    return;
                }

                // In directive mode the start button is disabled after a stop, and is enabled
                // again through the servo-on command. In non-directive mode it stays enabled for a
                // restart.
                if (_observableModel.Directive == DirectiveMode.Directive)
                {
                    EnabledStartAjst = false;
                }

                IsStartAjst = false;
                // Sets the pause flag and CANCEL status. When the awaited manager returns,
                // AjstOrderCommStart sees CANCEL and clears the polling state.
                _Pause = true;

                MsgCOIN = m_MsgExecInit;

                EnabledServoOn = true;
                SetProgressStatus(TuningCommon.ADVTUNE_EXEC.CANCEL);
                m_msgboxService.ShowMsg(m_resourceService.GetResourceString(_resxName, "MSG_EXEC_STOP"),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Exclamation,
                    System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Runs one tuning pass. It marks the page running, checks the function type of each
        /// target, resets old results and awaits RunOrderCommManager on a worker thread. Afterwards
        /// it updates messages and buttons from the final progress status: CANCEL, END or ERROR.
        /// Exceptions from the awaited task are not caught here.
        /// </summary>
        private async void AjstOrderCommStart()
        {
            IsStartAjst = true;

            EnabledServoOn = false;
            SetProgressStatus(TuningCommon.ADVTUNE_EXEC.RUNNING);

            bool bEnable = true;
            // The start/stop button stays enabled during the run only when every target whose
            // function type can be read reports 1. An axis whose read fails is skipped, and any
            // other value disables the button, so stopping through it is not possible.
            _axisInformation.Where(e => e.IsTarget).
                ForEach(e =>
                {
                    ushort fncType = 0;
                    if (!_dataModel.GetFuncType(e.AxisID, 57u, ref fncType))
                    {
                        return;
                    }
                    if (fncType != 1)
                    {
                        bEnable = false;
                    }
                });
            EnabledStartAjst = bEnable;

            // 軸ごとの調整結果を初期化
            ResetAxisTuningResult();

            // The running message replaces the before-start text as soon as the axes are reset,
            // before any polling begins.
            MsgCOIN = m_MsgExecProcess;

            // A new token source is made for each run, so a cancellation from an earlier run does
            // not affect this one.
            m_TokenSource = new CancellationTokenSource();
            CancellationToken cancelToken = m_TokenSource.Token;

            // The manager blocks with Thread.Sleep polling, so it is moved off the UI thread. The
            // UI stays responsive and the property-change handlers can marshal back through the
            // dispatcher.
            await Task.Run(() =>
            {
                RunOrderCommManager(cancelToken);
            }, cancelToken);

            // After a user stop the polling state is dropped, so a later abort path does not walk
            // axes from this run.
            if (_observableModel.ProgressStatus == (int)TuningCommon.ADVTUNE_EXEC.CANCEL)
            {
                m_StatusMgr.Clear();
            }

            // A finished run leaves start and servo-on disabled: results can only be written or
            // the page left, and no second run can start.
            if (_observableModel.ProgressStatus == (int)TuningCommon.ADVTUNE_EXEC.END)
            {
                IsStartAjst = false;

                EnabledStartAjst = false;
                MsgCOIN = m_MsgExecComplete;
                EnabledServoOn = false;                 //=>実行終了の場合は制御許可・条件設定のみ選択可能(実行しない)
            }

            // An error run reports once and aborts the axes that still accept an abort, without
            // forcing, so their Error statuses stay visible. Start is enabled again only in
            // non-directive mode.
            if (_observableModel.ProgressStatus == (int)TuningCommon.ADVTUNE_EXEC.ERROR)
            {
                m_msgboxService.ShowMsg(m_resourceService.GetResourceString(_resxName, "MULTITUNING_TUNING_ERROR"),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Exclamation,
                    System.Windows.Forms.MessageBoxDefaultButton.Button1);

                IsStartAjst = false;
                if (_observableModel.Directive == DirectiveMode.Directive)
                {
                    EnabledStartAjst = false;
                }
                else
                {
                    EnabledStartAjst = true;
                }
                MsgCOIN = m_MsgExecInit;
                EnabledServoOn = false;

                AbortAllAxis(false);
            }

            // In directive mode the servo indicator is refreshed from the device, because a run or
            // an abort may have changed the servo state.
            if (_observableModel.Directive == DirectiveMode.Directive)
            {
                UpdateServoControlState();
            }
        }

        /// <summary>
        /// 振動抑制調整実行
        /// </summary>
        private void RunOrderCommManager(CancellationToken token)
        {
            // Starts one polling task per target, then loops every 100 ms. Each pass folds each
            // axis's status word into its TuningStatus and detection flags, then decides whether
            // the run has ended. In Pattern1 it also triggers gain search when every axis reaches
            // a retry point. Non-Pattern3 runs that end cleanly finish with a final gain search
            // and result creation.
            m_StatusMgr.Clear();

            foreach (var axis in _axisInformation)
            {
                if (axis.IsTarget)
                {
                    ExecStatus status = new ExecStatus();
                    // Clear must run before Task.Run, because the constructor leaves Status null
                    // and the task writes into Status at once.
                    status.Clear();

                    // Directive input runs the AATEX sequence (RunOrderComm); otherwise the
                    // ADV_TUNE2 sequence (RunAjstWithout). Both poll the same ExecStatus object.
                    if (_observableModel.Directive == DirectiveMode.Directive)
                    {
                        status.TaskObj = Task.Run(
                        () =>
                        {
                            RunOrderComm(axis.AxisID, axis.IsDirectiveInput, ref status, token);
                        }, token);
                    }
                    else
                    {
                        status.TaskObj = Task.Run(
                        () =>
                        {
                            RunAjstWithout(axis.AxisID, ref status, token);
                        }, token);
                    }

                    // The entry is added after its task starts, so it reaches m_StatusMgr only
                    // once that axis's task is already running.
                    m_StatusMgr[axis.AxisID] = status;
                }
            }

            while (true)
            {
                // The 100 ms sleep matches the per-axis polling period, so each manager pass sees
                // at most about one new status per axis.
                System.Threading.Thread.Sleep(100);

                if (token.IsCancellationRequested)
                {
                    break;
                }

                EvlavanServoMONITOR_STATUS FFFB_Calc_StatusData = new EvlavanServoMONITOR_STATUS();
                // In Pattern1 only the directive-input axis polls the device, so its status object
                // is copied to every axis. The whole group then moves and ends together.
                // FirstOrDefault assumes such an axis exists among all axes.
                if(_observableModel.Mode == MultiTuningMode.Pattern1)
                {
                    var decideAxis = _axisInformation.FirstOrDefault(e => e.IsDirectiveInput);
                    FFFB_Calc_StatusData = m_StatusMgr[decideAxis.AxisID].Status;
                }

                foreach (var stat in m_StatusMgr)
                {
                    if(_observableModel.Mode == MultiTuningMode.Pattern1)
                    {
                        stat.Value.Status = FFFB_Calc_StatusData;
                    }
                    
                    var axisInfos = from axisData in _axisInformation where axisData.AxisID == stat.Key select axisData;
                    var axisInfo = axisInfos.FirstOrDefault();

                    // An execute status outside received, executing or executed means the command
                    // itself failed rather than the tuning. The axis is marked Error and gets the
                    // tooltip from GetExecErrorMessage, which may also report the failure to the
                    // error service.
                    if (
                        stat.Value.Status.execute_status != (uint)MonitorStatusInfo.EXECUTE_STATUS.RECEIVED &&
                        stat.Value.Status.execute_status != (uint)MonitorStatusInfo.EXECUTE_STATUS.EXECUTING &&
                        stat.Value.Status.execute_status != (uint)MonitorStatusInfo.EXECUTE_STATUS.EXECUTED)
                    {
                        axisInfo.TuningStatus = MultiTuningCommon.MultiTuningStatus.Error;
                        _runningData[axisInfo.AxisID].ToolTipError = GetExecErrorMessage(stat.Key, stat.Value.Status);
                    }
                    else
                    {
                        UpdateAxisStatus(ref axisInfo, stat.Value.Status);
                    }

                    // Runs for every axis, including ones just marked Error, so vibration
                    // detection seen before a failure is still recorded in the running data.
                    UpdateVibrationDetectionStatus(ref axisInfo);
                }

                //グリッド更新
                bool bAllEnd = true;
                // bAllEnd stays true only if no axis is still in progress. bError and uiAxisError
                // keep the last erroring axis seen before the scan stops.
                bool bError = false;
                uint uiAxisError = 0;
                foreach (var stat in m_StatusMgr)
                {
                    var tmpInfo = _axisInformation.AsEnumerable<MultiTuningAxisSetting>().FirstOrDefault(e => e.AxisID == stat.Key);

                    // パターン3で調整成功の場合は、軸ごとに調整結果を生成する
                    if (_observableModel.Mode == MultiTuningMode.Pattern3 &&
                        tmpInfo.TuningStatus == MultiTuningCommon.MultiTuningStatus.Complete)
                    {
                       // Pattern3 axes are finished one by one as each completes; there is no
                       // shared gain search. Moving to AllComplete at once keeps this branch from
                       // running again for the same axis.
                       tmpInfo.TuningStatus = MultiTuningCommon.MultiTuningStatus.AllComplete;

                        // スレッド起動での非同期実行により途中の軸選択状態を反映する            
                        Task task = Task.Run(() =>
                        {
                            // CreateAjstResult touches bound properties and the wait cursor, so it
                            // runs on the dispatcher. It is queued through Task.Run so the manager
                            // loop does not block on it.
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                CreateAjstResult(stat.Key);
                            }));
                        }, token);
                    }

                    if (MultiTuningCommon.IsErrTuningStatus(tmpInfo.TuningStatus))
                    {
                        bError = true;
                        uiAxisError = tmpInfo.AxisID;
                    }
                    // The scan breaks at the first axis still in progress, so errors on axes after
                    // it are picked up on a later pass.
                    if (MultiTuningCommon.IsProcTuningStatus(tmpInfo.TuningStatus))
                    {
                        bAllEnd = false;
                        break;
                    }
                }

                // どれか一軸エラーなら全軸停止
                if (_observableModel.Mode != MultiTuningMode.Pattern3 && bError)
                {
                    // Outside Pattern3 the axes run as one group, so any error stops the run. The
                    // first other axis in m_StatusMgr is aborted and the loop ends. If the only
                    // axis is the failed one, uiAxisCompID stays 0. The token cancellation inside
                    // AbortAxis still stops all polling.
                    uint uiAxisCompID = 0;
                    foreach (KeyValuePair<uint, ExecStatus> stat in m_StatusMgr)
                    {
                        if(stat.Key != uiAxisError)
                        {
                            uiAxisCompID = stat.Key;
                            break;
                        }
                    }
                    AbortAxis(uiAxisCompID);
                    bAllEnd = true;
                }

                // The final status is ERROR if any axis errored, otherwise END. This status
                // decides whether the final gain search below runs.
                if (bAllEnd)
                {
                    SetProgressStatus(bError ? TuningCommon.ADVTUNE_EXEC.ERROR : TuningCommon.ADVTUNE_EXEC.END);
                    break;
                }

                // Pattern1 runs gain search mid-run when every status shows positioning byte 0
                // with process 0x60 or 0x80. These equal the VIBRATION_PROC and GAINSEARCH_PROC
                // values. Each matching axis is marked Stop so its polling pauses.
                if (_observableModel.Mode == MultiTuningMode.Pattern1)
                {
                    bool bAllRetry = true;
                    foreach (KeyValuePair<uint, ExecStatus> stat in m_StatusMgr)
                    {
                        // Example: data 0x0080 gives cmdType 0 and execSta 0x80, so it counts as a
                        // retry point. Data 0x0280 has cmdType 0x200, which clears bAllRetry.
                        uint cmdType = stat.Value.Status.data & 0xFF00;
                        uint execSta = stat.Value.Status.data & 0xFF;
                        if (cmdType == 0)
                        {
                            if ((0x60 == execSta || 0x80 == execSta))
                            {
                                stat.Value.Stop = true;
                                continue;
                            }
                        }
                        bAllRetry = false;
                    }
                    if (bAllRetry)
                    {
                        // A failed mid-run search marks every target Error and aborts axes that
                        // accept an abort. The run then ends with ERROR.
                        if (SearchGain() != true)
                        {
                            _axisInformation.AsEnumerable<MultiTuningAxisSetting>().ForEach(e =>
                            {
                                if (e.IsTarget)
                                {
                                    e.TuningStatus = MultiTuningCommon.MultiTuningStatus.Error;
                                }
                            });
                            AbortAllAxis(false) ;
                            SetProgressStatus(TuningCommon.ADVTUNE_EXEC.ERROR);
                            break;
                        }

                        // フラグクリア
                        m_StatusMgr.AsEnumerable<KeyValuePair<uint, ExecStatus>>().ForEach(e =>
                        {
                            e.Value.Clear();
                        });

                        // After a successful search every status is cleared so the polling tasks
                        // start fresh rounds. Stop is also set to false, matching what Clear
                        // already did.
                        foreach (KeyValuePair<uint, ExecStatus> stat in m_StatusMgr)
                        {
                            stat.Value.Stop = false;
                        }
                    }
                }
            }

            // リンク調整ではゲイン探索はしない
            if (_observableModel.ProgressStatus == (int)TuningCommon.ADVTUNE_EXEC.END && _observableModel.Mode != MultiTuningMode.Pattern3)
            {
                // Pattern3 is excluded because its results were already created one axis at a time
                // in the loop above. Here success moves every target to AllComplete, and failure
                // marks every target Error and ends with ERROR.
                if (SearchGain())
                {
                    _axisInformation.AsEnumerable<MultiTuningAxisSetting>().ForEach(e =>
                    {
                        if (e.IsTarget)
                        {
                            e.TuningStatus = MultiTuningCommon.MultiTuningStatus.AllComplete;
                        }
                    });
                    // CreateTuningResult runs synchronously on the dispatcher, so all results are
                    // created before the manager returns to AjstOrderCommStart.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        CreateTuningResult();
                    }));
                }
                else
                {
                    _axisInformation.AsEnumerable<MultiTuningAxisSetting>().ForEach(e =>
                    {
                        if (e.IsTarget)
                        {
                            e.TuningStatus = MultiTuningCommon.MultiTuningStatus.Error;
                        }
                    });
                    AbortAllAxis(false);
                    SetProgressStatus(TuningCommon.ADVTUNE_EXEC.ERROR);
                }
            }
        }

        /// <summary>
        /// Run command
        /// </summary>
        private void RunOrderComm(uint uiAxisCompID, bool isDirectiveInput, ref ExecStatus Status, CancellationToken token)
        {
            // デジタル指令選択時にデジタル指令に選択されていない軸はチェックしない
            if (_observableModel.Mode == MultiTuningMode.Pattern1 && !isDirectiveInput)
                return;

            // AATExStart
            bool bAatexExecute = true;
            // Polls one axis's AATEX tuning until it ends. In Pattern1 only the directive-input
            // axis polls; the others return at once, because the manager copies the directive
            // axis's status to them. The start command is issued on the UI dispatcher. If it
            // fails, the axis is aborted and its status set to STOPPING so the manager marks it
            // Error.
            Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    uint uiServoMonitor = 0;
                    bAatexExecute = _dataModel.AATExExecute(uiAxisCompID, ref uiServoMonitor);
                }));

            // STOPPING is outside the received, executing and executed set, so the manager flags
            // this axis Error on its next pass. GetExecErrorMessage then gives it the stop
            // message.
            if (!bAatexExecute)
            {
                _dataModel.AATExAbort(uiAxisCompID);
                Status.Status.execute_status = (uint)MonitorStatusInfo.EXECUTE_STATUS.STOPPING;
                return;
            }

            while (true)
            {
                // Polls every 100 ms, the same period as the manager, and leaves only on
                // cancellation, a failed status read, or an end status.
                System.Threading.Thread.Sleep(100);

                if (token.IsCancellationRequested)
                {
                    break;
                }

                // Stop is set by the manager while Pattern1 gain search runs. Polling pauses, and
                // IsGetStatus is cleared so the next read counts as a first read again.
                if (Status.Stop)
                {
                    Status.IsGetStatus = false;
                    continue;
                }

                // ステータス取得
                if (!_dataModel.AATExExecuteCompleteIF(uiAxisCompID, ref Status.Status, ref Status.NotchStatNow))
                {
                    // A failed status read aborts the axis and leaves its last status in place,
                    // for the manager to judge on its next pass.
                    _dataModel.AATExAbort(uiAxisCompID);
                    return;
                }
                Status.IsGetStatus = true;

                // Bits 8–15 hold the positioning state and the low byte holds the process state.
                // Example: data 0x0260 gives cmdType 0x0200 (COIN_WAIT) and execSta 0x60 = 96
                // (VIBRATION_PROC), so polling goes on.
                uint cmdType = Status.Status.data & 0xFF00;
                uint execSta = Status.Status.data & 0xFF;

                // 位置決め状態による終了
                bool isExecEnd = false;
                // Only positioning OK, wait and over-time keep the loop alive. COIN_ERROR and any
                // other upper-byte value end polling.
                switch (cmdType)
                {
                    case (uint)PROC_STATUS.COIN_OK:                     // 位置決め完了
                    case (uint)PROC_STATUS.COIN_WAIT:                   // 位置決め完了待ち
                    case (uint)PROC_STATUS.COIN_WAR:                    // 位置決め完了時間オーバ
                        isExecEnd = false;
                        break;
                    default:                                            // 位置決め完了エラー等は終了
                        isExecEnd = true;
                        break;
                }

                // プロセス状態による終了
                bool isSttEnd = false;
                // The listed in-progress values keep polling. Anything else, such as COMPLETE = 1,
                // the failure codes 17, 33 and 49, or PAUSE = 34, ends the loop.
                switch (execSta)
                {
                    case (uint)PROC_STATUS.INIT_PAUSE:
                    case (uint)PROC_STATUS.WAITTING:
                    case (uint)PROC_STATUS.ESTIMATION_PROC:
                    case (uint)PROC_STATUS.ESTIMATION_COMP:
                    case (uint)PROC_STATUS.VIBRATION_PROC:
                    case (uint)PROC_STATUS.GAINSEARCH_PROC:
                    case (uint)PROC_STATUS.VIBSTOP_PROC:
                        // 調整中は継続
                        isSttEnd = false;
                        break;
                    default:
                        // 完了・調整失敗もしくは中断の場合は終了
                        isSttEnd = true;
                        break;
                }

                // 終了判定
                if (isExecEnd || isSttEnd)
                {
                    // The loop only ends polling; it never changes the status itself, so the
                    // manager's next pass turns the final status word into the axis result.
                    break;
                }
            }
        }

        /// <summary>
        /// 軸状態表示更新
        /// </summary>
        private void UpdateAxisStatus(ref MultiTuningAxisSetting AxisInfo, EvlavanServoMONITOR_STATUS Status)
        {
            // 実行状態表示
            var cmdType = Status.data & 0xFF00;
            // Turns one status word into the axis TuningStatus, and sets a tooltip for failures.
            // The process byte is applied first. A bad positioning byte then overrides it with
            // ErrCOIN. Example: data 0x0101 first sets Complete (execSta 1), then ErrCOIN because
            // cmdType is 0x0100.
            var execSta = Status.data & 0xFF;
            switch (execSta)
            {
                case (uint)PROC_STATUS.INIT_PAUSE:
                    AxisInfo.TuningStatus = MultiTuningCommon.MultiTuningStatus.Initialize;
                    break;
                case (uint)PROC_STATUS.COMPLETE:
                    AxisInfo.TuningStatus = MultiTuningCommon.MultiTuningStatus.Complete;
                    break;
                case (uint)PROC_STATUS.WAITTING:
                    AxisInfo.TuningStatus = MultiTuningCommon.MultiTuningStatus.Waitting;
                    break;
                case (uint)PROC_STATUS.VIBRATION_PROC:
                    AxisInfo.TuningStatus = MultiTuningCommon.MultiTuningStatus.Vibration;
                    break;
                case (uint)PROC_STATUS.GAINSEARCH_PROC:
                    AxisInfo.TuningStatus = MultiTuningCommon.MultiTuningStatus.SearchGain;
                    break;
                case (uint)PROC_STATUS.ESTIMATION_PROC:
                case (uint)PROC_STATUS.ESTIMATION_COMP:
                    AxisInfo.TuningStatus = MultiTuningCommon.MultiTuningStatus.Estimation;
                    break;
                // VIBSTOP_PROC keeps the status the axis already has, so the grid shows the
                // previous phase while vibration-suppression control is being stopped.
                case (uint)PROC_STATUS.VIBSTOP_PROC:
                    // 切替なし（維持）
                    break;
                // Each failure code also stores a readable reason in the running data;
                // GridMouseMoveEvent shows it as the status-cell tooltip.
                case (uint)PROC_STATUS.TUNING_FAILE:
                    AxisInfo.TuningStatus = MultiTuningCommon.MultiTuningStatus.ErrGain;
                    _runningData[AxisInfo.AxisID].ToolTipError = GetStatusErrorMessage(Status);
                    break;
                case (uint)PROC_STATUS.MOTION_NG:
                    AxisInfo.TuningStatus = MultiTuningCommon.MultiTuningStatus.ErrMotion;
                    _runningData[AxisInfo.AxisID].ToolTipError = GetStatusErrorMessage(Status);
                    break;
                case (uint)PROC_STATUS.ESTIMATION_NG:
                    AxisInfo.TuningStatus = MultiTuningCommon.MultiTuningStatus.ErrEstimation;
                    _runningData[AxisInfo.AxisID].ToolTipError = GetStatusErrorMessage(Status);
                    break;
                // A PAUSE status is shown as ErrConnect, and its tooltip comes from
                // GetStatusErrorMessage.
                case (uint)PROC_STATUS.PAUSE:
                    AxisInfo.TuningStatus = MultiTuningCommon.MultiTuningStatus.ErrConnect;
                    _runningData[AxisInfo.AxisID].ToolTipError = GetStatusErrorMessage(Status);
                    break;
                // Unknown process values become a generic Error without a tooltip.
                default:
                    AxisInfo.TuningStatus = MultiTuningCommon.MultiTuningStatus.Error;
                    break;
            }
            // COIN表示
            switch (cmdType)
            {
                // These positioning states leave the status set above unchanged.
                case (uint)PROC_STATUS.COIN_OK:             // 0x00000000:位置決め完了
                case (uint)PROC_STATUS.COIN_WAIT:           // 0x00000200:位置決め完了待ち
                case (uint)PROC_STATUS.COIN_WAR:            // 0x00000300:位置決め完了時間オーバ
                    // 切替なし（維持）
                    break;
                // COIN_ERROR and any unlisted upper-byte value replace the process-based status,
                // including Complete, so a positioning failure wins over a successful tuning step.
                case (uint)PROC_STATUS.COIN_ERROR:          // 0x00000100:位置決め完了エラー
                default:
                    // 位置決めエラー
                    AxisInfo.TuningStatus = MultiTuningCommon.MultiTuningStatus.ErrCOIN;
                    _runningData[AxisInfo.AxisID].ToolTipError = GetStatusErrorMessage(Status);
                    break;
            }
        }

        /// <summary>
        /// 振動検出チェック
        /// </summary>
        private void UpdateVibrationDetectionStatus(ref MultiTuningAxisSetting AxisInfo)
        {
            // Compares the three detection slots last seen with the newest ones. Any slot that
            // changed turns its feature flag on in the running data. Flags are only set here,
            // never cleared, so one change during a run is enough. Example: NotchStatOld [0,0,0]
            // and Now [1,0,0] set IsNotchOn.
            var axisData = m_StatusMgr[AxisInfo.AxisID];
            for (int i = (int)VIB_TYPE.NOTCH; i <= (int)VIB_TYPE.CTRL; i++)
            {
                // 振動検出チェック
                if (axisData.NotchStatOld[i] != axisData.NotchStatNow[i])
                {
                    // Slot 0 is the notch filter, slot 1 A-type damping and slot 2
                    // vibration-suppression control.
                    switch (i)
                    {
                        case (int)VIB_TYPE.NOTCH:
                            _runningData[AxisInfo.AxisID].IsNotchOn = true;
                            break;
                        case (int)VIB_TYPE.ATYPE:
                            _runningData[AxisInfo.AxisID].IsTypeADampingOn = true;
                            break;
                        case (int)VIB_TYPE.CTRL:
                            _runningData[AxisInfo.AxisID].IsVibSuppressionOn = true;
                            break;
                    }
                }
            }
            // When nothing changed the stored snapshot is kept. Otherwise the newest values are
            // copied into Old, so the same change is not detected twice.
            if (axisData.NotchStatOld[(int)VIB_TYPE.NOTCH] == axisData.NotchStatNow[(int)VIB_TYPE.NOTCH] &&
                axisData.NotchStatOld[(int)VIB_TYPE.ATYPE] == axisData.NotchStatNow[(int)VIB_TYPE.ATYPE] &&
                axisData.NotchStatOld[(int)VIB_TYPE.CTRL] == axisData.NotchStatNow[(int)VIB_TYPE.CTRL])
            {
                return;
            }
            // 状態上書き
            axisData.NotchStatOld[(int)VIB_TYPE.NOTCH] = axisData.NotchStatNow[(int)VIB_TYPE.NOTCH];
            axisData.NotchStatOld[(int)VIB_TYPE.ATYPE] = axisData.NotchStatNow[(int)VIB_TYPE.ATYPE];
            axisData.NotchStatOld[(int)VIB_TYPE.CTRL] = axisData.NotchStatNow[(int)VIB_TYPE.CTRL];
        }

        /// <summary>
        /// サーボ調整実行中のエラー表示
        /// </summary>
        private string GetExecErrorMessage(uint uiAxisID, EvlavanServoMONITOR_STATUS Status)
        {
            // Builds the tooltip text for a failed command. STOPPING gives the stop message and
            // status 34 the operation-mode message. Any other status is passed to the error
            // service and an empty string is returned, so that axis gets no tooltip.
            System.Text.StringBuilder strStatus = new StringBuilder();

            if (Status.execute_status == (uint)MonitorStatusInfo.EXECUTE_STATUS.STOPPING)
            {
                strStatus.Append(m_resourceService.GetResourceString(_resxName, "MSG_EXEC_STOP"));
            }
            else if (Status.execute_status == 34)
            {
                strStatus.Append(m_resourceService.GetResourceString(_resxName, "MSG_AATEX_OPMODEERROR"));
            }
            else
            {
                // The raw execute status is cast to the error service's status enum, so that
                // service decides how the failure is shown.
                m_errorService.SetCommStatusError(uiAxisID, (ExcutiveStatus)Status.execute_status);
            }
            return strStatus.ToString();
        }

        /// <summary>
        /// サーボ調整完了時のエラー表示
        /// </summary>
        private string GetStatusErrorMessage(EvlavanServoMONITOR_STATUS Status)
        {
            // Builds the tooltip for a failed tuning step. A bad positioning byte gives a
            // tuning-NG header plus a positioning message. Only when positioning is fine does it
            // add a message chosen by the status value.
            System.Text.StringBuilder strStatus = new StringBuilder();
            UInt64 cmdType = Status.data & 0xFF00;
            bool bCoinErr = false;
            // COIN_ERROR gets the output-error text; any other unlisted upper-byte value gets the
            // status-error text.
            switch (cmdType)
            {
                case (uint)PROC_STATUS.COIN_OK:             // 0x00000000
                case (uint)PROC_STATUS.COIN_WAIT:           // 0x00000200
                case (uint)PROC_STATUS.COIN_WAR:            // 0x00000300
                    break;
                case (uint)PROC_STATUS.COIN_ERROR:          // 0x00000100
                    strStatus.Append(m_resourceService.GetResourceString(_resxName, "MSG_AATEX_TUNE_NG"));
                    strStatus.Append(m_resourceService.GetResourceString(_resxName, "MSG_AATEX_COIN_OUTPUT_ERROR"));
                    bCoinErr = true;
                    break;
                default:
                    strStatus.Append(m_resourceService.GetResourceString(_resxName, "MSG_AATEX_TUNE_NG"));
                    strStatus.Append(m_resourceService.GetResourceString(_resxName, "MSG_AATEX_COIN_STS_ERROR"));
                    bCoinErr = true;
                    break;
            }
            if (bCoinErr == false)
            {
                // This switch compares the whole data word, not only the low byte. With a zero
                // positioning byte the two are equal, so data 0x0011 (17) matches TUNING_FAILE.
                // Data 0x0211 is only reached with COIN_WAIT and matches no case.
                switch (Status.data)
                {
                    case (uint)PROC_STATUS.TUNING_FAILE:
                        strStatus.Append(m_resourceService.GetResourceString(_resxName, "MSG_AATEX_TUNE_NG"));
                        strStatus.Append(m_resourceService.GetResourceString(_resxName, "MSG_AATEX_TUNE_NG2"));
                        break;
                    case (uint)PROC_STATUS.MOTION_NG:
                    case (uint)PROC_STATUS.ESTIMATION_NG:
                        strStatus.Append(m_resourceService.GetResourceString(_resxName, "MSG_AATEX_EXEC_NG1"));
                        strStatus.Append(m_resourceService.GetResourceString(_resxName, "MSG_AATEX_EXEC_NG3"));
                        strStatus.Append(m_resourceService.GetResourceString(_resxName, "MSG_AATEX_RETRY"));
                        break;
                    case (uint)PROC_STATUS.PAUSE:
                        strStatus.Append(m_resourceService.GetResourceString(_resxName, "MSG_AATEX_STOP2"));
                        break;
                    default:
                        break;
                }
            }
            return strStatus.ToString();
        }

        /// <summary>
        /// ゲイン探索
        /// </summary>
        private bool SearchGain()
        {
            // Picks the gain-search routine for the current pattern. Pattern3 has no shared search
            // and returns true without touching the device.
            bool ret = true;

            if (_observableModel.Mode == MultiTuningMode.Pattern1)
            {
                ret = SearchGainPattern1();
            }
            else if (_observableModel.Mode == MultiTuningMode.Pattern2)
            {
                ret = SearchGainPattern2();
            }

            return ret;
        }

        /// <summary>
        /// ゲイン探索(デジタル指令全自動調整パターン 1 マスターゲイン設定前の値はスレーブゲインに設定する)
        /// </summary>
        private bool SearchGainPattern1()
        {
            // Copies the directive-input (master) axis's Pattern1 parameter values to the first
            // non-directive target axis. When the adjustment level is 2 or 3 and the master
            // reports status 7, both axes may also get a model-following value of 1. It returns
            // false on the first failed read or write.
            bool result = true;

            uint ic_Uic = 0;
            List<uint> PrmList = new List<uint>();
            uint masterGain = 0;
            MultiTuningAxisSetting masterAxis = null;

            // デジタル指令入力を得る
            masterAxis = _axisInformation.AsEnumerable<MultiTuningAxisSetting>().FirstOrDefault(e => e.IsDirectiveInput);

            //親軸を取得し、GSを戻すためのパラメータ取得
            List<uint> PrmIDList = new List<uint>();
            // IDs that do not resolve on the device are left out of this list, so its length and
            // positions depend on the axis.
            PrmIDList = GetPattern1ParamIDList(masterAxis.AxisID);

            if (!ReadServoValue(masterAxis.AxisID, PrmIDList, ref PrmList))
            {
                return false;
            }

            // masterGain is the fourth value read. When every ID resolved, that is the entry for
            // _66_SPEED_FEED_FORWARD, because GetPattern1ParamIDList keeps its own order.
            masterGain = PrmList[3];

            // The array is sized from the ID list but filled from the values read, so the two
            // counts must match for every slot to hold an object.
            EvlavanServoPRMVALUEINFO[] prmVal = new EvlavanServoPRMVALUEINFO[PrmIDList.Count];
            for (int i = 0; i < PrmList.Count; i++)
            {
                prmVal[i] = new EvlavanServoPRMVALUEINFO();
                prmVal[i].lValue = PrmList[i];
            }

            // Only the first non-directive target gets the values; Pattern1 is written here for a
            // two-axis master and follower.
            var axis = _axisInformation.AsEnumerable<MultiTuningAxisSetting>().FirstOrDefault(e => !e.IsDirectiveInput && e.IsTarget);

            // The last argument is TRUE here, while WriteNonVolatilePattern1 passes FALSE for the
            // same write; the write command behaves differently with each value.
            result = _dataModel.WriteServoValue(axis.AxisID, prmVal, (ushort)PrmIDList.Count, PrmIDList.ToArray(), (ushort)SigmaFuncExecuteID.AATEX, (ushort)SigmaBoolean.TRUE);

            if (!result)
            {
                return result;
            }

            // The level is read from the follower's AATEX condition, not the master's.
            if (_axisSettingDatas[axis.AxisID].IC.m_conditionAatex.level == 2 || _axisSettingDatas[axis.AxisID].IC.m_conditionAatex.level == 3)
            {
                //モデル追従が有効になる場合、1軸目(デジタル指令入力)がG#602と同じ場合は、モデル追従ゲインを両軸1にする。
                result = _dataModel.GetMultiTuningStatus(masterAxis.AxisID, ref ic_Uic);

                if (!result)
                {
                    return false;
                }

                // When the master's status is 7, its _602_POSITION_GAIN parameter is read and
                // compared with masterGain.
                if (ic_Uic == 7)
                {
                    PrmIDList = new List<uint>();
                    PrmList = new List<uint>();

                    uint paramID = 0;
                    // The fixed parameter number is first turned into this device's parameter ID;
                    // a return value other than 1 means it did not resolve.
                    var iFuncRes = m_functionServo.YeGetUParaIDforFixedIDIF(masterAxis.AxisID, (uint)SigmaParameterNumber._602_POSITION_GAIN, ref paramID);

                    if (iFuncRes != 1)
                    {
                        return false;
                    }

                    PrmIDList.Add(paramID);
                    if (!ReadServoValue(masterAxis.AxisID, PrmIDList, ref PrmList))
                    {
                        return false;
                    }

                    // Only when both values match are the model-following values set to 1 on
                    // master and follower. If the first set fails, the follower is not changed.
                    if (masterGain == PrmList[0])
                    {
                        result = _observableModel.ModelFunc.SetModelFollowPrmValue(masterAxis.AxisID, 1);
                        if (!result) { return result; }
                        result = _observableModel.ModelFunc.SetModelFollowPrmValue(axis.AxisID, 1);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// ゲイン探索(単独軸 リンク 指令システム パターン2)
        /// </summary>
        private bool SearchGainPattern2()
        {
            // Makes all target axes share one gain set. It reads the Pattern2 parameters from each
            // target and combines them as minimum, maximum, minimum, maximum and, when enabled,
            // minimum by position. The combined values are then written to every target. Example:
            // A [100,50,40,20,30] and B [80,60,45,10,35] give [80,60,40,20,30].
            bool result = true;

            List<uint> valueList = new List<uint>();
            // Minimums start at uint.MaxValue and maximums at 0, so the first axis read sets each
            // value.
            uint minLoopGain = uint.MaxValue;
            uint maxSpeedLoopIntegralTimeConstant = 0;
            uint minPositionLoopGain = uint.MaxValue;
            uint maxFirstStageFirstTorqueReferenceFilterTimeConstant = 0;
            uint minFFGain = uint.MaxValue;
            bool isCopyFFGain = false;

            // The level of the first target alone decides whether the fifth value is copied to all
            // axes.
            var target = _axisInformation.FirstOrDefault(e => e.IsTarget);

            // Directive runs read the level from the AATEX condition and others from the ADV_TUNE2
            // condition; levels 2 and 3 add the fifth parameter.
            if (_observableModel.Directive == DirectiveMode.Directive)
            {
                if (_axisSettingDatas[target.AxisID].IC.m_conditionAatex.level == 2 || _axisSettingDatas[target.AxisID].IC.m_conditionAatex.level == 3)
                {
                    isCopyFFGain = true;
                }
            }
            else
            {
                if(_axisSettingDatas[target.AxisID].IC.m_condition.level == 2 || _axisSettingDatas[target.AxisID].IC.m_condition.level == 3)
                {
                    isCopyFFGain = true;
                }
            }

            // The list is rebuilt for each axis, because parameter IDs are resolved per device.
            _axisInformation.AsEnumerable<MultiTuningAxisSetting>().ForEach(setting =>
            {
                if (!setting.IsTarget)
                {
                    return;
                }

                List<uint> PrmIDList = new List<uint>();

                PrmIDList = GetPattern2ParamIDList(setting.AxisID, isCopyFFGain);

                valueList = new List<uint>();
                // A failed read only skips this axis here, because return leaves the lambda;
                // result turns false and the method stops before any write.
                if (!ReadServoValue(setting.AxisID, PrmIDList, ref valueList))
                {
                    result = false;
                    return;
                }

                // The values are indexed by list position, so an ID that failed to resolve shifts
                // later values into the wrong slot.
                if (valueList[0] < minLoopGain) { minLoopGain = valueList[0]; }
                if (valueList[1] > maxSpeedLoopIntegralTimeConstant) { maxSpeedLoopIntegralTimeConstant = valueList[1]; }
                if (valueList[2] < minPositionLoopGain) { minPositionLoopGain = valueList[2]; }
                if (valueList[3] > maxFirstStageFirstTorqueReferenceFilterTimeConstant) { maxFirstStageFirstTorqueReferenceFilterTimeConstant = valueList[3]; }
                if (isCopyFFGain)
                {
                    if (valueList[4] < minFFGain) { minFFGain = valueList[4]; }
                }
            });

            if(!result)
            {
                return false;
            }

            // Four values are written, or five when the fifth parameter is copied, matching the
            // length of the ID list built for each axis.
            int length = 4;
            if(isCopyFFGain)
            {
                length = 5;
            }

            EvlavanServoPRMVALUEINFO[] prmVal = new EvlavanServoPRMVALUEINFO[length];

            prmVal[0] = new EvlavanServoPRMVALUEINFO();
            prmVal[0].lValue = minLoopGain;

            prmVal[1] = new EvlavanServoPRMVALUEINFO();
            prmVal[1].lValue = maxSpeedLoopIntegralTimeConstant;

            prmVal[2] = new EvlavanServoPRMVALUEINFO();
            prmVal[2].lValue = minPositionLoopGain;

            prmVal[3] = new EvlavanServoPRMVALUEINFO();
            prmVal[3].lValue = maxFirstStageFirstTorqueReferenceFilterTimeConstant;

            if (isCopyFFGain)
            {
                prmVal[4] = new EvlavanServoPRMVALUEINFO();
                prmVal[4].lValue = minFFGain;
            }

            // The same combined array goes to every target; each write uses that axis's own
            // resolved IDs and the function ID for the input mode.
            _axisInformation.AsEnumerable<MultiTuningAxisSetting>().ForEach(setting =>
            {
                if(!setting.IsTarget)
                {
                    return;
                }

                List<uint> PrmIDList = new List<uint>();

                PrmIDList = GetPattern2ParamIDList(setting.AxisID, isCopyFFGain);

                ushort funcId = 0;
                if(_observableModel.Directive == DirectiveMode.Directive)
                {
                    funcId = (ushort)SigmaFuncExecuteID.AATEX;
                }
                else
                {
                    funcId = (ushort)SigmaFuncExecuteID.ADV_TUNE2;
                }

                // A failed write on any target axis makes the return value false.
                if (!_dataModel.WriteServoValue(setting.AxisID, prmVal, (ushort)PrmIDList.Count, PrmIDList.ToArray(), funcId, (ushort)SigmaBoolean.TRUE))
                {
                    result = false;
                }
            });

            return result;
        }

        #endregion
        #region 調整結果画面

        /// <summary>
        /// 軸ごとの調整結果を初期化
        /// </summary>
        /// <param name="uiAxisID">軸ID</param>
        private void InitializeResultData(uint uiAxisID)
        {
            // Builds the placeholder result record for one axis: condition texts from the
            // settings, "----" for every measured value, and a parameter table with the current
            // values. Any missing settings object returns early and keeps the previous record. The
            // running-data entry must already exist, because the record is stored into it at the
            // end.
            var target = _axisInformation.AsEnumerable<MultiTuningAxisSetting>().
                FirstOrDefault(e => e.AxisID == uiAxisID);

            if (target == null)
            {
                return;
            }

            if (_axisSettingDatas[uiAxisID].IC.m_SvSettingCondition == null) return;
            if (_axisSettingDatas[uiAxisID].IC.m_SvSettingCondition.Condition == null) return;
            if (_axisSettingDatas[uiAxisID].IC == null) return;
            if (_axisSettingDatas[uiAxisID].IC.m_SvPacPrmList == null) return;

            // Measured values start as "----" or zero texts, so the panel shows empty values until
            // CreateAjstResult fills in what the device reports.
            var tempResultTuning = new MultiTuningAxisResult();

            tempResultTuning.AxisName = target.AxisName;
            tempResultTuning.Mode = _axisSettingDatas[uiAxisID].IC.m_SvSettingCondition.Condition.cGainLevel;         //モード
            tempResultTuning.Mechanism = _axisSettingDatas[uiAxisID].IC.m_SvSettingCondition.Condition.cFilterType;   //機構剛性
            tempResultTuning.MoveDescript = _axisSettingDatas[uiAxisID].IC.m_SvSettingCondition.Move.cDistData;       //移動量記述
            tempResultTuning.RotationCount = _axisSettingDatas[uiAxisID].IC.m_SvSettingCondition.Move.cDistRota;      //回転数指定

            tempResultTuning.MoveDescriptUnit = _axisSettingDatas[uiAxisID].IC.m_SvSettingCondition.Move.cDistDataUnit;   //移動量記述単位
            tempResultTuning.RotationCountUnit = _axisSettingDatas[uiAxisID].IC.m_SvSettingCondition.Move.cDistRotaUnit;  //回転数指定単位
            tempResultTuning.SettingTime = "0.0";                                                                          //整定時間初期値
            tempResultTuning.OverShoot = "0";                                                                              //整定時間超過量初期値

            //制御指令入力タブ
            tempResultTuning.FeedBackLevelLimit = "----";               //フィードバック指令レベル
            tempResultTuning.FeedBackLevelLimitUnit = "";               //フィードバック指令レベル単位
            tempResultTuning.FeedBackLevelCurrent = "----";             //フィードバック指令レベル(現在)
            tempResultTuning.FeedBackLevelCurrentUnit = "";             //フィードバック指令レベル単位(現在)
            tempResultTuning.FeedBackLevelCurrentPercent = "(0%)";      //制限％
            tempResultTuning.FeedForwardLevel = "----";                 //フィードフォワード指令レベル
            tempResultTuning.FeedForwardLevelUnit = "";                 //フィードフォワード指令レベル単位

            //振動抑制タブノッチフィルタ
            tempResultTuning.NotchFilter1 = "----";                     //ノッチフィルタ周波数１
            tempResultTuning.NotchFilterUnit1 = "";                     //ノッチフィルタ周波数１単位
            tempResultTuning.NotchFilter2 = "----";                     //ノッチフィルタ周波数２
            tempResultTuning.NotchFilterUnit2 = "";                     //ノッチフィルタ周波数２単位

            //振動抑制タブA型制振制御
            tempResultTuning.ATypeVibeControl = "----";                 //A型 制振制御
            tempResultTuning.ATypeVibeControlUnit = "";                 //A型 制振制御単位

            //振動抑制タブ　制振機能
            tempResultTuning.VibeSuppressionFuncA = "----";             //制振制御１
            tempResultTuning.VibeSuppressionFuncUnitA = "";             //制振制御１単位
            tempResultTuning.VibeSuppressionFuncB = "----";             //制振制御２
            tempResultTuning.VibeSuppressionFuncUnitB = "";             //制振制御２単位

            //調整結果　変更パラメータ
            List<ItemGridEditPrm> resultItemDataGrid = new List<ItemGridEditPrm>();
            ItemGridEditPrm editPrmItem = null;

            List<uint> PrmIDList = new List<uint>();
            // Pattern1 and Pattern2 restrict the table to their own parameter IDs. Pattern2 always
            // includes the fifth parameter here, whatever the level. Pattern3 shows every
            // parameter that has a unit.
            if (_observableModel.Mode == MultiTuningMode.Pattern1)
            {
                PrmIDList = GetPattern1ParamIDList(uiAxisID);
            }
            else if (_observableModel.Mode == MultiTuningMode.Pattern2)
            {
                PrmIDList = GetPattern2ParamIDList(uiAxisID, true);
            }

            // The axis's full parameter list drives the table; entries are matched to the
            // pattern's IDs by device ID.
            ItemSvPackPrm[] tmpPrmList = _axisSettingDatas[target.AxisID].IC.m_SvPacPrmList;
            foreach (var item in tmpPrmList)
            {
                // Parameters with an empty unit string are never shown, in any pattern.
                if (item.unit == string.Empty)
                {
                    continue;
                }

                //以下、調整結果のパラメータ一覧に表示されるパラメータのフィルタリング
                switch (_observableModel.Mode)
                {
                    // A parameter not in the pattern's ID list is skipped, so only parameters that
                    // this pattern changes appear.
                    case MultiTuningMode.Pattern1:
                        if (!PrmIDList.Exists(e => item.id == e))
                        {
                            continue;
                        }
                        break;

                    case MultiTuningMode.Pattern2:
                        if (!PrmIDList.Exists(e => item.id == e))
                        {
                            continue;
                        }
                        break;
                    default:
                        break;
                }

                //PrmNo、パラメータ名表示、単位表示
                editPrmItem = new ItemGridEditPrm();
                editPrmItem.PrmNo = item.number;        //PrmNo
                editPrmItem.PrmNm = item.name;        //パラメータ名表示
                editPrmItem.PrmVal = item.old_data.ToString();      //パラメータの初期値
                // When the initial-setting flag is set, the shown "before" value is init_data
                // rather than old_data, except for the inertia parameter. The table then compares
                // against the values the restore would bring back.
                if (_axisSettingDatas[target.AxisID].IC.m_AutoAjustInitSetting && item.id != _axisSettingDatas[target.AxisID].IC.m_inertiaId)
                {
                    editPrmItem.PrmVal = item.init_data.ToString();      //「最初に戻す」操作してたらパラメータの最初の値
                }
                editPrmItem.PrmUnit = item.unit;      //単位表示
                editPrmItem.PrmValChange = string.Empty;    //変更後（新規設定）
                // The "after" column starts empty and unflagged; SetChangePrmData fills it once
                // the tuning finishes.
                editPrmItem.PrmChangeFlg = false;           //変更判定Flag
                resultItemDataGrid.Add(editPrmItem);
            }
            tempResultTuning.ChangedParameters = resultItemDataGrid;
            // Replacing the record throws away values from a previous run for this axis.
            _runningData[uiAxisID].ResultTuning = tempResultTuning;
        }

        /// <summary>
        /// 調整完了軸の調整結果を作成する
        /// </summary>
        private void CreateTuningResult()
        {
            // Creates results for AllComplete targets that do not have one yet. It runs on the
            // dispatcher after a successful gain search, and skipping existing results lets it be
            // called more than once.
            _axisInformation.AsEnumerable<MultiTuningAxisSetting>().ForEach(e =>
            {
                if (!e.IsTarget)
                {
                    return;
                }

                if (e.TuningStatus == MultiTuningCommon.MultiTuningStatus.AllComplete)
                {
                    // Axes whose result was already created, for example by the Pattern3 per-axis
                    // path, are left as they are.
                    if (e.IsCreatedResult)
                    {
                        return;
                    }
                    CreateAjstResult(e.AxisID);
                    OnPropertyChanged(() => EnabledAllWrite);
                }
            });
        }

        /// <summary>
        /// 調整結果の項目を作成する
        /// </summary>
        private bool CreateAjstResult(uint uiAxisCompID)
        {
            bool ret = false;
            // Fills the axis's result record in a fixed order. Parameter values come first,
            // because SetChangePrmData compares against the new_data that GetChangePrmData just
            // stored. The first failing step leaves IsCreatedResult false. Setting it true raises
            // the change that shows the result if the axis is on display.
            var tmpInfo = _axisInformation.AsEnumerable<MultiTuningAxisSetting>().FirstOrDefault(e => e.AxisID == uiAxisCompID);
            if (tmpInfo == null)
            {
                return ret;
            }

            System.Windows.Forms.Cursor cur = null;
            try
            {
                // The wait cursor is restored in finally, so early returns after a failed step
                // also restore it.
                cur = System.Windows.Forms.Cursor.Current;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                // 変更後のパラメータを取得
                if (!GetChangePrmData(uiAxisCompID))                // 変更前のパラメータ
                    return ret;
                if (!SetChangePrmData(uiAxisCompID))                // 変更後のパラメータを読込
                    return ret;

                // 整定時間Max(指令開始からの時間)
                if (!SetCoinTime(uiAxisCompID))
                    return ret;

                // 最大オーバーシュート量
                if (!SetOverShoot(uiAxisCompID))
                    return ret;

                // Feed Back &FeedForward level
                if (!GetFFFBPrmData(uiAxisCompID))
                    return ret;

                // 振動検出
                if (!SetVibrationDetection(uiAxisCompID))
                    return ret;

                // Success is marked only after every step passed, so write buttons never act on a
                // half-built result.
                tmpInfo.IsCreatedResult = true;
                ret = true;
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = cur;
            }
            return ret;
        }

        /// <summary>
        /// ビューモデルのデータを設定結果タブへ設定する
        /// </summary>
        private void OnShowTuningResult()
        {
            // Shows the first axis with ShowResult set, target or not. Nothing happens when none
            // is selected or its record is missing.
            var tmpInfo = _axisInformation.AsEnumerable<MultiTuningAxisSetting>().
                FirstOrDefault(elm => elm.ShowResult);
            if (tmpInfo == null)
            {
                return;
            }
            if (_runningData[tmpInfo.AxisID].ResultTuning == null)
            {
                return;
            }

            var data = _runningData[tmpInfo.AxisID].ResultTuning;


            // The axis name is shown only once a record exists, so an empty panel is not
            // captioned.
            AxisNameVisibility = true;
            AxisNameText = data.AxisName;                               // 軸名称
            ModeText = data.Mode;                                       // モード
            MechanismText = data.Mechanism;                             // 機構剛性
            MoveDescript = data.MoveDescript;                           // 移動量記述
            RotationCount = data.RotationCount;                         // 回転数指定
            MoveDescriptUnit = data.MoveDescriptUnit;                   // 移動量記述 単位
            RotationCountUnit = data.RotationCountUnit;                 // 回転数指定 単位
            SettingTime = data.SettingTime;                             // 整定時間最大値
            OverShoot = data.OverShoot;                                 // 整定時間超過量最大値

            FeedBackLevelLimit = data.FeedBackLevelLimit;               // フィードバック指令レベル
            FeedBackLevelLimitUnit = data.FeedBackLevelLimitUnit;       // フィードバック指令レベル 単位
            FeedBackLevelCurrent = data.FeedBackLevelCurrent;           // フィードバック指令レベル(現在)
            FeedBackLevelCurrentUnit = data.FeedBackLevelCurrentUnit;   // フィードバック指令レベル(現在) 単位
            FeedBackLevelCurrentPercent = data.FeedBackLevelCurrentPercent; // 制限％
            FeedForwardLevel = data.FeedForwardLevel;                   // フィードフォワード指令レベル
            FeedForwardLevelUnit = data.FeedForwardLevelUnit;           // フィードフォワード指令レベル 単位

            NotchFilter1 = data.NotchFilter1;                           // ノッチフィルタ周波数1
            NotchFilterUnit1 = data.NotchFilterUnit1;                   // ノッチフィルタ周波数1 単位
            NotchFilter2 = data.NotchFilter2;                           // ノッチフィルタ周波数2
            NotchFilterUnit2 = data.NotchFilterUnit2;                   // ノッチフィルタ周波数2 単位

            ATypeVibeControl = data.ATypeVibeControl;                   // A型制振制御
            ATypeVibeControlUnit = data.ATypeVibeControlUnit;                   // A型制振制御 単位

            VibeSuppressionFuncA = data.VibeSuppressionFuncA;                   // 制振制御１
            VibeSuppressionFuncUnitA = data.VibeSuppressionFuncUnitA;                   // 制振制御１ 単位
            VibeSuppressionFuncB = data.VibeSuppressionFuncB;                   // 制振制御２
            VibeSuppressionFuncUnitB = data.VibeSuppressionFuncUnitB;                   // 制振制御２ 単位

            EditPrmList = data.ChangedParameters;       // パラメータ一覧
        }

        /// <summary>
        /// 変更前のパラメータを取得
        /// </summary>
        private bool GetChangePrmData(uint uiAxisCompID)
        {
            // Reads the tuned values of the axis's tuning parameters from the device, and stores
            // each into new_data of the matching entry in the axis's parameter list. The parameter
            // list must hold at least m_prmNum entries, because the match loop indexes it up to
            // that count.
            var tmpInfo = _axisInformation.AsEnumerable<MultiTuningAxisSetting>().FirstOrDefault(e => e.AxisID == uiAxisCompID);
            uint uiPrmNum = _axisSettingDatas[tmpInfo.AxisID].IC.m_prmNum;
            uint[] PrmIdList = null;

            EvlavanServoPRMVALUEINFO[] ParamValueInfo;

            ushort funcId = 0;
            // The ID array is sized to the expected parameter count before the model fills it for
            // the tuning level.
            PrmIdList = new uint[uiPrmNum];
            // Directive runs read the AATEX parameter set and others the ADV_TUNE2 set. A missing
            // condition object returns false, and no values are read.
            if (_observableModel.Directive == DirectiveMode.Directive)
            {
                if (_axisSettingDatas[uiAxisCompID].IC.m_conditionAatex == null) return false;
                if (!_dataModel.GetAATEXPrmIDList(uiAxisCompID, _axisSettingDatas[uiAxisCompID].IC.m_conditionAatex.level, ref PrmIdList))
                {
                    return false;
                }
                funcId = (ushort)SigmaFuncExecuteID.AATEX;
            }
            else
            {
                if (_axisSettingDatas[uiAxisCompID].IC.m_condition == null) return false;
                if (!_dataModel.GetAdvTunePrmIDList(uiAxisCompID, _axisSettingDatas[uiAxisCompID].IC.m_condition.level, ref PrmIdList))
                {
                    return false;
                }
                funcId = (ushort)SigmaFuncExecuteID.ADV_TUNE2;
            }

            // The pre-allocated array is replaced inside GetPrmValueInfo, which builds its own.
            ParamValueInfo = new EvlavanServoPRMVALUEINFO[uiPrmNum];
            for (int i = 0; i < uiPrmNum; i++)
            {
                ParamValueInfo[i] = new EvlavanServoPRMVALUEINFO();
            }

            if (!GetPrmValueInfo(uiAxisCompID, (ushort)uiPrmNum, ref PrmIdList, ref ParamValueInfo, funcId))
            {
                return false;
            }

            // Matches by device ID rather than position, because the ID list order and the
            // parameter list order may differ. Each ID updates at most one entry.
            for (int i = 0; i < uiPrmNum; i++)
            {
                for (int j = 0; j < uiPrmNum; j++)
                {
                    if (PrmIdList[i] != (uint)_axisSettingDatas[tmpInfo.AxisID].IC.m_SvPacPrmList[j].id)
                    {
                        continue;
                    }
                    // The read value is cast from the value field to int to fit new_data.
                    _axisSettingDatas[tmpInfo.AxisID].IC.m_SvPacPrmList[j].new_data = (int)ParamValueInfo[i].lValue;
                    break;
                }
            }
            return true;
        }

        /// <summary>
        /// プロパティ取得コマンドによるプロパティ情報をパラメータ情報に複製
        /// </summary>
        private bool GetPrmValueInfo(uint uiAxisCompID, ushort iPrmNum, ref uint[] PrmIdList, ref EvlavanServoPRMVALUEINFO[] paramValueInfo, ushort funcid)
        {
            // Starts a batch parameter read on the device, polls its completion until executed or
            // failed, then copies the returned buffer into paramValueInfo. The out array is
            // rebuilt here, so a caller's pre-allocated array is not kept.
            bool bRet = false;
            ushort CheckLoopCtr = 1;
            ushort Start_0 = 0;
            EvlavanServoMONITOR_STATUS servoMonitor = new EvlavanServoMONITOR_STATUS();
            IntPtr iAdrOfNum = IntPtr.Zero;
            IntPtr iAdrOfParamValueInfo = IntPtr.Zero;

            servoMonitor = new EvlavanServoMONITOR_STATUS();
            paramValueInfo = new EvlavanServoPRMVALUEINFO[iPrmNum];
            for (int i = 0; i < iPrmNum; i++)
                paramValueInfo[i] = new EvlavanServoPRMVALUEINFO();

            // Both addresses are filled by the start call and must be handed back to
            // GetPrmValueBatchCopy to read the results.
            if (!_dataModel.GetPrmValueBatch(uiAxisCompID, funcid, 0, 0, iPrmNum, ref PrmIdList, ref iAdrOfNum, ref iAdrOfParamValueInfo))
            {
                return bRet;
            }

            // This loop has no sleep between completion queries and no time limit; it ends only on
            // executed, on an error status, or when the completion call fails.
            while (CheckLoopCtr != 0)
            {
                servoMonitor = null;
                servoMonitor = new EvlavanServoMONITOR_STATUS();

                if (_dataModel.GetPrmValueBatchComplete(uiAxisCompID, funcid, ref servoMonitor, ref Start_0) != 1)
                {
                    CheckLoopCtr = 0;
                    break;
                }
                // An error or unknown status is reported to the error service with the raw execute
                // status before polling stops.
                switch ((MonitorStatusInfo.EXECUTE_STATUS)servoMonitor.execute_status)
                {
                    // 受付・実行中
                    case MonitorStatusInfo.EXECUTE_STATUS.RECEIVED:
                    case MonitorStatusInfo.EXECUTE_STATUS.EXECUTING:
                        CheckLoopCtr = 1;					//監視処理継続
                        break;
                    // 動作完了
                    case MonitorStatusInfo.EXECUTE_STATUS.EXECUTED:
                        CheckLoopCtr = 0;
                        break;
                    // エラー：終了ステータス
                    case MonitorStatusInfo.EXECUTE_STATUS.ERROR:
                    default:
                        // タスク中断
                        CheckLoopCtr = 0;
                        // エラー表示
                        m_errorService.SetCommStatusError(uiAxisCompID, (ExcutiveStatus)servoMonitor.execute_status);
                        break;
                }
            }

            // The copy below runs after every way out of the polling loop, so the returned value
            // is whatever GetPrmValueBatchCopy returns.
            bRet = true;
            if (bRet == true)
            {
                bRet = _dataModel.GetPrmValueBatchCopy(uiAxisCompID, iAdrOfNum, iAdrOfParamValueInfo, ref paramValueInfo);
            }
            return bRet;
        }

        /// <summary>
        /// 変更後のパラメータを取得
        /// </summary>
        private bool SetChangePrmData(uint uiAxisCompID)
        {
            // Fills the "after" column of the result table from new_data. Entries are matched by
            // parameter number, and an entry is flagged when its text differs from the "before"
            // text. Example: before "40" and after "45" is flagged; equal text is not. It returns
            // true once the loop ends.
            bool bRet = false;
            List<ItemGridEditPrm> itemDataGrid = new List<ItemGridEditPrm>();
            List<ItemGridEditPrm> tmpItemDataGrid = new List<ItemGridEditPrm>();

            var tmpInfo = _axisInformation.AsEnumerable<MultiTuningAxisSetting>().FirstOrDefault(e => e.AxisID == uiAxisCompID);

            //変更後のパラメータを設定
            var resultTuning = _runningData[tmpInfo.AxisID].ResultTuning;
            // Only parameters already in the table, those filtered in InitializeResultData, are
            // updated; others in the axis list are ignored.
            foreach (var item in _axisSettingDatas[tmpInfo.AxisID].IC.m_SvPacPrmList)
            {
                tmpItemDataGrid = resultTuning.ChangedParameters;
                foreach (var setData in tmpItemDataGrid)
                {
                    if (item.number != setData.PrmNo)
                    {
                        continue;
                    }
                    setData.PrmValChange = item.new_data.ToString();
                    // The comparison is on the strings, so values that format the same count as
                    // unchanged.
                    if (setData.PrmVal != setData.PrmValChange)
                    {
                        setData.PrmChangeFlg = true;
                    }
                    break;
                }
            }
            // The same list object is assigned back, so the record keeps its existing table.
            resultTuning.ChangedParameters = tmpItemDataGrid;
            bRet = true;
            return bRet;
        }

        /// <summary>
        /// 整定時間Max(指令開始からの時間)
        /// </summary>
        private bool SetCoinTime(uint uiAxisCompID)
        {
            // Reads monitor 8017, which the variable comment gives in 0.1 ms units, and stores it
            // with one decimal. Example: 123 becomes "12.3". A failed read returns false and keeps
            // "0.0".
            var tmpInfo = _axisInformation.AsEnumerable<MultiTuningAxisSetting>().FirstOrDefault(e => e.AxisID == uiAxisCompID);
            var resultTuning = _runningData[tmpInfo.AxisID].ResultTuning;

            bool ret = false;
            uint uiMonitorData8017 = 0;     //8017:位置決め整定時間[0.1ms]
            // The monitor read returns 1 on success; any other value counts as failure.
            if (m_functionServo.YeAdvTune2GetMonValFromFixedIDIF(uiAxisCompID, 8017u, ref uiMonitorData8017) == 1)
            {
                resultTuning.SettingTime = (uiMonitorData8017 / 10.0).ToString("F1");
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// 最大オーバーシュート量
        /// </summary>
        private bool SetOverShoot(uint uiAxisCompID)
        {
            // Reads monitor 8018 and stores the raw integer as text; a failed read returns false
            // and keeps the "0" placeholder.
            var tmpInfo = _axisInformation.AsEnumerable<MultiTuningAxisSetting>().FirstOrDefault(e => e.AxisID == uiAxisCompID);
            var resultTuning = _runningData[tmpInfo.AxisID].ResultTuning;
            bool ret = false;
            uint uiMonitorData8018 = 0;     //8018:オーバーシュート量
            if (m_functionServo.YeAdvTune2GetMonValFromFixedIDIF(uiAxisCompID, 8018u, ref uiMonitorData8018) == 1)
            {
                resultTuning.OverShoot = uiMonitorData8018.ToString();
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Feed Back &FeedForward level
        /// </summary>
        private bool GetFFFBPrmData(uint uiAxisCompID)
        {
            // Fills the feed-forward and feedback levels and their units. Both parameter IDs must
            // resolve, and the two values must read back, or it returns false. On series IDs of 13
            // and up a limit is read and the feedback level is shown as a share of it. Otherwise
            // the limit shows "----" with 0%.
            var tmpInfo = _axisInformation.AsEnumerable<MultiTuningAxisSetting>().FirstOrDefault(e => e.AxisID == uiAxisCompID);
            var resultTuning = _runningData[tmpInfo.AxisID].ResultTuning;

            bool ret = false;
            string tmpData = string.Empty;
            uint uiFeedBackLevel = 0;
            decimal OverBl;

            uint uiFeedFwardLevelId = 0;
            uint uiFeedBackLevelId = 0;
            uint uiFeedBackmaxId = 0;
            List<uint> prmINofList = new List<uint>();
            List<uint> prmIDList = new List<uint>();
            List<uint> prmIDReadList = new List<uint>();

            EvlavanServoPRMINFO outPrmInfo = null;

            //各パラメータ名称の取得
            if (m_functionServo.YeGetUParaIDforFixedIDIF(uiAxisCompID, (uint)SigmaParameterNumber._602_POSITION_GAIN, ref uiFeedFwardLevelId) == 1)    //フィードフォワード制御設定
            {
                // The ID for _602_POSITION_GAIN supplies the feed-forward level, and the ID for
                // _70_INERTIA the feedback level, as the unit mapping below shows.
                prmINofList.Add(uiFeedFwardLevelId);
                if (m_functionServo.YeGetUParaIDforFixedIDIF(uiAxisCompID, (uint)SigmaParameterNumber._70_INERTIA, ref uiFeedBackLevelId) == 1)    //慣性モーメント比
                {
                    prmINofList.Add(uiFeedBackLevelId);

                    // The return value of GetPrmInfo is not checked, so a failed lookup leaves the
                    // unit from a new, empty info object.
                    foreach (var item in prmINofList)
                    {
                        outPrmInfo = new EvlavanServoPRMINFO();
                        _dataModel.GetPrmInfo(uiAxisCompID, item, ref outPrmInfo);
                        //単位を格納する。
                        if (item == uiFeedFwardLevelId)
                        {
                            resultTuning.FeedForwardLevelUnit = "[" + outPrmInfo.unit + "]";    //フィードフォワード指令レベル
                        }
                        else if (item == uiFeedBackLevelId)
                        {
                            resultTuning.FeedBackLevelCurrentUnit = "[" + outPrmInfo.unit + "]";        //フィードバック指令レベル(現在)
                            resultTuning.FeedBackLevelLimitUnit = resultTuning.FeedBackLevelCurrentUnit;     //フィードバック指令レベル
                        }
                    }

                    //パラメータIDを取得する。慣性は最大トルクの計算に必要なため取得
                    prmIDList.Add(uiFeedFwardLevelId);
                    // The read order fixes positions: index 0 is the feed-forward value and index
                    // 1 the feedback value.
                    prmIDList.Add(uiFeedBackLevelId);
                    if (ReadServoValue(uiAxisCompID, prmIDList, ref prmIDReadList))
                    {
                        var status = m_componentService.GetComponentAxisInfo(uiAxisCompID);
                        // For series 13 and up the limit comes from device parameter 1378. Its
                        // info ID is looked up and its value read into uiFeedBackmaxId, and
                        // neither call's result is checked.
                        if (status.lSeriesID >= 13)
                        {
                            //フィードバック指令レベルの制限値を取得
                            EvlavanServoPRMINFO prmInfo = new EvlavanServoPRMINFO();
                            _dataModel.GetPrmInfo(uiAxisCompID, 1378, ref prmInfo);
                            _dataModel.GetPrmInfoValue(uiAxisCompID, prmInfo.id, ref uiFeedBackmaxId);
                        }
                        // Raw values are in tenths. Example: 456 gives "45.6".
                        resultTuning.FeedForwardLevel = (prmIDReadList[0] * (0.1)).ToString("F1");  // フィードフォワード指令レベル
                        uiFeedBackLevel = prmIDReadList[1];
                        resultTuning.FeedBackLevelCurrent = (uiFeedBackLevel * (0.1)).ToString("F1"); // フィードバック指令レベル(現在)
                        if (status.lSeriesID >= 13)
                        {
                            decimal uiFeedBackmaxBl = 0;
                            decimal uiFeedBackmaxBl100 = new decimal(100);
                            // Example with limit 200 and value 100: 200/100 = 2, OverBl = 100/2 =
                            // 50, the limit text is "5.0", and 100/50 = 2.000 gives "(200.0%)". A
                            // limit of 0 makes the divisor zero and the decimal division throws
                            // DivideByZeroException.
                            uiFeedBackmaxBl = uiFeedBackmaxId / uiFeedBackmaxBl100;
                            OverBl = prmIDReadList[1] / uiFeedBackmaxBl;
                            resultTuning.FeedBackLevelLimit = (Double.Parse(OverBl.ToString()) * (0.1)).ToString("F1");  //フィードバック指令レベル
                            tmpData = (uiFeedBackLevel / OverBl).ToString("F3");
                            tmpData = (decimal.Parse(tmpData) * 100).ToString("F1");
                            resultTuning.FeedBackLevelCurrentPercent = "(" + tmpData + "%)";
                        }
                        else
                        {
                            // Older series have no readable limit, so the limit shows "----" and
                            // the share is fixed at 0%.
                            resultTuning.FeedBackLevelLimit = ("----"); // フィードバック指令レベル
                            tmpData = "0";
                            resultTuning.FeedBackLevelCurrentPercent = "(" + tmpData + "%)";
                        }
                        ret = true;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Reads a list of parameter values in one device batch. It starts the batch, polls
        /// completion without a pause, then copies the buffer and appends the values to valueInfo.
        /// Values are appended, so callers pass an empty list. It returns false if the start fails
        /// or an error status is seen; setError decides whether that error is also reported.
        /// </summary>
        private bool ReadServoValue(uint compId, List<uint> paramIDList, ref List<uint> valueInfo, bool setError = true)
        {
            bool ret = false;
            bool checkErr = false;
            int PrmIDListCt = 0;
            int i = 0;
            ushort CheckLoopCtr = 1;
            ushort Start_0 = 0;
            uint[] paramIDs;
            IntPtr iAdrOfNum = IntPtr.Zero;
            IntPtr iAdrOfParamValueInfo = IntPtr.Zero;
            EvlavanServoPRMVALUEINFO[] paramValueInfo;
            EvlavanServoMONITOR_STATUS servoMonitor = new EvlavanServoMONITOR_STATUS();
            ushort funcID = 0;

            // The IDs are copied into an array because the batch call takes them by ref.
            PrmIDListCt = paramIDList.Count;
            paramIDs = new uint[PrmIDListCt];
            paramValueInfo = new EvlavanServoPRMVALUEINFO[PrmIDListCt];
            for (i = 0; i < PrmIDListCt; i++)
            {
                paramValueInfo[i] = new EvlavanServoPRMVALUEINFO();
                paramIDs[i] = paramIDList[i];
            }

            // The batch read is tagged with the tuning function for the input mode, like the
            // writes.
            if(_observableModel.Directive == DirectiveMode.Directive)
            {
                funcID = (ushort)SigmaFuncExecuteID.AATEX; 
            }
            else
            {
                funcID = (ushort)SigmaFuncExecuteID.ADV_TUNE2;
            }
            //Gain情報取得
            if (m_functionServo.YeGetPrmValueBatchIF(compId, funcID, 0, 0, (ushort)PrmIDListCt, ref paramIDs, ref iAdrOfNum, ref iAdrOfParamValueInfo) != 1)
            {
                // The start call returning anything but 1 ends the read with nothing appended.
                return ret;
            }

            // The loop also ends when the completion query itself fails. That path keeps checkErr
            // false, so the copy below still runs.
            while (CheckLoopCtr != 0)
            {
                servoMonitor = null;
                servoMonitor = new EvlavanServoMONITOR_STATUS();

                if (m_functionServo.YeGetPrmValueBatchCompleteIF(compId, funcID, ref servoMonitor, ref Start_0) != 1)
                {
                    CheckLoopCtr = 0;
                    break;
                }
                // Received and executing keep polling; executed ends normally; any other status
                // sets checkErr, so the values are discarded.
                switch ((MonitorStatusInfo.EXECUTE_STATUS)servoMonitor.execute_status)
                {
                    // 実行中
                    case MonitorStatusInfo.EXECUTE_STATUS.RECEIVED:
                    case MonitorStatusInfo.EXECUTE_STATUS.EXECUTING:
                        CheckLoopCtr = 1;
                        break;
                    // 動作完了
                    case MonitorStatusInfo.EXECUTE_STATUS.EXECUTED:
                        CheckLoopCtr = 0;
                        break;
                    // エラー
                    case MonitorStatusInfo.EXECUTE_STATUS.ERROR:
                    default:
                        // タスク中断
                        checkErr = true;
                        CheckLoopCtr = 0;
                        // エラー表示
                        if (setError)
                        {
                            m_errorService.SetCommStatusError(compId, (ExcutiveStatus)servoMonitor.execute_status);
                        }
                        break;
                }
            }

            if (!checkErr)
            {
                m_functionServo.YeGetPrmValueBatchCopyIF(iAdrOfNum, iAdrOfParamValueInfo, ref paramValueInfo);          //Gain情報の出力

                //最後の1要素だけ0となる不具合対策
                int loopNum = 0;
                // After a normal finish every value is returned. If polling ended because the
                // completion query failed, values are returned only up to the first ID equal to
                // servoMonitor.data, and all of them if none matches. Example: IDs [10,20,30] with
                // data 30 return two values.
                if (servoMonitor.execute_status == (uint)MonitorStatusInfo.EXECUTE_STATUS.EXECUTED)
                {
                    loopNum = PrmIDListCt;
                }
                else
                {
                    for (int j = 0; j < PrmIDListCt; j++)
                    {
                        if (paramIDs[j] == servoMonitor.data)
                        {
                            break;
                        }
                        loopNum++;
                    }
                }

                for (i = 0; i < loopNum; i++)
                {
                    valueInfo.Add(paramValueInfo[i].lValue);
                }

                if (paramValueInfo != null) paramValueInfo = null;
                // Dropping the local array here does not affect the values already copied into
                // valueInfo.
                ret = true;
            }

            return ret;
        }
        /// <summary>
        /// 振動検出
        /// </summary>
        private bool SetVibrationDetection(uint uiAxisCompID)
        {
            // Fills the vibration-feature values for each feature the run found active. A disabled
            // feature counts as passed and keeps its "----". An enabled feature must load, or the
            // result is false.
            var tmpInfo = _axisInformation.AsEnumerable<MultiTuningAxisSetting>().FirstOrDefault(e => e.AxisID == uiAxisCompID);

            bool ret = false;

            //パターン1,デジタル指令のパラメータを取得
            if (_observableModel.Mode == MultiTuningMode.Pattern1 && !tmpInfo.IsDirectiveInput)
            {
                // In Pattern1 a non-directive axis never polls its own detection slots, so its
                // feature flags are read from the device.
                _dataModel.GetAvailabilityVibrationDetection(uiAxisCompID, ref _runningData[tmpInfo.AxisID].IsNotchOn, ref _runningData[tmpInfo.AxisID].IsTypeADampingOn, ref _runningData[tmpInfo.AxisID].IsVibSuppressionOn);
            }
            // ノッチフィルタ使用
            if (!_runningData[tmpInfo.AxisID].IsNotchOn || SetNotchFrequencyData(uiAxisCompID))
            {
                // 制振制御使用
                if (!_runningData[tmpInfo.AxisID].IsTypeADampingOn ||SetATypeVibe(uiAxisCompID))
                {
                    // 制振機能使用
                    if (!_runningData[tmpInfo.AxisID].IsVibSuppressionOn || SetVibeSuppresion(uiAxisCompID))
                    {
                        // Success requires the notch, A-type and suppression checks to pass in
                        // that order; a failure stops the later checks.
                        ret = true;
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// ノッチフィルタ使用
        /// </summary>
        private bool SetNotchFrequencyData(uint uiAxisCompID)
        {
            // Loads the two notch-filter frequencies with their units. It returns true even when
            // an ID fails to resolve, and stops the loop at that point, so a value missing on the
            // device leaves "----".
            var tmpInfo = _axisInformation.AsEnumerable<MultiTuningAxisSetting>().FirstOrDefault(e => e.AxisID == uiAxisCompID);
            var resultTuning = _runningData[tmpInfo.AxisID].ResultTuning;

            bool ret = false;
            uint uiFixFuncID = 0;
            string tmpData = string.Empty;
            string prmUnit = string.Empty;
            // The first fixed number fills the Filter 1 fields and the second the Filter 2 fields.
            List<ushort> ParamIDList = new List<ushort>() { (ushort)SigmaParameterNumber._119_NOTCH_FILTER_TUNING2_FREQUENCY, (ushort)SigmaParameterNumber._504_NOTCH_FILTER_2_FREQUENCY };
            foreach (var item in ParamIDList)
            {
                // Fixed parameter numbers differ from device parameter IDs, so each is resolved
                // for this axis first.
                if (m_functionServo.YeGetUParaIDforFixedIDIF(uiAxisCompID, item, ref uiFixFuncID) != 1)
                {
                    break;
                }
                GetDispPrmValue(uiAxisCompID, uiFixFuncID, ref tmpData, ref prmUnit);
                if (((ushort)SigmaParameterNumber._119_NOTCH_FILTER_TUNING2_FREQUENCY) == item)
                {
                    resultTuning.NotchFilter1 = tmpData;
                    resultTuning.NotchFilterUnit1 = prmUnit;
                }
                else if (((ushort)SigmaParameterNumber._504_NOTCH_FILTER_2_FREQUENCY) == item)
                {
                    resultTuning.NotchFilter2 = tmpData;
                    resultTuning.NotchFilterUnit2 = prmUnit;
                }
            }
            ret = true;
            return ret;
        }

        /// <summary>
        /// A型制振制御関連使用
        /// </summary>
        private bool SetATypeVibe(uint uiAxisCompID)
        {
            // Loads the A-type damping frequency. It returns false if the ID does not resolve or
            // the value cannot be read. The raw value is in tenths: "1234" becomes "123.4".
            var tmpInfo = _axisInformation.AsEnumerable<MultiTuningAxisSetting>().FirstOrDefault(e => e.AxisID == uiAxisCompID);
            var resultTuning = _runningData[tmpInfo.AxisID].ResultTuning;

            bool ret = false;
            string tmpData = string.Empty;
            string prmUnit = string.Empty;
            uint uiFixFuncID = 0;
            if (m_functionServo.YeGetUParaIDforFixedIDIF(uiAxisCompID, (uint)SigmaParameterNumber._610_VIBRATION_CONTROL_3_FREQUENCY, ref uiFixFuncID) == 1)
            {
                if (!GetDispPrmValue(uiAxisCompID, uiFixFuncID, ref tmpData, ref prmUnit))
                {
                    return ret;
                }
                // Double.Parse uses the current culture, but the text comes from an unsigned
                // integer, so it has no separators to misread.
                resultTuning.ATypeVibeControl = (Double.Parse(tmpData) * 0.1).ToString("F1");
                resultTuning.ATypeVibeControlUnit = prmUnit;
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// 振動抑制制振制御使用
        /// </summary>
        private bool SetVibeSuppresion(uint uiAxisCompID)
        {
            // Loads both vibration-suppression frequencies in tenths, for example "605" becomes
            // "60.5". A value that cannot be read makes it return false. An ID that does not
            // resolve only stops the loop, and the method still returns true.
            var tmpInfo = _axisInformation.AsEnumerable<MultiTuningAxisSetting>().FirstOrDefault(e => e.AxisID == uiAxisCompID);
            var resultTuning = _runningData[tmpInfo.AxisID].ResultTuning;

            bool ret = false;
            uint uiFixFuncID = 0;
            string tmpData = string.Empty;
            string prmUnit = string.Empty;
            List<ushort> ParamIDList = new List<ushort>() { (ushort)SigmaParameterNumber._605_VIBRATION_SUPPRESSION_1_FREQUENCY, (ushort)SigmaParameterNumber._606_VIBRATION_SUPPRESSION_2_FREQUENCY };
            foreach (var item in ParamIDList)
            {
                if (m_functionServo.YeGetUParaIDforFixedIDIF(uiAxisCompID, item, ref uiFixFuncID) != 1)
                {
                    break;
                }
                // Unlike the notch routine, a failed value read here fails the whole result.
                if (!GetDispPrmValue(uiAxisCompID, uiFixFuncID, ref tmpData, ref prmUnit))
                {
                    return ret;
                }
                if (((ushort)SigmaParameterNumber._605_VIBRATION_SUPPRESSION_1_FREQUENCY) == item)
                {
                    resultTuning.VibeSuppressionFuncA = (Double.Parse(tmpData) * 0.1).ToString("F1");
                    resultTuning.VibeSuppressionFuncUnitA = prmUnit;
                }
                else if (((ushort)SigmaParameterNumber._606_VIBRATION_SUPPRESSION_2_FREQUENCY) == item)
                {
                    resultTuning.VibeSuppressionFuncB = (Double.Parse(tmpData) * 0.1).ToString("F1");
                    resultTuning.VibeSuppressionFuncUnitB = prmUnit;
                }
            }
            ret = true;
            return ret;
        }

        /// <summary>
        /// 調整結果の表示に使用する文字列を取得
        /// </summary>
        private bool GetDispPrmValue(uint uiAxisCompID, uint prmId, ref string dispValue, ref string dispUnit)
        {
            // Turns a device parameter ID into display text: the value as a plain integer and the
            // unit name in square brackets. Both the info lookup and the value read must succeed,
            // or the out arguments are left unchanged and false is returned.
            bool ret = false;
            uint prmValue = 0;
            EvlavanServoPRMINFO outPrmInfo = new EvlavanServoPRMINFO();
            // The value is read through the ID from the info record, not through the ID passed in,
            // so the info lookup decides which parameter is read.
            if (_dataModel.GetPrmInfo(uiAxisCompID, prmId, ref outPrmInfo) && _dataModel.GetPrmInfoValue(uiAxisCompID, outPrmInfo.id, ref prmValue))
            {
                dispValue = prmValue.ToString();
                dispUnit = "[" + outPrmInfo.unit_name + "]";
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// 各軸ごとにパラメータ書き込み
        /// </summary>
        /// <param name="uiAxisCompID">軸ID</param>
        private void ExecuteParamWrite(uint uiAxisCompID)
        {
            // Saves one axis's tuning result through the save-and-complete call for the input
            // mode. It only acts when a result exists and the axis is not yet written; otherwise
            // it returns without any change. A successful save clears the initial-setting flag so
            // leaving the page does not roll it back.
            var tmpInfo = _axisInformation.AsEnumerable<MultiTuningAxisSetting>().FirstOrDefault(e => e.AxisID == uiAxisCompID);

            if (tmpInfo == null)
            {
                return;
            }
            if (tmpInfo.IsCreatedResult && tmpInfo.ParamWrtStatus != MultiTuningCommon.MultiParamWriteStatus.Complete)
            {
                // Setting Writting disables navigation and start while the blocking save runs; the
                // change handler refreshes the buttons.
                tmpInfo.ParamWrtStatus = MultiTuningCommon.MultiParamWriteStatus.Writting;
                System.Windows.Forms.Application.DoEvents();    //ブロッキングしてる期間も表示を更新するためにUIスレッドの処理を挟む

                bool isParamWrite;
                // TRUE is passed to both save calls; their meaning is defined by the data model.
                if (_observableModel.Directive == DirectiveMode.Directive)
                {
                    isParamWrite = _dataModel.AATExSaveAndCompleteIF(uiAxisCompID, (ushort)SigmaBoolean.TRUE);
                }
                else
                {
                    isParamWrite = _dataModel.AdvTune2SaveAndCompleteIF(uiAxisCompID, (ushort)SigmaBoolean.TRUE);
                }
                // A failed save leaves Fail, so the axis counts as unwritten and all-write becomes
                // available again to retry it.
                tmpInfo.ParamWrtStatus = (isParamWrite) ? MultiTuningCommon.MultiParamWriteStatus.Complete : MultiTuningCommon.MultiParamWriteStatus.Fail;
                System.Windows.Forms.Application.DoEvents();    //ブロッキングしてる期間も表示を更新するためにUIスレッドの処理を挟む

                if (tmpInfo.ParamWrtStatus == MultiTuningCommon.MultiParamWriteStatus.Complete)
                {
                    _axisSettingDatas[tmpInfo.AxisID].IC.m_AutoAjustInitSetting = false;
                }
            }
        }

        /// <summary>
        /// 1軸分の全パラメータの書き込みを行う
        /// </summary>
        /// <param name="uiAxisCompID">軸ID</param>
        /// <returns>成功で true</returns>
        private bool MPWriteAutoParam(uint uiAxisCompID)
        {
            // Sends the full parameter write only to axes on MP devices. Other axes return true
            // without any device call, so callers treat them as done.
            System.Windows.Forms.Cursor cur = System.Windows.Forms.Cursor.Current;
            bool bRet = true;
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                //MPデバイスはパラメータ全書込を実施
                if (IsDeviceMP(uiAxisCompID))
                {
                    // The connection-level write returns the success flag; a device error does not
                    // throw here.
                    bRet = _dataModel.ConnectMPWriteAutoParam(uiAxisCompID);
                }
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = cur;
            }
            return bRet;
        }

        /// <summary>
        /// 軸がMPかどうかを判定する
        /// </summary>
        /// <param name="ServoCompId">組み込み用コンポーネントID</param>
        public bool IsDeviceMP(uint ServoCompId)
        {
            // An axis is treated as MP only when both the device type and the CM device type of
            // its axis index match the MP values. A match on one alone returns false.
            bool ret = false;
            EvlavanMONITOR_STATUS DeviceStatus = new EvlavanMONITOR_STATUS();
            // The component ID is turned into an axis index and narrowed to ushort, which the two
            // type lookups take.
            ushort axisId = (ushort)m_componentService.GetComponent(ServoCompId).GetAxisIndex();

            if (m_componentService.GetComponentDeviceType(axisId) == DeviceTypeNum.DEVICE_MP &&
                m_componentService.GetComponentCMDeviceType(axisId) == CMDeviceTypeNum.DEVICE_MPCONTROLLER)
            {
                ret = true;
            }

            return ret;
        }

        #endregion
        #region サーボオン設定処理

        /// <summary>
        ///  一括サーボON 実行処理
        /// </summary>
        public ICommand CommandServoOn
        {
            get
            {
                // Cached on first use so the toggle button keeps the same command.
                if (this._CommandServoOn == null)
                {
                    this._CommandServoOn = new DelegateCommand(this.ExecuteAllChangeServoOn);
                }
                return this._CommandServoOn;
            }
        }

        /// <summary>
        /// 全軸一括サーボON OFF実行処理
        /// </summary>
        private void ExecuteAllChangeServoOn()
        {
            // Toggles servo on all targets in the opposite direction of IsServoOn, then recomputes
            // IsServoOn from the results. Turning on leaves it true only if every axis succeeded.
            // Turning off leaves it true only if no axis reported success. Example: turning on
            // with results [true,false] leaves IsServoOn false.
            System.Windows.Forms.Cursor cur = System.Windows.Forms.Cursor.Current;
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                var ret = new List<bool>();

                foreach (var e in _axisInformation)
                {
                    if (e.IsTarget)
                    {
                        // Each axis is handled even if an earlier one failed, so one bad axis does
                        // not leave the others unchanged.
                        ret.Add(ChangeServoOn(e.AxisID, IsServoOn));
                    }
                }

                // サーボON/OFFの結果からサーボ状態を更新する
                if (IsServoOn)
                {
                    bool hasError = ret.Exists(item => item == true);
                    IsServoOn = !hasError;
                }
                else
                {
                    bool hasError = ret.Exists(item => item == false);
                    IsServoOn = !hasError;
                }

                // In this flow the start button follows the servo state, so tuning can only start
                // with servo on.
                EnabledStartAjst = IsServoOn;
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = cur;
            }
        }

        /// <summary>
        /// 軸ごとにサーボON OFF実行処理
        /// </summary>
        /// <param name="axisCompID">軸ID</param>
        /// <param name="isServoOn">サーボオン</param>
        /// <returns>実行処理成功で true</returns>
        private bool ChangeServoOn(uint axisCompID, bool isServoOn)
        {
            // isServoOn is the state being left: false switches the axis on and true switches it
            // off. An axis already in the target state counts as success without any command.
            // Success after a command requires the returned monitor value to confirm the new
            // state.
            System.Windows.Forms.Cursor cur = System.Windows.Forms.Cursor.Current;
            uint monitor = 0;
            bool result = false;

            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                var tgtAxis = _axisInformation.AsEnumerable<MultiTuningAxisSetting>().FirstOrDefault(e => e.AxisID == axisCompID);

                // FirstOrDefault assumes the ID exists; an unknown ID dereferences null and
                // throws.
                if (!isServoOn)     // サーボオンにするとき
                {
                    //サーボオン中はサーボオンされたか不明の為そのまま
                    if(_dataModel.GetServoOn(tgtAxis.AxisID, true))
                    {
                        // An axis that is already on returns true without a command, because it
                        // cannot be told whether this page turned it on.
                        return true;
                    }

                    if (!ExecuteServoOn(axisCompID, ref monitor))
                    {
                        return result;
                    }
                    else if (monitor == (uint)SigmaBoolean.TRUE)
                    {
                        result = true;
                    }
                    // m_progressStatus is set to 200 whenever the on-command call itself succeeds,
                    // even when the monitor value does not confirm servo on.
                    _axisSettingDatas[tgtAxis.AxisID].IC.m_progressStatus = 200;
                }
                else
                {
                    if(!_dataModel.GetServoOn(tgtAxis.AxisID, true))
                    {
                        return true;
                    }

                    // Servo-off goes through the ADV_TUNE2 command in both input modes.
                    if (!ExecuteServoOff(axisCompID, ref monitor))
                    {
                        return result;
                    }
                    else if (monitor == (uint)SigmaBoolean.FALSE)
                    {
                        result = true;
                    }
                }
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = cur;
            }
            return result;
        }

        /// <summary>
        /// サーボON実行処理
        /// </summary>
        private bool ExecuteServoOn(uint uiAxisCompID, ref uint Monitor)
        {
            // Servo-on uses the data model's AdvTuneServoOn call for both input modes.
            return _dataModel.AdvTuneServoOn(uiAxisCompID, ref Monitor);
        }

        /// <summary>
        /// サーボOFF実行処理
        /// </summary>
        private bool ExecuteServoOff(uint uiAxisCompID, ref uint Monitor)
        {
            // Thin wrapper, so the off path has the same shape as the on path.
            return _dataModel.AdvTune2ServoOff(uiAxisCompID, ref Monitor);
        }

        /// <summary>
        /// ビューモデルの情報から、サーボの制御状態を更新する
        /// </summary>
        public void UpdateServoControlState()
        {
            // Reads the device state of each target. IsServoOn becomes true only when all of them
            // are on, and also when there are no targets.
            var servoStt = new List<bool>();
            foreach (var item in _axisInformation)
            {
                if (item.IsTarget)
                {
                    servoStt.Add(_dataModel.GetServoOn(item.AxisID, true));
                }
            }

            // Exists(false) finds any axis that is off, so one off axis clears the flag.
            IsServoOn = !servoStt.Exists(item => item == false);
        }
        #endregion サーボオン設定処理

        #region 振動抑制なし調整実行

        /// <summary>
        /// Non-directive version of RunOrderComm. The ADV_TUNE2 start with the axis's move distance
        /// is issued on the UI dispatcher, then the status is polled every 100 ms with the same end
        /// rules. Unlike RunOrderComm it ignores Stop, and its start result is not checked.
        /// </summary>
        public void RunAjstWithout(uint axisCompID, ref ExecStatus status, CancellationToken token)
        {
            var axis = _axisInformation.AsEnumerable<MultiTuningAxisSetting>().FirstOrDefault(e => e.AxisID == axisCompID);
            // The start runs synchronously on the dispatcher, so polling begins only after the
            // command was sent.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                _dataModel.AdvTune2Execute(axisCompID, (uint)_axisSettingDatas[axis.AxisID].IC.m_SvSettingCondition.Move.DistMove);
            }));

            while (true)
            {
                System.Threading.Thread.Sleep(100);

                if (token.IsCancellationRequested)
                {
                    break;
                }

                // ステータス取得
                if (!_dataModel.AdvTune2ExecuteComplete(axisCompID, ref status.Status, ref status.NotchStatNow))
                {
                    // A failed status read aborts the axis and leaves the last status for the
                    // manager.
                    _dataModel.AdvTune2Abort(axisCompID);
                    return;
                }

                // Bits 8–15 hold the positioning state and the low byte the process state.
                // Example: data 0x0001 ends the loop through COMPLETE; data 0x0150 ends it through
                // COIN_ERROR.
                uint cmdType = status.Status.data & 0xFF00;
                uint execSta = status.Status.data & 0xFF;

                // 位置決め状態による終了
                bool isExecEnd = false;
                // Same positioning rule as RunOrderComm: only OK, wait and over-time keep polling.
                switch (cmdType)
                {
                    case (uint)PROC_STATUS.COIN_OK:                     // 位置決め完了
                    case (uint)PROC_STATUS.COIN_WAIT:                   // 位置決め完了待ち
                    case (uint)PROC_STATUS.COIN_WAR:                    // 位置決め完了時間オーバ
                        isExecEnd = false;
                        break;
                    default:                                            // 位置決め完了エラー等は終了
                        isExecEnd = true;
                        break;
                }

                // プロセス状態による終了
                bool isSttEnd = false;
                // Same process rule: the in-progress values continue and anything else ends
                // polling.
                switch (execSta)
                {
                    case (uint)PROC_STATUS.INIT_PAUSE:
                    case (uint)PROC_STATUS.WAITTING:
                    case (uint)PROC_STATUS.ESTIMATION_PROC:
                    case (uint)PROC_STATUS.ESTIMATION_COMP:
                    case (uint)PROC_STATUS.VIBRATION_PROC:
                    case (uint)PROC_STATUS.GAINSEARCH_PROC:
                    case (uint)PROC_STATUS.VIBSTOP_PROC:
                        // 調整中は継続
                        isSttEnd = false;
                        break;
                    default:
                        // 完了・調整失敗もしくは中断の場合は終了
                        isSttEnd = true;
                        break;
                }

                // 終了判定
                if (isExecEnd || isSttEnd)
                {
                    break;
                }
            }
        }
        #endregion 振動抑制なし調整実行

        /// <summary>
        /// バッファ書き込み
        /// </summary>
        private void WriteNonVolatile(MultiTuningAxisSetting axis)
        {
            // Pattern1/Pattern2 write. It marks the axis Writting, lets the UI repaint, runs the
            // pattern's read-back-and-write, then records Complete or Fail. Any other mode leaves
            // isParamWrite false and records Fail. Success clears the initial-setting flag so
            // leaving the page does not restore this axis.
            axis.ParamWrtStatus = MultiTuningCommon.MultiParamWriteStatus.Writting;
            System.Windows.Forms.Application.DoEvents();    //ブロッキングしてる期間も表示を更新するためにUIスレッドの処理を挟む

            bool isParamWrite = false;

            // Only the two shared-gain patterns have a non-volatile write routine.
            if (_observableModel.Mode == MultiTuningMode.Pattern1)
            {
                isParamWrite = WriteNonVolatilePattern1(axis.AxisID);
            }
            else if (_observableModel.Mode == MultiTuningMode.Pattern2)
            {
                isParamWrite = WriteNonVolatilePattern2(axis.AxisID);
            }

            // The status change triggers ParamWrtStatusPropertyChanged on the UI thread. That
            // updates the start button and clears the message once all targets are written.
            axis.ParamWrtStatus = (isParamWrite) ? MultiTuningCommon.MultiParamWriteStatus.Complete : MultiTuningCommon.MultiParamWriteStatus.Fail;
            System.Windows.Forms.Application.DoEvents();    //ブロッキングしてる期間も表示を更新するためにUIスレッドの処理を挟む

            if (axis.ParamWrtStatus == MultiTuningCommon.MultiParamWriteStatus.Complete)
            {
                _axisSettingDatas[axis.AxisID].IC.m_AutoAjustInitSetting = false;
            }
        }

        /// <summary>
        /// Reads the Pattern1 parameter values from the axis and writes the same values back. The
        /// last argument is FALSE and the function ID is AATEX, so the values are stored through
        /// the non-volatile write. It returns false if the read fails.
        /// </summary>
        private bool WriteNonVolatilePattern1(uint axisCompID)
        {
            //パターン1は制御入力ゲイン全部、フォワードアシスト不揮発書込/CAD出力
            List<uint> PrmIDList = new List<uint>();
            List<uint> PrmList = new List<uint>();
            PrmIDList = GetPattern1ParamIDList(axisCompID);

            // Only values that resolved and were read are written, in the order of the ID list.
            if (!ReadServoValue(axisCompID, PrmIDList, ref PrmList))
            {
                return false;
            }

            // The array is sized to the ID count and filled from the values read; a short read
            // leaves trailing slots null.
            EvlavanServoPRMVALUEINFO[] prmVal = new EvlavanServoPRMVALUEINFO[PrmIDList.Count];
            for (int i = 0; i < PrmList.Count; i++)
            {
                prmVal[i] = new EvlavanServoPRMVALUEINFO();
                prmVal[i].lValue = PrmList[i];
            }

            // The AATEX ID is used here whatever the input mode; the Pattern2 routine chooses it
            // by input mode.
            return _dataModel.WriteServoValue(
                axisCompID, prmVal,
                (ushort)PrmIDList.Count, PrmIDList.ToArray(),
               (ushort)SigmaFuncExecuteID.AATEX, (ushort)SigmaBoolean.FALSE);

        }

        /// <summary>
        /// Same read-then-write as Pattern1, with the Pattern2 set. The fifth parameter is included
        /// for levels 2 and 3 under the condition for the input mode, and the function ID follows
        /// the input mode.
        /// </summary>
        private bool WriteNonVolatilePattern2(uint axisCompID)
        {
            //パターン２は位置・速度・トルクゲイン、フォワードアシストG#602が調整条件の負荷パターン2/3の時に不揮発書込/CAD出力
            List<uint> PrmIDList = new List<uint>();
            List<uint> PrmList = new List<uint>();
            bool isCopyFFGain = false;

            // The level comes from this axis's own condition, while SearchGainPattern2 used the
            // first target's level for every axis.
            if (_observableModel.Directive == DirectiveMode.Directive)
            {
                if (_axisSettingDatas[axisCompID].IC.m_conditionAatex.level == 2 || _axisSettingDatas[axisCompID].IC.m_conditionAatex.level == 3)
                {
                    isCopyFFGain = true;
                }
            }
            else
            {
                if (_axisSettingDatas[axisCompID].IC.m_condition.level == 2 || _axisSettingDatas[axisCompID].IC.m_condition.level == 3)
                {
                    isCopyFFGain = true;
                }
            }

            // If the level check and the ID list disagree in length, the array below is sized by
            // the level, not by the list.
            PrmIDList = GetPattern2ParamIDList(axisCompID, isCopyFFGain);
            if (!ReadServoValue(axisCompID, PrmIDList, ref PrmList))
            {
                return false;
            }

            // Five slots when the fifth parameter is copied, four otherwise; only slots with a
            // value read are filled.
            EvlavanServoPRMVALUEINFO[] prmVal = new EvlavanServoPRMVALUEINFO[((isCopyFFGain) ? 5 : 4)];
            for (int i = 0; i < PrmList.Count; i++)
            {
                prmVal[i] = new EvlavanServoPRMVALUEINFO();
                prmVal[i].lValue = PrmList[i];
            }

            // Function ID for the input mode, matching the one used when the values were searched
            // and written.
            ushort funcId = 0;
            if (_observableModel.Directive == DirectiveMode.Directive)
            {
                funcId = (ushort)SigmaFuncExecuteID.AATEX;
            }
            else
            {
                funcId = (ushort)SigmaFuncExecuteID.ADV_TUNE2;
            }

            // FALSE as the last argument, as in Pattern1, selects the non-volatile form of the
            // write.
            return _dataModel.WriteServoValue(
                axisCompID, prmVal,
                (ushort)PrmIDList.Count, PrmIDList.ToArray(),
               funcId, (ushort)SigmaBoolean.FALSE);
        }

        /// <summary>
        /// Turns the fixed Pattern1 parameter numbers into this axis's device IDs, keeping the
        /// order. A number that does not resolve (return not 1) is dropped, so the list can be
        /// shorter and later positions shift.
        /// </summary>
        private List<uint> GetPattern1ParamIDList(uint axisCompID)
        {
            List<uint> PrmIDList = new List<uint>();

            uint uiParamNo = 0;

            // The order here fixes which position each value has in the lists read from the
            // device, and SearchGainPattern1 reads index 3 by position.
            List<ushort> ParamIDList = new List<ushort>()
            { (ushort)SigmaParameterNumber._70_INERTIA,
                (ushort)SigmaParameterNumber._71_POSITION_GAIN,
                (ushort)SigmaParameterNumber._72_SPEED_GAIN,
                (ushort)SigmaParameterNumber._66_SPEED_FEED_FORWARD,
                (ushort)SigmaParameterNumber._508_POSITION_FEED_FORWARD,
                (ushort)SigmaParameterNumber._510_TORQUE_FEED_FORWARD,
                (ushort)SigmaParameterNumber._602_POSITION_GAIN,
                (ushort)SigmaParameterNumber._603_POST_SPEED_GAIN,
                (ushort)SigmaParameterNumber._604_POST_TORQUE_FEED_FORWARD,
                (ushort)SigmaParameterNumber._500_POSITIONING_COMPLETE_RANGE,
                (ushort)SigmaParameterNumber._73_SPEED_INTEGRAL_TIME_CONSTANT,
                (ushort)SigmaParameterNumber._118_TORQUE_REFERENCE_FILTER_TIME_CONSTANT,
                (ushort)SigmaParameterNumber._119_NOTCH_FILTER_TUNING2_FREQUENCY,
                (ushort)SigmaParameterNumber._137_ADAPTIVE_MODE_SETTING,
                (ushort)SigmaParameterNumber._504_NOTCH_FILTER_2_FREQUENCY,
                (ushort)SigmaParameterNumber._507_FF_FILTER_TIME_CONSTANT1,
                (ushort)SigmaParameterNumber._605_VIBRATION_SUPPRESSION_1_FREQUENCY,
                (ushort)SigmaParameterNumber._606_VIBRATION_SUPPRESSION_2_FREQUENCY,
                (ushort)SigmaParameterNumber._609_VIBRATION_CONTROL_1_FREQUENCY,
                (ushort)SigmaParameterNumber._610_VIBRATION_CONTROL_3_FREQUENCY,
                (ushort)SigmaParameterNumber._611_VIBRATION_CONTROL_1_SPEEDWAVE
            };

            // uiParamNo is reused for each number; only a successful lookup adds it.
            foreach (var item in ParamIDList)
            {
                if (m_functionServo.YeGetUParaIDforFixedIDIF(axisCompID, item, ref uiParamNo) == 1)
                {
                    PrmIDList.Add(uiParamNo);
                }
            }

            return PrmIDList;
        }

        /// <summary>
        /// Resolves the Pattern2 parameters for this axis: four fixed numbers, and
        /// _602_POSITION_GAIN as a fifth when requested. Unresolved numbers are dropped, which
        /// shortens the list.
        /// </summary>
        private List<uint> GetPattern2ParamIDList(uint axisCompID, bool isCppyFFGain)
        {
            //パターン２は指令レベル調整は廃止、フォワードアシストオフセットに機構剛性値をコピーし、負荷の指定に関わらずG#602・G#603をコピー、
            //簡易チューニングでG#66（速度フォワード）無効化、G#604(トルク指令フォワード)有効化、G#500(位置決め完了判定)キリ良くするを実施
            List<uint> PrmIDList = new List<uint>();
            uint uiParamNo = 0;
            List<ushort> ParamIDList = new List<ushort>()
            {(ushort)SigmaParameterNumber._70_INERTIA,
             (ushort)SigmaParameterNumber._71_POSITION_GAIN,
             (ushort)SigmaParameterNumber._72_SPEED_GAIN,
             (ushort)SigmaParameterNumber._73_SPEED_INTEGRAL_TIME_CONSTANT
            };

            // The extra entry is added last, so its value is always the last one read and written.
            if (isCppyFFGain)
            {
                ParamIDList.Add((ushort)SigmaParameterNumber._602_POSITION_GAIN);
            }

            // The list keeps the order of the fixed numbers, which the position-based min/max
            // merge in SearchGainPattern2 relies on.
            foreach (var item in ParamIDList)
            {
                if (m_functionServo.YeGetUParaIDforFixedIDIF(axisCompID, item, ref uiParamNo) == 1)
                {
                    PrmIDList.Add(uiParamNo);
                }
            }
            return PrmIDList;
        }
    }
}
