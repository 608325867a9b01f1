/*
 * Drives a popup that loads trace recordings from STD files and plots two chosen signals on a
 * chart. It then turns the selected recordings into per-point mean and variance specimen data for
 * one axis. SetSpecimenNo and SetSpecimenName are expected before SetDisp, which reads the stored
 * thresholds and the scaling maxima from the model. Loading files fills DispDataList, rebuilds the
 * two signal combos and redraws through SetChartData, which stores the agreed trace settings in
 * m_TraceCondition, m_FileTriTargetList and the trigger codes. Registering or pressing OK then
 * runs CreateRegistTargetTriCondi, CalcAveVar, CreateTriCondi and CreateTriLevel in that order,
 * each reading shared fields written earlier.
 */
#region using

using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.AnomalyDetection.Controls;
using NorroBex.Modules.AnomalyDetection.DataItem;
using NorroBex.Modules.AnomalyDetection.Interface;
using NorroBex.Modules.AnomalyDetection.Models;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using MessageBox = System.Windows.Forms.MessageBox;
using C1.WPF.C1Chart;

#endregion

namespace NorroBex.Modules.AnomalyDetection.ViewModels
{
    /// <summary>
    /// 検体データ収録
    /// </summary>
    public class SpecimenEditViewModel : BindableBase, IContentPageViewModel, IDisposable, IPopupContents
    {
        #region Public 変数
        /// <summary>
        /// Set to false by SetDisp and ClickSpecimenCancel and to true by ClickSpecimenOK, whether
        /// or not any data was plotted, so it records which button closed the popup.
        /// </summary>
        public bool m_OkFlg;
        /// <summary>
        /// True only after OK was pressed with at least one plotted series and a passing
        /// CheckRegistData, which is also when m_EditSettingData has just been rebuilt.
        /// </summary>
        public bool m_ChangeFlg;
        /// <summary>
        /// Rebuilt by SetEditAnomalySpecimrnData on OK; holds one of two dataset layouts chosen by
        /// the device product value, the four analog and IO target values, both point settings and
        /// the trace registration switch.
        /// </summary>
        public EditAnomalySpecimenData m_EditSettingData;
        /// <summary>
        /// Inserted into SelectAxisGroupText by SetDisp, so SetSpecimenName has to be called before
        /// SetDisp for the text to show the name.
        /// </summary>
        public string m_DispSelectSpecimenName = string.Empty;
        #endregion Public 変数

        #region Private 定数
        /// <summary>
        /// Trigger codes 1 to 4 name one of the four analog registration slots and 101 to 104 one
        /// of the four IO slots. This is the same encoding as a file's TriggerObjectA and
        /// TriggerObjectB, where below 100 indexes DataTrace and 100 or more indexes IOTrace.
        /// </summary>
        private const ushort TrigTrace1 = 1;
        private const ushort TrigTrace2 = 2;
        private const ushort TrigTrace3 = 3;
        private const ushort TrigTrace4 = 4;
        /// <summary>
        /// The IO codes differ from the analog ones only by 100; CreateTriCondi derives the same
        /// Mode from both and sets ReverseSwitch to 1 only for these.
        /// </summary>
        private const ushort TrigBit1 = 101;
        private const ushort TrigBit2 = 102;
        private const ushort TrigBit3 = 103;
        private const ushort TrigBit4 = 104;
        #endregion Private 定数

        #region Private 変数
        #region 各サービス
        /// <summary>
        /// All services are resolved once in the constructor from the container passed in and kept
        /// for the life of the view model.
        /// </summary>
        private readonly IUnityContainer _container;
        private readonly IEventAggregator _eventAggregator;
        private readonly IResourceService _resourceService;
        private readonly IFunctionService _funcCallService;
        private readonly IComponentService _componentService;
        private readonly IMessageBoxService _messageBoxService;
        private readonly IProgressWindowService _progressWindowService;
        private readonly IFunctionServo _functionServo;
        private readonly IErrorService _errorService;
        private readonly IApplicationInfoService _applicationInfoService;
        #endregion 各サービス

        /// <summary>
        /// Rebuilt by SetChartData when at least one series is drawn and reset by SetDisp.
        /// CheckRegistData reads pre_trig, CreateTriCondi the two edges, CreateTriLevel the two
        /// levels, and the header builders period and multi_trg.
        /// </summary>
        private EvlavanServoTRACE_CONDITION_EX m_TraceCondition = new EvlavanServoTRACE_CONDITION_EX();
        private EvlavanServoMEASUREAXIS_INFO m_MeasureAxisInfo = new EvlavanServoMEASUREAXIS_INFO();
        /// <summary>
        /// Resolved in the constructor; ReadFileData is called once for each new path in
        /// SetDispDataList.
        /// </summary>
        private IStdFileAccessModel m_STDFile;
        /// <summary>
        /// Prefix for the measurement-axis row labels such as "#A_" and for the trigger text, which
        /// starts with "#" and the axis in two hex digits.
        /// </summary>
        private readonly string SELECT_ADDR = "#";
        /// <summary>
        /// Resource base name passed to every GetResourceString call in this class.
        /// </summary>
        private readonly string _resxName = "NorroBex.Modules.AnomalyDetection.Properties.Resources";

        /// <summary>
        /// Formats the data Y axis names in InitChart; the result must equal AXIS_DATA1 and
        /// AXIS_DATA2, because series attach to an axis and are filtered by these exact strings.
        /// </summary>
        private const string FORMAT_AXIS_DATA = "Data{0}Axis";
        private const string AXIS_DATA1 = "Data1Axis";
        private const string AXIS_DATA2 = "Data2Axis";

        /// <summary>
        /// Range of the hidden built-in Y axis; it matches the ten major units, five either side of
        /// the center, that the data axes also span.
        /// </summary>
        private const double Y_MIN_BASE = -5;
        private const double Y_MAX_BASE = 5;

        private const int HIGH_PRECISION_DATASIZE = 500;
        /// <summary>
        /// Written as mahaset1 in both dataset builders and in RegistData.
        /// </summary>
        private const int HIGH_PRECISION_DATASIZE_2 = 512;

        /// <summary>
        /// Replaced by the constructor arguments; m_AxisCompID is the ID passed to every model,
        /// component and device call here, and ChangeAxis can replace it later.
        /// </summary>
        private uint m_ServoCompID = 0xFFFFFFFF;
        private uint m_AxisCompID = 0xFFFFFFFF;
        /// <summary>
        /// Stays -1 until SetSpecimenNo. It chooses the fixed threshold IDs (index m_SpecimenNo - 1
        /// into the FixedID arrays) and which measurement axis row starts selected. It is also
        /// passed as ushort to the flash write.
        /// </summary>
        private int m_SpecimenNo = -1;

        /// <summary>
        /// True once SetDispDataList accepts a file and false again after DispData reads the stored
        /// thresholds; CheckApplySpecimenData returns its negation.
        /// </summary>
        private bool m_SpecimrnDataEditFlg; //検体データ設定変更フラグ

        /// <summary>
        /// Cleared at each file load and set by SetChartData whenever the selected recordings
        /// disagree on a shown setting.
        /// </summary>
        private bool m_DiffTraceDataFlg;

        /// <summary>
        /// Starts at 125 and is overwritten by SetChartData with the SamplingCycle of the last
        /// contributing file; the header builders write it as sampling_time.
        /// </summary>
        private ushort m_SamplingCycle = 125;
        /// <summary>
        /// Trigger codes for A and B in the TrigTrace/TrigBit encoding, 0 meaning none.
        /// SetChartData copies them from the last contributing file, and CreateRegistTargetTriCondi
        /// may remap them to registration slots.
        /// </summary>
        private ushort m_TriggerA;
        private ushort m_TriggerB;

        /// <summary>
        /// Filled in SetDisp from the model only after DispData succeeds; GetCondition,
        /// GetVarConditionFromVER7 and the type 11 conversions divide by them, so SetDisp must have
        /// run before any registration.
        /// </summary>
        private uint m_lMAXTRQC;
        private uint m_lOSVELCC;
        private uint m_lMAXCUR;
        private uint m_lACCSENSOR;

        /// <summary>
        /// Required DataSize of every loaded file and the scale between stored thresholds and point
        /// counts: a stored 5000 means ceil(5000 * 1024 / 10000) = 512 points.
        /// </summary>
        private int m_RegistSettingPoint = 1024;

        /// <summary>
        /// Two entries, index 0 for the data 1 axis and 1 for the data 2 axis. Position is the axis
        /// center and MUnit is bound two-way to the axis MajorUnit; both feed the axis value
        /// converter.
        /// </summary>
        private ObservableCollection<ItemMajorUnit> m_AxisMajorUnit = new ObservableCollection<ItemMajorUnit>();
        private ObservableCollection<XYDataSeries> m_Datas = new ObservableCollection<XYDataSeries>();

        /// <summary>
        /// Parameter IDs for the four analog and four IO slots. SetUseDataComboItem fills them from
        /// file trace IDs and CreateRegistTargetTriCondi overwrites them with registration IDs;
        /// CreateTriCondi and CreateTriLevel index them by trigger slot.
        /// </summary>
        private List<UInt16> m_TargetAnalogList = new List<UInt16> { 0x0000, 0x0000, 0x0000, 0x0000 };
        private List<UInt16> m_TargetIOList = new List<UInt16> { 0x0000, 0x0000, 0x0000, 0x0000 };
        /// <summary>
        /// Entry 0 for trigger A and entry 1 for trigger B, each with PrmType 0 (none), 1 (analog)
        /// or 2 (IO) and the trace ID; SetChartData recreates both on each redraw.
        /// </summary>
        private List<TargetInfo> m_FileTriTargetList = new List<TargetInfo>();
        /// <summary>
        /// Four RegistInfo slots each, recreated by CreateRegistTargetTriCondi; PrmID holds the
        /// parameter ID and val the analog ID or IO value written into the dataset header.
        /// </summary>
        private List<RegistInfo> m_RegistAnalogList = new List<RegistInfo>();
        private List<RegistInfo> m_RegistIOList = new List<RegistInfo>();

        /// <summary>
        /// Set by InitChart: m_X_Base is the chart's built-in X axis, m_X_Data the visible time
        /// axis, and m_Y_Data1 and m_Y_Data2 the two named data axes. Each InitChart call replaces
        /// the data axes with new objects.
        /// </summary>
        private Axis m_X_Base;
        private Axis m_X_Data;
        private Axis m_Y_Data1;
        private Axis m_Y_Data2;

        #endregion Private 変数

        #region private 変数(Prop用)
        private string _PageTitle = string.Empty;

        /// <summary>
        /// Created here and configured by InitChart from the constructor, so its axes and the
        /// TextBlock titles exist before any other method runs.
        /// </summary>
        private C1.WPF.C1Chart.C1Chart _Chart = new C1.WPF.C1Chart.C1Chart();

        /// <summary>
        /// "---" means no data. The UNMUTCH_CONDITION resource text means the selected files
        /// disagree, and CheckRegistData compares these strings against that text.
        /// </summary>
        private string _DispSamplingTime = "---";
        private string _DispHighPrecision = "---";
        private string _DispTriCondi = "---";
        private string _DispPriTri = "---";
        private string _DispTriA = "---";
        private string _DispTriB = "---";
        /// <summary>
        /// One row per file with a single measurement axis, or one row per axis for files with
        /// several; rows are found by FilePath to skip duplicates.
        /// </summary>
        private ObservableCollection<ItemDispData> _DispDataList = new ObservableCollection<ItemDispData>();
        /// <summary>
        /// Combo sources whose first entry is always the unset item with Val 0x7FFF; the two lists
        /// hold separate clones so each combo has its own IsShow flags.
        /// </summary>
        private List<ItemUseDataComb> _UseData1List = new List<ItemUseDataComb>();
        private List<ItemUseDataComb> _UseData2List = new List<ItemUseDataComb>();
        private ItemDispData _SelectDispData = null;
        private ItemUseDataComb _SelectUseData1 = null;
        private ItemUseDataComb _SelectUseData2 = null;

        private string _Data1Nm = "---";
        private string _Data2Nm = "---";

        private System.Windows.Media.Brush _Data1Color = System.Windows.Media.Brushes.Orange;
        private System.Windows.Media.Brush _Data2Color = System.Windows.Media.Brushes.DeepSkyBlue;

        private string _Data1Poins = "---";
        private string _Data2Poins = "---";

        private string _DispSettingPoint = "---";
        /// <summary>
        /// Point counts between 1 and m_RegistSettingPoint that ClickConfig converts with CalcPoint
        /// and DispData refreshes from the stored values.
        /// </summary>
        private int _Data1SettingPoint = 1;
        private int _Data2SettingPoint = 1;

        private bool _IsEnabledRegistData = true;

        /// <summary>
        /// SetDisp raises it to 28 together with the explanation text.
        /// </summary>
        private double _FontSizeSelectAxisText = 14;
        private string _SelectAxisGroupText = string.Empty;

        /// <summary>
        /// Kept as an exclusive pair by SetAnomalyRegistConfig; Start checked becomes
        /// TraceRegistSetting 1 in m_EditSettingData.
        /// </summary>
        private bool _IsCheckedTraceSettingStop = false;
        private bool _IsCheckedTraceSettingStart = true;

        /// <summary>
        /// コマンド
        /// </summary>
        private DelegateCommand _CommandReadSTDFile;
        private DelegateCommand _CommandRegistData;
        private DelegateCommand<string> _CommandConfig;
        private DelegateCommand _CommandSpecimenCancel;
        private DelegateCommand _CommandSpecimenOK;

        #endregion ViewModel用パラメーター

        #region Property
        #region Private Property

        /// <summary>
        /// Model passed in by the constructor; every parameter read or write, flash write and trace
        /// info lookup in this class goes through it.
        /// </summary>
        private AnomalyDetectionModel m_DataModel { get; set; }

        #endregion Private Property


        #region ViewModel用パラメーター
        /// <summary>
        /// タイトル
        /// </summary>
        public string PageTitle
        {
            get { return _PageTitle; }
            set { SetProperty(ref _PageTitle, value); }
        }

        /// <summary>
        /// グラフ部品
        /// </summary>
        public C1.WPF.C1Chart.C1Chart Chart
        {
            get { return _Chart; }
            set { SetProperty(ref _Chart, value); }
        }

        /// <summary>
        /// サンプリング周期
        /// </summary>
        public string DispSamplingTime
        {
            get { return _DispSamplingTime; }
            set { SetProperty(ref _DispSamplingTime, value); }
        }

        /// <summary>
        /// トレース高精度
        /// </summary>
        public string DispHighPrecision
        {
            get { return _DispHighPrecision; }
            set { SetProperty(ref _DispHighPrecision, value); }
        }

        /// <summary>
        /// トリガー制御条件
        /// </summary>
        public string DispTriCondi
        {
            get { return _DispTriCondi; }
            set { SetProperty(ref _DispTriCondi, value); }
        }

        /// <summary>
        /// 事前点数
        /// </summary>
        public string DispPriTri
        {
            get { return _DispPriTri; }
            set { SetProperty(ref _DispPriTri, value); }
        }

        /// <summary>
        /// トリガー条件A
        /// </summary>
        public string DispTriA
        {
            get { return _DispTriA; }
            set { SetProperty(ref _DispTriA, value); }
        }

        /// <summary>
        /// トリガー条件B
        /// </summary>
        public string DispTriB
        {
            get { return _DispTriB; }
            set { SetProperty(ref _DispTriB, value); }
        }

        /// <summary>
        /// データ一覧
        /// </summary>
        public ObservableCollection<ItemDispData> DispDataList
        {
            get { return _DispDataList; }
            set { SetProperty(ref _DispDataList, value); }
        }

        /// <summary>
        /// データ一覧 選択行
        /// </summary>
        public ItemDispData SelectDispData
        {
            get { return _SelectDispData; }
            set { SetProperty(ref _SelectDispData, value); }
        }

        /// <summary>
        /// 表示するデータ１
        /// </summary>
        public List<ItemUseDataComb> UseData1List
        {
            get { return _UseData1List; }
            set { SetProperty(ref _UseData1List, value); }
        }

        public ItemUseDataComb SelectUseData1
        {
            get { return _SelectUseData1; }
            set
            {
                SetProperty(ref _SelectUseData1, value);
                // 0x7FFF is the Val of the unset item that SetUseDataComboItem places first.
                // Picking it removes every series drawn on Data1Axis and hides that axis. The
                // series are copied to a separate list first so the chart's collection is not
                // changed while the Where query is still enumerating it.
                if (_SelectUseData1 != null && (_SelectUseData1.Val == 0x7FFF))
                {
                    List<XYDataSeries> removeAxisYData = new List<XYDataSeries>();

                    foreach (XYDataSeries settingData in Chart.Data.Children.Where(x => x.AxisY.Equals(AXIS_DATA1)))
                    {
                        removeAxisYData.Add(settingData);
                    }

                    Chart.BeginUpdate();
                    foreach (XYDataSeries settingData in removeAxisYData)
                    {
                        Chart.Data.Children.Remove(settingData);
                    }

                    m_Y_Data1.Visible = false;
                    Chart.EndUpdate();
                }

                // Hides the entry with the same Val in the other combo's list and shows every
                // other entry again, so one signal cannot sit in both combos. Choosing the unset
                // item here therefore also hides the unset item of the data 2 list.
                foreach (ItemUseDataComb item in UseData2List)
                {
                    if (item.Val == _SelectUseData1.Val)
                    {
                        item.IsShow = false;
                    }
                    else
                    {
                        item.IsShow = true;
                    }
                }

                // SetChartData returns at once while either selection is null, so while
                // SetUseDataComboItem sets the first of the two selections nothing is drawn yet.
                Data1Nm = SelectUseData1.Disp;
                SetChartData();
            }
        }

