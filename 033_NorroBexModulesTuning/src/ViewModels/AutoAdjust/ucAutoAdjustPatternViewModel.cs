/*
 * Backs a popup for editing the Program-JOG operation pattern of one servo axis. It holds
 * distance, speed, acceleration, wait and repeat-count values as bound strings, checks them, and
 * plots the resulting speed-against-time curve in a C1Chart. The owner fills the public parameter
 * arrays and the strings, then calls SetInit, which graphs the current values and takes a snapshot
 * of them. Every calculation reads the new_data values of the parameter list, found by function
 * ID, and walks the drive-pattern string the servo service returns. Apply writes changed writable
 * parameters and closes. Cancel copies the snapshot back into new_data and closes.
 */
using C1.WPF.C1Chart;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Tuning.Controls;
using NorroBex.Modules.Tuning.DataItem;
using NorroBex.Modules.Tuning.Interface;
using NorroBex.Modules.Tuning.Models.AutoAdjust;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Linq;


namespace NorroBex.Modules.Tuning.ViewModels.AutoAdjust
{
    /// <summary>
    /// 自動アジャスト(PRGJOG)
    /// </summary>
    public class ucAutoAdjustPatternViewModel : AutoAdjustBaseViewModel, IDisposable, IPopupContents
    {
        /// <summary>
        /// Base name of the resource set that every GetResourceString call in this class reads, for
        /// field separators, warning templates and messages.
        /// </summary>
        private readonly string _resxName = "NorroBex.Modules.Tuning.Properties.Resources";

        private ItemCom IC;

        /// <summary>
        /// Input controls handed to SetInit. SetControlPropaty, inputCheck and CheckPrgJogPattern
        /// all walk this list and match each control to a field by its Name, so they rely on a
        /// successful SetInit having stored it first.
        /// </summary>
        private List<Control> m_ctrlList = null;
        private ObservableCollection<XYDataSeries> m_PlotBindDataSouce = new ObservableCollection<XYDataSeries>();
        /// <summary>
        /// One series object is reused for every chart InitChart builds. SetPlotData rebinds its X
        /// and Y sources, and ChangeXRange and ChangeYRange read those sources back as
        /// List&lt;double&gt; to measure the data.
        /// </summary>
        private XYDataSeries m_PlotData = new XYDataSeries();
        /// <summary>0スタート開始回数</summary>
        private const string PRGJOG_EVER_COUNT = "0";
        /// <summary>カンマ</summary>
        private const string MSG_COMMA = ",";

        /// <summary>
        /// Function IDs that SetOpePattarnValue walks in order when it copies edited or snapshot
        /// strings into new_data. Nothing in this class assigns it, so the owner must fill it
        /// before the update or cancel paths run.
        /// </summary>
        public int[] m_OpePatrnId;

        #region 操作パターングラフイメージ作成用変数
        /// <summary>速度パターン作成のためのパラメータ構成要素取得要求バッファ</summary>
        private EvlavanServoPJOGSETTING PJogSetting;
        /// <summary>速度パターン各点のデータ取得バッファ</summary>
        private EvlavanServoPJOGPOINT[] m_PJogPoint;

        /// <summary>速度パターン作成の正常終了</summary>
        private const int PRGJOG_STS_NORMAL = 0;
        /// <summary>速度パターン作成のオーバーフロー</summary>
        private const int PRGJOG_STS_OVERFLOW = 1;
        /// <summary>目標位置が正または負方向ソフトウェアリミット値に達したときのエラーコード</summary>
        private const int ERROR_CALCIMPOSS = 0x23000025;
        #endregion

        #region 動作情報計算用変数
        /// <summary>計算された速度パターン</summary>
        private PrgJogPtnInfo m_sPtnInfo;
        /// <summary>操作パターン駆動終了時間</summary>
        private double m_dTotalTime;
        #endregion


        #region 内部変数定義
        /// <summary>
        /// Working copy of the Program-JOG parameters, kept index for index with m_PrgJogPrmInfo
        /// and searched only over the first m_prmPrgJogNum entries. new_data is the value every
        /// calculation reads. old_data is what ApplyPattern compares against before it writes.
        /// </summary>
        public ItemSvPackPrgJogPrm[] m_SvPacPrgJogPrmList;

        /// <summary>プロトコルパラメータ</summary>
        public EvlavanServoPJOGPARAM[] m_PrgJogPrmInfo;
        /// <summary>Program-JOG動作 IDXリスト数</summary>
        public int m_prmPrgJogNum;

        /// <summary>
        /// The label strings of each field also name the field in the inputCheck warning when its
        /// control rejects its text.
        /// </summary>
        private string _MoveDistance_Operation_Label;
        /// <summary> 移動距離ラベル </summary>
        public string MoveDistance_Operation_Label
        {
            get { return _MoveDistance_Operation_Label; }
            set { SetProperty(ref _MoveDistance_Operation_Label, value); }
        }
        /// <summary>
        /// Control Name that SetControlPropaty and inputCheck use to pair a NumericTextBox with the
        /// distance value, its limits and its label.
        /// </summary>
        private string m_NameMoveDistance = "uiMoveDistance";
        /// <summary>
        /// Snapshot of MoveDistance taken by SetInit after a successful graph. CheckIsEdit compares
        /// against it, and CancelPattern parses it back into new_data for MOV_DST.
        /// </summary>
        private string m_MoveDistance = string.Empty;
        /// <summary>
        /// Bound distance text. SetControlPropaty copies it into its control, and
        /// SetOpePattarnValue parses it with int.Parse into new_data for MOV_DST, so it must hold
        /// an integer by then.
        /// </summary>
        private string _MoveDistance;
        /// <summary> 移動距離値 </summary>
        public string MoveDistance
        {
            get { return _MoveDistance; }
            set { SetProperty(ref _MoveDistance, value); }
        }
        private string _MoveDistanceUnit;
        /// <summary> 移動距離単位ラベル </summary>
        public string MoveDistanceUnit
        {
            get { return _MoveDistanceUnit; }
            set { SetProperty(ref _MoveDistanceUnit, value); }
        }

        private string m_NameMoveSpeed = "uiMoveSpeed";
        /// <summary>
        /// Speed snapshot from SetInit, restored into new_data for MOV_SPD by CancelPattern through
        /// SetOpePattarnValue(true).
        /// </summary>
        private string m_MoveSpeed = string.Empty;
        private string _MoveSpeed_Label = string.Empty;
        /// <summary> 速度ラベル </summary>
        public string MoveSpeed_Label
        {
            get { return _MoveSpeed_Label; }
            set { SetProperty(ref _MoveSpeed_Label, value); }
        }
        private string _MoveSpeed = string.Empty;
        /// <summary> 速度値 </summary>
        public string MoveSpeed
        {
            get { return _MoveSpeed; }
            set { SetProperty(ref _MoveSpeed, value); }
        }
        private string _MoveSpeedUnit = string.Empty;
        /// <summary> 対地移動速度単位ラベル </summary>
        public string MoveSpeedUnit
        {
            get { return _MoveSpeedUnit; }
            set { SetProperty(ref _MoveSpeedUnit, value); }
        }

        private string m_NameAccelerateTime = "uiAccelerateTime";
        /// <summary>
        /// Acceleration-time snapshot from SetInit. It is compared by CheckIsEdit and restored for
        /// ACL_TIME on cancel.
        /// </summary>
        private string m_AccelerateTime = string.Empty;
        private string _AccelerateTime_Label = string.Empty;
        /// <summary> 加減速度ラベル </summary>
        public string AccelerateTime_Label
        {
            get { return _AccelerateTime_Label; }
            set { SetProperty(ref _AccelerateTime_Label, value); }
        }
        private string _AccelerateTime = string.Empty;
        /// <summary> 加減速値 </summary>
        public string AccelerateTime
        {
            get { return _AccelerateTime; }
            set { SetProperty(ref _AccelerateTime, value); }
        }
        private string _AccelerateTimeUnit = string.Empty;
        /// <summary> 加減速時間単位ラベル </summary>
        public string AccelerateTimeUnit
        {
            get { return _AccelerateTimeUnit; }
            set { SetProperty(ref _AccelerateTimeUnit, value); }
        }

        private string m_NameWaitTime = "uiWaitTime";
        /// <summary>
        /// Wait-time snapshot from SetInit. The stored parameter is this number, but
        /// GetSvPrmDataNewData reports it one larger to every calculation.
        /// </summary>
        private string m_WaitTime = string.Empty;
        private string _WaitTime_Label = string.Empty;
        /// <summary> 移動前後の待機時間ラベル </summary>
        public string WaitTime_Label
        {
            get { return _WaitTime_Label; }
            set { SetProperty(ref _WaitTime_Label, value); }
        }
        private string _WaitTime = string.Empty;
        /// <summary> 移動前後の待機時間値 </summary>
        public string WaitTime
        {
            get { return _WaitTime; }
            set { SetProperty(ref _WaitTime, value); }
        }
        private string _WaitTimeUnit = string.Empty;
        /// <summary> 移動前後の待機時間単位ラベル </summary>
        public string WaitTimeUnit
        {
            get { return _WaitTimeUnit; }
            set { SetProperty(ref _WaitTimeUnit, value); }
        }

        private string m_NameJOGCount = "uiJOGCount";
        /// <summary>
        /// Repeat-count snapshot from SetInit, restored for JOG_COUNT on cancel.
        /// </summary>
        private string m_JOGCount = string.Empty;
        private string _JOGCount_Label = string.Empty;
        /// <summary> JOG繰り返し回数ラベル </summary>
        public string JOGCount_Label
        {
            get { return _JOGCount_Label; }
            set { SetProperty(ref _JOGCount_Label, value); }
        }
        /// <summary>
        /// Repeat-count text. SetPlotData and CheckPrgJogPattern compare it as text with
        /// PRGJOG_EVER_COUNT. The numeric helpers instead compare the parsed new_data, converted
        /// back to text, with the same constant.
        /// </summary>
        private string _JOGCount = string.Empty;
        /// <summary> JOG繰り返し回数値 </summary>
        public string JOGCount
        {
            get { return _JOGCount; }
            set { SetProperty(ref _JOGCount, value); }
        }
        private string _JOGCountUnit = string.Empty;
        /// <summary> JOG繰り返し回数単位ラベル </summary>
        public string JOGCountUnit
        {
            get { return _JOGCountUnit; }
            set { SetProperty(ref _JOGCountUnit, value); }
        }

        private string _OperatePattern_Label = string.Empty;
        /// <summary> 繰り返し一往復の操作パターンラベル </summary>
        public string OperatePattern_Label
        {
            get { return _OperatePattern_Label; }
            set { SetProperty(ref _OperatePattern_Label, value); }
        }

        /// <summary>
        /// Items that the SelectOpePattarn setter searches by Id to find the display name for the
        /// selected pattern.
        /// </summary>
        private List<OperationPattarnCombItem> _OpePattarnList = new List<OperationPattarnCombItem>();
        /// <summary> 繰り返し一往復の操作パターンリスト </summary>
        public List<OperationPattarnCombItem> OpePattarnList
        {
            get { return _OpePattarnList; }
            set { SetProperty(ref _OpePattarnList, value); }
        }

        /// <summary>
        /// Name of the pattern combo box. CheckPrgJogPattern focuses the control with this name
        /// when it rejects the zero-start count.
        /// </summary>
        private string m_NameOpePattarn = "cmbOpePattarn";
        /// <summary> Program-JOG動作選択値 </summary>
        private string m_SelectOpePattarn = string.Empty;
        private string _SelectOpePattarn;
        /// <summary>
        /// Drive-pattern string fetched through YePrgJogGetDrivePatternIF. In it, W waits, F moves
        /// forward, R moves in reverse, N closes a segment that is repeated by the JOG count, and -
        /// starts a new segment. GetPointCnt, GetTotalTime, GetTotalMovement, MakeMovingPattern,
        /// MakeGraphData and GetDirection all walk it, and it stays empty until InitialDriveInfo or
        /// GetDirection(uint) fills it.
        /// </summary>
        private string m_cPattern = string.Empty;
        /// <summary> 繰り返し一往復の操作パターン選択値 </summary>
        public string SelectOpePattarn
        {
            get { return _SelectOpePattarn; }
            set
            {
                // A null value leaves both the stored ID and the display text as they were.
                if (value == null)
                {
                    return;
                }

                //  選択値変数代入
                SetProperty(ref _SelectOpePattarn, value);

                // The display text changes only when an item with this Id is in OpePattarnList. An
                // unknown ID is still stored, but OpePattarnText keeps its previous value.
                if (_OpePattarnList.Exists(x => x.Id == value))
                {
                    //  OpePattarnTextにその時の操作パターン名称を代入
                    var obj = _OpePattarnList.FirstOrDefault(x => x.Id == value);

                    if (obj != null)
                    {
                        OpePattarnText = obj.ViewName;
                    }
                }
            }
        }
        private string _OpePattarnText;
        /// <summary> 繰り返し一往復の操作パターン名称表示文字列 </summary>
        public string OpePattarnText
        {
            get { return _OpePattarnText; }
            set { SetProperty(ref _OpePattarnText, value); }
        }

        /// <summary>
        /// SetInit clears it, and so does the start of every input check. It is set again only
        /// after inputCheck and CheckPrgJogPattern both pass, so Apply is offered only after a
        /// successful validation.
        /// </summary>
        private bool _EnabledPatternApply = true;
        /// <summary> 適用ボタン有効/無効 </summary>
        public bool EnabledPatternApply
        {
            get { return _EnabledPatternApply; }
            set { SetProperty(ref _EnabledPatternApply, value); }
        }

        /// <summary>
        /// Replaced by each InitChart call. SetPlotData and both range methods do nothing while it
        /// is null, and Dispose clears its children and drops it.
        /// </summary>
        private C1Chart _PatternChart;
        /// <summary> グラフ </summary>
        public C1Chart PatternChart
        {
            get { return _PatternChart; }
            set { SetProperty(ref _PatternChart, value); }
        }

        /// <summary>
        /// The first X entry, FULL, is the automatic range. SetPlotData reselects it after every
        /// new data set.
        /// </summary>
        private List<RangeCombItem> _XRangeList = new List<RangeCombItem>();
        /// <summary>X軸レンジリスト</summary>
        public List<RangeCombItem> XRangeList
        {
            get { return _XRangeList; }
            set { SetProperty(ref _XRangeList, value); }
        }
        private RangeCombItem _SelectXRange;
        /// <summary>X軸レンジ選択値</summary>
        public RangeCombItem SelectXRange
        {
            get { return _SelectXRange; }
            set
            {
                // Null is ignored. Any other value recomputes the X axis, even the one already
                // selected, because ChangeXRange is called after SetProperty whether or not the
                // value changed. SetPlotData relies on this when it reselects the first entry.
                if (value == null)
                {
                    return;
                }
                SetProperty(ref _SelectXRange, value);
                //  X軸レンジの変更
                ChangeXRange(_SelectXRange.RangeVal);
            }
        }

        /// <summary>
        /// Besides feeding the combo, this list supplies the candidate steps that ChangeYRange's
        /// automatic mode picks from.
        /// </summary>
        private List<RangeCombItem> _YRangeList = new List<RangeCombItem>();
        /// <summary>Y軸レンジリスト</summary>
        public List<RangeCombItem> YRangeList
        {
            get { return _YRangeList; }
            set { SetProperty(ref _YRangeList, value); }
        }
        private RangeCombItem _SelectYRange;
        /// <summary>Y軸レンジ選択値</summary>
        public RangeCombItem SelectYRange
        {
            get { return _SelectYRange; }
            set
            {
                // Null is ignored, and every other value recomputes the Y axis. A manual Y step
                // starts from the axis Min, Max and MajorUnit currently shown, so its outcome
                // depends on the range displayed before.
                if (value == null)
                {
                    return;
                }
                SetProperty(ref _SelectYRange, value);
                //  Y軸レンジの変更
                ChangeYRange(_SelectYRange.RangeVal);
            }
        }

        private string _GraphYRangeUnit = string.Empty;
        /// <summary>グラフYレンジ単位 </summary>
        public string GraphYRangeUnit
        {
            get { return _GraphYRangeUnit; }
            set { SetProperty(ref _GraphYRangeUnit, value); }
        }

        private string _GraphXRangeUnit = string.Empty;
        /// <summary>グラフXレンジ単位 </summary>
        public string GraphXRangeUnit
        {
            get { return _GraphXRangeUnit; }
            set { SetProperty(ref _GraphXRangeUnit, value); }
        }

        /// <summary>
        /// Limits for the numeric controls are read only by SetControlPropaty. Nothing in this
        /// class assigns them, so they stay 0 unless the owner sets them before SetInit.
        /// </summary>
        private long _JOGCount_Max = 0;
        /// <summary>JOG移動回数_最大値 </summary>
        public long JOGCount_Max
        {
            get { return _JOGCount_Max; }
            set { SetProperty(ref _JOGCount_Max, value); }
        }

        private long _JOGCount_Min = 0;
        /// <summary>JOG移動回数_最小値 </summary>
        public long JOGCount_Min
        {
            get { return _JOGCount_Min; }
            set { SetProperty(ref _JOGCount_Min, value); }
        }

        private long _WaitTime_Max = 0;
        /// <summary>移動前後待機時間_最大値 </summary>
        public long WaitTime_Max
        {
            get { return _WaitTime_Max; }
            set { SetProperty(ref _WaitTime_Max, value); }
        }

        private long _WaitTime_Min = 0;
        /// <summary>移動前後待機時間_最小値 </summary>
        public long WaitTime_Min
        {
            get { return _WaitTime_Min; }
            set { SetProperty(ref _WaitTime_Min, value); }
        }

        private long _AccelerateTime_Max = 0;
        /// <summary>加減速度_最大値 </summary>
        public long AccelerateTime_Max
        {
            get { return _AccelerateTime_Max; }
            set { SetProperty(ref _AccelerateTime_Max, value); }
        }

        private long _AccelerateTime_Min = 0;
        /// <summary>加減速度_最小値 </summary>
        public long AccelerateTime_Min
        {
            get { return _AccelerateTime_Min; }
            set { SetProperty(ref _AccelerateTime_Min, value); }
        }

        private long _MoveSpeed_Max = 0;
        /// <summary>速度_最大値 </summary>
        public long MoveSpeed_Max
        {
            get { return _MoveSpeed_Max; }
            set { SetProperty(ref _MoveSpeed_Max, value); }
        }

        private long _MoveSpeed_Min = 0;
        /// <summary>速度_最小値 </summary>
        public long MoveSpeed_Min
        {
            get { return _MoveSpeed_Min; }
            set { SetProperty(ref _MoveSpeed_Min, value); }
        }

        private long _MoveDistance_Operation_Max = 0;
        /// <summary>移動距離_最大値 </summary>
        public long MoveDistance_Operation_Max
        {
            get { return _MoveDistance_Operation_Max; }
            set { SetProperty(ref _MoveDistance_Operation_Max, value); }
        }

        private long _MoveDistance_Operation_Min = 0;
        /// <summary>移動距離_最小値 </summary>
        public long MoveDistance_Operation_Min
        {
            get { return _MoveDistance_Operation_Min; }
            set { SetProperty(ref _MoveDistance_Operation_Min, value); }
        }

        /// <summary>
        /// Set by GetDirection from the first F or R found in the drive pattern.
        /// </summary>
        private int _DirectionRotation = 0;
        /// <summary>回転方向 </summary>
        public int DirectionRotation
        {
            get { return _DirectionRotation; }
            set { SetProperty(ref _DirectionRotation, value); }
        }

        public bool IsNeedServoOff = false;
        /// <summary>
        /// ApplyPattern sets it to whether any value differs from the SetInit snapshot. SetInit and
        /// CancelPattern clear it.
        /// </summary>
        public bool IsNeedAjustReflect = false;
        /// <summary>
        /// Separator read from the LABEL_COLON resource in the constructor. CheckPrgJogPattern puts
        /// it between the parameter number and the parameter name in its warning.
        /// </summary>
        private string m_strColon = string.Empty;
        /// <summary>ドット</summary>
        private string m_strDot = ".";

        /// <summary> NibbleＳＷ (PRGｰJOG用) ｽｲｯﾁ番号リスト </summary>
        private int[] m_nNibbleSwFuncID = new int[] { 181, 182 };

        #endregion
        #region 戻る進む押下時のコマンド処理イベント
        /// <summary>
        /// (操作パターン) グラフイメージ更新ボタン押下処理
        /// </summary>
        private DelegateCommand _CommandOpeImageUpdate;
        /// <summary>
        /// Bound to the graph-update button. Like the other commands, it is created on first read
        /// and then reused. UpdateOpeImage validates the fields, pushes them into new_data and
        /// redraws.
        /// </summary>
        public ICommand CommandOpeImageUpdate
        {
            get
            {
                if (_CommandOpeImageUpdate == null)
                {
                    _CommandOpeImageUpdate = new DelegateCommand(UpdateOpeImage);
                }

                return _CommandOpeImageUpdate;
            }
        }

        /// <summary>
        /// デフォルト表示ボタン押下処理
        /// </summary>
        DelegateCommand _CommandDefaultSet;
        /// <summary>
        /// Created lazily on first read and reused afterwards.
        /// </summary>
        public ICommand CommandDefaultSet
        {
            get
            {
                if (_CommandDefaultSet == null)
                {
                    _CommandDefaultSet = new DelegateCommand(SetPatternDefault);
                }

                return _CommandDefaultSet;
            }
        }

        /// <summary>
        /// 適用ボタン押下処理
        /// </summary>
        private DelegateCommand _CommandPatternApply;
        /// <summary>
        /// Runs ApplyPattern, which writes changed writable parameters and then closes the popup.
        /// </summary>
        public ICommand CommandPatternApply
        {
            get
            {
                if (_CommandPatternApply == null)
                {
                    _CommandPatternApply = new DelegateCommand(ApplyPattern);
                }

                return _CommandPatternApply;
            }
        }
        /// <summary>
        /// キャンセルボタン押下処理
        /// </summary>
        private DelegateCommand _CommandPatternCancel;
        /// <summary>
        /// Runs CancelPattern, which restores the SetInit snapshot into new_data and then closes
        /// the popup.
        /// </summary>
        public ICommand CommandPatternCancel
        {
            get
            {
                if (_CommandPatternCancel == null)
                {
                    _CommandPatternCancel = new DelegateCommand(CancelPattern);
                }

                return _CommandPatternCancel;
            }
        }
        #endregion
        #region 初期化
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">IUnityContainer</param>
        /// <param name="axisCompID">軸ComponentID</param>
        /// <param name="dataM">AutoAdjustWizardModel</param> 
        public ucAutoAdjustPatternViewModel(IUnityContainer container, uint axisCompID,
            AutoAdjustWizardModel dataM, ItemCom ic)
        {
            // IUnityContainer取得
            m_container = container;

            // ResouceManager取得
            m_resourceService = m_container.Resolve<IResourceService>();
            // PDTSModelManager取得
            m_functionServo = m_container.Resolve<IFunctionServo>();
            // メッセージダイアログサービス取得
            m_msgboxService = m_container.Resolve<IMessageBoxService>();

            // ErrorContorl提供サービスを取得する
            m_errorService = m_container.Resolve<IErrorService>();

            // Needed later by SetPRGJOGPattarnData, which reads the axis encoder value to choose
            // between two pairs of electronic-gear parameters.
            m_componentService = m_container.Resolve<IComponentService>();

            // 軸ComponentID
            m_AxisCompID = axisCompID;

            // モデル取得
            m_DataModel = dataM;

            IC = ic;

            // Loaded once here because CheckPrgJogPattern builds its parameter label with it.
            m_strColon = m_resourceService.GetResourceString(_resxName, @"LABEL_COLON");

            //  レンジコンボのリストを生成
            InitRangeComb();

            // The range lists are built before the first chart exists. SetInit builds a fresh
            // chart again before it plots.
            InitChart();
        }