        /// <summary>
        /// 表示するデータ2
        /// </summary>
        public List<ItemUseDataComb> UseData2List
        {
            get { return _UseData2List; }
            set { SetProperty(ref _UseData2List, value); }
        }

        public ItemUseDataComb SelectUseData2
        {
            get { return _SelectUseData2; }
            set
            {
                SetProperty(ref _SelectUseData2, value);
                // Mirror of the data 1 setter: the unset value clears every series on Data2Axis
                // and hides that axis, and the chosen Val is then hidden in UseData1List.
                if (_SelectUseData2 != null && (_SelectUseData2.Val == 0x7FFF))
                {
                    List<XYDataSeries> removeAxisYData = new List<XYDataSeries>();

                    foreach (XYDataSeries settingData in Chart.Data.Children.Where(x => x.AxisY.Equals(AXIS_DATA2)))
                    {
                        removeAxisYData.Add(settingData);
                    }

                    Chart.BeginUpdate();
                    foreach (XYDataSeries settingData in removeAxisYData)
                    {
                        Chart.Data.Children.Remove(settingData);
                    }

                    m_Y_Data2.Visible = false;
                    Chart.EndUpdate();
                }

                foreach (ItemUseDataComb item in UseData1List)
                {
                    if (item.Val == _SelectUseData2.Val)
                    {
                        item.IsShow = false;
                    }
                    else
                    {
                        item.IsShow = true;
                    }
                }

                Data2Nm = SelectUseData2.Disp;
                SetChartData();
            }
        }

        /// <summary>
        ///  表示するデータ１名称
        /// </summary>
        public string Data1Nm
        {
            get { return _Data1Nm; }
            set { SetProperty(ref _Data1Nm, value); }
        }

        /// <summary>
        ///  表示するデータ２名称
        /// </summary>
        public string Data2Nm
        {
            get { return _Data2Nm; }
            set { SetProperty(ref _Data2Nm, value); }
        }

        /// <summary>
        /// 表示するデータ１カラー
        /// </summary>
        public System.Windows.Media.Brush Data1Color
        {
            get { return _Data1Color; }
            set { SetProperty(ref _Data1Color, value); }
        }

        /// <summary>
        /// 表示するデータ２カラー
        /// </summary>
        public System.Windows.Media.Brush Data2Color
        {
            get { return _Data2Color; }
            set { SetProperty(ref _Data2Color, value); }
        }

        /// <summary>
        ///  表示するデータ１ポイント
        /// </summary>
        public string Data1Poins
        {
            get { return _Data1Poins; }
            set { SetProperty(ref _Data1Poins, value); }
        }

        /// <summary>
        /// 表示するデータ２ポイント
        /// </summary>
        public string Data2Poins
        {
            get { return _Data2Poins; }
            set { SetProperty(ref _Data2Poins, value); }
        }

        /// <summary>
        /// 検体データ設定値
        /// </summary>
        public string DispSettingPoint
        {
            get { return _DispSettingPoint; }
            set { SetProperty(ref _DispSettingPoint, value); }
        }

        /// <summary>
        /// 表示するデータ１設定値
        /// </summary>
        public int Data1SettingPoint
        {
            get { return _Data1SettingPoint; }
            set { SetProperty(ref _Data1SettingPoint, value); }
        }

        // 表示するデータ２設定値
        public int Data2SettingPoint
        {
            get { return _Data2SettingPoint; }
            set { SetProperty(ref _Data2SettingPoint, value); }
        }

        // 登録ボタン活性状態
        public bool IsEnabledRegistData
        {
            get { return _IsEnabledRegistData; }
            set { SetProperty(ref _IsEnabledRegistData, value); }
        }

        public double FontSizeSelectAxisText
        {
            get { return _FontSizeSelectAxisText; }
            set { SetProperty(ref _FontSizeSelectAxisText, value); }
        }

        public string SelectAxisGroupText
        {
            get { return _SelectAxisGroupText; }
            set { SetProperty(ref _SelectAxisGroupText, value); }
        }

        // 異常発生時停止
        public bool IsCheckedTraceSettingStop
        {
            get { return _IsCheckedTraceSettingStop; }
            set { SetProperty(ref _IsCheckedTraceSettingStop, value); }
        }

        // 異常発生時監視
        public bool IsCheckedTraceSettingStart
        {
            get { return _IsCheckedTraceSettingStart; }
            set { SetProperty(ref _IsCheckedTraceSettingStart, value); }
        }

        /// <summary>
        /// STDファイル読込
        /// </summary>
        public ICommand CommandReadSTDFile
        {
            get
            {
                // Each command is created on first read and reused afterwards, so repeated
                // bindings get the same instance.
                if (_CommandReadSTDFile == null)
                {
                    _CommandReadSTDFile = new DelegateCommand(ClickReadSTDFile);
                }
                return _CommandReadSTDFile;
            }
        }

        /// <summary>
        /// データ取込&収録
        /// </summary>
        public ICommand CommandRegistData
        {
            get
            {
                if (_CommandRegistData == null)
                {
                    _CommandRegistData = new DelegateCommand(ClickRegistData);
                }
                return _CommandRegistData;
            }
        }

        /// <summary>
        /// 異常検知判定強度閾値取込
        /// </summary>
        public ICommand CommandConfig
        {
            get
            {
                if (_CommandConfig == null)
                {
                    // ClickConfig acts only on the parameter strings "1" and "2", which select the
                    // data 1 or data 2 threshold.
                    _CommandConfig = new DelegateCommand<string>(ClickConfig);
                }
                return _CommandConfig;
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        public ICommand CommandSpecimenCancel
        {
            get
            {
                if (_CommandSpecimenCancel == null)
                {
                    _CommandSpecimenCancel = new DelegateCommand(ClickSpecimenCancel);
                }
                return _CommandSpecimenCancel;
            }
        }

        /// <summary>
        /// OK
        /// </summary>
        public ICommand CommandSpecimenOK
        {
            get
            {
                if (_CommandSpecimenOK == null)
                {
                    _CommandSpecimenOK = new DelegateCommand(ClickSpecimenOK);
                }
                return _CommandSpecimenOK;
            }
        }

        /// <summary>
        /// Assigned from outside; ClickSpecimenOK and ClickSpecimenCancel execute it with a null
        /// argument when it is set.
        /// </summary>
        public ICommand CommandPopupClose { get; set; }
        /// <summary>
        /// Owner of the file error popups in SetDispDataList, which open centered on it.
        /// </summary>
        public Window ParentPopWindow { get; set; }

        #endregion ViewModel用パラメーター
        #endregion Property

        #region Constructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">unity container</param>
        public SpecimenEditViewModel(IUnityContainer container, uint servoCompID, uint axisCompID, AnomalyDetectionModel dataModel)
        {
            _container = container;
            _resourceService = _container.Resolve<IResourceService>();
            _eventAggregator = _container.Resolve<IEventAggregator>();
            _funcCallService = _container.Resolve<IFunctionService>();
            _componentService = _container.Resolve<IComponentService>();
            _messageBoxService = _container.Resolve<IMessageBoxService>();
            _messageBoxService = _container.Resolve<IMessageBoxService>();
            _progressWindowService = _container.Resolve<IProgressWindowService>();
            _functionServo = _container.Resolve<IFunctionServo>();
            _errorService = _container.Resolve<IErrorService>();
            _applicationInfoService = container.Resolve<IApplicationInfoService>();


            // Both IDs come from the caller; the axis ID is the one the model and device calls
            // below use.
            m_ServoCompID = servoCompID;
            m_AxisCompID = axisCompID;

            m_DataModel = dataModel;
            m_STDFile = _container.Resolve<IStdFileAccessModel>();

            // InitChart reads m_AxisMajorUnit[0] and [1] and binds to them, so both entries must
            // exist before it runs.
            for (int i = 0; i < 2; i++)
            {
                m_AxisMajorUnit.Add(new ItemMajorUnit());
            }

            // Builds the axes now, so later code can cast the data axis titles to TextBlock even
            // before any file is loaded.
            InitChart();
        }
        #endregion Constructor

        #region Private Method

        #region Chart構成

        /// <summary>
        /// Chart初期化
        /// </summary>
        private void InitChart()
        {
            // 表示エリアの初期化処理
            Chart.View.Axes.Clear();
            // Clearing the extra axes and creating new ones makes every call rebuild the same
            // layout; the data axis fields then point at the new axes and existing series find
            // them again through their AxisY names.
            Chart.Background = Brushes.Black;

            //グラフ種別を設定
            Chart.ChartType = ChartType.XYPlot;

            // 時間軸初期化
            Axis axisX = Chart.View.AxisX;
            // The built-in X axis stays hidden with a fixed 0 to 125 range; SetChartData only ever
            // raises its Max to fit the longest recording.
            axisX.AutoMin = false;
            axisX.AutoMax = false;
            axisX.Min = 0;
            axisX.Max = 125;
            axisX.AnnoPosition = AnnoPosition.Auto;
            axisX.AnnoVisibility = AnnoVisibility.HideOverlapped;
            axisX.MajorGridStrokeThickness = 0.5;
            axisX.MajorGridStrokeDashes = new DoubleCollection() { 3, 2 };
            axisX.MinorGridStrokeThickness = 0.5;
            axisX.MinorGridStrokeDashes = new DoubleCollection() { 3, 2 };
            axisX.Visible = false;
            m_X_Base = axisX;

            // 時間軸データ初期化
            Axis axisDataX = new C1.WPF.C1Chart.Axis();
            axisDataX.AxisType = AxisType.X;
            axisDataX.Foreground = Brushes.White;
            axisDataX.AutoMin = false;
            axisDataX.AutoMax = false;
            axisDataX.Min = 0;
            axisDataX.Max = 125;
            // 25 splits the initial 0 to 125 range into five major steps; SetChartData later sets
            // the step to a fifth of the recording time.
            axisDataX.MajorUnit = 25;
            axisDataX.AnnoPosition = AnnoPosition.Auto;
            axisDataX.AnnoVisibility = AnnoVisibility.HideOverlapped;
            axisDataX.MajorGridStrokeThickness = 0.5;
            axisDataX.MajorGridStrokeDashes = new DoubleCollection() { 3, 2 };
            axisDataX.MinorGridStrokeThickness = 0.5;
            axisDataX.MinorGridStrokeDashes = new DoubleCollection() { 3, 2 };
            axisDataX.Title = _resourceService.GetResourceString(_resxName, "CHART_X_TITLE") + _resourceService.GetResourceString(_resxName, "CHART_X_TITLE_UNIT");
            // Three decimals on the time labels.
            axisDataX.AnnoFormat = "F3";
            Chart.View.Axes.Add(axisDataX);
            m_X_Data = axisDataX;

            // サンプリング値初期化
            Axis axisY = Chart.View.AxisY;
            axisY.AutoMin = false;
            axisY.AutoMax = false;
            axisY.Min = Y_MIN_BASE;
            axisY.Max = Y_MAX_BASE;
            axisY.MajorUnit = 1;
            axisY.AnnoPosition = AnnoPosition.None;
            axisY.MajorGridStrokeThickness = 0;
            axisY.MinorGridStrokeThickness = 0;
            axisY.MajorTickThickness = 0;
            axisY.MinorTickThickness = 0;

            // Runs from 1 down to 0, so the data 2 axis is added before the data 1 axis; index 0
            // gets the data 1 color and m_Y_Data1, index 1 the data 2 color and m_Y_Data2.
            for(int index = 1; index > -1; index--)
            {
                // サンプリング値初期化
                Axis axisDataY = new C1.WPF.C1Chart.Axis();
                if (index == 0)
                {
                    axisDataY.Foreground = Data1Color;
                    m_Y_Data1 = axisDataY;
                }
                else if (index == 1) 
                {
                    axisDataY.Foreground = Data2Color;
                    m_Y_Data2 = axisDataY;
                }
                // The names come out as Data1Axis and Data2Axis, matching AXIS_DATA1 and
                // AXIS_DATA2 used by the series and filters.
                axisDataY.Name = string.Format(FORMAT_AXIS_DATA, index + 1);
                axisDataY.AxisType = AxisType.Y;
                axisDataY.AutoMax = false;
                axisDataY.AutoMin = false;
                axisDataY.UseExactLimits = false;
                ItemMajorUnit dataUnit = m_AxisMajorUnit[index];
                // The converter reads dataUnit.Position and dataUnit.MUnit each time it is called,
                // so centers later written by CalcMinMaxUnit take effect without rebuilding the
                // axis.
                axisDataY.DependentAxisConverter = new AxisConverter(y =>
                {
                    return AnomalyDetectionCommon.ConvertAxisYValue(y, dataUnit.Position, dataUnit.MUnit);
                });

                // The two-way binding keeps the axis MajorUnit and the entry's MUnit equal, so
                // setting axis.MajorUnit in CalcMinMaxUnit also changes what the converter uses.
                Binding binding = new Binding("MUnit");
                binding.Source = m_AxisMajorUnit[index];
                binding.Mode = BindingMode.TwoWay;
                axisDataY.SetBinding(Axis.MajorUnitProperty, binding);

                // Ten major units centered on Position: with Position 0 and MajorUnit 1 the axis
                // spans -5 to 5.
                axisDataY.Min = dataUnit.Position - axisDataY.MajorUnit * 5;
                axisDataY.Max = dataUnit.Position + axisDataY.MajorUnit * 5;

                // A TextBlock title lets SetChartData and SetDisp cast Title back and change only
                // its Text; it takes the axis color.
                TextBlock axisTitle = new TextBlock();
                axisTitle.HorizontalAlignment = HorizontalAlignment.Center;
                axisTitle.VerticalAlignment = VerticalAlignment.Bottom;
                axisTitle.Foreground = axisDataY.Foreground;
                axisDataY.Title = axisTitle;
                axisDataY.AnnoPosition = AnnoPosition.Auto;
                // Whole numbers on the data axis labels.
                axisDataY.AnnoFormat = "F0";
                axisDataY.MajorGridStrokeThickness = 0.5;
                axisDataY.MajorGridStrokeDashes = new DoubleCollection() { 3, 2 };
                axisDataY.MinorGridStrokeThickness = 0.5;
                axisDataY.MinorGridStrokeDashes = new DoubleCollection() { 3, 2 };
                Chart.View.Axes.Add(axisDataY);
            }
        }
        #endregion Chart構成

        #region ボタンイベント
        /// <summary>
        /// STDファイル読込ボタン押下
        /// </summary>
        private void ClickReadSTDFile()
        {
            // OpenFileDialogクラスのインスタンスの作成
            OpenFileDialog dialog = new OpenFileDialog();

            // ダイアログのタイトル
            dialog.Title = _resourceService.GetResourceString(_resxName, "OFD_TITLE");
            // ファイル種類
            dialog.Filter = _resourceService.GetResourceString(_resxName, "OFD_STD_FILTER");
            // RestoreDirectory プロパティを、ダイアログ ボックスが閉じる前のカレント ディレクトリを復元するかどうかを示す値に設定します。
            dialog.RestoreDirectory = true;
            // 初期値
            dialog.FilterIndex = 1;
            //複数ファイルを選択できるようにする
            dialog.Multiselect = true;

            // ダイアログを表示
            if (dialog.ShowDialog() == false)
            {
                // Cancelling the file dialog leaves the loaded rows and the chart unchanged.
                return;
            }

            try
            {
                // The finally block closes the progress window on every exit including the early
                // return; SetDispDataList may already close it before showing a modal error popup.
                _progressWindowService.CreateProgressWindow(ProgressType.APPLICATION);
                _progressWindowService.ShowProgressWindow();

                // Cleared here and set again by SetChartData if the selected recordings disagree.
                m_DiffTraceDataFlg = false;
                // STDファイル読み込み
                if(!SetDispDataList(dialog.FileNames.ToList()))
                {
                    // A missing or unreadable file stops loading at that file; rows added before
                    // it stay in DispDataList and the chart is not redrawn.
                    return;
                }

                if (DispDataList.Count == 0)
                {
                    // With nothing loaded the axes are reset to their initial ranges.
                    InitChart();
                }

                // グラフデータ表示
                if (DispDataList.Count > 0)
                {
                    // SetUseDataComboItem inside SetDispDataList may already have redrawn through
                    // the combo setters; this draws again from the final state.
                    SetChartData();
                }

            }
            finally
            {
                _progressWindowService.CloseProgressWindow((int)System.Windows.Forms.DialogResult.OK);
            }
        }

        /// <summary>
        /// データ取込&収録ボタン押下
        /// </summary>
        private void ClickRegistData()
        {
            // Registration needs at least one plotted series and a passing CheckRegistData, which
            // shows its own warning when it fails.
            if (Chart == null || Chart.Data.Children.Count == 0 || !CheckRegistData())
            {
                return;
            }

            RegistData();
        }

        /// <summary>
        /// 異常検知判定強度閾値ボタン押下
        /// </summary>
        /// <param name="obj"></param>
        private void ClickConfig(string obj)
        {
            if (string.IsNullOrEmpty(obj))
                return;

            uint setVal = 0;
            ushort targetId = 0;

            switch (obj)
            {
                case "1":
                    // CalcPoint turns the point count into the stored value: 512 of 1024 points
                    // gives 5000. For a positive specimen number the ID comes from index
                    // m_SpecimenNo - 1, so specimen 1 uses element 0.
                    setVal = CalcPoint(Data1SettingPoint);
                    targetId = 2101;
                    if (m_SpecimenNo > 0)
                    {
                        targetId = AnomalyDetectionCommon.FixedID_Data_Warn1[m_SpecimenNo - 1];
                    }
                    break;

                case "2":
                    setVal = CalcPoint(Data2SettingPoint);
                    targetId = 2103;
                    if (m_SpecimenNo > 0)
                    {
                        targetId = AnomalyDetectionCommon.FixedID_Data_Warn2[m_SpecimenNo - 1];
                    }
                    break;
            }

            // While m_SpecimenNo is not positive, the default IDs that DispData reads are used.
            // targetId stays 0 only when obj is neither "1" nor "2".
            if (m_DataModel.WriteParmValFromFixedID(m_AxisCompID, targetId, setVal))
            {
                uint retVal = 0;
                // The value is read back after the write, so the labels show what the device now
                // holds rather than what was entered.
                if(m_DataModel.GetParmValFromFixedID(m_AxisCompID, targetId, ref retVal))
                {
                    // Converts the stored value back to points, rounding up: 5000 gives
                    // ceil(512.0) = 512 and 9 gives ceil(0.9216) = 1.
                    int dispPoint = (int)(Math.Ceiling((retVal * m_RegistSettingPoint) / 10000.0));
                    // The label to update is chosen by which FixedID array contains targetId; an
                    // ID found in neither array leaves both labels unchanged.
                    if (AnomalyDetectionCommon.FixedID_Data_Warn1.Contains(targetId))
                    {
                        Data1Poins = string.Format(_resourceService.GetResourceString(_resxName, "DISPPAGE_TXT_POINTS_DISP"), dispPoint, m_RegistSettingPoint);
                        Data1SettingPoint = dispPoint;
                    }
                    else if (AnomalyDetectionCommon.FixedID_Data_Warn2.Contains(targetId))
                    {
                        Data2Poins = string.Format(_resourceService.GetResourceString(_resxName, "DISPPAGE_TXT_POINTS_DISP"), dispPoint, m_RegistSettingPoint);
                        Data2SettingPoint = dispPoint;
                    }
                }
            }
        }

        /// <summary>
        /// Converts points to parts of 10000 of m_RegistSettingPoint, truncated at two decimals and
        /// then to a whole number. For one point, 1 / 1024 * 10000 = 9.765625; times 100 and
        /// floored gives 976, divided by 100 gives 9.76, and the uint cast gives 9. ClickConfig
        /// reads 9 back as ceil(0.9216) = 1 point.
        /// </summary>
        private uint CalcPoint(int settingVal)
        {
            return (uint)((Math.Floor((settingVal / (m_RegistSettingPoint * 1.0)) * 10000 * 100)) / 100);
        }

        /// <summary>
        /// データ書き込み結果確認
        /// </summary>
        /// <returns></returns>
        private bool CheckResultDataWriting()
        {
            // True only when the model call succeeds and reports 0x0001; a failed call or any
            // other state gives false.
            bool returnVal = false;
            ushort specimenRequestStop = 0;

            if (m_DataModel.GetSpecimenReqStopState(m_AxisCompID, ref specimenRequestStop) && specimenRequestStop == 0x0001)
            {
                returnVal = true;
            }

            return returnVal;
        }

        /// <summary>
        /// Builds a complete specimen dataset from the plotted series and writes it to flash for
        /// m_SpecimenNo; false when the averaging throws or the write is refused.
        /// </summary>
        private bool RegistData()
        {
            bool retVal = false;

            // Must run first: it fills the registration and target lists and may remap m_TriggerA
            // and m_TriggerB, which CreateTriCondi, CreateTriLevel and the header below all read.
            CreateRegistTargetTriCondi();


            List<double> Tmp1AveList = null;
            List<double> Tmp1VarList = null;
            List<double> Tmp2AveList = null;
            List<double> Tmp2VarList = null;

            if(CalcAveVar(ref Tmp1AveList, ref Tmp1VarList, ref Tmp2AveList, ref Tmp2VarList))
            {
                EvlavanServoANOMALYDETECTSPECIMDATASETINFO data = new EvlavanServoANOMALYDETECTSPECIMDATASETINFO();

                IComponent comp = _componentService.GetComponent(m_AxisCompID);

                // Index 0 holds trigger A and index 1 trigger B; the helpers fill the lists in
                // place.
                List<UInt16> analogTriCondit = new List<UInt16> { 0, 0 };
                CreateTriCondi(comp, ref analogTriCondit);

                List<int> analogTriLev = new List<int> { 0, 0 };
                CreateTriLevel(comp, ref analogTriLev);

                data.specimen_data_header.axisno = comp.GetAxisInfo().exaddr;
                data.specimen_data_header.mode = 6;
                data.specimen_data_header.data_length = 1;
                data.specimen_data_header.areasize = 16384;
                // period carries the file SamplingCount and sampling_time the file SamplingCycle,
                // both copied into these fields by SetChartData.
                data.specimen_data_header.sampling_period = m_TraceCondition.period;
                data.specimen_data_header.sampling_time = m_SamplingCycle;
                data.specimen_data_header.buffer_length = 1024;
                data.specimen_data_header.trigger_point = 0;
                data.specimen_data_header.trigger_condi = analogTriCondit[0];
                // The 32-bit level is split into 16-bit halves: 70000 (0x11170) gives levL 0x1170
                // and levH 0x0001, and -1 gives 0xFFFF in both.
                data.specimen_data_header.trigger_levL = (UInt16)analogTriLev[0];
                data.specimen_data_header.trigger_levH = (UInt16)(analogTriLev[0] >> 16);

                for(int i= 0; i < 4; i++)
                {
                    // In this path target_trace takes the analog ID held in val, while the two
                    // SetEditAnomalyDataSetInfo overloads put PrmID in that field.
                    data.specimen_data_header.target_trace[i] = m_RegistAnalogList[i].val;
                    data.specimen_data_header.target_iotrace[i] = m_RegistIOList[i].val;
                }
                
                // mahaset1 takes HIGH_PRECISION_DATASIZE_2 (512); the other three mahaset fields
                // are fixed numbers, and multi_trigger is copied from m_TraceCondition.
                data.specimen_data_header.mahaset1 = HIGH_PRECISION_DATASIZE_2;
                data.specimen_data_header.mahaset2 = 513;
                data.specimen_data_header.mahaset3 = 139;
                data.specimen_data_header.mahaset4 = 140;
                data.specimen_data_header.multi_trigger = m_TraceCondition.multi_trg;
                data.specimen_data_header.trigger2_condi = analogTriCondit[1];
                data.specimen_data_header.trigger2_levL = (UInt16)analogTriLev[1];
                data.specimen_data_header.trigger2_levH = (UInt16)(analogTriLev[1] >> 16);

                // CalcAveVar pads each list to at least 1024 entries, so the data 2 lists have an
                // entry for every data 1 index while neither side holds more than 1024 points.
                // Variances here use the default calctype 0, the same linear scaling as the means.
                for (int i = 0; i < Tmp1AveList.Count; i++)
                {
                    // データ1ログ平均値
                    data.specimen_data1_ave[i] = ConvertUShortAveVar(1, Tmp1AveList[i]);

                    // データ1ログ分散値
                    data.specimen_data1_var[i] = ConvertUShortAveVar(1, Tmp1VarList[i]);

                    // データ2ログ平均値
                    data.specimen_data2_ave[i] = ConvertUShortAveVar(2, Tmp2AveList[i]);

                    // データ2ログ分散値
                    data.specimen_data2_var[i] = ConvertUShortAveVar(2, Tmp2VarList[i]);
                }
                
                // m_SpecimenNo is cast to ushort, so it must already hold the specimen number
                // given to SetSpecimenNo.
                if(m_DataModel.WriteFlashSpecimenInfo(m_AxisCompID, (ushort)m_SpecimenNo, data))
                {
                    retVal = true;
                }
            }
            return retVal;
        }

        /// <summary>
        /// 取得データ⇔登録する値をマッチング
        /// </summary>
        private void CreateRegistTargetTriCondi()
        {
            // ↓↓↓ 検体データ設定リスト ↓↓↓
            m_RegistAnalogList = new List<RegistInfo>();
            m_RegistIOList = new List<RegistInfo>();

            // Four fresh slots for each list every time; RegistInfo starts with PrmID 0x7FFF and
            // val 0, which unused slots carry into the header. Slots 0 and 1 always take the two
            // displayed signals, and slots 2 and 3 are filled only for trigger signals that are
            // not displayed.
            for (int i = 0; i < 4; i++)
            {
                m_RegistAnalogList.Add(new RegistInfo());
                m_RegistIOList.Add(new RegistInfo());
            }

            // 表示データ
            m_RegistAnalogList[0].PrmID = (ushort)SelectUseData1.Val;
            // val takes the analog ID that SetUseDataComboItem got from ConvertAnalogID for the
            // combo entry, 0 if that conversion failed.
            m_RegistAnalogList[0].val = SelectUseData1.AnalogID;
            m_RegistAnalogList[1].PrmID = (ushort)SelectUseData2.Val;
            m_RegistAnalogList[1].val = SelectUseData2.AnalogID;
            // ↑↑↑ 検体データ設定リスト ↑↑↑


            // トレースI/F定義
            for (int index = 0; index < 2; index++)
            {
                // Entry 0 is trigger A and entry 1 trigger B as left by SetChartData; PrmType 0
                // means the files agreed on no trigger, and then m_TriggerA or m_TriggerB keeps
                // the code SetChartData gave it.
                TargetInfo item = m_FileTriTargetList[index];
                if(item.PrmType == 0)
                {
                    // 未設定
                    continue;
                }

                switch(index)
                {
                    // トリガー条件(條件A)
                    case 0:
                        // An analog trigger A maps to code 1 when it is the data 1 signal and code
                        // 2 when it is the data 2 signal. Otherwise it is looked up in
                        // UseData1List and placed in slot 2 with code 3. When it is not in that
                        // list the code stays as it was.
                        if (item.PrmType == 1)
                        {
                            // データ１と比較
                            if (SelectUseData1.Val == item.PrmID)
                            {
                                m_TriggerA = TrigTrace1;
                                continue;
                            }

                            // データ２と比較
                            if (SelectUseData2.Val == item.PrmID)
                            {
                                m_TriggerA = TrigTrace2;
                                continue;
                            }

                            // アナログ０〜３と比較(新規登録追加)
                            ItemUseDataComb usedataItem = UseData1List.FirstOrDefault(x => x.Val == item.PrmID);
                            if(usedataItem == null)
                            {
                                continue;
                            }
                            m_RegistAnalogList[2].PrmID = (ushort)usedataItem.Val;
                            m_RegistAnalogList[2].val = usedataItem.AnalogID;
                            m_TriggerA = TrigTrace3;
                        }
                        else if (item.PrmType == 2)
                        {
                            // An IO trigger A always uses IO slot 0 with code TrigBit1; val is the
                            // value field of the model's IO info for that ID.
                            m_RegistIOList[0].PrmID = item.PrmID;
                            m_RegistIOList[0].val = (ushort)m_DataModel.GetIOInfo(item.PrmID).value;
                            m_TriggerA = TrigBit1;
                        }
                        break;

                    // トリガー条件(條件B)
                    case 1:
                        // Trigger B checks data 2, then data 1, then slot 2 in case trigger A
                        // already placed the same signal there, and only then adds it to slot 3
                        // with code 4, the value of TrigTrace4.
                        if (item.PrmType == 1)
                        {
                            // データ２と比較
                            if (SelectUseData2.Val == item.PrmID)
                            {
                                m_TriggerB = TrigTrace2;
                            }
                            // データ１と比較
                            else if (SelectUseData1.Val == item.PrmID)
                            {
                                m_TriggerB = TrigTrace1;
                            }
                            // アナログ０〜３と比較
                            else if (m_RegistAnalogList[2].PrmID == item.PrmID)
                            {
                                m_TriggerB = TrigTrace3;
                            }
                            else
                            {
                                // アナログ０〜３と比較(新規登録追加)
                                ItemUseDataComb usedataItem = UseData2List.FirstOrDefault(x => x.Val == item.PrmID);
                                if (usedataItem != null)
                                {
                                    m_RegistAnalogList[3].PrmID = (ushort)usedataItem.Val;
                                    m_RegistAnalogList[3].val = usedataItem.AnalogID;
                                    m_TriggerB = 4;
                                }
                            }

                        }
                        else if (item.PrmType == 2)
                        {
                            // An IO trigger B uses IO slot 1 and code 102, the value of TrigBit2.
                            m_RegistIOList[1].PrmID = item.PrmID;
                            m_RegistIOList[1].val = (ushort)m_DataModel.GetIOInfo(item.PrmID).value;
                            m_TriggerB = 102;
                        }
                        break;
                }
            }

            // トレース対象 / ビットI / F定義リストセット
            for (int i = 0; i < 4; i++)
            {
                // The target lists are overwritten with the registration slot IDs, so
                // CreateTriCondi and CreateTriLevel look up signal info in the slots that the
                // trigger codes name.
                m_TargetAnalogList[i] = m_RegistAnalogList[i].PrmID;
                m_TargetIOList[i] = m_RegistIOList[i].PrmID;
            }
        }

        /// <summary>
        /// 登録処理での各値変換
        /// </summary>
        private void CreateTriCondi(IComponent comp, ref List<UInt16> condiList)
        {
            UInt16 condit = 0;
            UInt16 Targ = 0;
            UInt16 Mode = 0;
            UInt16 ReverseSwitch = 0;
            UInt16 defTargetExact = 0;
            UInt16 defTargetCoarse = 0;
            UInt16 defTargetMainStorage = 0;
            UInt16 defTargetRangeOutage = 0;
            UInt16 defTargetNormalRange = 0;

            // Index 0 builds the condition word for trigger A from m_TriggerA and trg_edge, index
            // 1 for trigger B from m_TriggerB and trg_edge2.
            for (UInt16 index = 0; index < 2; index++)
            {
                condit = 0;
                Targ = 0;
                ReverseSwitch = 0;
                Mode = 0;
                defTargetExact = 0;
                defTargetCoarse = 0;

                ushort trigger = 0;
                ushort trigger_edge = 0;
                if (index == 0)
                {
                    trigger = m_TriggerA;
                    trigger_edge = m_TraceCondition.trg_edge;
                }
                else
                {
                    trigger = m_TriggerB;
                    trigger_edge = m_TraceCondition.trg_edge2;
                }

                // No trigger code, or an edge of 0 as ConvertEdgeTypeValue returns for an unknown
                // edge string, gives a condition word of 0.
                if (trigger == 0 || trigger_edge == 0)
                {
                    condit = 0;
                    condiList[index] = condit;
                }
                else
                {
                    // Mode is the slot number minus one in both families: 1 and 101 give 0, up to
                    // 4 and 104 giving 3.
                    switch (trigger)
                    {
                        case 1:
                        case 101:
                            Mode = 0;
                            break;
                        case 2:
                        case 102:
                            Mode = 1;
                            break;
                        case 3:
                        case 103:
                            Mode = 2;
                            break;
                        case 4:
                        case 104:
                            Mode = 3;
                            break;
                    }

                    // ReverseSwitch is 0 for analog codes 1 to 4 and 1 for IO codes 101 to 104.
                    switch (trigger)
                    {
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                            ReverseSwitch = 0;
                            break;
                        case 101:
                        case 102:
                        case 103:
                        case 104:
                            ReverseSwitch = 1;
                            break;
                    }
                    defTargetMainStorage = 1;
                    defTargetCoarse = 2;
                    defTargetNormalRange = 3;
                    defTargetRangeOutage = 4;
                    defTargetExact = 5;

                    // Edge 1 gives Targ 2 when the trigger's IO info has reverse 0x0001 or its
                    // analog info has bit 2 set, else 1; edge 2 swaps those results. Edge 3 always
                    // gives 3. Edge 4 gives 5 with the analog bit set and 4 otherwise, edge 5 the
                    // reverse. IO triggers never pass the analog tests, so they get 4 for edge 4
                    // and 5 for edge 5.
                    switch (trigger_edge)
                    {
                        case 1:
                            // Each test reads the info of the slot that the trigger code names,
                            // through the target lists CreateRegistTargetTriCondi has just set.
                            if ((trigger == TrigBit1) && (m_DataModel.GetIOInfo(m_TargetIOList[0]).reverse == 0x0001))
                            {
                                Targ = defTargetCoarse;
                            }
                            else if ((trigger == TrigBit2) && (m_DataModel.GetIOInfo(m_TargetIOList[1]).reverse == 0x0001))
                            {
                                Targ = defTargetCoarse;
                            }
                            else if ((trigger == TrigBit3) && (m_DataModel.GetIOInfo(m_TargetIOList[2]).reverse == 0x0001))
                            {
                                Targ = defTargetCoarse;
                            }
                            else if ((trigger == TrigBit4) && (m_DataModel.GetIOInfo(m_TargetIOList[3]).reverse == 0x0001))
                            {
                                Targ = defTargetCoarse;
                            }
                            else if ((trigger == TrigTrace1) && (m_DataModel.GetAnalogInfo(m_TargetAnalogList[0]).info & 4) != 0x0000)
                            {
                                Targ = defTargetCoarse;
                            }
                            else if ((trigger == TrigTrace2) && (m_DataModel.GetAnalogInfo(m_TargetAnalogList[1]).info & 4) != 0x0000)
                            {
                                Targ = defTargetCoarse;
                            }
                            else if ((trigger == TrigTrace3) && (m_DataModel.GetAnalogInfo(m_TargetAnalogList[2]).info & 4) != 0x0000)
                            {
                                Targ = defTargetCoarse;
                            }
                            else if ((trigger == TrigTrace4) && (m_DataModel.GetAnalogInfo(m_TargetAnalogList[3]).info & 4) != 0x0000)
                            {
                                Targ = defTargetCoarse;
                            }
                            else
                            {
                                Targ = defTargetMainStorage;
                            }
                            break;

                        case 2:
                            if ((trigger == TrigBit1) && (m_DataModel.GetIOInfo(m_TargetIOList[0]).reverse == 0x0001))
                            {
                                Targ = defTargetMainStorage;
                            }
                            else if ((trigger == TrigBit2) && (m_DataModel.GetIOInfo(m_TargetIOList[1]).reverse == 0x0001))
                            {
                                Targ = defTargetMainStorage;
                            }
                            else if ((trigger == TrigBit3) && (m_DataModel.GetIOInfo(m_TargetIOList[2]).reverse == 0x0001))
                            {
                                Targ = defTargetMainStorage;
                            }
                            else if ((trigger == TrigBit4) && (m_DataModel.GetIOInfo(m_TargetIOList[3]).reverse == 0x0001))
                            {
                                Targ = defTargetMainStorage;
                            }
                            else if ((trigger == TrigTrace1) && (m_DataModel.GetAnalogInfo(m_TargetAnalogList[0]).info & 4) != 0x0000)
                            {
                                Targ = defTargetMainStorage;
                            }
                            else if ((trigger == TrigTrace2) && (m_DataModel.GetAnalogInfo(m_TargetAnalogList[1]).info & 4) != 0x0000)
                            {
                                Targ = defTargetMainStorage;
                            }
                            else if ((trigger == TrigTrace3) && (m_DataModel.GetAnalogInfo(m_TargetAnalogList[2]).info & 4) != 0x0000)
                            {
                                Targ = defTargetMainStorage;
                            }
                            else if ((trigger == TrigTrace4) && (m_DataModel.GetAnalogInfo(m_TargetAnalogList[3]).info & 4) != 0x0000)
                            {
                                Targ = defTargetMainStorage;
                            }
                            else
                            {
                                Targ = defTargetCoarse;
                            }
                            break;

                        case 3:
                            Targ = defTargetNormalRange;
                            break;

                        case 4:
                            if ((trigger == TrigTrace1) && (m_DataModel.GetAnalogInfo(m_TargetAnalogList[0]).info & 4) != 0x0000)
                            {
                                Targ = defTargetExact;
                            }
                            else if ((trigger == TrigTrace2) && (m_DataModel.GetAnalogInfo(m_TargetAnalogList[1]).info & 4) != 0x0000)
                            {
                                Targ = defTargetExact;
                            }
                            else if ((trigger == TrigTrace3) && (m_DataModel.GetAnalogInfo(m_TargetAnalogList[2]).info & 4) != 0x0000)
                            {
                                Targ = defTargetExact;
                            }
                            else if ((trigger == TrigTrace4) && (m_DataModel.GetAnalogInfo(m_TargetAnalogList[3]).info & 4) != 0x0000)
                            {
                                Targ = defTargetExact;
                            }
                            else
                            {
                                Targ = defTargetRangeOutage;
                            }
                            break;

                        case 5:
                            if ((trigger == TrigTrace1) && (m_DataModel.GetAnalogInfo(m_TargetAnalogList[0]).info & 4) != 0x0000)
                            {
                                Targ = defTargetRangeOutage;
                            }
                            else if ((trigger == TrigTrace2) && (m_DataModel.GetAnalogInfo(m_TargetAnalogList[1]).info & 4) != 0x0000)
                            {
                                Targ = defTargetRangeOutage;
                            }
                            else if ((trigger == TrigTrace3) && (m_DataModel.GetAnalogInfo(m_TargetAnalogList[2]).info & 4) != 0x0000)
                            {
                                Targ = defTargetRangeOutage;
                            }
                            else if ((trigger == TrigTrace4) && (m_DataModel.GetAnalogInfo(m_TargetAnalogList[3]).info & 4) != 0x0000)
                            {
                                Targ = defTargetRangeOutage;
                            }
                            else
                            {
                                Targ = defTargetExact;
                            }
                            break;
                    }

                    // Packs ReverseSwitch into bit 12, Mode into bits 8 to 11, Targ into bits 4 to
                    // 7 and 0xF into the low four bits. Analog code 2, edge 1, bit 2 clear gives
                    // 0x0100 | 0x0010 | 0x000F = 0x011F; IO code 101, edge 2, reverse set gives
                    // 0x1000 | 0x0010 | 0x000F = 0x101F.
                    condit |= (UInt16)(ReverseSwitch << 12);
                    condit |= (UInt16)(Mode << 8);
                    condit |= (UInt16)(Targ << 4);
                    condit |= (0x0F);
                    condiList[index] = condit;
                }

            }
        }

        /// <summary>
        /// Fills levelList[0] and [1] with the raw trigger levels for A and B, which the header
        /// builders split into 16-bit halves.
        /// </summary>
        private void CreateTriLevel(IComponent comp, ref List<int> levelList)
        {
            int editData = 0;
            UInt32 conversion_type = 0;
            double bufferData1 = 0;
            ushort trigger = 0;

            for (UInt16 Index = 0; Index < 2; Index++)
            {
                editData = 0;

                if (Index == 0)
                {
                    trigger = m_TriggerA;
                    bufferData1 = m_TraceCondition.trg_level;
                }
                else
                {
                    trigger = m_TriggerB;
                    bufferData1 = m_TraceCondition.trg_level2;
                }

                // Code 0 gives 0, IO codes 101 to 104 give their slot number 1 to 4, and analog
                // codes 1 to 4 convert trg_level or trg_level2 by the conversion type of the
                // analog signal in that slot.
                switch (trigger)
                {
                    case 0:
                        editData = 0;
                        break;

                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        if (trigger == TrigTrace1)
                        {
                            conversion_type = m_DataModel.GetAnalogInfo(m_TargetAnalogList[0]).conversion_type;
                        }
                        else if (trigger == TrigTrace2)
                        {
                            conversion_type = m_DataModel.GetAnalogInfo(m_TargetAnalogList[1]).conversion_type;
                        }
                        else if (trigger == TrigTrace3)
                        {
                            conversion_type = m_DataModel.GetAnalogInfo(m_TargetAnalogList[2]).conversion_type;
                        }
                        else if (trigger == TrigTrace4)
                        {
                            conversion_type = m_DataModel.GetAnalogInfo(m_TargetAnalogList[3]).conversion_type;
                        }
                        // A conversion type not listed leaves the level at 0; the GetCondition
                        // calls here pass unitChange 1, so results are truncated toward zero
                        // rather than rounded.
                        switch (conversion_type)
                        {
                            // データ変換
                            case 1:
                            case 7:         // RPM
                                // A level of 100 with m_lMAXTRQC 300 gives (int)(100 * 16384 /
                                // 300) = 5461; type 15 passes reverse 1 and gives -5461.
                                GetCondition(bufferData1, 7, 16384, ref editData, 0, 1);
                                break;

                            case 15:        // RPMREV(電気角1回転分の変換追加)
                                GetCondition(bufferData1, 7, 16384, ref editData, 1, 1);
                                break;

                            case 2:
                            case 8:         // MS
                                GetCondition(bufferData1, 8, 16384, ref editData, 0, 1);
                                break;

                            case 101:
                            case 107:       // UPULSE
                                GetCondition(bufferData1, 7, 16777216, ref editData, 0, 1);
                                break;

                            case 102:
                            case 108:       // MSPULSE
                                GetCondition(bufferData1, 8, 16777216, ref editData, 0, 1);
                                break;

                            case 0:         // VALUE
                            case 4:         // NOUNIT
                                editData = (int)bufferData1;
                                break;

                            case 11:        // 相当%(コマンド加速度基準)
                                // Scales by 15000 over m_lMAXTRQC directly: a level of 100 with a
                                // maximum of 300 gives 5000.
                                editData = (int)(bufferData1 * 15000 / m_lMAXTRQC);
                                break;

                            case 16:        // A(モータ電流)(=%トルク)
                                GetCondition(bufferData1, 18, 16384, ref editData, 0, 1);
                                break;

                            case 17:        // pULSE/mA
                                GetCondition(bufferData1, 18, 16777216, ref editData);
                                break;

                            case 18:        // mA/pULSE
                                GetCondition(bufferData1, 19, 10000, ref editData);
                                break;

                            case 10:        // DEG(105°C対応 精度合わせ)
                                // 16384 counts per 360: a level of 90 gives 4096, while type 110
                                // uses 65536 counts and gives 16384.
                                editData = (int)(bufferData1 * 16384 / 360);
                                break;

                            case 110:       // DEG(105°C対応 精度合わせ)
                                editData = (int)(bufferData1 * 65536 / 360);
                                break;
                            case 12:        // MM
                                // Type 12 divides by 10, 13 multiplies by 4096, 14 scales by 2048
                                // / 100 and 114 by 16384 / 100, each truncated by the int cast.
                                editData = (int)(bufferData1 / 10);
                                break;

                            case 13:        // M
                                editData = (int)(bufferData1 * 4096);
                                break;

                            case 14:        // CM/S
                                editData = (int)(bufferData1 * 2048 / 100);
                                break;

                            case 114:       // CM/S
                                editData = (int)(bufferData1 * 16384 / 100);
                                break;
                        }
                        break;

                    case 101:
                        editData = 1;
                        break;
                    case 102:
                        editData = 2;
                        break;
                    case 103:
                        editData = 3;
                        break;
                    case 104:
                        editData = 4;
                        break;
                }
                levelList[Index] = editData;
            }
        }

        /// <summary>
        /// Converts one mean or variance to a stored 16-bit value by the conversion type of the
        /// selected signal; calctype only matters for types 1 and 2.
        /// </summary>
        private ushort ConvertUShortAveVar(int iTarget, double data, int calctype = 0)
        {
            ushort returnVal = 0;
            ushort conversion_type = 0;
            int editData = 0;

            // A zero input returns 0 without any lookup, which also covers the zero means of
            // padding entries.
            if (data != 0)
            {
                // The type comes from the currently selected data 1 or data 2 signal, not from the
                // slot lists; any other iTarget returns 0.
                switch (iTarget)
                {
                    case 1:// データ1
                        conversion_type = m_DataModel.GetAnalogInfo((ushort)SelectUseData1.Val).conversion_type;
                        break;
                    case 2:// データ2
                        conversion_type = m_DataModel.GetAnalogInfo((ushort)SelectUseData2.Val).conversion_type;
                        break;
                    default:
                        return returnVal;
                }

                switch (conversion_type)
                {
                    // Types 1 and 2 call GetCondition with unitChange 0, so they round and honour
                    // calctype: 0 scales linearly as for means, 1 applies the squared factor meant
                    // for variances. Every other type ignores calctype.
                    case 1:
                        GetCondition(data, 7, 16384, ref editData, 0, 0, calctype);
                        break;

                    case 7:         // RPM
                        GetCondition(data, 7, 16384, ref editData, 0, 1);
                        break;

                    case 15:        // RPMREV(電気角1回転分の変換追加)
                        GetCondition(data, 7, 16384, ref editData, 1, 1);
                        break;

                    case 2:
                        GetCondition(data, 8, 16384, ref editData, 0, 0, calctype);
                        break;

                    case 8:         // MS
                        GetCondition(data, 8, 16384, ref editData, 0, 1);
                        break;

                    case 101:
                    case 107:       // UPULSE
                        GetCondition(data, 7, 16777216, ref editData, 0, 1);
                        break;

                    case 102:
                    case 108:       // MSPULSE
                        GetCondition(data, 8, 16777216, ref editData, 0, 1);
                        break;

                    case 0:         // VALUE
                    case 4:         // NOUNIT
                        editData = (int)data;
                        break;

                    case 11:        // 相当%(コマンド加速度基準)
                        editData = (int)(data * 15000 / m_lMAXTRQC);
                        break;

                    case 16:        // A(モータ電流)(=%トルク)
                        GetCondition(data, 18, 16384, ref editData, 0, 1);
                        break;

                    case 17:        // pULSE/mA
                        GetCondition(data, 18, 16777216, ref editData);
                        break;

                    case 18:        // mA/pULSE
                        GetCondition(data, 19, 10000, ref editData);
                        break;

                    case 10:        // DEG(105°C対応 精度合わせ)
                        editData = (int)(data * 16384 / 360);
                        break;

                    case 110:       //  追加
                        editData = (int)(data * 65536 / 360);
                        break;

                    case 12:        // MM
                        editData = (int)(data / 10);
                        break;

                    case 13:        // M
                        editData = (int)(data * 4096);
                        break;

                    case 14:        // CM/S
                        editData = (int)(data * 2048 / 100);
                        break;

                    case 114:        // CM/S
                        editData = (int)(data * 16384 / 100);
                        break;

                    // A conversion type not listed returns 0.
                    default:
                        return returnVal;
                }
                // Values of 65535 or more become 65534, so a type 0 padding variance of 65535 is
                // stored as 65534. Negative results wrap through the ushort cast in the default
                // unchecked context, so -1 becomes 65535.
                if (editData >= 65535)
                {
                    returnVal = 65534;
                }
                else
                {
                    returnVal = (ushort)editData;
                }
            }
            return returnVal;
        }

        private void GetCondition(double fBase, ushort nID, double dBase, ref int data, UInt16 reverse = 0, int unitChange = 1, int calcType = 0)
        {
            uint max = 0;

            // nID picks the divisor: 7 uses m_lMAXTRQC, 8 m_lOSVELCC, 18 m_lMAXCUR and 19
            // m_lACCSENSOR; any other ID leaves it 0.
            switch (nID)
            {
                case 7:
                    max = m_lMAXTRQC;
                    break;
                case 8:
                    max = m_lOSVELCC;
                    break;
                case 18:
                    max = m_lMAXCUR;
                    break;
                case 19:
                    max = m_lACCSENSOR;
                    break;
            }

            // unitChange 0 adds 0.5 before truncating, rounding positive values: with calcType 0,
            // 1.3 * 16384 / 8192 + 0.5 = 3.1 gives 3. calcType 1 multiplies by the squared factor
            // and by 100, so a variance of 2 with the same numbers gives 2 * 4 * 100 + 0.5 = 800.
            // Any other calcType leaves data as passed in.
            if (unitChange == 0)
            {
                if (calcType == 0)
                {
                    data = (int)(fBase * dBase / max + 0.5);
                }
                else if (calcType == 1)
                {
                    data = (int)(fBase * Math.Pow(dBase / max, 2) * 100 + 0.5);
                }
            }
            else
            {
                // Any other unitChange truncates toward zero: 1.3 * 16384 / 8192 = 2.6 becomes 2.
                data = (int)(fBase * dBase / max);
            }

            // reverse 1 negates the scaled result.
            if (reverse == 0x0001)
            {
                data = -1 * data;
            }
        }

        /// <summary>
        /// Float counterpart of ConvertUShortAveVar for variances in the newer dataset layout: same
        /// type lookup and zero shortcut, no 65534 clamp and no added 0.5.
        /// </summary>
        private float ConvertFloatVar(int iTarget, double data)
        {
            float returnVal = 0;
            ushort conversion_type = 0;
            float editData = 0;

            if (data != 0)
            {
                switch (iTarget)
                {
                    case 1:// データ1
                        conversion_type = m_DataModel.GetAnalogInfo((ushort)SelectUseData1.Val).conversion_type;
                        break;
                    case 2:// データ2
                        conversion_type = m_DataModel.GetAnalogInfo((ushort)SelectUseData2.Val).conversion_type;
                        break;
                    default:
                        return returnVal;
                }

                switch (conversion_type)
                {
                    case 1:
                        // Types 1 and 2 pass unitChange 0, which applies the squared factor
                        // without the extra factor of 100 that GetCondition uses.
                        GetVarConditionFromVER7(data, 7, 16384, ref editData, 0, 0);
                        break;

                    case 7:         // RPM
                        GetVarConditionFromVER7(data, 7, 16384, ref editData, 0, 1);
                        break;

                    case 15:        // RPMREV(電気角1回転分の変換追加)
                        GetVarConditionFromVER7(data, 7, 16384, ref editData, 1, 1);
                        break;

                    case 2:
                        GetVarConditionFromVER7(data, 8, 16384, ref editData, 0, 0);
                        break;

                    case 8:         // MS
                        GetVarConditionFromVER7(data, 8, 16384, ref editData, 0, 1);
                        break;

                    case 101:
                    case 107:       // UPULSE
                        GetVarConditionFromVER7(data, 7, 16777216, ref editData, 0, 1);
                        break;

                    case 102:
                    case 108:       // MSPULSE
                        GetVarConditionFromVER7(data, 8, 16777216, ref editData, 0, 1);
                        break;

                    case 0:         // VALUE
                    case 4:         // NOUNIT
                        editData = (float)data;
                        break;

                    case 11:        // 相当%(コマンド加速度基準)
                        editData = (float)(data * 15000 / m_lMAXTRQC);
                        break;

                    case 16:        // A(モータ電流)(=%トルク)
                        GetVarConditionFromVER7(data, 18, 16384, ref editData, 0, 1);
                        break;

                    case 17:        // pULSE/mA
                        GetVarConditionFromVER7(data, 18, 16777216, ref editData);
                        break;

                    case 18:        // mA/pULSE
                        GetVarConditionFromVER7(data, 19, 10000, ref editData);
                        break;

                    case 10:        // DEG(105°C対応 精度合わせ)
                        editData = (float)(data * 16384 / 360);
                        break;

                    case 110:       //  追加
                        editData = (float)(data * 65536 / 360);
                        break;

                    case 12:        // MM
                        editData = (float)(data / 10);
                        break;

                    case 13:        // M
                        editData = (float)(data * 4096);
                        break;

                    case 14:        // CM/S
                        editData = (float)(data * 2048 / 100);
                        break;

                    case 114:        // CM/S
                        editData = (float)(data * 16384 / 100);
                        break;

                    default:
                        return returnVal;
                }
                returnVal = editData;
            }
            return returnVal;
        }

        private void GetVarConditionFromVER7(double fBase, ushort nID, double dBase, ref float data, UInt16 reverse = 0, int unitChange = 1)
        {
            uint max = 0;

            switch (nID)
            {
                case 7:
                    max = m_lMAXTRQC;
                    break;
                case 8:
                    max = m_lOSVELCC;
                    break;
                case 18:
                    max = m_lMAXCUR;
                    break;
                case 19:
                    max = m_lACCSENSOR;
                    break;
            }

            // unitChange 0 gives fBase * (dBase / max) squared, so a variance of 3 with 16384 over
            // 8192 gives 12. Otherwise the product is cast to int before storing, so 2.6 becomes
            // 2.0.
            if (unitChange == 0)
            {
                data = (float)(fBase * Math.Pow(dBase / max, 2));
            }
            else
            {
                data = (int)(fBase * dBase / max);
            }

            if (reverse == 0x0001)
            {
                data = -1 * data;
            }
        }

        /// <summary>
        /// 平均と分散を求める
        /// </summary>
        /// <param name="aveList1"></param>
        /// <param name="varList1"></param>
        /// <param name="aveList2"></param>
        /// <param name="varList2"></param>
        /// <returns></returns>
        private bool CalcAveVar(ref List<double> aveList1, ref List<double> varList1, ref List<double> aveList2, ref List<double> varList2)
        {
            // True only when the whole calculation finishes; an exception is swallowed, leaving
            // the out lists partly filled and the result false.
            bool bReturn = false;

            List<List<double>> data1List = new List<List<double>>();
            List<List<double>> data2List = new List<List<double>>();

            aveList1 = new List<double>();
            aveList2 = new List<double>();
            varList1 = new List<double>();
            varList2 = new List<double>();

            int iTmp1VarList = 0;

            try
            {
                // Each series on Data1Axis or Data2Axis is one recording; its values are grouped
                // per axis, and series whose values are not a List<double> are skipped.
                foreach (var data in Chart.Data.Children.Where(x=>x.AxisY.Equals(AXIS_DATA1) || x.AxisY.Equals(AXIS_DATA2)))
                {
                    if (data.ValuesSource == null)
                    {
                        continue;
                    }

                    List<double> obj = data.ValuesSource as List<double>;
                    if (obj == null)
                    {
                        continue;
                    }

                    if (data.AxisY.Equals(AXIS_DATA1))
                    {
                        data1List.Add(obj);
                    }
                    else if (data.AxisY.Equals(AXIS_DATA2))
                    {
                        data2List.Add(obj);
                    }
                }

                // iCount1 is the length of the longest data 1 recording; a shorter recording makes
                // the index below throw, which ends in the catch.
                int iChannel1 = data1List.Count;
                int iCount1 = 0;
                if (iChannel1 > 0)
                {
                    iCount1 = data1List.Max(x => x.Count());
                }

                // データ1作成
                for (int i = 0; i < iCount1; i++)
                {
                    // 引数のデータ数が１つの場合、平均、分散は0(スキャンも必要ないので抜ける)
                    if (iChannel1 == 1)
                    {
                        // With a single recording the mean is its own value and the variance 0.
                        aveList1.Add(data1List[0][i]);
                        varList1.Add(0);
                        continue;
                    }

                    // 平均、分散を求めるにあたって
                    // Ave(n) = ((n - 1) * Ave(n - 1) + Data(n)) / n
                    // Var(n) = ((n - 1) * { Var(n - 1) + (Ave(n) - Ave(n - 1)) ^ 2) ) + (Data(n) - Ave(n)) ^ 2 } / n
                    // とAve、Varを置き、以下の再帰方で計算できる
                    int n = 1;
                    // Walks the recordings in order: for 2, 4 and 6 the first step gives mean 3
                    // and variance (0 + 1 + 1) / 2 = 1, the second mean 4 and variance (2 + 2 + 4)
                    // / 3 = 2.667, the population variance of the three values.
                    double bufAve = data1List[0][i];
                    double bufVar = 0;
                    for (int j = 1; j < iChannel1; j++)
                    {
                        double prevAve = bufAve;
                        bufAve = (n * prevAve + data1List[j][i]) / (n + 1);
                        double prevVar = bufVar;
                        bufVar = (n * prevVar + n * Math.Pow(bufAve - prevAve, 2) + Math.Pow(data1List[j][i] - bufAve, 2)) / (n + 1);
                        n++;
                    }
                    aveList1.Add(bufAve);
                    varList1.Add(bufVar);
                }
                // 分散リスト合わせ
                iTmp1VarList = 1024 - varList1.ToArray().Count();
                if (iTmp1VarList > 0)
                {
                    for (int iTmp1VarList2 = 0; iTmp1VarList2 < iTmp1VarList; iTmp1VarList2++)
                    {
                        // 不足分は追加
                        aveList1.Add(0);
                        varList1.Add(65535);
                    }
                }

                // Data 2 repeats the same steps on its own recordings and lists.
                int iChannel2 = data2List.Count;
                int iCount2 = 0;
                if (iChannel2 > 0)
                {
                    iCount2 = data2List.Max(x => x.Count());
                }

                // データ2作成
                for (int i = 0; i < iCount2; i++)
                {
                    // 引数のデータ数が１つの場合、平均、分散は0(スキャンも必要ないので抜ける)
                    if (iChannel2 == 1)
                    {
                        aveList2.Add(data2List[0][i]);
                        varList2.Add(0);
                        continue;
                    }

                    int n = 1;
                    double bufAve = data2List[0][i];
                    double bufVar = 0;
                    for (int j = 1; j < iChannel2; j++)
                    {
                        double prevAve = bufAve;
                        bufAve = (n * prevAve + data2List[j][i]) / (n + 1);
                        double prevVar = bufVar;
                        bufVar = (n * prevVar + n * Math.Pow(bufAve - prevAve, 2) + Math.Pow(data2List[j][i] - bufAve, 2)) / (n + 1);
                        n++;
                    }
                    aveList2.Add(bufAve);
                    varList2.Add(bufVar);
                }

                // 分散リスト合わせ
                iTmp1VarList = 1024 - varList2.ToArray().Count();
                if (iTmp1VarList > 0)
                {
                    for (int iTmp1VarList2 = 0; iTmp1VarList2 < iTmp1VarList; iTmp1VarList2++)
                    {
                        // 不足分は追加
                        aveList2.Add(0);
                        varList2.Add(65535);
                    }
                }

                bReturn = true;
            }
            catch
            {
            }

            return bReturn;
        }

        private bool CheckRegistData()
        {
            bool returnVal = false;

            string msg = string.Empty;

            // Refuses registration when any of the five summary fields shows the UNMUTCH_CONDITION
            // text written by SetChartData, or when the agreed pre-trigger count is not 0; the
            // 0xFFFF marker for missing pre-trigger counts also fails the second test.
            if(DispSamplingTime == _resourceService.GetResourceString(_resxName, "UNMUTCH_CONDITION")
            || DispTriCondi == _resourceService.GetResourceString(_resxName, "UNMUTCH_CONDITION")
            || DispPriTri == _resourceService.GetResourceString(_resxName, "UNMUTCH_CONDITION")
            || DispTriA == _resourceService.GetResourceString(_resxName, "UNMUTCH_CONDITION")
            || DispTriB == _resourceService.GetResourceString(_resxName, "UNMUTCH_CONDITION"))
            {
                msg = _resourceService.GetResourceString(_resxName, "MSG_NOT_SAME_TRACEDATA");
            }
            else if(m_TraceCondition.pre_trig != 0)
            {
                msg = _resourceService.GetResourceString(_resxName, "MSG_NOT_PRITRIGGER_ZERO");
            }
            else
            {
                returnVal = true;
            }

            if(!string.IsNullOrEmpty(msg))
            {
                // One warning at most, the mismatch message taking precedence over the pre-trigger
                // message.
                _messageBoxService.ShowMsg(msg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }

            return returnVal;
        }

        #endregion ボタンイベント

        #region グラフ表示
        /// <summary>
        /// STDファイル読み込み
        /// </summary>
        /// <param name="listPath">STDファイルパス</param>
        private bool SetDispDataList(List<string> listPath)
        {
            // False for a null list, a missing file or a failed read, stopping at that file; files
            // rejected for their format do not make it false.
            if (listPath == null)
            {
                return false;
            }

            string errMsg1 = string.Empty;
            string errMsg2 = string.Empty;

            try
            {
                // Wait cursor for the whole read; the finally block restores it on every exit.
                System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;

                // STDファイル読み込み
                foreach (string path in listPath)
                {
                    // ファイルが存在しない時、処理を中断する
                    if (!File.Exists(path))
                    {
                        return false;
                    }

                    // 既に読込済のファイルは読み込まない
                    if (0 < DispDataList.Count)
                    {
                        var ret = DispDataList.ToList().Exists(x => x.FilePath.Equals(path));

                        if (ret == true)
                        {
                            continue;
                        }
                    }

                    StdFileInfo fileData = null;

                    if(!m_STDFile.ReadFileData(path, out fileData))
                    {
                        return false;
                    }

                    // Files with DataLength 2 go into errMsg1 and are skipped; files whose
                    // DataSize differs from m_RegistSettingPoint go into errMsg2 and are skipped
                    // too.
                    if(fileData.DataLength == 2)
                    {
                        errMsg1 += System.Environment.NewLine;
                        errMsg1 += System.IO.Path.GetFileNameWithoutExtension(path);
                        continue;
                    }

                    // データ数チェック
                    if (fileData.DataSize != m_RegistSettingPoint)
                    {
                        errMsg2 += System.Environment.NewLine;
                        errMsg2 += System.IO.Path.GetFileNameWithoutExtension(path);
                        continue;
                    }

                    // A file with one measurement axis becomes one row named after the file; a
                    // file with several axes becomes one row per axis, each sharing the same
                    // FileData.
                    int iCount = fileData.MeasureAxes.Count();
                    if (iCount == 1)
                    {
                        ItemDispData itemDispData = new ItemDispData();
                        itemDispData.FileNm = System.IO.Path.GetFileNameWithoutExtension(path);
                        itemDispData.FilePath = path;
                        itemDispData.FileData = fileData;
                        itemDispData.MeasureAxisNo = fileData.MeasureAxes[0].No;
                        // Toggling a row rebuilds both combos and then redraws the chart.
                        itemDispData.IsSelectChanged += (s, e) =>
                        {
                            ReCreateTraceDataCmb();
                            SetChartData(0);
                        };
                        DispDataList.Add(itemDispData);
                    }
                    else
                    {
                        for (int i = 0; i < iCount; i++)
                        {
                            MeasureAxisItem item = fileData.MeasureAxes[i];

                            ItemDispData itemDispData = new ItemDispData();
                            itemDispData.FilePath = path;
                            itemDispData.FileData = fileData;
                            itemDispData.MeasureAxisNo = item.No;
                            itemDispData.IsSelectChanged += (s, e) =>
                            {
                                ReCreateTraceDataCmb();
                                SetChartData(0);
                            };

                            // Label is "#", a letter from item.No % 26 + 65, and an underscore:
                            // axis 0 gives "#A_" and axis 27 gives "#B_".
                            string axisName = SELECT_ADDR + Convert.ToChar(((item.No % 26) + 65)).ToString() + "_";
                            itemDispData.FileNm = axisName + System.IO.Path.GetFileNameWithoutExtension(path);

                            // Specimen 1 preselects only the first axis row of the file and
                            // specimen 2 only the second; other specimen numbers leave IsSelect as
                            // the new row had it.
                            if (m_SpecimenNo == 1)
                            {
                                if (i == 0)
                                {
                                    itemDispData.IsSelect = true;
                                }
                                else
                                {
                                    itemDispData.IsSelect = false;
                                }
                            }
                            else if (m_SpecimenNo == 2)
                            {
                                if (i == 1)
                                {
                                    itemDispData.IsSelect = true;
                                }
                                else
                                {
                                    itemDispData.IsSelect = false;
                                }
                            }

                            DispDataList.Add(itemDispData);
                        }
                    }

                    // Any accepted file marks the specimen data as edited, which
                    // CheckApplySpecimenData then reports.
                    m_SpecimrnDataEditFlg = true;
                }

                // 各COMBOBOX設定
                if (string.IsNullOrEmpty(errMsg1) && string.IsNullOrEmpty(errMsg2))
                {
                    SetUseDataComboItem();
                }
            }
            finally
            {
                System.Windows.Input.Mouse.OverrideCursor = null;
            }

            if (!string.IsNullOrEmpty(errMsg1))
            {
                //高精度のデータファイルが選択されました。\n下記のファイルは使用できません。\n\n{0}
                string baseMsg = _resourceService.GetResourceString(_resxName, "MSG_HIGH_PRECISION_FILE").Replace("{0}", "");
                // The {0} placeholder and the line breaks are removed from the resource text
                // because the file names go to the message view as a separate argument.
                baseMsg = baseMsg.Replace("\r", "").Replace("\n", "");
                // ダイアログのインスタンスを生成
                ucTraceFileMsgView youtube = new ucTraceFileMsgView(new ucTraceFileMsgViewModel(_container, baseMsg, errMsg1));
                ucPopupBaseWindow popUpWindow = new ucPopupBaseWindow(this._applicationInfoService.GetApplicationTitle(), youtube);
                popUpWindow.Owner = ParentPopWindow;
                popUpWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;

                // The progress window is closed before the modal popup so it does not remain above
                // it; ClickReadSTDFile closes it again in its finally block.
                _progressWindowService.CloseProgressWindow((int)System.Windows.Forms.DialogResult.OK);

                // ダイアログを表示する
                popUpWindow.ShowDialog();
            }

            if (!string.IsNullOrEmpty(errMsg2))
            {
                //以下のSTDファイルをファイルスペック未対応で読み込めませんでした。\n{0}
                string baseMsg = _resourceService.GetResourceString(_resxName, "MSG_NOT_CONFORM_FILE").Replace("{0}", "");
                baseMsg = baseMsg.Replace("\r", "").Replace("\n", "");

                // ダイアログのインスタンスを生成
                ucTraceFileMsgView youtube = new ucTraceFileMsgView(new ucTraceFileMsgViewModel(_container, baseMsg, errMsg2));
                ucPopupBaseWindow popUpWindow = new ucPopupBaseWindow(_applicationInfoService.GetApplicationTitle(), youtube);
                popUpWindow.Owner = ParentPopWindow;
                popUpWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;

                _progressWindowService.CloseProgressWindow((int)System.Windows.Forms.DialogResult.OK);

                // ダイアログを表示する
                popUpWindow.ShowDialog();
            }
            // True even when files were rejected, so ClickReadSTDFile still redraws with the
            // accepted ones.
            return true;
        }

        /// <summary>
        /// True only when both axis infos exist and servo, y_mod and y_mod_type of the file's first
        /// ServoInfo entry equal those of the current axis.
        /// </summary>
        private bool CheckFileConform(StdFileInfo stinfo)
        {
            bool checkflag = false;

            EvlavanServoAXIS_INFO axisInfo = _componentService.GetComponentAxisInfo(m_AxisCompID);
            EvlavanServoAXIS_INFO axisInfoFromSTD = stinfo.ServoInfo[0];

            if (axisInfo != null && axisInfoFromSTD != null &&
                axisInfo.servo == axisInfoFromSTD.servo && axisInfo.y_mod == axisInfoFromSTD.y_mod && axisInfo.y_mod_type == axisInfoFromSTD.y_mod_type)
            {
                checkflag = true;
            }

            return checkflag;
        }

        /// <summary>
        /// 波形グラフデータ表示
        /// </summary>
        private void SetChartData(int axisTyp = 0)
        {
            // Nothing is drawn until both combos have a selection.
            if (Chart == null || DispDataList == null || SelectUseData1 == null || SelectUseData2 == null)
            {
                return;
            }

            bool bData1 = false;
            bool bData2 = false;

            // Per-file values are gathered into these lists so each setting is shown only when
            // every contributing file agrees on it.
            List<ushort> tmpSamplingCycle = new List<ushort>();
            List<TriggerCond> tmpTriCondi = new List<TriggerCond>();
            List<ushort> tmpPriTri = new List<ushort>();

            List<ushort> tmpAAxis = new List<ushort>();
            List<ushort> tmpAPrmId = new List<ushort>();
            List<int> tmpALev = new List<int>();
            List<TraceItem> tmpATriggerItem = new List<TraceItem>();
            List<string> tmpAType = new List<string>();

            List<ushort> tmpBAxis = new List<ushort>();
            List<ushort> tmpBPrmId = new List<ushort>();
            List<int> tmpBLev = new List<int>();
            List<TraceItem> tmpBTriggerItem = new List<TraceItem>();
            List<string> tmpBType = new List<string>();

            // IO型、使用されていないトレースIDの除外に使用
            int TmpCntA = 0;
            int TmpCntB = 0;

            // トリガ対象の種別(1:アナログ、2:IO)
            ushort TriTypeA = 0;
            ushort TriTypeB = 0;

            ushort iSamplingCycle = 0;
            ushort iSamplingCount = 0;
            ushort iRegistSettingPoint = 0;

            string TriggerEdgeA = string.Empty;
            string TriggerEdgeB = string.Empty;

            // Recreated on every redraw; an entry is replaced only when all files agree on that
            // trigger.
            m_FileTriTargetList = new List<TargetInfo>() { new TargetInfo(), new TargetInfo() };
            try
            {
                Chart.BeginUpdate();

                // Series are cleared and the axes rebuilt, so the data axis fields refer to new
                // axis objects afterwards.
                Chart.Data.Children.Clear();

                InitChart();

                // 検体データ選択行分ループ
                foreach (var item in DispDataList.Where(x => x.IsSelect == true && x.FileData.DataSize >= (ushort)m_RegistSettingPoint))
                {
                    // 検体1データ取得
                    bool bIsAdd = false;
                    StdFileInfo stdInfo = item.FileData;

                    // 使用しないデータをリストから外す
                    foreach (TraceItem traceItem in stdInfo.DataTrace.Where(x => x.Id != 0x7FFF && (x.Id == SelectUseData1.Val || x.Id == SelectUseData2.Val)))
                    {
                        List<double> dataXList = new List<double>();

                        bIsAdd = true;
                        for (int i = 1; i <= stdInfo.DataSize; i++)
                        {
                            // The X value for point i is i · cycle · count / 1000.
                            dataXList.Add((double)i * stdInfo.SamplingCycle * stdInfo.SamplingCount / 1000.0);
                        }

                        // PlotY holds one list per measurement axis; only the list for this row's
                        // own axis is drawn, and empty lists are skipped.
                        for (int index = 0; index < traceItem.PlotY.Length; index++)
                        {
                            if (traceItem.PlotY[index].Count == 0)
                            {
                                continue;
                            }

                            if (item.MeasureAxisNo != index)
                            {
                                continue;
                            }

                            // Chartデータ作成
                            XYDataSeries dataSeries = new XYDataSeries();
                            dataSeries.Tag = item.FilePath;
                            dataSeries.ConnectionStrokeThickness = 0.5;
                            dataSeries.XValuesSource = dataXList;
                            dataSeries.ValuesSource = traceItem.PlotY[index];

                            // If both combos held the same ID the data 1 branch would take the
                            // series; the combo setters hide each other's choice so this does not
                            // arise from the combos.
                            if (traceItem.Id == SelectUseData1.Val)
                            {
                                dataSeries.ConnectionStroke = Data1Color;
                                dataSeries.AxisY = AXIS_DATA1;
                                bData1 = true;
                            }
                            else if (traceItem.Id == SelectUseData2.Val)
                            {
                                dataSeries.ConnectionStroke = Data2Color;
                                dataSeries.AxisY = AXIS_DATA2;
                                bData2 = true;
                            }
                            Chart.Data.Children.Add(dataSeries);
                        }

                        //収録時間
                        int iTime = stdInfo.SamplingCycle * stdInfo.SamplingCount * stdInfo.DataSize / 1000;
                        double iTime4 = (double)AnomalyDetectionCommon.ConvertTimeUnit(iTime, 1000, 1000000);
                        // 最大値を現在時間より大きく設定
                        if (m_X_Base.Max < iTime4)
                        {
                            m_X_Base.Max = (double)AnomalyDetectionCommon.ConvertTimeUnit(iTime, 1000, 1000000);
                            m_X_Data.MajorUnit = iTime / 5.0;
                        }

                    }

                    // Settings are collected only from files that contributed at least one series.
                    if (bIsAdd)
                    {
                        // サンプリング周期
                        iSamplingCycle = stdInfo.SamplingCycle;
                        iSamplingCount = stdInfo.SamplingCount;
                        iRegistSettingPoint = stdInfo.DataLength;
                        // Stores the recording time computed like iTime, so files with equal
                        // cycle, count and size compare equal.
                        tmpSamplingCycle.Add((ushort)(stdInfo.SamplingCycle * stdInfo.SamplingCount * stdInfo.DataSize / 1000));
                        // トリガー制御条件
                        tmpTriCondi.Add(stdInfo.TrigCond);
                        // 事前点数
                        tmpPriTri.Add(stdInfo.PriTrigger);

                        // トリガ対象A
                        if (stdInfo.TriggerObjectA > 0)
                        {
                            TraceItem iTtmp1TriggerItem = null;
                            if (stdInfo.TriggerObjectA < 100)
                            {
                                iTtmp1TriggerItem = stdInfo.DataTrace[stdInfo.TriggerObjectA - 1];
                                tmpAPrmId.Add(stdInfo.DataTrace[stdInfo.TriggerObjectA - 1].Id);

                                TriTypeA = 1;
                                EvlavanServoTRACEANALOGTYPE analogtype = m_DataModel.GetAnalogInfo(stdInfo.DataTrace[stdInfo.TriggerObjectA - 1].Id);
                                // A parameter the model does not know counts as missing; a known
                                // one gives the file's trace item its display name and, for analog
                                // signals, its unit.
                                if (analogtype == null)
                                {
                                    TmpCntA++;
                                }
                                else
                                {
                                    iTtmp1TriggerItem.Name = analogtype.trace_str;
                                    iTtmp1TriggerItem.Unit = analogtype.unit_str;
                                }
                            }
                            else
                            {
                                iTtmp1TriggerItem = stdInfo.IOTrace[stdInfo.TriggerObjectA - 100 - 1];
                                tmpAPrmId.Add(stdInfo.IOTrace[stdInfo.TriggerObjectA - 100 - 1].Id);

                                TriTypeA = 2;
                                EvlavanServoTRACEIOTYPE iotype = m_DataModel.GetIOInfo(stdInfo.IOTrace[stdInfo.TriggerObjectA - 100 - 1].Id);
                                if (m_DataModel.GetIOInfo(stdInfo.IOTrace[stdInfo.TriggerObjectA - 100 - 1].Id) == null)
                                {
                                    TmpCntA++;
                                }
                                else
                                {
                                    iTtmp1TriggerItem.Name = iotype.trace_str;
                                }
                            }
                            tmpATriggerItem.Add(iTtmp1TriggerItem);
                            tmpAAxis.Add(stdInfo.TriggerAxisA);
                            tmpALev.Add(stdInfo.TriggerLevelA);
                            tmpAType.Add(ConvertEdgeTypeName(stdInfo.EddgeTypeA));
                            TriggerEdgeA = stdInfo.EddgeTypeA;
                            // The trigger code keeps the value of the last contributing file.
                            m_TriggerA = stdInfo.TriggerObjectA;
                        }
                        else
                        {
                            TmpCntA++;
                            m_TriggerA = 0;
                        }

                        // トリガ対象B
                        if (stdInfo.TriggerObjectB > 0)
                        {
                            TraceItem iTtmp1TriggerItem2 = null;
                            if (stdInfo.TriggerObjectB < 100)
                            {
                                iTtmp1TriggerItem2 = stdInfo.DataTrace[stdInfo.TriggerObjectB - 1];
                                tmpBPrmId.Add(stdInfo.DataTrace[stdInfo.TriggerObjectB - 1].Id);

                                TriTypeB = 1;
                                EvlavanServoTRACEANALOGTYPE analogtype = m_DataModel.GetAnalogInfo(stdInfo.DataTrace[stdInfo.TriggerObjectB - 1].Id);
                                if (analogtype == null)
                                {
                                    TmpCntB++;
                                }
                                else
                                {
                                    iTtmp1TriggerItem2.Name = analogtype.trace_str;
                                    iTtmp1TriggerItem2.Unit = analogtype.unit_str;
                                }
                            }
                            else
                            {
                                iTtmp1TriggerItem2 = stdInfo.IOTrace[stdInfo.TriggerObjectB - 100 - 1];
                                tmpBPrmId.Add(stdInfo.IOTrace[stdInfo.TriggerObjectB - 100 - 1].Id);

                                TriTypeB = 2;
                                EvlavanServoTRACEIOTYPE iotype = m_DataModel.GetIOInfo(stdInfo.IOTrace[stdInfo.TriggerObjectB - 100 - 1].Id);
                                if (m_DataModel.GetIOInfo(stdInfo.IOTrace[stdInfo.TriggerObjectB - 100 - 1].Id) == null)
                                {
                                    TmpCntB++;
                                }
                                else
                                {
                                    iTtmp1TriggerItem2.Name = iotype.trace_str;
                                }
                            }
                            tmpBTriggerItem.Add(iTtmp1TriggerItem2);
                            tmpBAxis.Add(stdInfo.TriggerAxisB);
                            tmpBLev.Add(stdInfo.TriggerLevelB);
                            tmpBType.Add(ConvertEdgeTypeName(stdInfo.EddgeTypeB));
                            TriggerEdgeB = stdInfo.EddgeTypeB;
                            m_TriggerB = stdInfo.TriggerObjectB;
                        }
                        else
                        {
                            TmpCntB++;
                            m_TriggerB = 0;
                        }
                    }
                } // 検体データ選択行分ループ

                // グラフのデータ割当て
                if (bData1)
                {
                    m_Y_Data1.Visible = true;

                    double dataMax = 0;
                    double dataMin = 0;
                    GetAxisYMinMaxData(m_Y_Data1, out dataMax, out dataMin);
                    CalcMinMaxUnit(m_Y_Data1, dataMin, dataMax);

                    m_Y_Data1.Min = m_AxisMajorUnit[0].Position - m_Y_Data1.MajorUnit * 5;
                    m_Y_Data1.Max = m_AxisMajorUnit[0].Position + m_Y_Data1.MajorUnit * 5;

                    ((TextBlock)m_Y_Data1.Title).Text = SelectUseData1.Disp + SelectUseData1.Unit;
                }
                else
                {
                    ((TextBlock)m_Y_Data1.Title).Text = string.Empty;
                }

                if (bData2)
                {
                    m_Y_Data2.Visible = true;

                    double dataMax = 0;
                    double dataMin = 0;
                    GetAxisYMinMaxData(m_Y_Data2, out dataMax, out dataMin);
                    CalcMinMaxUnit(m_Y_Data2, dataMin, dataMax);

                    m_Y_Data2.Min = m_AxisMajorUnit[1].Position - m_Y_Data2.MajorUnit * 5;
                    m_Y_Data2.Max = m_AxisMajorUnit[1].Position + m_Y_Data2.MajorUnit * 5;

                    ((TextBlock)m_Y_Data2.Title).Text = SelectUseData2.Disp + SelectUseData2.Unit;
                }
                else
                {
                    ((TextBlock)m_Y_Data2.Title).Text = string.Empty;
                }

                // 取数が0の場合
                if (Chart.Data.Children.Count == 0)
                {
                    return;
                }

                // ここからTriggerの一意が必要なものは一意で持っておく
                m_TraceCondition = new EvlavanServoTRACE_CONDITION_EX();
                m_TraceCondition.trace1 = 0x7FFF;
                m_TraceCondition.trace2 = 0x7FFF;
                m_TraceCondition.trace3 = 0x7FFF;
                m_TraceCondition.trace4 = 0x7FFF;
                m_TraceCondition.io_trace1 = 0x7FFF;
                m_TraceCondition.io_trace2 = 0x7FFF;
                m_TraceCondition.io_trace3 = 0x7FFF;
                m_TraceCondition.io_trace4 = 0x7FFF;

                m_MeasureAxisInfo = new EvlavanServoMEASUREAXIS_INFO();

                //サンプリング周期
                m_SamplingCycle = iSamplingCycle;
                m_TraceCondition.period = iSamplingCount;
                m_TraceCondition.size = iRegistSettingPoint;

                if (tmpSamplingCycle.Count == 0)
                {
                    DispSamplingTime = "---";
                }
                else if (tmpSamplingCycle.Count == tmpSamplingCycle.Where(x => x == tmpSamplingCycle[0]).Count())
                {
                    DispSamplingTime = tmpSamplingCycle[0].ToString();
                }
                else
                {
                    DispSamplingTime = _resourceService.GetResourceString(_resxName, "UNMUTCH_CONDITION");
                    m_DiffTraceDataFlg = true;
                }

                // トリガー制御条件
                if (tmpTriCondi.Count == 0)
                {
                    DispTriCondi = "---";
                }
                else if (tmpTriCondi.Count == tmpTriCondi.Where(x => x.Equals(tmpTriCondi[0])).Count())
                {
                    switch (tmpTriCondi[0])
                    {
                        case TriggerCond.DEF_TRG_SINGLE:
                            DispTriCondi = _resourceService.GetResourceString(_resxName, "TRICONDI_A");
                            break;

                        case TriggerCond.DEF_TRG_AND:
                            DispTriCondi = _resourceService.GetResourceString(_resxName, "TRICONDI_AANDB");
                            break;

                        case TriggerCond.DEF_TRG_OR:
                            DispTriCondi = _resourceService.GetResourceString(_resxName, "TRICONDI_AORB");
                            break;
                    }

                    // multi_trg is the agreed TriggerCond value minus one.
                    m_TraceCondition.multi_trg = (UInt16)(tmpTriCondi[0] - 1);

                }
                else
                {
                    DispTriCondi = _resourceService.GetResourceString(_resxName, "UNMUTCH_CONDITION");
                }

                // 事前点数
                if (tmpPriTri.Count == 0)
                {
                    DispPriTri = "---";
                    // 0xFFFF marks a pre-trigger count that is missing or differs between files,
                    // and CheckRegistData then refuses registration.
                    m_TraceCondition.pre_trig = 0xFFFF;
                }
                else if (tmpPriTri.Count == tmpPriTri.Where(x => x == tmpPriTri[0]).Count())
                {
                    DispPriTri = tmpPriTri[0].ToString();
                    m_TraceCondition.pre_trig = tmpPriTri[0];
                }
                else
                {
                    DispPriTri = _resourceService.GetResourceString(_resxName, "UNMUTCH_CONDITION");
                    m_TraceCondition.pre_trig = 0xFFFF;
                    m_DiffTraceDataFlg = true;
                }

                // トリガー条件(條件A)
                string strDispTriA = string.Empty;
                // Three outcomes for trigger A: no file has one, shown as TRICONDI_NON; some files
                // lack it or use an unknown parameter, shown as a mismatch; or all share
                // parameter, axis, level and edge text. In the last case it is displayed and
                // copied into m_TraceCondition and m_FileTriTargetList[0].
                if (tmpAPrmId.Count == 0 && TmpCntA > 0)
                {
                    strDispTriA = _resourceService.GetResourceString(_resxName, "TRICONDI_NON");
                }
                else if (tmpAPrmId.Count > 0 && TmpCntA > 0)
                {
                    strDispTriA = _resourceService.GetResourceString(_resxName, "UNMUTCH_CONDITION");
                    m_DiffTraceDataFlg = true;
                }
                else if (tmpAPrmId.Count == tmpAPrmId.Where(x => x == tmpAPrmId[0]).Count()
                    && tmpAAxis.Count == tmpAAxis.Where(x => x == tmpAAxis[0]).Count()
                    && tmpALev.Count == tmpALev.Where(x => x == tmpALev[0]).Count()
                    && tmpAType.Count == tmpAType.Where(x => x.Equals(tmpAType[0])).Count())
                {
                    // The text starts with "#" and the axis in two hex digits, so axis 10 gives
                    // "#0A", followed by the name, the level with its unit and the edge name.
                    strDispTriA += SELECT_ADDR + string.Format("{0:X2}", tmpAAxis[0]);
                    strDispTriA += " " + tmpATriggerItem[0].Name;
                    strDispTriA += " " + tmpALev[0].ToString() + tmpATriggerItem[0].Unit;
                    strDispTriA += " " + tmpAType[0];

                    m_TraceCondition.trg_sel = tmpAAxis[0];
                    m_TraceCondition.trg_level = tmpALev[0];
                    m_TraceCondition.trg_edge = ConvertEdgeTypeValue(TriggerEdgeA);
                    m_FileTriTargetList[0] = new TargetInfo { PrmType = TriTypeA, PrmID = tmpATriggerItem[0].Id};
                }
                else
                {
                    strDispTriA = _resourceService.GetResourceString(_resxName, "UNMUTCH_CONDITION");
                    m_DiffTraceDataFlg = true;
                }
                DispTriA = strDispTriA;

                // トリガー条件(條件B)
                string strDispTriB = string.Empty;
                // Trigger B follows the same rules and fills trg_sel2, trg_level2, trg_edge2 and
                // m_FileTriTargetList[1].
                if (tmpBPrmId.Count == 0 && TmpCntB > 0)
                {
                    strDispTriB = _resourceService.GetResourceString(_resxName, "TRICONDI_NON");
                }
                else if (tmpBPrmId.Count > 0 && TmpCntB > 0)
                {
                    strDispTriB = _resourceService.GetResourceString(_resxName, "UNMUTCH_CONDITION");
                    m_DiffTraceDataFlg = true;
                }
                else if (tmpBPrmId.Count == tmpBPrmId.Where(x => x == tmpBPrmId[0]).Count()
                    && tmpBAxis.Count == tmpBAxis.Where(x => x == tmpBAxis[0]).Count()
                    && tmpBLev.Count == tmpBLev.Where(x => x == tmpBLev[0]).Count()
                    && tmpBType.Count == tmpBType.Where(x => x.Equals(tmpBType[0])).Count())
                {
                    strDispTriB += SELECT_ADDR + string.Format("{0:X2}", tmpBAxis[0]);
                    strDispTriB += " " + tmpBTriggerItem[0].Name;
                    strDispTriB += " " + tmpBLev[0].ToString() + tmpBTriggerItem[0].Unit;
                    strDispTriB += " " + tmpBType[0];

                    m_TraceCondition.trg_sel2 = tmpBAxis[0];
                    m_TraceCondition.trg_level2 = tmpBLev[0];
                    m_TraceCondition.trg_edge2 = ConvertEdgeTypeValue(TriggerEdgeB);
                    m_FileTriTargetList[1] = new TargetInfo { PrmType = TriTypeB, PrmID = tmpBTriggerItem[0].Id };
                }
                else
                {
                    strDispTriB = _resourceService.GetResourceString(_resxName, "UNMUTCH_CONDITION");
                    m_DiffTraceDataFlg = true;
                }
                DispTriB = strDispTriB;

            }
            finally
            {
                // With no series at all the summaries show "---", both combo lists are cleared and
                // set to null and the names reset; EndUpdate runs on every exit.
                if (Chart.Data.Children.Count == 0)
                {
                    DispSamplingTime = "---";
                    DispTriCondi = "---";
                    DispPriTri = "---";
                    DispTriA = "---";
                    DispTriB = "---";

                    // ComboBox
                    UseData1List.Clear();
                    UseData1List = null;

                    UseData2List.Clear();
                    UseData2List = null;

                    // Textblock
                    Data1Nm = "---";
                    Data2Nm = "---";
                }

                Chart.EndUpdate();
            }
        }

        /// <summary>
        /// Y軸の最大、最小値を取得
        /// </summary>
        /// <param name="axis">Y軸</param>
        /// <param name="dMax">最大値</param>
        /// <param name="dMin">最小値</param>
        private void GetAxisYMinMaxData(Axis axis, out double dMax, out double dMin)
        {
            // NaN marks "no value yet"; CompareTo is used because NaN.CompareTo(NaN) returns 0
            // while NaN == NaN is false.
            dMax = double.NaN;
            dMin = double.NaN;

            // Only series attached to this axis by name count, and their values are read as
            // List<double>.
            foreach (XYDataSeries item in Chart.Data.Children.Where(x => x.AxisY.Equals(axis.Name)).ToList())
            {
                if (item.ValuesSource == null)
                {
                    continue;
                }
                double tmpMin = ((List<double>)item.ValuesSource).Min();
                double tmpMax = ((List<double>)item.ValuesSource).Max();

                if (dMin.CompareTo(double.NaN) == 0 || tmpMin < dMin)
                {
                    dMin = tmpMin;
                }

                if (dMax.CompareTo(double.NaN) == 0 || tmpMax > dMax)
                {
                    dMax = tmpMax;
                }
            }

            // No data at all gives 0 for both; when only one side was found the other takes its
            // value.
            if (dMax.CompareTo(double.NaN) == 0)
            {
                if (dMin.CompareTo(double.NaN) == 0)
                {
                    dMax = 0;
                    dMin = 0;
                }
                else
                {
                    dMax = dMin;
                }
            }

            if (dMin.CompareTo(double.NaN) == 0)
            {
                dMin = dMax;
            }
        }

        /// <summary>
        /// Axisの単位算出
        /// </summary>
        /// <param name="axis">Axis</param>
        /// <param name="dMin">最小値</param>
        /// <param name="dMax">最大値</param>
        private void CalcMinMaxUnit(Axis axis, double dMin, double dMax)
        {
            double[] dMajorUnit = new double[] { 1, 2, 5, 10, 20, 50, 100, 200, 500, 1000, 2000, 3500, 5000, 10000, 100000, 1000000 };

            double d2 = Y_MAX_BASE;
            double d1 = Y_MIN_BASE;
            double dUnit = Y_MAX_BASE - Y_MIN_BASE;

            // The earlier assignments are overwritten, so d1 and d2 end up equal to dMin and dMax.
            d1 = double.MaxValue;
            d2 = double.MinValue;
            if (d1 > dMin)
            {
                d1 = dMin;
            }
            if (d2 < dMax)
            {
                d2 = dMax;
            }

            // A ninth of the span is rounded up to the first candidate step at least that large; a
            // zero or negative span uses 1, and a span needing more than 1000000 falls back to
            // 5000.
            dUnit = (d2 - d1) / 9;//数軸 

            if (dUnit <= 0)
            {
                dUnit = 1;
            }

            // 単位選択
            bool bFoundMajor = false;
            foreach (double major in dMajorUnit)
            {
                if (major >= dUnit)
                {
                    dUnit = major;
                    bFoundMajor = true;
                    break;
                }
            }
            if (!bFoundMajor)
            {
                dUnit = 5000;
            }

            // Axisの最大値最小値
            double d3 = d2 - (d2 - d1) / 2 + dUnit * 5;
            double d4 = d2 - (d2 - d1) / 2 - dUnit * 5;

            // Steps under 10 only round the limits up to whole numbers: flat data at 7 gives step
            // 1, limits 12 and 2, center 7.5 truncated to 7, and an axis from 2 to 12.
            if (dUnit < 10)
            {
                d2 = Math.Ceiling(d3);
                d1 = Math.Ceiling(d4);
            }
            else
            {
                d2 = Math.Ceiling((int)(d3 / dUnit) * dUnit);
                d1 = Math.Ceiling((int)(d4 / dUnit) * dUnit);
            }

            // Setting MajorUnit also updates the bound MUnit of the matching m_AxisMajorUnit
            // entry.
            axis.MajorUnit = dUnit;
            axis.MinorUnit = axis.MajorUnit / 2;

            // 0トルク基準
            double dtmp = 0;
            // The center is pushed half a step away from zero and then truncated to a multiple of
            // the step, so it lands on a grid line.
            dtmp = (d2 + d1) / 2;
            if (dtmp > 0)
            {
                dtmp += dUnit / 2;
            }

            if (dtmp < 0)
            {
                dtmp -= dUnit / 2;
            }

            int iPosition = (int)((int)(dtmp / dUnit) * dUnit);

            int num = 0;// データ1

            // The axis name decides which m_AxisMajorUnit entry takes the center: Data2Axis uses
            // entry 1, any other name entry 0.
            if (axis.Name.Equals(AXIS_DATA2))// データ2
            {
                num = 1;
            }

            m_AxisMajorUnit[num].Position = iPosition;

            axis.Min = iPosition - axis.MajorUnit * 5;
            axis.Max = iPosition + axis.MajorUnit * 5;
        }

        /// <summary>
        /// 各COMBOBOXにアイテム追加
        /// </summary>
        private void SetUseDataComboItem()
        {
            if (DispDataList == null)
            {
                return;
            }

            // 表示データ１用
            List<ItemUseDataComb> setDataList1 = new List<ItemUseDataComb>();
            // 表示データ２用
            List<ItemUseDataComb> setDataList2 = new List<ItemUseDataComb>();
            // 設定値用
            List<ItemUseDataComb> setDataList3 = new List<ItemUseDataComb>();

            // ターゲット保持用変数初期化
            m_TargetAnalogList = new List<ushort> { 0x0000, 0x0000, 0x0000, 0x0000 };
            m_TargetIOList = new List<ushort> { 0x0000, 0x0000, 0x0000, 0x0000 };


            ushort id = 0;
            // The unset item also carries an analog ID; a failed conversion leaves 0.
            if (!m_DataModel.ConvertAnalogID(m_AxisCompID, 0x7FFF, ref id))
            {
                id = 0;
            }

            // setDataList1 serves only for duplicate checks; lists 2 and 3 become the combo
            // sources with their own clones, so hiding an entry in one combo does not hide it in
            // the other.
            setDataList1.Add(new ItemUseDataComb() { Disp = _resourceService.GetResourceString(_resxName, "UNSET_NAME"), Val = 0x7FFF, Unit = string.Empty, AnalogID = id });
            setDataList2.Add((ItemUseDataComb)setDataList1[0].Clone());
            setDataList3.Add((ItemUseDataComb)setDataList1[0].Clone());

            // データ1、データ2用コンボボックスに追加
            foreach (var item in DispDataList.Where(x => x.IsSelect == true))
            {
                // 検体データ
                StdFileInfo stdinfo = item.FileData;
                if (stdinfo != null)
                {
                    for (int i = 0; i < stdinfo.DataTrace.Length; i++)
                    {
                        // Traces after index 2 are used only for files with FileSpec 17 or later.
                        if (stdinfo.FileSpec >= 17 || i <= 2)
                        {
                            // With several selected files each one overwrites these slots, so the
                            // last file's IDs remain.
                            m_TargetAnalogList[i] = stdinfo.DataTrace[i].Id;
                            // 32767以外で含まれていないかどうか
                            if (stdinfo.DataTrace[i].Id != 0x7FFF)
                            {

                                // A signal is added once, by Val, and only when the model knows
                                // it.
                                if (setDataList1.Count == 0 || !setDataList1.Exists(x => x.Val == stdinfo.DataTrace[i].Id))
                                {
                                    EvlavanServoTRACEANALOGTYPE data = m_DataModel.GetAnalogInfo(stdinfo.DataTrace[i].Id);
                                    if (data != null)
                                    {
                                        id = 0;
                                        if (!m_DataModel.ConvertAnalogID(m_AxisCompID, data.data, ref id))
                                        {
                                            id = 0;
                                        }

                                        ItemUseDataComb itemUseDataComb = new ItemUseDataComb() { Disp = data.trace_str, Val = data.data, Unit = data.unit_str, AnalogID = id };
                                        setDataList1.Add(itemUseDataComb);
                                        setDataList2.Add((ItemUseDataComb)itemUseDataComb.Clone());
                                        setDataList3.Add((ItemUseDataComb)itemUseDataComb.Clone());
                                    }
                                }
                            }
                        }
                    }

                    // IO型のみデータ構成変更
                    for (int i = 0; i < stdinfo.IOTrace.Length; i++)
                    {
                        if (stdinfo.FileSpec >= 17 || i <= 2)
                        {
                            // IO slots only take IDs the model knows.
                            EvlavanServoTRACEIOTYPE data = m_DataModel.GetIOInfo(stdinfo.IOTrace[i].Id);
                            if (data != null)
                            {
                                m_TargetIOList[i] = stdinfo.IOTrace[i].Id;
                            }
                        }
                    }
                }
            }


            // The current selections are remembered by Val before the lists are replaced, so they
            // can be restored afterwards.
            int iData1ID = 0x7FFF;
            int iData2ID = 0x7FFF;
            if (SelectUseData1 != null)
            {
                iData1ID = SelectUseData1.Val;
            }
            if (SelectUseData2 != null)
            {
                iData2ID = SelectUseData2.Val;
            }

            // リストに格納したアイテムをコンボボックスのデータソースに設定
            UseData1List = setDataList2;
            UseData2List = setDataList3;

            // 前回選択したID(名称)が含まれているか検索し、その値をセットする
            if (iData1ID != 0x7FFF)
            {
                ItemUseDataComb itemUseDataComb = UseData1List.FirstOrDefault(x=>x.Val == iData1ID);
                if(itemUseDataComb != null)
                {
                    SelectUseData1 = itemUseDataComb;
                }
                else
                {
                    for(int index = 0; index < UseData1List.Count; index ++)
                    {
                        if ((UseData1List[index].Val != 0x7FFF) && (UseData1List[index].IsShow))
                        {
                            SelectUseData1 = UseData1List[index];
                            break;
                        }
                    }
                }
            }
            else if (UseData1List.Count == 1)
            {
                SelectUseData1 = UseData1List[0];
            }
            else
            {
                SelectUseData1 = UseData1List[1];
            }

            // 前回選択したID(名称)が含まれているか検索し、その値をセットする
            if (iData2ID != 0x7FFF)
            {
                ItemUseDataComb itemUseDataComb = UseData2List.FirstOrDefault(x => x.Val == iData2ID);
                if (itemUseDataComb != null)
                {
                    SelectUseData2 = itemUseDataComb;
                }
                else
                {
                    for (int index = 0; index < UseData2List.Count; index++)
                    {
                        if ((UseData2List[index].Val != 0x7FFF) && (UseData2List[index].IsShow))
                        {
                            SelectUseData2 = UseData2List[index];
                            break;
                        }
                    }
                }
            }
            else
            {
                // 前回と全く同じ表示データが選択されてなかった場合：
                // 2番目を表示させたいが、未設定ではなく、実際に存在するデータを選択したい
                for (int i = 1; i < UseData2List.Count; i++)
                {
                    // Selecting data 1 has already hidden its entry in UseData2List, so with
                    // unset, A and B data 1 gets A and data 2 gets B; with only unset and A
                    // nothing is shown from index 1 and data 2 keeps its earlier value.
                    if (UseData2List[i].IsShow)
                    {
                        SelectUseData2 = UseData2List[i];
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 検体データ選択候補選択時の動作
        /// </summary>
        private void ReCreateTraceDataCmb()
        {
            // With no selected row everything is cleared: combos set to null, names reset, chart
            // emptied and rebuilt and summaries set to "---". Otherwise the combos are rebuilt,
            // which redraws through the selection setters.
            if (DispDataList == null)
            {
                return;
            }

            // 検体データが一つも選択されていない場合
            if (DispDataList.FirstOrDefault(x => x.IsSelect == true) == null)
            {
                // 検体データ未選択時、リストクリア
                if (UseData1List != null)
                {
                    UseData1List.Clear();
                }
                UseData1List = null;

                if (UseData2List != null)
                {
                    UseData2List.Clear();
                }
                UseData2List = null;

                Data1Nm = "---";
                Data2Nm = "---";

                // Chartからデータ削除
                if (Chart != null)
                {
                    Chart.Data.Children.Clear();
                    InitChart();
                }

                // 画面表示クリア
                DispSamplingTime = "---";
                DispTriCondi = "---";
                DispPriTri = "---";
                DispTriA = "---";
                DispTriB = "---";
            }
            else
            {
                SetUseDataComboItem();
            }
        }

        /// <summary>
        /// StdFileInfoのエッジ種別文字列を表示名に変換する
        /// </summary>
        /// <param name="edgeType">文字列型</param>
        /// <returns></returns>
        private string ConvertEdgeTypeName(string edgeType)
        {
            // Edge strings not listed give an empty display name.
            string returnVal = string.Empty;
            switch(edgeType)
            {
                case "UP":
                    returnVal = _resourceService.GetResourceString(_resxName, "EDGE_UP");
                    break;
                case "DOWN":
                    returnVal = _resourceService.GetResourceString(_resxName, "EDGE_DOWN");
                    break;
                case "UPDOWN":
                    returnVal = _resourceService.GetResourceString(_resxName, "EDGE_UPDOWN");
                    break;
                case "LVABOBE":
                    returnVal = _resourceService.GetResourceString(_resxName, "EDGE_LVOVER");
                    break;
                case "LVBELOW":
                    returnVal = _resourceService.GetResourceString(_resxName, "EDGE_LVUNDER");
                    break;

            }
            return returnVal;
        }

        /// <summary>
        /// StdFileInfoのエッジ種別文字列を数値に変換する
        /// </summary>
        /// <param name="edgeType">文字列型</param>
        /// <returns></returns>
        private ushort ConvertEdgeTypeValue(string edgeType)
        {
            // UP to LVBELOW map to 1 to 5, the edge values CreateTriCondi switches on; anything
            // else gives 0, which CreateTriCondi treats as no trigger.
            ushort returnVal = 0;
            switch (edgeType)
            {
                case "UP":
                    returnVal = 1;
                    break;
                case "DOWN":
                    returnVal = 2;
                    break;
                case "UPDOWN":
                    returnVal = 3;
                    break;
                case "LVABOBE":
                    returnVal = 4;
                    break;
                case "LVBELOW":
                    returnVal = 5;
                    break;
            }
            return returnVal;
        }

        #endregion グラフ表示

        private bool SetAnomalyRegistConfig()
        {
            bool returnVal = false;

            uint sw = 0;
            uint dwlastError = 0;
            EvlavanServoNIBBLEPRM_INFO nibbleSwInfo = new EvlavanServoNIBBLEPRM_INFO();
            EvlavanServoNIBBLE_EX_INFO[] nibbleinfoList = null;

            // The nibble settings for function ID 533 are read first; on failure the device's last
            // error is recorded against the axis and false is returned.
            if(!GetAnomalyRegistConfig(533, ref nibbleinfoList, ref nibbleSwInfo))
            {
                _functionServo.YeGetLastErrorIF(ref dwlastError);
                _errorService.SetError(m_AxisCompID, dwlastError);
            }
            else if(m_DataModel.GetWaringTraceExecuteSwitch(m_AxisCompID, ref sw, true))
            {
                // The warning trace switch sets the radio pair: 0x0001 checks Start, any other
                // value checks Stop. True only when both reads succeed.
                if(sw == 0x0001)
                {
                    IsCheckedTraceSettingStart = true;
                    IsCheckedTraceSettingStop = false;
                }
                else
                {
                    IsCheckedTraceSettingStop = true;
                    IsCheckedTraceSettingStart = false;
                }

                returnVal = true;
            }
            return returnVal;
        }

        private bool GetAnomalyRegistConfig(ushort nibbleSwFuncId, ref EvlavanServoNIBBLE_EX_INFO[] nibbleinfo, ref EvlavanServoNIBBLEPRM_INFO nibbleSwInfo)
        {
            // 異常判定強度閾値記憶場所 
            bool isGetInfo = false;
            ushort nibblenum = 0;
            nibbleSwInfo = new EvlavanServoNIBBLEPRM_INFO();
            EvlavanServoPRMINFO prmInfo = new EvlavanServoPRMINFO();

            // Each call must return 0x0001 before the next runs: switch info, then the parameter
            // info it names, then the nibble count.
            if(_functionServo.YeGetNibbleSwitchInfoIF(m_AxisCompID, nibbleSwFuncId, ref nibbleSwInfo) == 0x0001
                && _functionServo.YeGetPrmInfoIF(m_AxisCompID, nibbleSwInfo.prm_id, ref prmInfo) == 0x0001
                && _functionServo.YeGetPrmNibbleInfoNumIF(m_AxisCompID, (uint)prmInfo.nibble_id, ref nibblenum) == 0x0001)
            {
                // The arrays are allocated at the count the previous call reported. The base call
                // then fills each entry's num, and the element arrays are allocated at those sizes
                // before the final call fills them.
                nibbleinfo = new EvlavanServoNIBBLE_EX_INFO[nibblenum];
                for (int i = 0; i < nibblenum; i++)
                {
                    nibbleinfo[i] = new EvlavanServoNIBBLE_EX_INFO();
                }

                if(_functionServo.YeGetPrmNibbleInfoBaseIF(m_AxisCompID, (uint)prmInfo.nibble_id, ref nibbleinfo) == 0x0001)
                {
                    for(int ibfCnt = 0; ibfCnt < nibblenum; ibfCnt++)
                    {
                        int count = nibbleinfo[ibfCnt].num;
                        nibbleinfo[ibfCnt].nibble = new EvlavanServoNIBBLE_ELEM[nibbleinfo[ibfCnt].num];
                        for (int i = 0; i < count; i++)
                        {
                            nibbleinfo[ibfCnt].nibble[i] = new EvlavanServoNIBBLE_ELEM();
                        }
                    }

                    if(_functionServo.YeGetPrmNibbleInfoIF(m_AxisCompID, (uint)prmInfo.nibble_id, ref nibbleinfo) == 0x0001)
                    {
                        isGetInfo = true;
                    }
                }
            }

            return isGetInfo;
        }

        #endregion Private Method

        #region Public Method
        /// <summary>
        /// 軸コンポーネントIDの変更
        /// </summary>
        /// <param name="axisCompID">軸コンポーネントID</param>
        public void ChangeAxis(uint axisCompID)
        {
            // Only replaces the ID used by later calls; nothing is reloaded here.
            m_AxisCompID = axisCompID;
        }

        /// <summary>
        /// 検体IDの取得
        /// </summary>
        /// <returns></returns>
        public int GetSpecimenNo()
        {
            return m_SpecimenNo;
        }

        /// <summary>
        /// 検体ID設定
        /// </summary>
        /// <param name="iNo"></param>
        /// <returns></returns>
        public bool SetSpecimenNo(int iNo)
        {
            bool returnVal = false;

            // Sets the page title and the number used for threshold IDs, default axis selection
            // and the flash write; it always returns true.
            PageTitle = string.Format(_resourceService.GetResourceString(_resxName, "EDITPAGE_TITLE"), iNo);
            m_SpecimenNo = iNo;

            returnVal = true;

            return returnVal;
        }


        /// <summary>
        /// 画面表示(外部呼出用)
        /// </summary>
        public void SetDisp()
        {
            //コンテナ追加
            DispDataList = new ObservableCollection<ItemDispData>();
            UseData1List = new List<ItemUseDataComb>();
            UseData2List = new List<ItemUseDataComb>();
            m_TraceCondition = new EvlavanServoTRACE_CONDITION_EX();

            DispSamplingTime = "---";
            DispTriCondi = "---";
            DispPriTri = "---";
            DispTriA = "---";
            DispTriB = "---";


            if (Chart != null)
            {
                Chart.BeginUpdate();
                Chart.Data.Children.Clear();

                ((TextBlock)m_Y_Data1.Title).Text = string.Empty;
                ((TextBlock)m_Y_Data2.Title).Text = string.Empty;

                Chart.EndUpdate();
            }

            // The scaling maxima, OK flag and texts are set only when the stored thresholds were
            // read; the maxima divide every unit conversion, so registration relies on this branch
            // having run.
            if (DispData())
            {
                m_DataModel.GetMaxTrqcOsvelccMaxCur(ref m_lMAXTRQC, ref m_lOSVELCC, ref m_lMAXCUR);
                m_DataModel.GetMonitorDataAccSensor(ref m_lACCSENSOR);

                m_OkFlg = false;

                // Uses m_DispSelectSpecimenName, so SetSpecimenName must be called before this.
                SelectAxisGroupText = string.Format(_resourceService.GetResourceString(_resxName, "EDITPAGE_AXIS_SELECT_EXPLANATION"), m_DispSelectSpecimenName);
                FontSizeSelectAxisText = 28;

                // 検体データ設定表示
                if(SetAnomalyRegistConfig())
                {
                    // The chart is rebuilt and names reset only when the stored trace setting was
                    // read.
                    InitChart();

                    Data1Nm = "---";
                    Data2Nm = "---";
                }
            }
        }

        private bool DispData()
        {
            bool returnVal = false;

            // 登録点数の取得
            DispSettingPoint = string.Format(_resourceService.GetResourceString(_resxName, "TXT_SETTING_POINTS_DISP"), m_RegistSettingPoint);

            // Specimen numbers below 2 read the default IDs 2101 and 2103; 2 or more read element
            // m_SpecimenNo - 1 of the two FixedID arrays.
            List<uint> prmDatas = new List<uint>();
            List<ushort> fixedIDList = new List<ushort>
            {
                2101,
                2103
            };

            if (m_SpecimenNo >= 2)
            {
                fixedIDList.Clear();
                fixedIDList.Add(AnomalyDetectionCommon.FixedID_Data_Warn1[m_SpecimenNo - 1]);
                fixedIDList.Add(AnomalyDetectionCommon.FixedID_Data_Warn2[m_SpecimenNo - 1]);
            }

            if (m_DataModel.GetParmValFromFixedID(m_AxisCompID, fixedIDList, ref prmDatas))
            {
                // 登録点数の取得
                int dispPoint1 = (int)(Math.Ceiling((prmDatas[0] * m_RegistSettingPoint) / 10000.0));
                int dispPoint2 = (int)(Math.Ceiling((prmDatas[1] * m_RegistSettingPoint) / 10000.0));

                Data1Poins = string.Format(_resourceService.GetResourceString(_resxName, "DISPPAGE_TXT_POINTS_DISP"), dispPoint1, m_RegistSettingPoint);
                Data1SettingPoint = dispPoint1;

                Data2Poins = string.Format(_resourceService.GetResourceString(_resxName, "DISPPAGE_TXT_POINTS_DISP"), dispPoint2, m_RegistSettingPoint);
                Data2SettingPoint = dispPoint2;

                // Freshly read thresholds mean nothing has been edited yet.
                m_SpecimrnDataEditFlg = false;

                returnVal = true;
            }

            return returnVal;
        }

        // 検体取得点数を全て取得していた場合、True
        public bool CheckApplyAnomalyDetectionPonit()
        {
            bool returnVal = false;

            // Each int setting is turned into text and joined to DispSettingPoint, and that string
            // must equal the matching label exactly for both data; any difference between the
            // formats makes the result false.
            if (Data1Poins == Data1SettingPoint + DispSettingPoint && Data2Poins == Data2SettingPoint + DispSettingPoint)
            {
                returnVal = true;
            }

            return returnVal;
        }

        // 検体データ設定状況
        // ※True:検体データ未編集
        public bool CheckApplySpecimenData()
        {
            bool returnVal = false;

            if (!m_SpecimrnDataEditFlg)
            {
                returnVal = true;
            }

            return returnVal;
        }

        private void ClickSpecimenOK()
        {
            // m_ChangeFlg becomes true only with plotted series, a passing CheckRegistData and a
            // rebuilt m_EditSettingData; a failed check returns without closing. With no series
            // the popup closes with m_OkFlg true and m_ChangeFlg false.
            m_ChangeFlg = false;

            if (Chart != null && Chart.Data != null && Chart.Data.Children != null && Chart.Data.Children.Count > 0)
            {
                // 照合チェック
                if (!CheckRegistData())
                {
                    return;
                }


                SetEditAnomalySpecimrnData();
                m_ChangeFlg = true;
            }
            m_OkFlg = true;

            if (CommandPopupClose != null)
            {
                CommandPopupClose.Execute(null);
            }
        }

        private void SetEditAnomalySpecimrnData()
        {
            m_EditSettingData = new EditAnomalySpecimenData();

            uint pv2 = 0;
            // Product value 2 picks the layout: below 7, which includes the 0 left by a failed
            // read, uses the layout with ushort variances; 7 or more uses the layout whose
            // variances are floats.
            _functionServo.YeGetProductValueIF(m_AxisCompID, 2, ref pv2);
            
            if (pv2 < 7)
            {
                SetEditAnomalyDataSetInfo(ref m_EditSettingData.SpecimenDataInfo);
            }
            else
            {
                SetEditAnomalyDataSetInfo(ref m_EditSettingData.SpecimenDataInfoFromVER7);
            }

            // Runs after the dataset builder because that builder calls
            // CreateRegistTargetTriCondi, which fills m_RegistAnalogList and m_RegistIOList.
            for (int i = 0; i < 4; i++)
            {
                m_EditSettingData.SpecimenDataTarget_trace[i] = m_RegistAnalogList[i].val;
                m_EditSettingData.SpecimenDataTarget_iotrace[i] = m_RegistIOList[i].val;
            }

            m_EditSettingData.Data1Poins = Data1SettingPoint;
            m_EditSettingData.Data2Poins = Data2SettingPoint;

            // 軸搬入異常検知設定
            m_EditSettingData.TraceRegistSetting = 0;
            if (IsCheckedTraceSettingStart == true)
            {
                m_EditSettingData.TraceRegistSetting = 1;
            }
        }

        private bool SetEditAnomalyDataSetInfo(ref EvlavanServoANOMALYDETECTSPECIMDATASETINFO info)
        {
            bool returnVal = false;
            // Same steps and header as RegistData, except that target_trace takes PrmID and
            // variances use calctype 1, the squared scaling.
            CreateRegistTargetTriCondi();

            List<double> Tmp1AveList = null;
            List<double> Tmp1VarList = null;
            List<double> Tmp2AveList = null;
            List<double> Tmp2VarList = null;

            if (CalcAveVar(ref Tmp1AveList, ref Tmp1VarList, ref Tmp2AveList, ref Tmp2VarList))
            {
                info = new EvlavanServoANOMALYDETECTSPECIMDATASETINFO();

                IComponent comp = _componentService.GetComponent(m_AxisCompID);

                List<UInt16> analogTriCondit = new List<UInt16> { 0, 0 };
                CreateTriCondi(comp, ref analogTriCondit);

                List<int> analogTriLev = new List<int> { 0, 0 };
                CreateTriLevel(comp, ref analogTriLev);

                info.specimen_data_header.axisno = comp.GetAxisInfo().exaddr;
                info.specimen_data_header.mode = 6;
                info.specimen_data_header.data_length = 1;
                info.specimen_data_header.areasize = 16384;
                info.specimen_data_header.sampling_period = m_TraceCondition.period;
                info.specimen_data_header.sampling_time = m_SamplingCycle;
                info.specimen_data_header.buffer_length = 1024;
                info.specimen_data_header.trigger_point = 0;
                info.specimen_data_header.trigger_condi = analogTriCondit[0];
                info.specimen_data_header.trigger_levL = (UInt16)analogTriLev[0];
                info.specimen_data_header.trigger_levH = (UInt16)(analogTriLev[0] >> 16);

                for (int i = 0; i < 4; i++)
                {
                    info.specimen_data_header.target_trace[i] = m_RegistAnalogList[i].PrmID;
                    info.specimen_data_header.target_iotrace[i] = m_RegistIOList[i].val;
                }

                info.specimen_data_header.mahaset1 = HIGH_PRECISION_DATASIZE_2;
                info.specimen_data_header.mahaset2 = 513;
                info.specimen_data_header.mahaset3 = 139;
                info.specimen_data_header.mahaset4 = 140;
                info.specimen_data_header.multi_trigger = m_TraceCondition.multi_trg;
                info.specimen_data_header.trigger2_condi = analogTriCondit[1];
                info.specimen_data_header.trigger2_levL = (UInt16)analogTriLev[1];
                info.specimen_data_header.trigger2_levH = (UInt16)(analogTriLev[1] >> 16);

                for (int i = 0; i < Tmp1AveList.Count; i++)
                {
                    // データ1ログ平均値
                    info.specimen_data1_ave[i] = ConvertUShortAveVar(1, Tmp1AveList[i]);

                    // データ1ログ分散値
                    info.specimen_data1_var[i] = ConvertUShortAveVar(1, Tmp1VarList[i], 1);

                    // データ2ログ平均値
                    info.specimen_data2_ave[i] = ConvertUShortAveVar(2, Tmp2AveList[i]);

                    // データ2ログ分散値
                    info.specimen_data2_var[i] = ConvertUShortAveVar(2, Tmp2VarList[i], 1);
                }

                returnVal = true;
            }
            return returnVal;
        }

        private bool SetEditAnomalyDataSetInfo(ref EvlavanServoANOMALYDETECTSPECIMDATASETINFOFromVER7 info)
        {
            bool returnVal = false;
            // Same as the other overload except that variances go through ConvertFloatVar and stay
            // unclamped floats.
            CreateRegistTargetTriCondi();

            List<double> Tmp1AveList = null;
            List<double> Tmp1VarList = null;
            List<double> Tmp2AveList = null;
            List<double> Tmp2VarList = null;

            if (CalcAveVar(ref Tmp1AveList, ref Tmp1VarList, ref Tmp2AveList, ref Tmp2VarList))
            {
                info = new EvlavanServoANOMALYDETECTSPECIMDATASETINFOFromVER7();

                IComponent comp = _componentService.GetComponent(m_AxisCompID);

                List<UInt16> analogTriCondit = new List<UInt16> { 0, 0 };
                CreateTriCondi(comp, ref analogTriCondit);

                List<int> analogTriLev = new List<int> { 0, 0 };
                CreateTriLevel(comp, ref analogTriLev);

                info.specimen_data_header.axisno = comp.GetAxisInfo().exaddr;
                info.specimen_data_header.mode = 6;
                info.specimen_data_header.data_length = 1;
                info.specimen_data_header.areasize = 16384;
                info.specimen_data_header.sampling_period = m_TraceCondition.period;
                info.specimen_data_header.sampling_time = m_SamplingCycle;
                info.specimen_data_header.buffer_length = 1024;
                info.specimen_data_header.trigger_point = 0;
                info.specimen_data_header.trigger_condi = analogTriCondit[0];
                info.specimen_data_header.trigger_levL = (UInt16)analogTriLev[0];
                info.specimen_data_header.trigger_levH = (UInt16)(analogTriLev[0] >> 16);

                for (int i = 0; i < 4; i++)
                {
                    info.specimen_data_header.target_trace[i] = m_RegistAnalogList[i].PrmID;
                    info.specimen_data_header.target_iotrace[i] = m_RegistIOList[i].val;
                }

                info.specimen_data_header.mahaset1 = HIGH_PRECISION_DATASIZE_2;
                info.specimen_data_header.mahaset2 = 513;
                info.specimen_data_header.mahaset3 = 139;
                info.specimen_data_header.mahaset4 = 140;
                info.specimen_data_header.multi_trigger = m_TraceCondition.multi_trg;
                info.specimen_data_header.trigger2_condi = analogTriCondit[1];
                info.specimen_data_header.trigger2_levL = (UInt16)analogTriLev[1];
                info.specimen_data_header.trigger2_levH = (UInt16)(analogTriLev[1] >> 16);

                for (int i = 0; i < Tmp1AveList.Count; i++)
                {
                    // データ1ログ平均値
                    info.specimen_data1_ave[i] = ConvertUShortAveVar(1, Tmp1AveList[i]);

                    // データ1ログ分散値
                    info.specimen_data1_var[i] = ConvertFloatVar(1, Tmp1VarList[i]);

                    // データ2ログ平均値
                    info.specimen_data2_ave[i] = ConvertUShortAveVar(2, Tmp2AveList[i]);

                    // データ2ログ分散値
                    info.specimen_data2_var[i] = ConvertFloatVar(2, Tmp2VarList[i]);
                }

                returnVal = true;
            }
            return returnVal;
        }


        private void ClickSpecimenCancel()
        {
            // 登録点数比較
            if (!CheckSpecimenEditData())
            {
                // Declining the confirmation keeps the popup open with both flags as they were.
                return;
            }

            m_ChangeFlg = false;
            m_OkFlg = false;

            if (CommandPopupClose != null)
            {
                CommandPopupClose.Execute(null);
            }
        }

        private bool CheckSpecimenEditData()
        {
            // Asks for confirmation when the thresholds do not match their labels or when any rows
            // are loaded; every answer except Cancel continues, and Cancel is the default button.
            // With neither condition it continues without asking.
            bool returnVal = false;
            string msg = string.Empty;

            // 変更チェック
            if(!CheckApplyAnomalyDetectionPonit())
            {
                //異常検知判定強度閾値が設定されていません。検体データ設定を続行しますか
                msg = _resourceService.GetResourceString(_resxName, "MSG_NOT_ANOMALY_DATA_REGIST");
                if (_messageBoxService.ShowMsg(msg, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button2) != System.Windows.Forms.DialogResult.Cancel)
                {
                    returnVal = true;
                }
            }
            else if (DispDataList.Count > 0)
            {
                msg = _resourceService.GetResourceString(_resxName, "MSG_NOT_ANOMALY_DATA_REGIST");
                if (_messageBoxService.ShowMsg(msg, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button2) != System.Windows.Forms.DialogResult.Cancel)
                {
                    returnVal = true;
                }
            }
            else
            {
                returnVal = true;
            }

            return returnVal;
        }

        public void SetSpecimenName(string specimenName)
        {
            m_DispSelectSpecimenName = specimenName;
        }

        #endregion Public Method

        /// <summary>
        /// トレース情報保持用
        /// </summary>
        private class TargetInfo 
        {
            /// <summary>
            /// PrmType 0 is none, 1 analog and 2 IO as set in SetChartData; PrmID is the trace
            /// parameter ID.
            /// </summary>
            public UInt16 PrmType;
            public UInt16 PrmID;

            public TargetInfo()
            {
            }
        }

        /// <summary>
        /// 登録情報保持用
        /// </summary>
        private class RegistInfo
        {
            public ushort val;
            /// <summary>
            /// 0x7FFF marks an unused slot, the same value the combos use for the unset item.
            /// </summary>
            public ushort PrmID = 0x7FFF;

            public RegistInfo()
            {
            }
        }

        #region IDisposable Support
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                // Only marks the instance as disposed; nothing is released here.
                this.disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }
}