        /// <summary>
        /// 操作パターンの初期化処理 
        /// </summary>
        /// <param name="ctrlList">コントロールのリスト</param>
        /// <returns>処理結果</returns>
        public bool SetInit(List<Control> ctrlList)
        {
            // False is returned when any stage of SetGraphData fails. In that case the snapshots,
            // the control list and the Apply state are left untouched.
            bool ret = false;

            // Plotting starts from a fresh chart, so axis values from an earlier session do not
            // feed the manual Y-range rescaling.
            InitChart();

            //  グラフイメージ更新
            if (SetGraphData())
            {
                // The flags and the value snapshots are reset only after a successful graph. From
                // then on, CheckIsEdit and CancelPattern both work from these snapshot strings.
                IsNeedServoOff = false;
                IsNeedAjustReflect = false;

                //  数値の保存
                m_MoveDistance = MoveDistance;
                m_MoveSpeed = MoveSpeed;
                m_AccelerateTime = AccelerateTime;
                m_WaitTime = WaitTime;
                m_JOGCount = JOGCount;
                m_SelectOpePattarn = SelectOpePattarn;

                // Stored before SetControlPropaty, which walks this list.
                m_ctrlList = ctrlList;

                //  各数値入力のコントロールの最小値・最大値を設定する
                SetControlPropaty();
                //  適用ボタンの無効化
                EnabledPatternApply = false;

                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// 操作パターン画面 ラジオボタン OPERATION押下
        /// 1) グラフイメージ更新
        /// 2) 最大値・最小値を変数に保存
        /// </summary>
        private void SetControlPropaty()
        {
            // Limits are chosen by control Name. The sign option is then derived from the chosen
            // lower limit, and finally the bound text is copied in.
            long minv = 0;
            long maxv = 0;

            // Every control that is not exactly a ComboBox is cast to NumericTextBox, so the list
            // passed to SetInit may hold only these two kinds.
            foreach (Control conv in m_ctrlList)
            {

                if (!conv.GetType().Equals(typeof(System.Windows.Controls.ComboBox)))
                {
                    //  移動距離チェック
                    if (conv.Name == m_NameMoveDistance)
                    {
                        maxv = MoveDistance_Operation_Max;
                        minv = MoveDistance_Operation_Min;
                    }
                    //  速度チェック
                    else if (conv.Name == m_NameMoveSpeed)
                    {
                        maxv = MoveSpeed_Max;
                        minv = MoveSpeed_Min;
                    }
                    //  加減速度チェック
                    else if (conv.Name == m_NameAccelerateTime)
                    {
                        maxv = AccelerateTime_Max;
                        minv = AccelerateTime_Min;
                    }
                    //  移動前後の待機時間チェック
                    else if (conv.Name == m_NameWaitTime)
                    {
                        maxv = WaitTime_Max;
                        minv = WaitTime_Min;
                    }
                    //  JOG繰り返し回数
                    else if (conv.Name == m_NameJOGCount)
                    {
                        maxv = JOGCount_Max;
                        minv = JOGCount_Min;
                    }
                    ((NumericTextBox)conv).MaxValue = maxv;
                    ((NumericTextBox)conv).MinValue = minv;
                    ((NumericTextBox)conv).MinusApproval = false;

                    // Negative entry is allowed only when the lower limit is below zero. A lower
                    // limit of exactly 0 keeps the minus sign disabled.
                    if (minv < 0)
                    {
                        //  符号有りございます
                        ((NumericTextBox)conv).MinusApproval = true;
                    }

                    // The text is pushed after the limits, so the control shows the bound value
                    // under its new range.
                    if (conv.Name == m_NameMoveDistance)
                    {
                        ((NumericTextBox)conv).Text = MoveDistance;
                    }
                    //  速度チェック
                    else if (conv.Name == m_NameMoveSpeed)
                    {
                        ((NumericTextBox)conv).Text = MoveSpeed;
                    }
                    //  加減速度チェック
                    else if (conv.Name == m_NameAccelerateTime)
                    {
                        ((NumericTextBox)conv).Text = AccelerateTime;
                    }
                    //  移動前後の待機時間チェック
                    else if (conv.Name == m_NameWaitTime)
                    {
                        ((NumericTextBox)conv).Text = WaitTime;
                    }
                    //  JOG繰り返し回数
                    else if (conv.Name == m_NameJOGCount)
                    {
                        ((NumericTextBox)conv).Text = JOGCount;
                    }
                }
            }
        }

        /// <summary>
        /// グラフイメージ作成 
        /// </summary>
        /// <param name="dPointX">確定した操作パターンのX軸データ</param>
        /// <param name="dPointY">確定した操作パターンのY軸データ</param>
        private void SetNowPatternData(ref List<double> dPointX, ref List<double> dPointY)
        {
            // The lists are handed straight to SetPlotData. The two new lists are replaced by the
            // caller's references before use.
            List<double> TmpPointX = new List<double>();
            List<double> TmpPointY = new List<double>();

            TmpPointX = dPointX;
            TmpPointY = dPointY;

            SetPlotData(TmpPointX, TmpPointY);
        }


        /// <summary>
        /// Program-JOGパターンの表示
        /// </summary>
        /// <param name="pointX">X軸データ</param>
        /// <param name="pointY">Y軸データ</param>
        private void SetPlotData(List<double> pointX, List<double> pointY)
        {
            // Nothing happens while no chart exists. Otherwise the old series is removed, the axes
            // are refitted to the new data, and the series is added back.
            C1Chart objectC1Chart = PatternChart;
            XYDataSeries plot = m_PlotData;

            if (objectC1Chart == null || plot == null)
            {
                //  なにもしない
                return;
            }

            // The clear, the axis limits and the re-add happen inside one BeginUpdate/EndUpdate
            // batch.
            objectC1Chart.BeginUpdate();

            //  グラフを消す
            objectC1Chart.Data.Children.Clear();

            // X,Yの最大最小値を求め、軸に設定
            // X最大値
            objectC1Chart.View.AxisX.Max = pointX.Max();
            // Y最小値
            objectC1Chart.View.AxisY.Min = pointY.Min();
            // Y最大値
            objectC1Chart.View.AxisY.Max = pointY.Max();

            // The series binds directly to the lists built by MakeGraphData. Both range methods
            // cast these sources back to List<double>, so they must stay lists.
            plot.XValuesSource = pointX;
            plot.ValuesSource = pointY;

            objectC1Chart.Data.Children.Add(plot);

            objectC1Chart.EndUpdate();

            // Reselecting the first entries (FULL for X, AUTO for Y) recomputes both axes from the
            // new data, because the setters call the range methods even when the selection has not
            // changed.
            SelectXRange = XRangeList[0];
            SelectYRange = YRangeList[0];

            // Red is the normal trace. A repeat-count text of "0" switches it to yellow.
            plot.ConnectionStroke = Brushes.Red;

            if (JOGCount == PRGJOG_EVER_COUNT)
            {//0スタート時は線の色を黄色にする

                plot.ConnectionStroke = Brushes.Yellow;
            }
        }

        /// <summary>
        /// グラフ初期化
        /// </summary>
        private void InitChart()
        {
            // Each call builds and styles a new chart. The shared series m_PlotData keeps its
            // bound data but has its chart type, stroke and thickness set again here.
            PatternChart = new C1Chart();

            C1Chart objectC1Chart = PatternChart;

            //  背景色
            objectC1Chart.Background = Brushes.Black;
            objectC1Chart.Foreground = Brushes.WhiteSmoke;

            //  X軸
            Axis axisX = objectC1Chart.View.AxisX;
            // Automatic scaling is off on both axes, so the visible window is set only by
            // SetPlotData and the two range methods. X always starts at 0.
            axisX.AutoMin = false;
            axisX.AutoMax = false;
            axisX.Min = 0;
            axisX.MajorGridStroke = Brushes.WhiteSmoke;
            axisX.MajorGridStrokeThickness = 0.5;
            axisX.MajorGridStrokeDashes = new DoubleCollection { 2, 2 };
            axisX.MinorGridStroke = Brushes.WhiteSmoke;
            axisX.MinorGridStrokeThickness = 0.5;
            axisX.MinorGridStrokeDashes = new DoubleCollection { 2, 2 };
            // A scroll bar on each axis lets a window narrower than the data (Scale below 1) be
            // moved along it.
            axisX.ScrollBar = new AxisScrollBar();

            //  Y軸
            Axis axisY = objectC1Chart.View.AxisY;
            axisY.AutoMin = false;
            axisY.AutoMax = false;
            axisY.MajorGridStroke = Brushes.WhiteSmoke;
            axisY.MajorGridStrokeThickness = 0.5;
            axisY.MajorGridStrokeDashes = new DoubleCollection { 2, 2 };
            // The Y minor grid and minor ticks are hidden, leaving only the dashed major lines.
            axisY.MinorGridStrokeThickness = 0;
            axisY.MinorGridStroke = Brushes.Transparent;
            axisY.MinorTickHeight = 0;
            axisY.ScrollBar = new AxisScrollBar();

            //  グラフ種類、線の種類
            m_PlotData.ChartType = ChartType.Spline;
            // Spline, red, width 1. SetPlotData may later turn the stroke yellow.
            m_PlotData.ConnectionStroke = Brushes.Red;
            //  線の太さ
            m_PlotData.ConnectionStrokeThickness = 1.0;
        }

        /// <summary>
        /// X軸変更処理
        /// </summary>
        /// <param name="dV">X軸（単位）</param>
        private void ChangeXRange(double dV)
        {
            // Ten steps fill the visible window. Example: data ending at 1600 with FULL gives a
            // step of 160, Max 1600 and Scale 1. Choosing 50 gives Max 1600 and Scale 500/1600 =
            // 0.3125, a scrollable window of ten 50-unit steps.
            C1Chart objectC1Chart = PatternChart;
            XYDataSeries plot = m_PlotData;

            if (objectC1Chart == null || plot == null)
            {
                //  なにもしない
                return;
            }

            // The try/finally pairs BeginUpdate with EndUpdate, including the early return when
            // the series holds no list.
            try
            {
                objectC1Chart.BeginUpdate();

                Axis axisX = objectC1Chart.View.AxisX;
                List<double> dTmp = plot.XValuesSource as List<double>;
                if (dTmp == null)
                {
                    return;
                }

                double nCount = 10;                                                 // 固定目盛数
                double nValueMax = Math.Ceiling(dTmp.Max());      // グラフの右端の値（切り上げ）
                double nUnit = 0;                                                   //X軸の１目盛辺りの目盛の幅

                // A value of 0 is the automatic entry: ten equal steps across the data end,
                // rounded up.
                if (dV == 0)
                {
                    //  自動レンジの場合
                    nUnit = nValueMax / 10;
                }
                else
                {
                    nUnit = dV;
                }

                // A step of zero or less, for example from data ending at 0, falls back to 1.
                nUnit = nUnit > 0 ? nUnit : 1;

                axisX.Scale = 1;
                // When ten steps reach past the data end, the axis is extended to them at full
                // scale. Otherwise it keeps the data width, and Scale shows the fraction ten steps
                // cover. Example: a step of 200 on data ending at 1600 gives Max 2000 and Scale 1.
                if (nUnit * nCount > nValueMax)
                {
                    axisX.Max = nUnit * nCount;
                }
                else
                {
                    axisX.Max = nValueMax;
                    axisX.Scale = nUnit * nCount / nValueMax;
                }
                int i = 0;

                // Major ticks are two steps apart, truncated to an integer, and minor ticks are
                // one step apart. A step of 50 gives 100 and 50.
                i = (int)(nUnit * 2);
                //  主目盛間隔
                axisX.MajorUnit = i;

                //  補助目盛間隔
                axisX.MinorUnit = nUnit;
            }
            finally
            {
                objectC1Chart.EndUpdate();
            }
        }

        /// <summary>
        /// Y軸変更処理
        /// </summary>
        /// <param name="dV">Y軸（単位）</param>
        private void ChangeYRange(double dV)
        {
            // Two modes. Automatic picks a step from YRangeList and centres ten steps on the data.
            // Manual rescales the current window to the chosen step and widens it into a
            // scrollable view when ten steps cannot reach the data peak.
            C1Chart objectC1Chart = PatternChart;
            XYDataSeries plot = m_PlotData;

            if (objectC1Chart == null || plot == null)
            {
                //  なにもしない
                return;
            }

            Axis axisY = objectC1Chart.View.AxisY;
            List<double> dTmp = plot.ValuesSource as List<double>;

            // Without a list source there is nothing to measure, so the axis is left as it is.
            // This check comes before BeginUpdate, so no batch is opened.
            if (dTmp == null)
            {
                return;
            }

            try
            {
                objectC1Chart.BeginUpdate();

                double nCount = 10;     // 固定目盛数
                double nUnit = 0;       //Y軸の１目盛辺りの目盛の幅
                double dataMin = 0;     //Y軸データの最小値
                double dataMax = 0;     //Y軸データの最大値
                double workMoveUnit = 0;//補正前Y軸の最小目盛位置
                double workMAx = 0;     //補正用Ｙ軸最大値
                double workMIn = 0;     //補正用Ｙ軸最小値
                double workRangeMAxLike = 0;
                double workRangeMInLike = 0;

                //  ５目盛り上のスケールの始点・終点を決めておく
                double workunit = 0;
                double workunit_max = 0;
                double workunit_min = 0;
                double workunit1 = 0;

                // Scale is reset to 1, so the automatic window is shown whole. Only the manual
                // branch narrows it again.
                axisY.Scale = 1;

                if (dV == 0)
                {
                    //  自動レンジの場合
                    dataMin = dTmp.Min();       //Y軸データの最小値
                    dataMax = dTmp.Max();       //Y軸データの最大値

                    // First pass: a provisional step of one tenth of the data span, rounded up.
                    // Example: speeds from -1000 to 1000 give 200.
                    nUnit = Math.Ceiling((dataMax - dataMin) / nCount);
                    nUnit = nUnit > 0 ? nUnit : 1;

                    long rangemax = 0;
                    bool FitMaxFlg = false;
                    bool FitMaxDataFlg = false;
                    // Extremes are rounded away from zero to whole numbers before the integer
                    // division below.
                    if (dataMax > 0)
                    {
                        rangemax = (long)Math.Ceiling(dataMax);
                    }
                    else
                    {
                        rangemax = (long)(Math.Floor(dataMax));
                    }
                    // Long division rounds toward zero, so a negative minimum rounds up. Example:
                    // (1000 + 199) / 200 = 5 and (-1000 + 199) / 200 = -4.
                    workMAx = (rangemax + ((long)nUnit - 1)) / (long)nUnit;


                    //レンジギリギリの時補正
                    if ((Math.Abs(dataMax - dataMin) == (nUnit * nCount)) && dataMax == rangemax)
                    {
                        //元の最大値が目盛画面内にぴったり収まる時１プラスする。
                        FitMaxFlg = true;
                        workMAx = workMAx + 1;
                    }

                    workRangeMAxLike = workMAx;
                    workRangeMAxLike = workRangeMAxLike * nUnit;

                    long rangeMin = 0;

                    if (dataMin > 0)
                    {
                        rangeMin = (long)(Math.Ceiling(dataMin));
                    }
                    else
                    {
                        rangeMin = (long)(Math.Floor(dataMin));
                    }

                    workMIn = (rangeMin + ((long)nUnit - 1)) / (long)nUnit;

                    //レンジギリギリの時補正
                    if ((Math.Abs(dataMax - dataMin) == (nUnit * nCount)) && dataMin == rangeMin)
                    {
                        //元の最小値が目盛画面内にぴったり収まる時１マイナスする。
                        FitMaxDataFlg = true;
                        workMIn = workMIn - 1;
                    }
                    workRangeMInLike = workMIn;
                    workRangeMInLike = workRangeMInLike * nUnit;

                    //第1主要目盛り
                    workunit = (workRangeMAxLike - workRangeMInLike);
                    // The provisional window divided by ten gives the smallest acceptable step.
                    // Example: (1200 - (-1000)) / 10 = 220.
                    workunit1 = Math.Ceiling(workunit / nCount);
                    workunit1 = workunit1 > 0 ? workunit1 : 1;
                    //レンジリストから次に大きい目盛幅を探す

                    bool RangeFlgstep = false;
                    double nextrangeMaxstep = 0;
                    // The scan starts at index 1, skipping AUTO, and takes the first listed step
                    // strictly larger than that. For 220 this is 500. If no entry is larger, the
                    // last entry (3500) is used, so the list must stay ascending.
                    for (int i = 1; i < YRangeList.Count; i++)
                    {
                        nextrangeMaxstep = YRangeList[i].RangeVal;

                        if (nextrangeMaxstep > workunit1)
                        {
                            workunit1 = nextrangeMaxstep;
                            RangeFlgstep = true;
                            break;
                        }
                    }
                    if (!RangeFlgstep)
                    {
                        workunit1 = nextrangeMaxstep;
                    }

                    if (dataMax > 0)
                    {
                        rangemax = (long)Math.Ceiling(dataMax);
                    }
                    else
                    {
                        rangemax = (long)Math.Floor(dataMax);
                    }
                    workMAx = (rangemax + ((long)workunit1 - 1)) / (long)workunit1;

                    if (FitMaxFlg)
                    {
                        //元の最大値が目盛画面内にぴったり収まる時１プラスする。
                        workMAx = workMAx + 1;
                    }

                    workRangeMAxLike = workMAx;
                    workRangeMAxLike = workRangeMAxLike * workunit1;

                    if (dataMin > 0)
                    {
                        rangeMin = (long)(Math.Ceiling(dataMin));
                    }
                    else
                    {
                        rangeMin = (long)(Math.Floor(dataMin));
                    }
                    workMIn = (rangeMin + ((long)workunit1 - 1)) / (long)workunit1;

                    if (FitMaxDataFlg)
                    {
                        //元の最小値が目盛画面内にぴったり収まる時１マイナスする。
                        workMIn = workMIn - 1;
                    }

                    workRangeMInLike = workMIn;
                    workRangeMInLike = workRangeMInLike * workunit1;

                    if (workRangeMAxLike <= workunit1 * 5 && workRangeMInLike >= -1 * workunit1 * 5)
                    {
                        workunit_max = workunit1 * 5;
                        workunit_min = -1 * workunit1 * 5;
                    }
                    else
                    {
                        double Tmp_MAx = workRangeMAxLike - (((workRangeMAxLike - workRangeMInLike) / 2)) + (workunit1 * 5);
                        double Tmp_MIn = workRangeMAxLike - (((workRangeMAxLike - workRangeMInLike) / 2)) - (workunit1 * 5);
                        workunit_max = Tmp_MAx;
                        workunit_min = Tmp_MIn;
                    }

                    // Floating division, so this simply adds one step to a positive maximum: 1000
                    // with step 500 becomes 1500. A maximum of zero or below is replaced by one
                    // step.
                    if (dataMax > 0)
                    {
                        dataMax = (dataMax / workunit1 + 1) * workunit1;
                    }
                    else
                    {
                        dataMax = 0 + workunit1;
                    }

                    // Likewise, a negative minimum becomes its magnitude plus one step (-1000
                    // becomes 1500). A minimum that is not negative becomes one step.
                    if (dataMin < 0)
                    {
                        dataMin = ((Math.Abs(dataMin) / workunit1) + 1) * workunit1;
                    }
                    else
                    {
                        dataMin = 0 + workunit1;
                    }
                    //最後に0を基準に

                    double midlevel = dataMin + dataMax - ((workunit1 * nCount));
                    // The top sits half the padded span above the midpoint, plus five steps. With
                    // 1500 and 1500 and step 500, midlevel is 1500 + 1500 - 5000 = -2000, so the
                    // top is 1500 + 1000 = 2500.
                    workunit_max = (int)(dataMax - midlevel * 0.5);
                    dataMax = (int)(dataMax - (midlevel * 0.5)) % ((int)workunit1);
                    // A top that is not a whole multiple of the integer step is truncated toward
                    // zero to one, so the gridlines fall on multiples. In the example 2500 % 500
                    // is 0, so it stays.
                    if (dataMax != 0)
                    {
                        workunit_max = (int)(workunit_max / workunit1) * workunit1;
                    }
                    // The bottom is always exactly ten steps below the top. The example gives
                    // -2500 to 2500 with major step 500.
                    workunit_min = workunit_max - (workunit1 * nCount);
                    axisY.Min = workunit_min;
                    axisY.Max = workunit_max;
                    //主目盛間隔
                    axisY.MajorUnit = workunit1;

                    // Returning inside try still runs the finally block, which closes the batch.
                    return;
                }
                else
                {
                    //  選択した場合
                    nUnit = dV;

                    //  目盛Minを取得する
                    workunit_min = axisY.Min;

                    // The data peak magnitude, rounded up, defines a symmetric band of plus and
                    // minus that value, which a scrolled axis may span.
                    double nValueMax_Plus = Math.Abs(dTmp.Max()) > Math.Abs(dTmp.Min()) ? Math.Ceiling(Math.Abs(dTmp.Max())) : Math.Ceiling(Math.Abs(dTmp.Min()));
                    double nValueMax_Minus = -(nValueMax_Plus);

                    // The current Min and Max, measured in the old major step, are rescaled to the
                    // chosen step. Example: after the automatic -2500..2500 at step 500, choosing
                    // 100 gives -500 and 500.
                    workMoveUnit = nUnit * (axisY.Min / axisY.MajorUnit);
                    double Tmp_MAx = nUnit * (axisY.Max / axisY.MajorUnit);

                    workunit = nUnit * 5;
                    workRangeMInLike = -workunit;

                    //原点ギリギリ入る場合
                    if ((Tmp_MAx < nValueMax_Plus && workMoveUnit > nValueMax_Minus))
                    {
                        workunit_min = workMoveUnit;
                        dataMax = Tmp_MAx;
                    }
                    //範囲に収まるようにずらす(+)方向にオーバーする場合
                    else if (Tmp_MAx > nValueMax_Plus)
                    {
                        // Otherwise the window becomes -5 to +5 steps. Example: choosing 500 on
                        // ±1000 data gives -2500..2500, which already covers the peak.
                        workunit_min = workunit - (nUnit * nCount);

                        //これ以上下がらない場合...
                        if (workunit_min < workRangeMInLike)
                        {
                            workunit_min = workRangeMInLike;
                        }
                        dataMax = workunit_min + (nUnit * nCount);
                    }
                    //範囲に収まるようにずらす(-)方向にオーバーする場合
                    else
                    {
                        // When the rescaled top does not exceed the peak, the window is also -5 to
                        // +5 steps, with the top capped at five steps.
                        workunit_min = workRangeMInLike;
                        dataMax = workunit_min + (nUnit * nCount);

                        //最大値が大きいすぎるとき...
                        if (dataMax > workunit)
                        {
                            dataMax = workunit;
                        }
                    }
                    axisY.Min = workunit_min;
                    axisY.Max = dataMax;
                    // The batch is closed and reopened, so the new Min and Max are applied before
                    // Max is compared below. The finally block closes the reopened batch.
                    objectC1Chart.EndUpdate();
                    objectC1Chart.BeginUpdate();
                    // If the window cannot reach the data peak, the axis spans the whole ±peak
                    // band, and Scale shows a ten-step window of it, centred by Value 0.5.
                    // Example: step 100 on ±1000 data gives an axis of ±1000 and Scale 1000/2000 =
                    // 0.5.
                    if (axisY.Max < nValueMax_Plus)
                    {
                        axisY.Max = nValueMax_Plus;
                        axisY.Min = nValueMax_Minus;
                        axisY.Scale = (nUnit * nCount) / (axisY.Max - axisY.Min);
                        axisY.Value = 0.5;
                    }

                    //主目盛間隔
                    axisY.MajorUnit = nUnit;
                }
            }
            finally
            {
                objectC1Chart.EndUpdate();
            }
        }


        /// <summary>
        /// レンジリストの作成
        /// </summary>
        private void InitRangeComb()
        {
            // X steps run from 1 to 10000.
            List<double> listY = new List<double>();
            listY.Add(1);
            listY.Add(2);
            listY.Add(5);
            listY.Add(10);
            listY.Add(20);
            listY.Add(50);
            listY.Add(100);
            listY.Add(200);
            listY.Add(500);
            listY.Add(1000);
            listY.Add(2000);
            listY.Add(3000);
            listY.Add(4000);
            listY.Add(5000);
            listY.Add(6000);
            listY.Add(7000);
            listY.Add(8000);
            listY.Add(9000);
            listY.Add(10000);

            // FULL is created without a RangeVal. ChangeXRange treats a RangeVal of 0 as the
            // automatic case.
            List<RangeCombItem> listx = new List<RangeCombItem>();

            //  自動レンジの追加
            listx.Add(new RangeCombItem() { Name = "FULL" });

            //  残りのレンジをリストに突っ込む
            foreach (var liy in listY)
            {
                // Each entry's name is its number as text.
                listx.Add(new RangeCombItem() { Name = liy.ToString(), RangeVal = liy });
            }

            XRangeList = listx;
            // Y steps run from 1 to 3500 in ascending order. ChangeYRange's automatic mode
            // searches them from index 1 and falls back to the last entry.
            List<double> listvy = new List<double>();
            listvy.Add(1);
            listvy.Add(2);
            listvy.Add(5);
            listvy.Add(10);
            listvy.Add(20);
            listvy.Add(50);
            listvy.Add(100);
            listvy.Add(200);
            listvy.Add(500);
            listvy.Add(1000);
            listvy.Add(2000);
            listvy.Add(3500);

            List<RangeCombItem> listvx = new List<RangeCombItem>();

            //  自動レンジの追加
            listvx.Add(new RangeCombItem() { Name = "AUTO" });

            //  残りのレンジをリストに突っ込む
            foreach (var liy in listvy)
            {
                listvx.Add(new RangeCombItem() { Name = liy.ToString(), RangeVal = liy });
            }

            // AUTO comes first, so the index 0 that SetPlotData selects is always the automatic Y
            // range.
            YRangeList = listvx;
        }
        #endregion

        #region 操作パターンデータ取得メソッド
        /// <summary>
        /// 操作パターン画面 ラジオボタン OPERATION押下 
        ///1) グラフイメージ更新  
        ///2) 最大値・最小値を変数に保存
        /// </summary>
        private bool SetGraphData()
        {
            // The status starts as normal (0). GetRefPoints may change it, and the later stages
            // skip their work when it is not normal.
            int iRet = 0;
            bool status = false;

            List<double> iPntX = null;
            List<double> iPntY = null;

            // The three stages run in order and stop at the first failure. Each needs what the
            // previous one stored: m_PJogPoint from GetRefPoints, and m_cPattern plus the pattern
            // info from InitialDriveInfo.
            if (GetRefPoints(ref iRet) && InitialDriveInfo(ref iRet) && MakeGraphData(ref iRet, ref iPntX, ref iPntY))
            {
                // 移動パターンを表示
                SetNowPatternData(ref iPntX, ref iPntY);
                status = true;
            }

            return status;
        }

        #endregion

        #region ボタン押下処理
        /// <summary>
        /// グラフイメージ更新ボタン押下処理 
        /// 1) ユーザ入力値のチェック処理  
        /// 2) グラフイメージ表示処理
        /// </summary>
        private void UpdateOpeImage()
        {
            // Validation also copies the edited strings into new_data, and the graph is rebuilt
            // from new_data, so the check must come first.
            if (!IsPrgJogInputCheck())
            {
                return;
            }

            SetGraphData();
        }

        /// <summary>
        /// 適用ボタン押下処理
        /// </summary>
        private void ApplyPattern()
        {
            // 編集チェック
            IsNeedAjustReflect = CheckIsEdit();

            // Only entries flagged writable whose new_data differs from old_data are sent through
            // YeSetPrmValueIF. The first call that does not return 1 ends the loop, so the entries
            // after it are not written.
            for (int iCntParam = 0; iCntParam < m_prmPrgJogNum; iCntParam++)
            {
                // 書込み可能で変更があったIDXの書込み
                if (m_PrgJogPrmInfo[iCntParam].write == 1 &&
                    m_SvPacPrgJogPrmList[iCntParam].new_data != m_SvPacPrgJogPrmList[iCntParam].old_data)
                {
                    // デバイスにセットする
                    if (m_functionServo.YeSetPrmValueIF(m_AxisCompID,
                        (UInt16)YeConst.EvlavanServoAccessPrmKind.EVLAVAN_SERVO_PRM_V_VALUE,
                        (UInt16)m_PrgJogPrmInfo[iCntParam].paramID,
                        (UInt32)m_SvPacPrgJogPrmList[iCntParam].new_data) != 1)
                    {
                        // NGの場合は中断
                        break;
                    }
                }
            }

            // The popup closes whether or not every write succeeded. If CommandPopupClose is
            // unset, nothing closes.
            if (CommandPopupClose != null)
            {
                CommandPopupClose.Execute(null);
            }
        }

        /// <summary>
        /// キャンセルボタン押下処理
        /// </summary>
        private void CancelPattern()
        {
            //初期値
            IsNeedAjustReflect = false;

            // 保持しているパラメータを初期表示時の値に戻す
            SetOpePattarnValue(true);

            // Because new_data was restored first, any later calculation on this instance uses the
            // SetInit values again.
            if (CommandPopupClose != null)
            {
                CommandPopupClose.Execute(null);
            }
        }

        /// <summary>
        /// Program-JOG動作デフォルト処理
        /// </summary>
        private void SetPatternDefault()
        {
        }
        #endregion
        #region プライベートメソッド
        /// <summary>
        /// Program-JOG動作画面 ボタン押下時の入力チェック
        /// 1) ユーザ入力値のチェック処理
        /// 2) PRGJOG正常性チェック処理
        /// 3) 保持データ更新処理
        /// 4) 適用ボタン有効/無効
        /// </summary>
        /// <returns>処理結果</returns>
        private bool IsPrgJogInputCheck()
        {
            // Apply is switched off first, so any failed check leaves it off. CheckPrgJogPattern
            // runs only when inputCheck passes. SetOpePattarnValue parses the strings only after
            // both pass, which keeps int.Parse away from text the controls rejected.
            bool ret = false;

            //  適用ボタン非活性
            EnabledPatternApply = false;

            // 入力チェック
            if (inputCheck() &&
                //  PRGJOG正常性チェック
                CheckPrgJogPattern())
            {
                // 保持データ更新処理
                SetOpePattarnValue();

                //  適用ボタン有効
                EnabledPatternApply = true;
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// 入力チェックを行う。
        /// </summary>
        /// <returns>処理結果</returns>
        private bool inputCheck()
        {
            bool ret = false;
            bool enabled = true;

            string msg = string.Empty;
            string name = string.Empty;

            NumericTextBox numConv = null;

            // Controls are checked in list order, and the loop stops at the first invalid one.
            // Only one warning appears, and focus goes to that control with its text selected. The
            // control's own Text is checked, not the bound property.
            foreach (Control conv in m_ctrlList)
            {
                if (!conv.GetType().Equals(typeof(System.Windows.Controls.ComboBox)))
                {
                    numConv = (NumericTextBox)conv;

                    // 数値の判定
                    if (!(numConv.InputCheck(numConv.Text)))
                    {
                        //エラー表示用の項目名を取得する
                        //移動距離チェック
                        if (numConv.Name == m_NameMoveDistance)
                        {
                            name = MoveDistance_Operation_Label;
                        }
                        //速度チェック
                        else if (numConv.Name == m_NameMoveSpeed)
                        {
                            name = MoveSpeed_Label;
                        }
                        //加減速度チェック
                        else if (numConv.Name == m_NameAccelerateTime)
                        {
                            name = AccelerateTime_Label;
                        }
                        //移動前後の待機時間チェック
                        else if (numConv.Name == m_NameWaitTime)
                        {
                            name = WaitTime_Label;
                        }
                        //JOG繰り返し回数
                        else if (numConv.Name == m_NameJOGCount)
                        {
                            name = JOGCount_Label;
                        }

                        // The MSG_PRGJOG_ERR template is filled with the field label, then the
                        // control's MinValue and MaxValue as set by SetControlPropaty.
                        msg = m_resourceService.GetResourceString(_resxName, @"MSG_PRGJOG_ERR");
                        msg = string.Format(msg, name, numConv.MinValue, numConv.MaxValue);

                        m_msgboxService.ShowMsg(msg, System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);

                        numConv.SelectAll();
                        numConv.Focus();

                        enabled = false;
                        break;
                    }
                }
            }

            if (enabled == true)
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// PRGJOG操作状態 正常性チェック
        /// 1) 操作可の場合
        ///   Program-JOG動作画面のＮｉｂｂｌｅＳＷ（ｻｰﾎﾞﾊﾟｯｸ情報選択画面，ｻｰﾎﾞﾊﾟｯｸ情報画面を参照）に
        ///   'PRGJOG操作可'を選択した場合はＯＫ
        /// 2) 操作不可の場合
        ///   ＮｉｂｂｌｅＳＷに'PRGJOG操作可'を選択しなかった場合は，メッセージを表示させNGを返す
        /// </summary>
        /// <returns>処理結果</returns>
        private bool CheckPrgJogPattern()
        {

            bool ret = false;
            bool chkFlg = false;

            string msg = string.Empty;
            string nibDefStrVal = string.Empty;
            string nibValStrVal = string.Empty;
            string nibPrmNoNibVal = string.Empty;

            EvlavanServoNIBBLEPRM_INFO nibPrmId = null;
            ItemSvPackPrgJogPrm nibbleSw = null;

            // Only a repeat-count text of "0" triggers the switch check. Any other count returns
            // true without querying anything.
            if (JOGCount == PRGJOG_EVER_COUNT)
            {
                //　操作パターンのパラメータ情報を取得する
                nibbleSw = new ItemSvPackPrgJogPrm();
                // Looks up the operation-pattern parameter. If no entry has that function ID, the
                // freshly created object is used as it is.
                GetSvPrmData((int)YeConst.FormulaFunctionID.OPE_PTN, ref nibbleSw);

                // Label for the warning: parameter number, a dot, nibble position, the colon
                // resource, then the parameter name.
                nibPrmNoNibVal = nibbleSw.number + m_strDot + nibbleSw.nibblePos +
                    m_strColon + nibbleSw.name;
                //Nibble SW /ｻｰﾎﾞﾊﾟｯｸ転送対象機能番号 NibbleSW(PRGｰｼﾞｮｸﾞ) ｽｲｯﾁ番号181と182のｼﾞｮｸﾞ繰返し回数
                for (int i = 0; m_nNibbleSwFuncID.Length > i; ++i)
                {
                    nibPrmId = new EvlavanServoNIBBLEPRM_INFO();

                    // Each switch function ID is queried separately, and failed queries are
                    // skipped. Every value read is appended in hexadecimal to the comma-separated
                    // list shown in the warning.
                    if (m_functionServo.YeGetNibbleSwitchInfoIF(m_AxisCompID,
                        (ushort)m_nNibbleSwFuncID[i], ref nibPrmId) == 1)
                    {
                        if (i > 0)
                        {
                            nibDefStrVal = nibDefStrVal + MSG_COMMA;
                        }

                        nibDefStrVal = nibDefStrVal + nibPrmId.value.ToString("x");

                        // A match needs the switch to point at the same parameter ID and nibble
                        // digit as the pattern parameter, with its value as decimal text equal to
                        // the selected pattern ID.
                        if (nibPrmId.prm_id == nibbleSw.id && nibPrmId.digit == nibbleSw.nibblePos &&
                            SelectOpePattarn == nibPrmId.value.ToString())
                        {
                            chkFlg = true;
                        }
                    }
                }
                // Any match rejects the zero-start count for the selected pattern. The warning
                // shows the parameter label and the switch values, focus moves to the pattern
                // combo, and false is returned.
                if (chkFlg)
                {
                    msg = m_resourceService.GetResourceString(_resxName, @"MSG_PRGJOG_SETTINGERR") + Environment.NewLine;
                    msg = msg + string.Format(m_resourceService.GetResourceString(_resxName, @"MSG_PRGJOG_SETTINGERR_VAL"), nibPrmNoNibVal, nibDefStrVal);
                    m_msgboxService.ShowMsg(msg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);

                    foreach (Control conv in m_ctrlList)
                    {
                        //Program-JOG動作のコンボボックスにフォーカスを合わせる
                        if (!conv.GetType().Equals(typeof(NumericTextBox)) && conv.Name == m_NameOpePattarn)
                        {
                            ((ComboBox)conv).Focus();
                        }
                    }
                    return ret;
                }
            }
            ret = true;
            return ret;
        }

        /// <summary>
        /// 入力値の編集チェック
        /// 1) Program-JOG動作画面初期表示時の入力値と現在値が異なるかどうかをチェックする。
        /// 2) 1つでも初期表示時の値と異なっている場合は、trueを返す。
        ///    すべて一致する場合は、falseを返す。
        /// </summary>
        /// <returns>処理結果</returns>
        private bool CheckIsEdit()
        {
            bool ret = false;

            // Plain string comparison, so text that parses to the same number but is written
            // differently still counts as edited. The chain stops at the first difference.
            if (!m_MoveDistance.Equals(MoveDistance))
            {
                //  移動距離に差異がある
                ret = true;
            }
            else if (!m_MoveSpeed.Equals(MoveSpeed))
            {
                //  速度に差異がある
                ret = true;
            }
            else if (!m_AccelerateTime.Equals(AccelerateTime))
            {
                //  加減速時間に差異がある
                ret = true;
            }
            else if (!m_WaitTime.Equals(WaitTime))
            {
                //  待機時間に差異がある
                ret = true;
            }
            else if (!m_JOGCount.Equals(JOGCount))
            {
                //  JOG繰り返し回数に差異がある
                ret = true;
            }
            else if (!m_SelectOpePattarn.Equals(SelectOpePattarn))
            {
                //  操作パターンに差異がある
                ret = true;
            }

            return ret;
        }
        /// <summary>
        /// 計算用パラメータの設定を行う。
        /// 1) Program-JOG動作画面入力値を値を保持する
        /// 2) プロトコルパラメータと計算用パラメータを紐付け
        /// </summary>
        /// <param name="initFlg">true:初期表示時の値を設定する</param>
        private void SetOpePattarnValue(bool initFlg = false)
        {
            // Walks m_OpePatrnId in order and writes one parsed value per function ID through
            // SetSvPrmDataNewData. An ID that has no entry in m_PrgJogPrmInfo is written nowhere.
            var funcIDList = m_OpePatrnId;
            int workVal = 0;

            foreach (var funcID in funcIDList)
            {
                // With initFlg the SetInit snapshots are parsed; otherwise the current bound
                // strings are parsed. int.Parse throws on text that is not an integer, so the edit
                // path validates first.
                if (initFlg)
                {
                    //  オブジェクトを持ち直す場合(キャンセル押下時)
                    switch (funcID)
                    {
                        //  移動距離
                        case (int)YeConst.FormulaFunctionID.MOV_DST:
                            workVal = int.Parse(m_MoveDistance);
                            break;
                        //  速度
                        case (int)YeConst.FormulaFunctionID.MOV_SPD:
                            workVal = int.Parse(m_MoveSpeed);
                            break;
                        //  加減速時間
                        case (int)YeConst.FormulaFunctionID.ACL_TIME:
                            workVal = int.Parse(m_AccelerateTime);
                            break;
                        //  動作間待機時間
                        case (int)YeConst.FormulaFunctionID.WAIT_TIME:
                            workVal = int.Parse(m_WaitTime);
                            break;
                        //  ジョグ繰り返し回数
                        case (int)YeConst.FormulaFunctionID.JOG_COUNT:
                            workVal = int.Parse(m_JOGCount);
                            break;
                        //  操作パターン
                        case (int)YeConst.FormulaFunctionID.OPE_PTN:
                            workVal = int.Parse(m_SelectOpePattarn);
                            break;

                    }
                }
                else
                {
                    switch (funcID)
                    {
                        //  移動距離
                        case (int)YeConst.FormulaFunctionID.MOV_DST:
                            workVal = int.Parse(MoveDistance);
                            break;
                        //  速度
                        case (int)YeConst.FormulaFunctionID.MOV_SPD:
                            workVal = int.Parse(MoveSpeed);
                            break;
                        //  加減速時間
                        case (int)YeConst.FormulaFunctionID.ACL_TIME:
                            workVal = int.Parse(AccelerateTime);
                            break;
                        //  動作間待機時間
                        case (int)YeConst.FormulaFunctionID.WAIT_TIME:
                            workVal = int.Parse(WaitTime);
                            break;
                        //  ジョグ繰り返し回数
                        case (int)YeConst.FormulaFunctionID.JOG_COUNT:
                            workVal = int.Parse(JOGCount);
                            break;
                        //  操作パターン
                        case (int)YeConst.FormulaFunctionID.OPE_PTN:
                            workVal = int.Parse(SelectOpePattarn);
                            break;
                    }
                }

                int workFunk = funcID;

                SetSvPrmDataNewData(workFunk, workVal);
            }
        }

        /// <summary>
        /// 速度パターン作成のための「PJOG位置移動･速度パターン作成パタメータ構成要素データ設定」と
        /// 移動パターンの「移動量，速度各点」取得
        /// </summary>
        /// <param name="status">速度パターン作成の処理状態(0:正常／1:オーバーフロー／負値:NG)</param>
        /// <returns></returns>
        private bool GetRefPoints(ref int status)
        {
            // Returns true only when every query succeeds and the pattern call reports normal
            // status. If a preparatory query or SetPRGJOGPattarnData fails, false comes back with
            // no message.
            bool ret = false;
            int i_status = PRGJOG_STS_NORMAL;// Program-JOG速度パターン作成処理の状態
            ushort usCategory = 0;          // サーボパック機種情報(0:ロータリ機種／1:リニア機種)
            uint ulEncRes = 0;              // エンコーダ分解能(RPT：1回転のインクリメンタルカウント値,LPT：微細化されている場合は微細化前の分解能)
            uint ulEncDetail = 0;           // 0:分解能を微細化していない／1:微細化されている
            bool bReduction = false;        // スケール減速機能の使用有／無
            uint uldistance = 0;            // エンコーダ1回転パルス当たりの動作距離(um)
            uint ulRefStatus = 0;           // 速度パターン作成結果
            string msg = string.Empty;      // メッセージ用
            ItemSvPackPrgJogPrm prmInfo = null;

            PJogSetting = new EvlavanServoPJOGSETTING();        // 速度パターン作成のためのパラメータ構成要素取得要求バッファ

            // Four point slots, zeroed by SetPRGJOGPattarnData and filled by
            // YePrgJogGetRefPointsIF. MakeGraphData plots slots 1 to 3 for each move, and the time
            // of slot 3 serves as the duration of one move.
            m_PJogPoint = new EvlavanServoPJOGPOINT[4];

            // モータカテゴリ取得
            if (m_functionServo.YeGetMotorCategoryIF(m_AxisCompID, ref usCategory) == 1 &&
                // エンコーダー分解能取得
                m_functionServo.YeGetEncoderResolutionIF(m_AxisCompID, ref ulEncRes, 0, 0) == 1 &&
                // スケール減速機能の使用有無 取得
                m_functionServo.YeGetFCUsageChangeModeIF(m_AxisCompID, ref bReduction, ref uldistance) == 1 &&
                // グラフイメージ計算に必要な情報取得
                SetPRGJOGPattarnData(ref PJogSetting, ulEncRes, usCategory))
            {
                // 駆動パターン(0:指定した速度パターンで移動,1:負方向のみ指定した速度パターンで移動,2:正負両方向移動)
                if (m_functionServo.YePrgJogGetRefPointsIF(m_AxisCompID, usCategory, PJogSetting, ref m_PJogPoint, ref ulRefStatus) != 1)
                {
                    // 操作情報の作成に使用する関数でエラー
                    uint ulErrorCode = 0;
                    // The error code is read only after the pattern call itself has failed.
                    m_functionServo.YeGetLastErrorIF(ref ulErrorCode);

                    // The soft-limit code becomes an overflow warning naming the speed parameter,
                    // and status is set to overflow, but the method still returns false. Any other
                    // code is handed to the error service for this axis.
                    if (ulErrorCode == ERROR_CALCIMPOSS)
                    {
                        // 目標位置が正または負方向ソフトウェアリミット値に達したときのエラー
                        // エラーメッセージ出力
                        prmInfo = new ItemSvPackPrgJogPrm();
                        GetSvPrmData((int)YeConst.FormulaFunctionID.MOV_SPD, ref prmInfo);

                        msg = string.Format(m_resourceService.GetResourceString(_resxName, @"MSG_PRGJOG_OVERFLOW"),
                                prmInfo.name);

                        m_msgboxService.ShowMsg(msg, System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);

                        status = PRGJOG_STS_OVERFLOW;
                    }
                    else
                    {
                        // それ以外のエラー
                        m_errorService.SetError(m_AxisCompID, ulErrorCode);

                        return ret;
                    }
                }
                else
                {
                    // A successful call with a positive result status is reported as exceeding the
                    // maximum speed, naming the speed parameter, and false is returned.
                    if (ulRefStatus > PRGJOG_STS_NORMAL)
                    {
                        prmInfo = new ItemSvPackPrgJogPrm();
                        GetSvPrmData((int)YeConst.FormulaFunctionID.MOV_SPD, ref prmInfo);

                        // PRG-JOG 最大速度設定値オーバーメッセージ
                        msg = string.Format(m_resourceService.GetResourceString(_resxName, @"MSG_PRGJOG_OVERSPEED"),
                                prmInfo.name);

                        m_msgboxService.ShowMsg(msg, System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        status = i_status;
                        ret = true;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// PRGJOGパターン情報設定
        /// 1) サーボパラメータ情報より、選択されたプログラムジョグのパターン情報を取得する。
        /// 2) サーボパラメータ情報より、選択されたプログラムジョグのパターン詳細情報を取得する。
        /// </summary>
        /// <param name="status">処理状態</param>
        /// <returns>処理結果</returns>
        private bool InitialDriveInfo(ref int status)
        {
            bool ret = false;
            int funcId = 0;
            double dTmp1 = -1;     //  所要時間（秒）
            double dTmp2 = -1;     //  往復移動距離（μm）
            PrgJogPtnInfo sPtnInfo = null;

            // When status is not normal, nothing is calculated. The stored pattern info becomes
            // null, the total time becomes -1, and true is still returned.
            if (status == PRGJOG_STS_NORMAL)
            {
                // The selected pattern ID text must parse as an integer. It chooses which
                // drive-pattern string is fetched into m_cPattern, and every helper after this
                // reads that string.
                funcId = int.Parse(SelectOpePattarn);

                //  駆動パターン情報取得 
                if (m_functionServo.YePrgJogGetDrivePatternIF(m_AxisCompID, (uint)funcId, ref m_cPattern) != 1 ||
                    !GetTotalTime(ref dTmp1) || !GetTotalMovement(ref dTmp2))
                {
                    return ret;
                }

                //  計算された速度パターンをセット
                sPtnInfo = new PrgJogPtnInfo();
                // MakeMovingPattern fills the fresh info object. Only when it succeeds are the
                // info and the total time stored below.
                if (!MakeMovingPattern(ref sPtnInfo))
                {
                    return ret;
                }
            }

            m_sPtnInfo = new PrgJogPtnInfo();
            //  計算された情報を設定する
            m_sPtnInfo = sPtnInfo;
            //  操作パターン駆動終了時間（秒）を設定する
            m_dTotalTime = dTmp1;

            ret = true;
            return ret;
        }

        /// <summary>
        /// 処理説明
        /// グラフイメージ作成
        /// </summary>
        /// <param name="status">status</param>
        /// <param name="pointX">X軸データ</param>
        /// <param name="pointY">Y軸データ</param>
        /// <returns></returns>
        private bool MakeGraphData(ref int status, ref List<double> pointX, ref List<double> pointY)
        {
            bool ret = false;

            int nPoint = 0;                     // 速度パターン作成した配列数
            uint ulSpeedUnitPulse = 0;          // パラメータ取得値
            int ptnElement = 0;                 // 表示用データの格納位置

            List<double> displayMoveData = null;//画面表示用移動量データ
            List<double> displaySpeedData = null;//画面表示用速度データ

            List<double> moveData = null;
            List<double> speedData = null;

            // Output slot 0 stays at (0, 0) as the start of the curve, and generated points begin
            // at index 1. This is why GetPointCnt adds one.
            int nPattern = 1;
            int numOfMove = 0;  //駆動回数
            int max_move = 0;   //移動前後の待機時間
            int i = 0;

            double dddx = 0.00;     //  X軸位置移動量計算用
            double dddy = 0.00;     //  Y軸位置移動量計算用
            double nMinVal = 0.00;       //Ｙ軸　ｍｉｎ値確認用
            double nMaxVal = 0.00;       //Ｙ軸　ｍａｘ値確認用

            // X,Yの値は、位置移動の時のみプラス方向に足されるのでPointCount+1分バッファが必要。
            if (status == PRGJOG_STS_NORMAL)
            {
                // The output size comes from the same pattern walk, so the N copies below exactly
                // fill the lists.
                if (!GetPointCnt(ref nPoint))
                {
                    return ret;
                }

                //  グラフイメージ用配列を生成
                moveData = new List<double>(new double[nPoint]);
                speedData = new List<double>(new double[nPoint]);

                // Ten slots hold one cycle between resets. Each W takes one slot, and each F or R
                // takes three.
                displayMoveData = new List<double>(new double[10]);
                displaySpeedData = new List<double>(new double[10]);

                // PRG-JOG 繰り返し回数を取得
                if (!GetSvPrmDataNewData((int)YeConst.FormulaFunctionID.JOG_COUNT, ref ulSpeedUnitPulse))
                {
                    return ret;
                }

                // A count of 0 is drawn as a single cycle, the same as in GetPointCnt and
                // GetTotalTime.
                numOfMove = (int)ulSpeedUnitPulse;

                //  0スタートの場合は1回として扱う
                if (ulSpeedUnitPulse.ToString() == PRGJOG_EVER_COUNT)
                {
                    numOfMove = 1;
                }

                // PRG-JOG 移動前後の待機時間を取得
                if (!GetSvPrmDataNewData((int)YeConst.FormulaFunctionID.WAIT_TIME, ref ulSpeedUnitPulse))
                {
                    return ret;
                }

                // This is one larger than the stored wait, because GetSvPrmDataNewData adds one
                // for WAIT_TIME. Here it is used as an X offset.
                max_move = (int)ulSpeedUnitPulse;

                string cPattern = m_cPattern;
                for (int j = 0; j < cPattern.Length; j++)
                {
                    char item = cPattern[j];
                    switch (item)
                    {
                        // W adds one point after the wait, at speed 0.
                        case 'W':
                            //----- 待機
                            displayMoveData[ptnElement] = dddx + max_move;
                            displaySpeedData[ptnElement] = 0;
                            dddx = displayMoveData[ptnElement];
                            ptnElement++;
                            break;
                        // F appends the three reference points shifted by the current X, with
                        // their speeds. R does the same with the speeds negated, so reverse motion
                        // plots below zero.
                        case 'F':
                            //----- 前進
                            for (i = 0; i < 3; i++)
                            {
                                displayMoveData[i + ptnElement] = dddx + m_PJogPoint[i + 1].dXTime;
                                displaySpeedData[i + ptnElement] = m_PJogPoint[i + 1].dYSpeed;
                            }

                            dddx = displayMoveData[ptnElement + 2];
                            ptnElement += 3;
                            break;
                        case 'R':
                            //----- 後進
                            for (i = 0; i < 3; i++)
                            {
                                displayMoveData[i + ptnElement] = dddx + m_PJogPoint[i + 1].dXTime;
                                displaySpeedData[i + ptnElement] = -(m_PJogPoint[i + 1].dYSpeed);
                            }
                            dddx = displayMoveData[ptnElement + 2];
                            ptnElement += 3;
                            break;
                        // N copies the cycle numOfMove times, each copy shifted to where the
                        // previous copy ended. Example: pattern WFWRN-, wait 100, points at 50,
                        // 250 and 300 with speeds 1000, 1000 and 0, count 2. The cycle ends at 800
                        // with 8 points, and the copies fill indices 1 to 16, ending at X 1600.
                        case 'N':
                            //----- 繰返し
                            for (i = 0; i < numOfMove; ++i)
                            {
                                int k;
                                for (k = 0; k < ptnElement; ++k)
                                {
                                    moveData[nPattern] = displayMoveData[k] + dddy;
                                    speedData[nPattern] = displaySpeedData[k];

                                    // Y軸データ最小値
                                    if (nMinVal > speedData[nPattern])
                                    {
                                        nMinVal = speedData[nPattern];
                                    }

                                    // Y軸データ最大値
                                    if (nMaxVal < speedData[nPattern])
                                    {
                                        nMaxVal = speedData[nPattern];
                                    }
                                    ++nPattern;
                                }

                                dddy = moveData[nPattern - 1];
                            }
                            dddx = moveData[nPattern - 1];

                            break;
                        // A dash empties the cycle buffer and restarts the cycle X at 0. dddy
                        // still holds the last copied end, so the next segment's copies continue
                        // from there.
                        case '-':
                            //+++++ 終了
                            displayMoveData = new List<double>(new double[10]);
                            displaySpeedData = new List<double>(new double[10]);
                            ptnElement = 0;
                            dddx = 0;
                            break;
                        default:
                            break;
                    }
                }
            }
            pointX = moveData;
            pointY = speedData;
            ret = true;

            return ret;
        }

        /// <summary>
        /// 指定のファンクションIDのサーボパラメータ情報を取得する
        /// </summary>
        /// <param name="funcID">ファンクションID</param>
        /// <param name="SvPackData">Program-JOGパラメータ保持クラス</param>
        /// <returns>処理結果</returns>
        public bool GetSvPrmData(int funcID, ref ItemSvPackPrgJogPrm SvPackData)
        {
            bool ret = false;

            // Linear search over the first m_prmPrgJogNum entries. The first entry with the
            // function ID is returned, and SvPackData is left unchanged when none matches.
            for (int i = 0; i < m_prmPrgJogNum; i++)
            {
                if (m_PrgJogPrmInfo[i].funcID == funcID)
                {
                    SvPackData = m_SvPacPrgJogPrmList[i];
                    ret = true;
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// 指定のファンクションIDのサーボパラメータに対し編集後のデータをセットする
        /// </summary>
        /// <param name="funcID">ファンクションID</param>
        /// <param name="SvPackData">Program-JOGパラメータ保持クラス</param>
        /// <returns>処理結果</returns>
        public bool SetSvPrmData(int funcID, ItemSvPackPrgJogPrm SvPackData)
        {
            bool ret = false;

            // Replaces the whole entry at the first matching index. Returns false, changing
            // nothing, when no entry matches.
            for (int i = 0; i < m_prmPrgJogNum; i++)
            {
                if (m_PrgJogPrmInfo[i].funcID == funcID)
                {
                    m_SvPacPrgJogPrmList[i] = SvPackData;
                    ret = true;
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// 指定のファンクションIDのサーボパラメータに対しNew_dataに値をセットする
        /// </summary>
        /// <param name="funcID">ファンクションID</param>
        /// <param name="value">設定値</param>
        /// <returns>処理結果</returns>
        public bool SetSvPrmDataNewData(int funcID, int value)
        {
            bool ret = false;

            // Only new_data changes. old_data stays as the base that ApplyPattern compares
            // against.
            for (int i = 0; i < m_prmPrgJogNum; i++)
            {
                if (m_PrgJogPrmInfo[i].funcID == funcID)
                {
                    m_SvPacPrgJogPrmList[i].new_data = value;
                    ret = true;
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// 指定のファンクションIDのサーボパラメータよりデータを取得する
        /// </summary>
        /// <param name="funcID">ファンクションID</param>
        /// <param name="value">取得値</param>
        /// <param name="multiple">単位倍率</param>
        /// <returns>処理結果</returns>
        public bool GetSvPrmDataNewData(int funcID, ref uint value, ref double multiple)
        {
            bool ret = false;

            for (int i = 0; i < m_prmPrgJogNum; i++)
            {
                if (m_PrgJogPrmInfo[i].funcID == funcID)
                {
                    value = (uint)m_SvPacPrgJogPrmList[i].new_data;

                    // Wait time is reported one larger than stored, so every caller sees the
                    // stored value + 1, including the timing and graph code. For example, a stored
                    // 99 is read as 100.
                    if (funcID == (int)YeConst.FormulaFunctionID.WAIT_TIME)
                    {
                        value = (uint)m_SvPacPrgJogPrmList[i].new_data + 1;
                    }
                    // The multiplier and value are written only on a match. Otherwise both outputs
                    // keep the values passed in.
                    multiple = m_SvPacPrgJogPrmList[i].unit_multiplier;

                    ret = true;
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// 指定のファンクションIDのサーボパラメータよりデータを取得する
        /// </summary>
        /// <param name="funcID">ファンクションID</param>
        /// <param name="value">取得値</param>
        /// <returns>処理結果</returns>
        public bool GetSvPrmDataNewData(int funcID, ref uint value)
        {
            // Overload for callers that need no unit multiplier. It discards the multiplier.
            double multiple = 0.00;
            return GetSvPrmDataNewData(funcID, ref value, ref multiple);
        }

        /// <summary>
        /// 速度パターン作成のための「PJOG位置移動･速度パターン作成パタメータ構成要素データ設定」
        /// </summary>
        /// <param name="PJogSetting">位置移動･速度パターン作成用構造体</param>
        /// <param name="ulEncRes">エンコーダ分解能(RPT：1回転のインクリメンタルカウント値,LPT：微細化されている場合は微細化前の分解能)</param>
        /// <returns>処理結果</returns>
        private bool SetPRGJOGPattarnData(ref EvlavanServoPJOGSETTING PJogSetting, uint ulEncRes, ushort usCategory)
        {
            // Fills the settings buffer from new_data: distance, speed and acceleration with their
            // unit multipliers, the electronic gear ratio, the encoder resolution and, for
            // category 1, the scale pitch. It stops with false at the first parameter that is not
            // found.
            bool ret = false;
            uint workVal = 0;
            double workChangeTimes = 0;

            // 移動距離取得(位置移動距離（移動開始点から任意の地点までの距離）※mm,deg
            if (GetSvPrmDataNewData((int)YeConst.FormulaFunctionID.MOV_DST, ref workVal, ref workChangeTimes))
            {
                // 移動距離(µm,mdeg)
                PJogSetting.nDistance = workVal;
                // 指令単位(※サーボパラメータ転送範囲対策)
                PJogSetting.dDistanceUM = workChangeTimes;

                // 速度取得（パルス単位に変換されている）
                if (GetSvPrmDataNewData((int)YeConst.FormulaFunctionID.MOV_SPD, ref workVal, ref workChangeTimes))
                {
                    PJogSetting.nSpeed = workVal;
                    PJogSetting.dSpeedUM = workChangeTimes;

                    // 加速時間取得(位置移動時のモータないしリニアサーボモータが加速する時間。 [単位]msec)
                    if (GetSvPrmDataNewData((int)YeConst.FormulaFunctionID.ACL_TIME, ref workVal, ref workChangeTimes))
                    {
                        PJogSetting.nAccel = workVal;
                        PJogSetting.dAccelUM = workChangeTimes;

                        // FC設定電子歯車A/B取得
                        if (m_componentService.GetComponentAxisInfo(m_AxisCompID).encoder < (uint)Encoder17bit.EnableBit)
                        {
                            // Encoders below the Encoder17bit.EnableBit value use the
                            // ELEC_PTN_AIN/BIN pair, and others use the ELEC_PTN_SER_ pair. A
                            // missing parameter in either pair fails the whole setup.
                            if (GetSvPrmDataNewData((int)YeConst.FormulaFunctionID.ELEC_PTN_AIN, ref workVal, ref workChangeTimes))
                            {
                                PJogSetting.nEGearA = workVal;
                            }
                            else
                            {
                                return ret;
                            }

                            if (GetSvPrmDataNewData((int)YeConst.FormulaFunctionID.ELEC_PTN_BIN, ref workVal, ref workChangeTimes))
                            {
                                PJogSetting.nEGearB = workVal;
                            }
                            else
                            {
                                return ret;
                            }
                        }
                        else
                        {
                            if (GetSvPrmDataNewData((int)YeConst.FormulaFunctionID.ELEC_PTN_SER_AIN, ref workVal, ref workChangeTimes))
                            {
                                PJogSetting.nEGearA = workVal;
                            }
                            else
                            {
                                return ret;
                            }

                            if (GetSvPrmDataNewData((int)YeConst.FormulaFunctionID.ELEC_PTN_SER_BIN, ref workVal, ref workChangeTimes))
                            {
                                PJogSetting.nEGearB = workVal;
                            }
                            else
                            {
                                return ret;
                            }
                        }

                        // エンコーダー分解能
                        PJogSetting.nPGPulse = ulEncRes;

                        //---- 判定後（数値変更後）にFCの設定を再度反映させる為ここで情報取得

                        if (usCategory == 1/*リニア*/)
                        {
                            // スケールピッチ取得
                            if (GetSvPrmDataNewData((int)YeConst.FormulaFunctionID.SCALE_PI, ref workVal, ref workChangeTimes))
                            {
                                // Scale pitch is read only for category 1, which the code marks as
                                // linear. Other categories leave these fields as they are.
                                PJogSetting.nScalePitch = workVal;
                                PJogSetting.dScalePitchUM = workChangeTimes;
                            }
                            else
                            {
                                return ret;
                            }
                        }
                        //  各ポイントを0で初期化
                        for (int i = 0; i < m_PJogPoint.Length; i++)
                        {
                            // The four points are reset here, so each pattern request starts from
                            // zeroed points.
                            m_PJogPoint[i] = new EvlavanServoPJOGPOINT();
                            m_PJogPoint[i].dXTime = 0.00;
                            m_PJogPoint[i].dYSpeed = 0.00;
                        }

                        ret = true;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// すべてのパターンの合計移動時間
        /// </summary>
        /// <param name="dTotalTime ">すべてのパターンの合計移動時間</param>
        /// <returns>処理結果</returns>
        private bool GetTotalTime(ref double dTotalTime)
        {
            bool ret = false;
            uint waitTime = 0;
            uint loopTime = 0;
            double moveTimeW = 0;
            double moveTimeN = 0;
            double totalMovetime = 0;
            uint workVal = 0;

            //  待機時間取得
            if (GetSvPrmDataNewData((int)YeConst.FormulaFunctionID.WAIT_TIME, ref workVal))
            {
                waitTime = workVal;

                //  繰返し回数取得
                if (GetSvPrmDataNewData((int)YeConst.FormulaFunctionID.JOG_COUNT, ref workVal))
                {
                    loopTime = workVal;
                    // A count of 0 is timed as one pass.
                    if (workVal.ToString() == PRGJOG_EVER_COUNT)
                    {
                        //  0スタートの場合...
                        loopTime = 1;
                    }

                    // Per segment, W adds the wait and F and R each add one move time. N adds the
                    // segment time multiplied by the count, and a dash starts a new segment.
                    // Example: WFWRN- with wait 100, move 300 and count 2 gives (100 + 300 + 100 +
                    // 300) × 2 = 1600, the X where MakeGraphData ends.
                    moveTimeW = m_PJogPoint[3].dXTime;

                    string cPattern = m_cPattern;
                    for (int i = 0; i < cPattern.Length; i++)
                    {
                        char item = cPattern[i];

                        switch (item)
                        {
                            case 'W':
                                //----- 待機
                                moveTimeN = moveTimeN + waitTime;
                                break;
                            case 'F':
                                //----- 前進
                                moveTimeN = moveTimeN + moveTimeW;
                                break;
                            case 'R':
                                //----- 後進
                                moveTimeN = moveTimeN + moveTimeW;
                                break;
                            case 'N':
                                //----- 繰返し
                                totalMovetime = totalMovetime + (moveTimeN * loopTime);
                                break;
                            case '-':
                                //+++++ 終了
                                moveTimeN = 0;
                                break;
                            default:
                                break;
                        }
                    }

                    dTotalTime = totalMovetime;
                    ret = true;
                }
            }

            return ret;

        }

        /// <summary>
        /// すべてのパターンの合計移動量
        /// </summary>
        /// <param name="dTotalMovement">すべてのパターンの合計移動量</param>
        /// <returns>処理結果</returns>
        private bool GetTotalMovement(ref double dTotalMovement)
        {
            bool ret = false;
            uint loopTime = 0;
            double move = 0;
            double movePluse = 0;
            double totalDistance = 0;
            uint workVal = 0;

            //  繰返し回数取得
            if (GetSvPrmDataNewData((int)YeConst.FormulaFunctionID.JOG_COUNT, ref workVal))
            {
                loopTime = workVal;

                // A count of 0 is measured as one pass.
                if (workVal.ToString() == PRGJOG_EVER_COUNT)
                {
                    //  0スタートの場合...
                    loopTime = 1;
                }

                //  移動距離取得
                if (GetSvPrmDataNewData((int)YeConst.FormulaFunctionID.MOV_DST, ref workVal))
                {
                    move = workVal;
                    //---- 起動時に判定した文字列から実行
                    string cPattern = m_cPattern;
                    // F adds the distance and R subtracts it, so the result is a net displacement,
                    // and W is ignored. WFWRN- nets 0, while WFN- with distance 5000 and count 3
                    // gives 15000.
                    for (int i = 0; i < cPattern.Length; i++)
                    {
                        char item = cPattern[i];

                        // パターン一行ずつの合計移動量(件数(回転数)分と合わせる前)
                        switch (item)
                        {
                            case 'F':
                                //----- 前進
                                movePluse = movePluse + move;
                                break;
                            case 'R':
                                //----- 後進
                                movePluse = movePluse - move;
                                break;
                            case 'N':
                                //----- 繰返し
                                totalDistance = totalDistance + (movePluse * loopTime);
                                break;
                            case '-':
                                // 終了
                                movePluse = 0;
                                break;
                            default:
                                break;
                        }
                    }

                    //  パターン最終までの合計移動量を返す
                    dTotalMovement = totalDistance;
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// 実行パターン(計算後の最終)
        /// </summary>
        /// <param name="sPtnInfo">情報</param>
        /// <returns>処理結果</returns>
        private bool MakeMovingPattern(ref PrgJogPtnInfo sPtnInfo)
        {
            bool ret = false;
            uint workVal = 0;

            int nPtnCnt = 0;
            int cnt = 0;

            // 待機時間経過
            if (GetSvPrmDataNewData((int)YeConst.FormulaFunctionID.WAIT_TIME, ref workVal))
            {
                // The wait already includes the +1 from GetSvPrmDataNewData.
                sPtnInfo.dWaitTime = workVal;

                // ジョグ繰り返し回数取得
                if (GetSvPrmDataNewData((int)YeConst.FormulaFunctionID.JOG_COUNT, ref workVal))
                {
                    // Program-JOG により操作を完了するまでの繰り返し回数
                    sPtnInfo.nNumOfTimes = (int)workVal;

                    // 経過時間計算に設定する移動時間
                    sPtnInfo.dMoveTime = m_PJogPoint[3].dXTime;

                    // 全てのパターンの位置移動回数、待機時間、移動時間について集計処理
                    nPtnCnt = 0;
                    cnt = 0;

                    // Each segment ending in N fills one sElem entry with its letters, its forward
                    // and reverse move counts and its one-pass time. Characters other than W, F, R
                    // and N, including the dash, are ignored here.
                    string cPattern = m_cPattern;
                    for (int j = 0; j < cPattern.Length; j++)
                    {
                        char item = cPattern[j];
                        switch (item)
                        {
                            case 'W':
                                //----- 'W':待機
                                sPtnInfo.sElem[nPtnCnt].cPtnData += item;
                                cnt++;
                                sPtnInfo.sElem[nPtnCnt].dTime += sPtnInfo.dWaitTime;
                                break;
                            case 'F':
                                //----- 'F':前進
                                sPtnInfo.sElem[nPtnCnt].nFwd++;
                                sPtnInfo.sElem[nPtnCnt].cPtnData += item;
                                cnt++;
                                sPtnInfo.sElem[nPtnCnt].dTime += sPtnInfo.dMoveTime;
                                break;
                            case 'R':
                                //----- 'R':後進
                                sPtnInfo.sElem[nPtnCnt].nRev++;
                                sPtnInfo.sElem[nPtnCnt].cPtnData += item;
                                cnt++;
                                sPtnInfo.sElem[nPtnCnt].dTime += sPtnInfo.dMoveTime;
                                break;
                            // The element time and the forward and reverse totals are multiplied
                            // by the stored count, which is not raised from 0 to 1 here, so a
                            // count of 0 gives zero. The index then moves to the next element.
                            case 'N':
                                //----- 'N':繰返し
                                sPtnInfo.dElemTime[nPtnCnt] = sPtnInfo.sElem[nPtnCnt].dTime * sPtnInfo.nNumOfTimes;
                                sPtnInfo.nFwdTotalNum = sPtnInfo.nFwdTotalNum + (sPtnInfo.sElem[nPtnCnt].nFwd * sPtnInfo.nNumOfTimes);
                                sPtnInfo.nRevTotalNum = sPtnInfo.nRevTotalNum + (sPtnInfo.sElem[nPtnCnt].nRev * sPtnInfo.nNumOfTimes);

                                // PrgJogPtnInfo is built with 20 slots, so at most 20 N marks can
                                // be recorded.
                                nPtnCnt++;
                                cnt = 0;
                                break;
                            default:
                                break;
                        }
                    }

                    ret = true;
                }
            }

            // The element count is stored even when a lookup failed, in which case it is 0.
            sPtnInfo.nNumOfElm = nPtnCnt;
            return ret;
        }

        /// <summary>
        /// グラフイメージ作成用配列数の取得
        /// </summary>
        /// <param name="dPoint">グラフイメージ作成用配列数</param>
        /// <returns>処理結果</returns>
        private bool GetPointCnt(ref int dPoint)
        {
            bool ret = false;
            int loopTime = 0;
            int addNum = 0;
            int nPointCount = 0;
            uint workVal = 0;

            // 繰返し回数情報取得
            if (GetSvPrmDataNewData((int)YeConst.FormulaFunctionID.JOG_COUNT, ref workVal))
            {
                loopTime = (int)workVal;

                if (workVal.ToString() == PRGJOG_EVER_COUNT)
                {
                    // 起動値 0 対策
                    loopTime = 1;
                }

                // Per segment, W counts one point and F and R count three each. N adds that
                // segment's count multiplied by the repeat count, and a dash resets. Example:
                // WFWRN- with count 2 gives 8 × 2 = 16, returned as 17.
                string cPattern = m_cPattern;
                for (int i = 0; i < cPattern.Length; i++)
                {
                    // 1モーション毎（[N]繰返しで区分）
                    switch (cPattern[i])
                    {
                        case 'W':
                            //----- 待機
                            addNum++;
                            break;
                        case 'F':
                            //----- 前進
                            addNum = addNum + 3;
                            break;
                        case 'R':
                            //----- 後進
                            addNum = addNum + 3;
                            break;
                        case 'N':
                            //----- 繰返し
                            nPointCount = nPointCount + (addNum * loopTime);
                            break;
                        case '-':
                            //+++++ 終了
                            addNum = 0;
                            break;
                        default:
                            break;
                    }
                }

                ret = true;
            }

            // The extra slot is the (0, 0) start point. dPoint is written even when the count
            // lookup fails, and is then 1.
            dPoint = nPointCount + 1;

            return ret;
        }

        /// <summary>
        /// 操作パターンが前転するのか後転するのかを指定するのに利用
        /// </summary>
        /// <param name="opePattarn"></param>
        public void GetDirection(uint opePattarn)
        {
            // A cached pattern string is reused as it is. opePattarn is used only while none has
            // been fetched, and a failed fetch leaves DirectionRotation unchanged.
            if (m_cPattern.Equals(string.Empty))
            {
                //  駆動パターン情報取得 
                if (m_functionServo.YePrgJogGetDrivePatternIF(m_AxisCompID, opePattarn, ref m_cPattern) != 1)
                    return;
            }

            GetDirection();
        }

        /// <summary>
        /// 操作パターンが前転するのか後転するのかを指定するのに利用
        /// </summary>
        public void GetDirection()
        {
            // The first F found gives CCW and the first R gives CW. A pattern with neither leaves
            // the previous value.
            foreach (char item in m_cPattern)
            {
                if (item == 'F')
                {
                    DirectionRotation = (int)YeConst.Rotation_Dir.CCW;
                    return;
                }
                else if (item == 'R')
                {
                    DirectionRotation = (int)YeConst.Rotation_Dir.CW;
                    return;
                }
            }
        }
        #endregion

        #region IPopupContents
        /// <summary>
        /// ポップアップを閉じるコマンド
        /// </summary>
        public ICommand CommandPopupClose { get; set; }

        /// <summary>
        /// 親ウィンドウ
        /// </summary>
        public Window ParentPopWindow { get; set; }

        /// <summary>
        /// ポップアップを閉じる
        /// </summary>
        /// <return>true 限定する,false 限定しない</return>
        public bool PopupClose()
        {
            // Returns false every time.
            return false;
        }

        #endregion

        #region Dispose
        #region IDisposable Support
        /// <summary>
        /// Set after the first run, so a second Dispose call does nothing.
        /// </summary>
        private bool disposedValue = false; // 重複する呼び出しを検出するには

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // The chart's children are cleared before the chart reference is dropped. The
                    // shared series object itself is kept.
                    if (PatternChart != null)
                    {
                        PatternChart.Children.Clear();
                    }
                    PatternChart = null;
                }

                disposedValue = true;
            }
        }

        /// <summary>
        /// Runs the managed cleanup directly. The class declares no finalizer.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
        #endregion


        /// <summary>
        /// PRGJOGパターン情報格納領域構造体
        /// </summary>
        public class PrgJogPtnInfo
        {
            /// <summary>待機時間</summary>
            public double dWaitTime { get; set; }

            /// <summary>移動時間</summary>
            public double dMoveTime { get; set; }

            /// <summary>繰返し回数</summary>
            public int nNumOfTimes { get; set; }

            /// <summary>前転移動回数</summary>
            public int nFwdTotalNum { get; set; }

            /// <summary>後転移動回数</summary>
            public int nRevTotalNum { get; set; }

            /// <summary>要素数</summary>
            public int nNumOfElm { get; set; }

            /// <summary>各要素の時間</summary>
            public List<double> dElemTime { get; set; }

            /// <summary>駆動パターン</summary>
            public List<PrgJogPtnElm> sElem { get; set; }

            /// <summary>
            /// Each new instance ends with twenty empty elements in sElem and twenty zeros in
            /// dElemTime, enough for MakeMovingPattern to index up to twenty segments without
            /// growing either list.
            /// </summary>
            public PrgJogPtnInfo()
            {
                dWaitTime = 0;       // 待機時間
                dMoveTime = 0;         // 移動時間
                nNumOfTimes = 0;        // 繰返し回数
                nFwdTotalNum = 0;       // 前転移動回数
                nRevTotalNum = 0;       // 後転移動回数
                nNumOfElm = 0;         // 要素数
                sElem = new List<PrgJogPtnElm>();

                for (int i = 0; i < 20; ++i)
                {
                    //  リスト生成
                    PrgJogPtnElm sInfo = new PrgJogPtnElm();
                    dElemTime = new List<double>();
                    for (int j = 0; j < 20; j++)
                    {
                        //  時間を０で初期化しておく。
                        dElemTime.Add(0);
                    }

                    // Each element starts with no letters, zero time and zero forward and reverse
                    // counts. MakeMovingPattern only ever adds to these.
                    sInfo.cPtnData = string.Empty;
                    sInfo.dTime = 0;                       //  時間合計
                    sInfo.nFwd = 0;                        //  前転回数
                    sInfo.nRev = 0;                        //  後転回数
                    sElem.Add(sInfo);
                }
            }
        }

        /// <summary>
        /// PRGJOGパターン要素構造体
        /// </summary>
        public class PrgJogPtnElm
        {
            /// <summary>各要素のパターンデータ</summary>
            public string cPtnData { get; set; }

            /// <summary>前転回数</summary>
            public int nFwd { get; set; }

            /// <summary>後転回数</summary>
            public int nRev { get; set; }

            /// <summary>時間合計</summary>
            public double dTime { get; set; }
        }
    }
}
