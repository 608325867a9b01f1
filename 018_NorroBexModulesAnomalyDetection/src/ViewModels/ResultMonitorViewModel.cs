/*
 * Drives an anomaly-detection monitoring page for one axis component. It reads the latest
 * detection trace, plots two measured channels on a C1Chart, and draws each channel's judgment
 * curve and threshold line on a shared third axis. It can also overlay specimen average and
 * variance waveforms. Services come from the Unity container, and two Prism events are subscribed
 * in the constructor. SetChart must hand over the view before any chart, checkbox, zoom or export
 * member runs. SetDisp starts an asynchronous read; its completion arrives in TranceEnd, which
 * runs SetDataDisp to fill the lists, series, axes and trigger texts. Checkbox properties, zoom
 * handling, range combos and the CSV export all find series in Chart.Data.Children by fixed names.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows.Media;

using Microsoft.Practices.Prism.Mvvm;
using System.Windows;
using System.Windows.Data;
using NorroBex.Infrastructure.Interfaces;
using Microsoft.Practices.Unity;
using C1.WPF.C1Chart;
using System.IO;
using Microsoft.Practices.Prism.PubSubEvents;

using Microsoft.Practices.Prism.Commands;

using System.Windows.Input;
using NorroBex.Modules.AnomalyDetection.DataItem;

using NorroBex.Modules.AnomalyDetection.Events;
using NorroBex.Modules.AnomalyDetection.Models;
using NorroBex.Modules.AnomalyDetection.Interface;
using System.Windows.Controls;
using NorroBex.Modules.AnomalyDetection.Views;

namespace NorroBex.Modules.AnomalyDetection.ViewModels
{
    /// <summary>
    /// 監視グラフViewModel
    /// </summary>
    public class ResultMonitorViewModel : BindableBase, IContentPageViewModel, IDisposable
    {
        #region global parameter
        /// <summary>
        /// 軸の最小スケール
        /// </summary>
        private const double MIN_AXIS_SCALE = 1e-3;
        private readonly IUnityContainer _container;    //ユニティコンテナ
        private readonly IEventAggregator _eventAggregator; //プリズム
        private readonly IResourceService _resourceService; //リソースサービス
        private readonly IFunctionService _funcCallService; //機能サービス
        private readonly IComponentService _componentService;//コンポーネント制御
        private readonly IMessageBoxService _messageBoxService;//メッセージ表示
        private readonly IProgressWindowService _progressWindowService;//プログレスバー表示
        /// <summary>
        /// Resource set name passed with every GetResourceString key in this class; all visible
        /// labels, button captions, CSV headings and state texts are looked up through it.
        /// </summary>
        private readonly string _resxName = "NorroBex.Modules.AnomalyDetection.Properties.Resources";
        /// <summary>
        /// Format that yields "Data1Axis" and "Data2Axis" for the first two channel axes in
        /// InitViewChar and InitChart. Series select their axis by the same strings through
        /// AXIS_DATA1 and AXIS_DATA2, and GetAxisYMinMaxData and CalcMinMaxUnit match on axis
        /// names, so these must stay identical.
        /// </summary>
        private const string FORMAT_AXIS_DATA = "Data{0}Axis";
        private const string AXIS_DATA1 = "Data1Axis";  // 振動
        private const string AXIS_DATA2 = "Data2Axis";  // ズレ量
        private const string AXIS_DATA3 = "Data3Axis";  // 休止中実績判定閾値
        private const string AXIS_DATA4 = "Data4Axis";  // 実績判位置（振動）
        /// <summary>
        /// Name given to the third channel axis. Judgment curves and threshold lines of both
        /// channels set AxisY to it, and the 3-argument CalcMinMaxUnit maps this name to
        /// m_AxisMajorUnit index 2.
        /// </summary>
        private const string AXIS_MAHALANOBIS = "MahalanobisAxis";  // マハラビノス距離
        /// <summary>
        /// Series names are the only key used to find, hide, replace and export chart series.
        /// RemoveChartData runs before every Add with the same name, so each name is present at
        /// most once in Chart.Data.Children.
        /// </summary>
        private const string DS_NM_T1 = "Trace1Data"; // CH1目標振動波形
        private const string DS_NM_T2 = "Trace2Data"; // CH2目標ズレ量波形
        private const string DS_NM_A1 = "Ave1Data"; // 極値波形
        private const string DS_NM_A2 = "Ave2Data"; // 凹凸波形
        private const string DS_NM_M1 = "Maha1Data"; // 左右偏り異常度
        private const string DS_NM_M2 = "Maha2Data"; // 左右偏り異常度
        private const string DS_NM_J1 = "Judgment1Lev"; // 振動の実績判
        private const string DS_NM_J2 = "Judgment2Lev"; // ズレ量の実績判
        private const string DS_NM_V1 = "Ver1Data"; // CH1ばらつき差
        private const string DS_NM_V2 = "Ver2Data"; // CH2ばらつき差
        /// <summary>
        /// Base Y range −5..5, used for the hidden base Y axis, as the starting range of the two
        /// data axes in InitViewChar, and again when zoom is left.
        /// </summary>
        private const double Y_MIN_BASE = -5.0; // ChartCH表示Y軸の最小
        private const double Y_MAX_BASE = 5.0; // ChartCH表示Y軸の最大
        /// <summary>
        /// Y軸ユニット
        /// </summary>
        private double[] m_YUnit = { 1, 2, 5, 10, 20, 50, 100, 200, 500, 1000, 2000, 3500, 5000, 10000, 100000, 1000000, 5000000 };
        /// <summary>
        /// X軸ユニット
        /// </summary>
        private double[] m_XUnit = { 0.090, 0.080, 0.070, 0.060, 0.050, 0.040, 0.030, 0.020, 0.010, 0.001 };
        /// <summary>
        /// Axes taken from the view in GetViewCtrl, or built in code by InitChart. m_X_Base carries
        /// the X range, major unit and scale that SetRangeX, SetChartData and zoom change; m_BaseY
        /// is the axis the zoom action scales and whose Value all channel axes follow.
        /// </summary>
        private Axis m_X_Base;          // X軸（基本）
        private Axis m_X_Data;          // X軸（データ）
        private Axis m_BaseY;           // Y軸（基本）
        private Axis m_Y_Data1;         // Y軸001（データ1）
        private Axis m_Y_Data2;         // Y軸002（データ2）
        private Axis m_Y_Mahalanobis;   // Y軸003（マハラビノス距離）
        /// <summary>
        /// Component ids start at 0xffffffff and are replaced in the constructor; ChangeAxis can
        /// replace m_AxisCompID later. Every parameter read and write, trace read and event filter
        /// in this class uses m_AxisCompID.
        /// </summary>
        private UInt32 m_ServoCompID = 0xffffffff;  //サーボコンポーネントID
        private UInt32 m_AxisCompID = 0xffffffff;   //中継軸コンポーネントID
        /// <summary>
        /// Specimen number, −1 until SetSpecimenNo. ClickConfig (above 0) and DispData (above 1)
        /// use it as a 1-based index into the AnomalyDetectionCommon id tables, and SaveFileDialog
        /// appends it to the default file name.
        /// </summary>
        private int m_SpecimenNo=-1;
        /// <summary>
        /// Point count of one trace, 1024. It is the length of the X list and every plotted series,
        /// the CSV row limit, and the 1024 side of the conversion between points and thresholds on
        /// a 10000 scale.
        /// </summary>
        private int m_RegistSettingPoint = 1024;
        /// <summary>
        /// Judgment levels read by DispData. SetChartData divides them by 100 for the flat
        /// threshold lines on the third axis, so a stored 350 plots at 3.5.
        /// </summary>
        private UInt32 m_JudgmentLevel1;
        private UInt32 m_JudgmentLevel2;
        /// <summary>
        /// Warning levels read by DispData. SetDispTrggerData compares each header error rate
        /// against them to choose state 1 or 9, and DispData shows them as points, ceil(level ×
        /// 1024 / 10000).
        /// </summary>
        private UInt32 m_Data1WarnLv1;
        private UInt32 m_Data1WarnLv2;
        /// <summary>
        /// Scaling maxima read in SetDisp. The ReConv and GetReCondition routines multiply or
        /// divide by them, so they stay 0 until SetDisp has run, and any conversion done before
        /// then uses 0.
        /// </summary>
        private UInt32 m_lMAXTRQC;
        private UInt32 m_lOSVELCC;
        private UInt32 m_lMAXCUR;
        private UInt32 m_lACCSENSOR;
        /// <summary>
        /// Three entries, for CH1, CH2 and the third axis, added in SetInit. The index comes from
        /// an axis Tag or name. CalcMinMaxUnit writes the unit, zero position and backup limits
        /// here, and InitChart binds axis MajorUnit and label converters to these objects.
        /// </summary>
        ObservableCollection<ItemMajorUnit> m_AxisMajorUnit = new ObservableCollection<ItemMajorUnit>();    //Chart Y軸の最小目盛上部
        /// <summary>
        /// チャートデータ保持変数
        /// </summary>
        ObservableCollection<XYDataSeries> m_Datas = new ObservableCollection<XYDataSeries>();
        /// <summary>
        /// Header of the last accepted trace read. SetDataDisp replaces it, and SetChartData and
        /// SetDispTrggerData read sampling, pretrigger, target channels, trigger fields and error
        /// rates from it.
        /// </summary>
        private EvlavanServoANOMALYDETECTTRACEHEADERINFO m_Head_data = new EvlavanServoANOMALYDETECTTRACEHEADERINFO();      /* 逸脱波形解析のヘッダー情報 */
        /// <summary>
        /// Raw trace values per channel; SetDataDisp sets each to 1024 values after a successful
        /// read and to an empty list before every attempt.
        /// </summary>
        private List<double> m_ListTrace1 = new List<double>();      /* 取得一覧 */
        private List<double> m_ListTrace2 = new List<double>();      /* 取得一覧 */
        /// <summary>
        /// Judgment values per channel after SetDataDisp copies bit 14 into bit 15. They stay empty
        /// when that channel's read fails, which makes SetChartData leave out the judgment curve.
        /// </summary>
        private List<ushort> m_ListJudgData1 = new List<ushort>();      /* 取得一覧 */
        private List<ushort> m_ListJudgData2 = new List<ushort>();      /* 取得一覧 */
        /// <summary>
        /// Specimen average and variance words copied from the last SetSpecimenAveVerChartData
        /// call; the FromVER7 lists hold the float variance form used by the second overload.
        /// </summary>
        private List<ushort> m_ListSpcmAveData1 = new List<ushort>();
        private List<ushort> m_ListSpcmAveData2 = new List<ushort>();
        private List<ushort> m_ListSpcmVerData1 = new List<ushort>();
        private List<ushort> m_ListSpcmVerData2 = new List<ushort>();
        private List<float> m_ListSpcmVerData1FromVER7 = new List<float>();
        private List<float> m_ListSpcmVerData2FromVER7 = new List<float>();
        /// <summary>
        /// In SetChartData m_Data3Color colors both judgment curves and m_Data4Color both threshold
        /// lines.
        /// </summary>
        private Brush m_Data3Color = Brushes.LimeGreen;    // 休止中実績判定閾値の線用(固定色)
        private Brush m_Data4Color = Brushes.Red;          // 実績判位置（振動）の線用(固定色) 
        /// <summary>
        /// Set in SetDispTrggerData when a channel's analog info has data other than 0x7FFF.
        /// GetPointData exports trace and judgment-curve columns of a channel only while its flag
        /// is set.
        /// </summary>
        private bool m_data1Output = false;                 // CH1:監視軸接続時
        private bool m_data2Output = false;                //CH2:監視軸接続時
        /// <summary>
        /// Axis id used only by GetMotorFormat for the servo and motor strings in the CSV;
        /// SetSelectAxisId sets it.
        /// </summary>
        private uint m_selectAxisId = 0xffffffff;
        /// <summary>
        /// True while status monitoring runs. ClickDataMonitor toggles it; TranceEnd and SaveResult
        /// call StartStatus after their work only while it is true.
        /// </summary>
        public bool m_IsDataMonotor = true;               //データモニタ判定
        private const string UNDERBAR = "_";
        /// <summary>
        /// Encoding passed to Encoding.GetEncoding in CsvWrite.
        /// </summary>
        public const string CSV_ENCODE_SJIS = "Shift_JIS";
        public const char DELIMITER_CHARA = ',';           // 区切り文字(,)
        /*===Zoom内部パラメータ===*/
        private C1.WPF.C1Chart.Action m_Action_Zoom = new ZoomAction();
        // チャートデフォルトズーム
        private double m_BackupXUnit = 1.0;             // 補間（X軸）
        // チャートズーム倍率
        private double m_BackupZoomXUnit = 1.0;         // アクション（X軸）
        /// <summary>
        /// Major units saved on zoom-in and restored on zoom-out: m_BackupZoomXUnit for m_X_Base,
        /// this one for m_BaseY. m_BackupXUnit above holds the X major unit of the full view, X max
        /// / 5.
        /// </summary>
        private double m_BackupZoomYUnit = 1.0;         // アクション（Y軸）
        private volatile ushort m_TraceData_DataCounter = 0xFFFF;

        /// <summary>
        /// View and controls captured by SetChart and GetViewCtrl. m_ListAxisY, m_ListAnlgYScale
        /// and m_ListAnlgYCombo share indexes 0..2 (CH1, CH2, third axis); the same index is the
        /// axis Tag, the RangeComboInfo entry and the m_AxisMajorUnit entry.
        /// </summary>
        private ResultMonitorView m_SwChartView;
        public C1Chart Chart;
        private List<Axis> m_ListAxisY;
        private List<StackPanel> m_ListAnlgYScale;
        private List<ComboBox> m_ListAnlgYCombo;
        /// <summary>
        /// m_ZoomState is true while the zoom action is on the chart. m_InitState asks the next
        /// data load to auto-range the Y axes; InitViewChar sets it, an empty chart sets it again,
        /// and the first load clears it.
        /// </summary>
        private bool m_ZoomState;
        private bool m_InitState;
        #endregion
        #region VM model
        /// <summary>
        /// Model that supplies parameter reads and writes, trace and header reads, analog and I/O
        /// info, and status start/stop for the axis component.
        /// </summary>
        private AnomalyDetectionModel m_DataModel { get; set; }
        private string _PageTitle = string.Empty;
        private string _DispAnomalydetectTime = "---";
        private int _StateData1 = 1;
        private string _DispData1State = string.Empty;
        private string _DispData1Point = string.Empty;
        private int _StateData2 = 1;
        private string _DispData2State = string.Empty;
        private string _DispData2Point = string.Empty;
        private string _DispSamplingTime = "---";
        private string _DispHighPrecision = "---";
        private string _DispTriCondi = "---";
        private string _DispPriTri = "---";
        private string _DispTriA = "---";
        private string _DispTriB = "---";
        private string _Data1Nm = "---";
        private string _Data2Nm = "---";
        private string _Data1Poins = "---";
        private string _Data2Poins = "---";
        private string _DispSettingPoint = "---";
        /// <summary>
        /// Setting points per channel, on the 0..1024 scale, that the user edits and ClickConfig
        /// converts to a threshold; DispData and ClickConfig overwrite them with values read back.
        /// </summary>
        private int _Data1SettingPoint = 1;
        private int _Data2SettingPoint = 1;
        private Brush _Data1Color = Brushes.Orange;    // CH1用
        private Brush _Data2Color = Brushes.DeepSkyBlue; // CH2用
        private bool? _IsCheckedD1 = false;
        private bool? _IsCheckedD2 = false;
        private bool _IsCheckedD1Trace = false;
        private bool _IsCheckedD1Ave = false;
        private bool _IsCheckedD1Maha = false;
        private bool _IsCheckedD2Trace = false;
        private bool _IsCheckedD2Ave = false;
        private bool _IsCheckedD2Maha = false;
        private bool _IsCheckedD1Ver = false;
        private bool _IsCheckedD2Ver = false;
        private bool _IsEnabledD1Ave = false;
        private bool _IsEnabledD2Ave = false;
        private bool _IsEnabledD1Ver = false;
        private bool _IsEnabledD2Ver = false;
        private bool _IsEnabledD1Trace = false;
        private bool _IsEnabledD1Maha = false;
        private bool _IsEnabledD2Trace = false;
        private bool _IsEnabledD2Maha = false;
        private int _Data1PointMaxnum = 1024;
        private int _Data2PointMaxnum = 1024;
        private string _BtnDataMonitorNm = string.Empty;//データモニタ制御ボタン
        /// <summary>
        /// One range entry per Y axis, created in CreateYRangeData. SetRangeY writes the applied
        /// major unit back into SelectVal so the combo shows the unit in use.
        /// </summary>
        private List<ItemSWRangeComboInfo> _RangeComboInfo = new List<ItemSWRangeComboInfo>();
        private ItemSWRangeComboInfo _XRangeComboInfo = new ItemSWRangeComboInfo();
        private string _BtnZoomNm = string.Empty;
        private bool _IsEnabledZoom = false;
        private bool _IsEnabledReaultSave = false;
        private bool _IsEnabledD1 = false;
        private bool _IsEnabledD2 = false;
        private string _DataPoint1Nm = "---";
        private string _DataPoint2Nm = "---";
        #endregion

        #region binding
        /// <summary>
        /// 判定グラフタイトル
        /// </summary>
        public string PageTitle
        {
            get { return _PageTitle; }
            set { SetProperty(ref _PageTitle, value); }
        }
        /// <summary>
        /// 最新異常検出誤差日時
        /// </summary>
        public string DispAnomalydetectTime
        {
            get { return _DispAnomalydetectTime; }
            set { SetProperty(ref _DispAnomalydetectTime, value); }
        }
        /// <summary>
        /// データ1状態判断用（1:正常 9:異常）
        /// </summary>
        public int StateData1
        {
            get { return _StateData1; }
            set
            {
                // Text follows the value: 1 gives the normal text, 9 the abnormal text, and any
                // other value leaves the previous text. The mapping runs even when SetProperty
                // finds the value unchanged.
                SetProperty(ref _StateData1, value);
                if (_StateData1 == 1)
                {
                    DispData1State = _resourceService.GetResourceString(_resxName, "TXT_NORMAL");
                }
                else if (_StateData1 == 9)
                {
                    DispData1State = _resourceService.GetResourceString(_resxName, "TXT_ABNORMAL");
                }
            }
        }
        /// <summary>
        /// ///状態表示
        /// </summary>
        public string DispData1State
        {
            get { return _DispData1State; }
            set { SetProperty(ref _DispData1State, value); }
        }
        /// <summary>
        /// 異常検出点数表示
        /// </summary>
        public string DispData1Point
        {
            get { return _DispData1Point; }
            set { SetProperty(ref _DispData1Point, value); }
        }
        /// <summary>
        /// データ2状態判断用（1:正常 9:異常）
        /// </summary>
        public int StateData2
        {
            get { return _StateData2; }
            set
            {
                // Same 1/9 mapping as StateData1, for channel 2.
                SetProperty(ref _StateData2, value);
                if (_StateData2 == 1)
                {
                    DispData2State = _resourceService.GetResourceString(_resxName, "TXT_NORMAL");
                }
                else if (_StateData2 == 9)
                {
                    DispData2State = _resourceService.GetResourceString(_resxName, "TXT_ABNORMAL");
                }
            }
        }
        /// <summary>
        /// 状態表示
        /// </summary>
        public string DispData2State
        {
            get { return _DispData2State; }
            set { SetProperty(ref _DispData2State, value); }
        }
        /// <summary>
        /// 異常検出点数表示
        /// </summary>
        public string DispData2Point
        {
            get { return _DispData2Point; }
            set { SetProperty(ref _DispData2Point, value); }
        }
        /// <summary>
        /// サンプリング周期(us)返信データ
        /// </summary>
        public string DispSamplingTime
        {
            get { return _DispSamplingTime; }
            set { SetProperty(ref _DispSamplingTime, value); }
        }
        /// <summary>
        /// 異常検知の測定間隔を高速／標準設定
        /// </summary>
        public string DispHighPrecision
        {
            get { return _DispHighPrecision; }
            set { SetProperty(ref _DispHighPrecision, value); }
        }
        /// <summary>
        /// トリガー条件一覧
        /// </summary>
        public string DispTriCondi
        {
            get { return _DispTriCondi; }
            set { SetProperty(ref _DispTriCondi, value); }
        }
        /// <summary>
        /// プリトリガー一覧
        /// </summary>
        public string DispPriTri
        {
            get { return _DispPriTri; }
            set { SetProperty(ref _DispPriTri, value); }
        }
        /// <summary>
        /// 開始トリガー（A）一覧
        /// </summary>
        public string DispTriA
        {
            get { return _DispTriA; }
            set { SetProperty(ref _DispTriA, value); }
        }
        /// <summary>
        /// 終了トリガー（B）一覧
        /// </summary>
        public string DispTriB
        {
            get { return _DispTriB; }
            set { SetProperty(ref _DispTriB, value); }
        }
        /// <summary>
        /// 最新データ1名称
        /// </summary>
        public string Data1Nm
        {
            get { return _Data1Nm; }
            set { SetProperty(ref _Data1Nm, value); }
        }
        /// <summary>
        /// 最新データ2名称
        /// </summary>
        public string Data2Nm
        {
            get { return _Data2Nm; }
            set { SetProperty(ref _Data2Nm, value); }
        }
        /// <summary>
        /// 異常検出の最新データ1検出点数
        /// </summary>
        public string Data1Poins
        {
            get { return _Data1Poins; }
            set { SetProperty(ref _Data1Poins, value); }
        }
        /// <summary>
        /// 　異常検出の最新データ2検出点数
        /// </summary>
        public string Data2Poins
        {
            get { return _Data2Poins; }
            set { SetProperty(ref _Data2Poins, value); }
        }
        /// <summary>
        /// 表示：異常検出の判定に用いるデータ1の設定点数
        /// </summary>
        public string DispSettingPoint
        {
            get { return _DispSettingPoint; }
            set { SetProperty(ref _DispSettingPoint, value); }
        }
        /// <summary>
        /// 異常検出の判定に用いるデータ1の設定点数
        /// </summary>
        public int Data1SettingPoint
        {
            get { return _Data1SettingPoint; }
            set { SetProperty(ref _Data1SettingPoint, value); }
        }
        /// <summary>
        /// 異常検出の判定に用いるデータ2の設定点数
        /// </summary>
        public int Data2SettingPoint
        {
            get { return _Data2SettingPoint; }
            set { SetProperty(ref _Data2SettingPoint, value); }
        }
        /// <summary>
        /// データ1色
        /// </summary>
        public Brush Data1Color
        {
            get { return _Data1Color; }
            set { SetProperty(ref _Data1Color, value); }
        }
        /// <summary>
        /// データ2色
        /// </summary>
        public Brush Data2Color
        {
            get { return _Data2Color; }
            set { SetProperty(ref _Data2Color, value); }
        }
        /// <summary>
        /// データ1表示状態（グループボックスチェックリスト）
        /// </summary>
        public bool? IsCheckedD1
        {
            get { return _IsCheckedD1; }
            set
            {
                // Tri-state group head. A non-null value is pushed into the Trace/Maha pair and
                // the Ave/Ver pair, each only if one of its two checkboxes is enabled; null, which
                // SetGroupHeadCheck sets for mixed children, changes nothing below.
                SetProperty(ref _IsCheckedD1, value);
                if (_IsCheckedD1.HasValue)
                {
                    bool isChecked = _IsCheckedD1.Value;
                    if (IsEnabledD1Trace || IsEnabledD1Maha)
                    {
                        // Each child setter calls SetGroupHeadCheck, which assigns this head
                        // again. The recursion ends because child setters return at once when the
                        // value already matches. If Ave/Ver stay false while Trace/Maha become
                        // true, the four differ and the head ends at null.
                        IsCheckedD1Trace = IsCheckedD1Maha = isChecked;
                    }
                    if (IsEnabledD1Ave || IsEnabledD1Ver)
                    {
                        IsCheckedD1Ave = IsCheckedD1Ver = isChecked;
                    }
                }
            }
        }
        /// <summary>
        /// データ1トレース表示状態
        /// </summary>
        public bool IsCheckedD1Trace
        {
            get { return _IsCheckedD1Trace; }
            set
            {
                // The early return ends the head/child recursion and skips the visibility pass
                // when nothing changed.
                if (_IsCheckedD1Trace == value) return;
                SetProperty(ref _IsCheckedD1Trace, value);
                SetGroupHeadCheck(1);
            }
        }
        /// <summary>
        /// データ1極値凹凸表示状態
        /// </summary>
        public bool IsCheckedD1Ave
        {
            get { return _IsCheckedD1Ave; }
            set
            {
                if (_IsCheckedD1Ave == value) return;
                SetProperty(ref _IsCheckedD1Ave, value);
                SetGroupHeadCheck(1);
            }
        }
        /// <summary>
        /// データ1左右偏り表示状態
        /// </summary>
        public bool IsCheckedD1Maha
        {
            get { return _IsCheckedD1Maha; }
            set
            {
                if (_IsCheckedD1Maha == value) return;
                SetProperty(ref _IsCheckedD1Maha, value);
                SetGroupHeadCheck(1);
            }
        }
        /// <summary>
        /// データ2表示状態（グループボックスチェックリスト）
        /// </summary>
        public bool? IsCheckedD2
        {
            get { return _IsCheckedD2; }
            set
            {
                SetProperty(ref _IsCheckedD2, value);
                if (_IsCheckedD2.HasValue)
                {
                    // Same propagation as IsCheckedD1, for the channel 2 checkboxes.
                    bool isChecked = _IsCheckedD2.Value;
                    if (IsEnabledD2Trace || IsEnabledD2Maha)
                    {
                        IsCheckedD2Trace = IsCheckedD2Maha = isChecked;
                    }
                    if (IsEnabledD2Ave || IsEnabledD2Ver)
                    {
                        IsCheckedD2Ave = IsCheckedD2Ver = isChecked;
                    }
                }
            }
        }
        /// <summary>
        /// 現在のチェックボックスの状態によって大あたまの値を設定する
        /// </summary>
        /// <param name="iGroupNo">1:データ1 2:データ2</param>
        private void SetGroupHeadCheck(int iGroupNo)
        {
            // The head takes the shared value only when Trace, Ave, Maha and Ver agree, otherwise
            // null. Visibility of that group's four series then follows the fields; a series
            // absent from the chart is skipped by the null-conditional call. Chart must already be
            // set through SetChart.
            if (iGroupNo == 1)
            {
                if (_IsCheckedD1Trace == _IsCheckedD1Ave && _IsCheckedD1Trace == _IsCheckedD1Maha && _IsCheckedD1Trace == _IsCheckedD1Ver)
                    IsCheckedD1 = _IsCheckedD1Trace;
                else
                    IsCheckedD1 = null;
                var wrkTrace = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_T1));
                wrkTrace?.SetValue(UIElement.VisibilityProperty, _IsCheckedD1Trace ? Visibility.Visible : Visibility.Collapsed);
                var wrkAve = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_A1));
                wrkAve?.SetValue(UIElement.VisibilityProperty, _IsCheckedD1Ave ? Visibility.Visible : Visibility.Collapsed);
                var wrkMaha = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_M1));
                wrkMaha?.SetValue(UIElement.VisibilityProperty, _IsCheckedD1Maha ? Visibility.Visible : Visibility.Collapsed);
                var wrkD1Var = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_V1));
                wrkD1Var?.SetValue(UIElement.VisibilityProperty, _IsCheckedD1Ver ? Visibility.Visible : Visibility.Collapsed);
            }
            else if (iGroupNo == 2)
            {
                if (_IsCheckedD2Trace == _IsCheckedD2Ave && _IsCheckedD2Trace == _IsCheckedD2Maha && _IsCheckedD2Trace == _IsCheckedD2Ver)
                    IsCheckedD2 = _IsCheckedD2Trace;
                else
                    IsCheckedD2 = null;
                var wrkTrace = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_T2));
                wrkTrace?.SetValue(UIElement.VisibilityProperty, _IsCheckedD2Trace ? Visibility.Visible : Visibility.Collapsed);
                var wrkAve = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_A2));
                wrkAve?.SetValue(UIElement.VisibilityProperty, _IsCheckedD2Ave ? Visibility.Visible : Visibility.Collapsed);
                var wrk2Maha = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_M2));
                wrk2Maha?.SetValue(UIElement.VisibilityProperty, _IsCheckedD2Maha ? Visibility.Visible : Visibility.Collapsed);
                var wrkD2Var = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_V2));
                wrkD2Var?.SetValue(UIElement.VisibilityProperty, _IsCheckedD2Ver ? Visibility.Visible : Visibility.Collapsed);
            }
        }
        /// <summary>
        /// データ2トレース表示状態
        /// </summary>
        public bool IsCheckedD2Trace
        {
            get { return _IsCheckedD2Trace; }
            set
            {
                if (_IsCheckedD2Trace == value) return;
                SetProperty(ref _IsCheckedD2Trace, value);
                SetGroupHeadCheck(2);
            }
        }
        /// <summary>
        /// データ2極値凹凸表示状態
        /// </summary>
        public bool IsCheckedD2Ave
        {
            get { return _IsCheckedD2Ave; }
            set
            {
                if (_IsCheckedD2Ave == value) return;
                SetProperty(ref _IsCheckedD2Ave, value);
                SetGroupHeadCheck(2);
            }
        }
        /// <summary>
        /// データ2左右偏り表示状態
        /// </summary>
        public bool IsCheckedD2Maha
        {
            get { return _IsCheckedD2Maha; }
            set
            {
                if (_IsCheckedD2Maha == value) return;
                SetProperty(ref _IsCheckedD2Maha, value);
                SetGroupHeadCheck(2);
            }
        }
        /// <summary>
        /// データ1ばらつき表示状態
        /// </summary>
        public bool IsCheckedD1Ver
        {
            get { return _IsCheckedD1Ver; }
            set
            {
                if (_IsCheckedD1Ver == value) return;
                SetProperty(ref _IsCheckedD1Ver, value);
                SetGroupHeadCheck(1);
            }
        }
        /// <summary>
        /// データ2ばらつき表示状態
        /// </summary>
        public bool IsCheckedD2Ver
        {
            get { return _IsCheckedD2Ver; }
            set
            {
                if (_IsCheckedD2Ver == value) return;
                SetProperty(ref _IsCheckedD2Ver, value);
                SetGroupHeadCheck(2);
            }
        }

        /// <summary>
        /// 入力可否（極値・凹凸;データ1）
        /// </summary>
        public bool IsEnabledD1Ave
        {
            get { return _IsEnabledD1Ave; }
            set { SetProperty(ref _IsEnabledD1Ave, value); }
        }
        /// <summary>
        /// 入力可否（極値・凹凸;データ2）
        /// </summary>
        public bool IsEnabledD2Ave
        {
            get { return _IsEnabledD2Ave; }
            set { SetProperty(ref _IsEnabledD2Ave, value); }
        }
        /// <summary>
        /// 入力可否（ばらつき・ズレ幅;データ1）
        /// </summary>
        public bool IsEnabledD1Ver
        {
            get { return _IsEnabledD1Ver; }
            set { SetProperty(ref _IsEnabledD1Ver, value); }
        }
        /// <summary>
        /// 入力可否（ばらつき・ズレ幅;データ2）
        /// </summary>
        public bool IsEnabledD2Ver
        {
            get { return _IsEnabledD2Ver; }
            set { SetProperty(ref _IsEnabledD2Ver, value); }
        }
        /// <summary>
        /// 入力可否（トレース;データ1）
        /// </summary>
        public bool IsEnabledD1Trace
        {
            get { return _IsEnabledD1Trace; }
            set { SetProperty(ref _IsEnabledD1Trace, value); }
        }
        /// <summary>
        /// 入力可否（左右偏り;データ1）
        /// </summary>
        public bool IsEnabledD1Maha
        {
            get { return _IsEnabledD1Maha; }
            set { SetProperty(ref _IsEnabledD1Maha, value); }
        }
        /// <summary>
        /// 入力可否（トレース;データ2）
        /// </summary>
        public bool IsEnabledD2Trace
        {
            get { return _IsEnabledD2Trace; }
            set { SetProperty(ref _IsEnabledD2Trace, value); }
        }
        /// <summary>
        /// 入力可否（左右偏り;データ2）
        /// </summary>
        public bool IsEnabledD2Maha
        {
            get { return _IsEnabledD2Maha; }
            set { SetProperty(ref _IsEnabledD2Maha, value); }
        }
        /// <summary>
        /// データ1閾値最大値
        /// </summary>
        public int Data1PointMaxnum
        {
            get { return _Data1PointMaxnum; }
            set { SetProperty(ref _Data1PointMaxnum, value); }
        }
        /// <summary>
        /// データ2閾値最大値
        /// </summary>
        public int Data2PointMaxnum
        {
            get { return _Data2PointMaxnum; }
            set { SetProperty(ref _Data2PointMaxnum, value); }
        }
        /// <summary>
        /// データモニタ開始ボタン名称
        /// </summary>
        public string BtnDataMonitorNm
        {
            get { return _BtnDataMonitorNm; }
            set { SetProperty(ref _BtnDataMonitorNm, value); }
        }
        /// <summary>
        /// Y軸レンジコンボ情報
        /// </summary>
        public List<ItemSWRangeComboInfo> RangeComboInfo
        {
            get { return _RangeComboInfo; }
            set { SetProperty(ref _RangeComboInfo, value); }
        }
        public ItemSWRangeComboInfo XRangeComboInfo
        {
            get { return _XRangeComboInfo; }
            set { SetProperty(ref _XRangeComboInfo, value); }
        }
        /// <summary>
        /// Zoomボタン名称
        /// </summary>
        public string BtnZoomNm
        {
            get { return _BtnZoomNm; }
            set { SetProperty(ref _BtnZoomNm, value); }
        }
        /// <summary>
        /// Zoomボタン入力可否
        /// </summary>
        public bool IsEnabledZoom
        {
            get { return _IsEnabledZoom; }
            set { SetProperty(ref _IsEnabledZoom, value); }
        }
        /// <summary>
        /// 結果ファイル保存ボタン入力可否
        /// </summary>
        public bool IsEnabledReaultSave
        {
            get { return _IsEnabledReaultSave; }
            set { SetProperty(ref _IsEnabledReaultSave, value); }
        }
        /// <summary>
        /// データ1入力可否
        /// </summary>
        public bool IsEnabledD1
        {
            get { return _IsEnabledD1; }
            set { SetProperty(ref _IsEnabledD1, value); }
        }
        /// <summary>
        /// データ2入力可否
        /// </summary>
        public bool IsEnabledD2
        {
            get { return _IsEnabledD2; }
            set { SetProperty(ref _IsEnabledD2, value); }
        }
        /// <summary>
        /// データ1アライメント時名称
        /// </summary>
        public string DataPoint1Nm
        {
            get { return _DataPoint1Nm; }
            set { SetProperty(ref _DataPoint1Nm, value); }
        }
        /// <summary>
        /// データ2アライメント時名称
        /// </summary>
        public string DataPoint2Nm
        {
            get { return _DataPoint2Nm; }
            set { SetProperty(ref _DataPoint2Nm, value); }
        }


        #endregion

        #region ICommand
        private DelegateCommand _CommandSpecimentSave;//指文ファイル保存ボタン
        private DelegateCommand _CommandResultSave;     //結果ファイル保存ボタンコマンド
        private DelegateCommand<string> _CommandConfig;//異常検出の判定に用いるデータ設定
        private DelegateCommand _CommandZoom;   //Zoomボタンコマンド
        private DelegateCommand<string> _CommandAuto;  //個別自動調整
        private DelegateCommand _CommandDataMonitor; //データモニタボタンコマンド
        /// <summary>
        /// Commands are created on first access and cached, so bindings always get the same
        /// instance per command.
        /// </summary>
        public ICommand CommandSpecimentSave
        {
            get
            {
                if (_CommandSpecimentSave == null)
                    _CommandSpecimentSave = new DelegateCommand(SaveSpeciment);
                return _CommandSpecimentSave;

            }
        }
        public ICommand CommandResultSave
        {
            get
            {
                if (_CommandResultSave == null)
                    _CommandResultSave = new DelegateCommand(SaveResult);
                return _CommandResultSave;

            }
        }
        /// <summary>
        /// CommandConfig expects "1" or "2" as parameter, selecting the channel whose setting
        /// points are written.
        /// </summary>
        public ICommand CommandConfig
        {
            get
            {
                if (_CommandConfig == null)
                    _CommandConfig = new DelegateCommand<string>(ClickConfig);
                return _CommandConfig;

            }
        }
        public ICommand CommandZoom
        {
            get
            {
                if (_CommandZoom == null)
                    _CommandZoom = new DelegateCommand(OnZoom);
                return _CommandZoom;

            }
        }
        /// <summary>
        /// CommandAuto expects the Y axis index as text, "0" to "2", used to index m_ListAxisY.
        /// </summary>
        public ICommand CommandAuto
        {
            get
            {
                if (_CommandAuto == null)
                    _CommandAuto = new DelegateCommand<string>(OnAuto);
                return _CommandAuto;

            }
        }
        public ICommand CommandDataMonitor
        {
            get
            {
                if (_CommandDataMonitor == null)
                    _CommandDataMonitor = new DelegateCommand(ClickDataMonitor);
                return _CommandDataMonitor;
            }
        }
        #endregion

        #region function
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ResultMonitorViewModel(IUnityContainer container, uint servoCompID, uint axisCompID, AnomalyDetectionModel dataModel)
        {
            // Services are resolved before anything else because SetInit, called last, already
            // uses the resource service and the model.
            _container = container;
            _resourceService = _container.Resolve<IResourceService>();
            _eventAggregator = _container.Resolve<IEventAggregator>();
            _funcCallService = _container.Resolve<IFunctionService>();
            _componentService = _container.Resolve<IComponentService>();
            _messageBoxService = _container.Resolve<IMessageBoxService>();
            _progressWindowService = _container.Resolve<IProgressWindowService>();

            m_ServoCompID = servoCompID;
            m_AxisCompID = axisCompID;
            m_DataModel = dataModel;
            //軸切替通知
            _eventAggregator.GetEvent<TranceEndLatestAnomalyDetectionEvent>().Subscribe(TranceEnd, true);
            // Both subscriptions pass keepSubscriberReferenceAlive as true, so the aggregator
            // holds strong references to this object until Dispose unsubscribes. The handlers
            // filter on axis component and page id themselves.
            _eventAggregator.GetEvent<SpecimenInfoEvent>().Subscribe(GetSpecimenInfo, true);
            // SetInit fills m_AxisMajorUnit and starts status monitoring; no chart exists yet, so
            // all chart work waits for SetChart.
            SetInit();
        }

        /// <summary>
        /// 取得View構造体確保
        /// </summary>
        /// <param name="view"></param>
        public void SetChart(ResultMonitorView view)
        {
            // Must run once before any data, checkbox, zoom or export call: GetViewCtrl captures
            // the controls and wires the range combos, then SetInitOther builds the combo data and
            // applies the initial chart layout.
            m_SwChartView = view;
            //Chartのコントロール部得
            GetViewCtrl();
            //インスタンス生成
            SetInitOther();
        }
        /// <summary>
        /// 画面オブジェクト取得
        /// </summary>
        private void GetViewCtrl()
        {
            // The three lists are built in the same order, CH1, CH2 and third axis, which the
            // combo Tags and axis Tags rely on.
            Chart = m_SwChartView.uiChartSW;
            m_X_Base = m_SwChartView.uiAxisBaseX;
            m_BaseY = m_SwChartView.uiAxisBaseY;
            m_ListAxisY = new List<Axis> { m_SwChartView.uiAxisCH1, m_SwChartView.uiAxisCH2, m_SwChartView.uiAxisCH3 };
            m_ListAnlgYScale = new List<StackPanel> { m_SwChartView.uiSPCHScale1, m_SwChartView.uiSPCHScale2, m_SwChartView.uiSPCHScale3 };
            m_ListAnlgYCombo = new List<ComboBox> { m_SwChartView.uiCmbYRange1, m_SwChartView.uiCmbYRange2, m_SwChartView.uiCmbYRange3 };

            foreach (ComboBox wrkAnalogCombo in m_ListAnlgYCombo)
            {
                // Y range combos: the Tag holds the axis index as text. A change is ignored with
                // no series on the chart or while that axis is disabled, so combos do nothing
                // until data is shown; otherwise the selected unit goes through SetRangeY.
                wrkAnalogCombo.SelectionChanged += (s, e) =>
                {
                    ComboBox wrkComboBox = s as ComboBox;
                    if (null == wrkComboBox) return;
                    if (null == wrkComboBox.Tag) return;
                    if ((null == Chart) || (null == Chart.Data)) return;
                    if (Chart.Data.Children.Count == 0) return;
                    int iNo = int.Parse(wrkComboBox.Tag.ToString());
                    if (null == RangeComboInfo) return;
                    if (false == m_ListAxisY[iNo].IsEnabled) return;
                    SetRangeY(m_ListAxisY[iNo], iNo, RangeComboInfo[iNo].SelectVal);
                };
            }
            // X range combo: ignored while the chart is empty, and when the selected value already
            // equals the current X major unit. The FULL entry has value 0, which SetRangeX treats
            // as a request for the full view.
            m_SwChartView.uiCmbXRange.SelectionChanged += (s, e) =>
            {
                ComboBox wrkComboBox = s as ComboBox;
                if (null == wrkComboBox) return;
                if ((null == Chart) || (null == Chart.Data)) return;
                if (Chart.Data.Children.Count == 0) return;
                if ((null == XRangeComboInfo) || (m_X_Base.MajorUnit == XRangeComboInfo.SelectVal)) return;
                SetRangeX(XRangeComboInfo.SelectVal);
            };
        }
        /// <summary>
        /// 初期化処理タイマー
        /// </summary>
        public void SetInitOther()
        {
            // The combo sources are created before InitViewChar because InitViewChar can call
            // OnZoom, which reads both XRangeComboInfo and RangeComboInfo.
            BtnZoomNm = _resourceService.GetResourceString(_resxName, "BTN_ZOOM_IN");
            //レンジコンボ生成
            CreateYRangeData();
            //レンジコンボ生成
            CreateXRangeData();
            InitViewChar();

            // The action events keep the cursor shape and the channel-axis scales in step with
            // chart mouse actions; the zoom action is driven by the left mouse button.
            Chart.ActionEnter += m_Chart_ActionEnter;
            Chart.ActionLeave += m_Chart_ActionLeave;

            m_Action_Zoom.MouseButton = System.Windows.Input.MouseButton.Left;
        }
        /// <summary>
        /// チャート初期化
        /// </summary>
        private void InitViewChar()
        {
            // Resets the layout and sets m_InitState so the next data load auto-ranges the Y axes.
            // Zoom stays disabled until a series is drawn.
            IsEnabledZoom = false;
            m_InitState = true;
            if (null == Chart) return;
            Chart.BeginUpdate();

            //******************
            //X軸
            //******************
            m_X_Base.Min = 0;
            // X starts at 0..125 with major unit 125 / 5 = 25 and minor 12.5; SetChartData later
            // replaces the maximum with the trace duration.
            m_X_Base.Max = 125;
            m_X_Base.AutoMin = false;
            m_X_Base.AutoMax = false;
            m_X_Base.AnnoFormat = "F3";
            m_X_Base.MajorUnit = m_X_Base.Max / 5.0;
            m_X_Base.MinorUnit = m_X_Base.MajorUnit / 2.0;
            m_X_Base.MajorGridStrokeThickness = 0.5;
            m_X_Base.MajorGridStrokeDashes = new DoubleCollection { 3, 2 };
            m_X_Base.MinorGridStrokeThickness = 0.5;
            m_X_Base.MinorGridStroke = m_X_Base.MajorGridStroke;
            m_X_Base.MinorGridStrokeDashes = new DoubleCollection { 3, 2 };
            m_X_Base.MinorUnit = m_X_Base.MajorUnit / 2.0;
            m_X_Base.MinorTickHeight = 6;
            m_X_Base.MinorTickOverlap = 0.5;

            // Two-way binding of the visible X axis Value to the base X axis keeps scrolling of
            // both in step.
            Binding wrkBind_X = new Binding();
            wrkBind_X.Mode = BindingMode.TwoWay;
            wrkBind_X.Source = m_X_Base;
            wrkBind_X.Path = new PropertyPath(Axis.ValueProperty);
            m_SwChartView.uiAxisDataX.SetBinding(Axis.ValueProperty, wrkBind_X);

            //******************
            //Y基軸
            //******************
            m_BaseY.AutoMin = false;
            m_BaseY.AutoMax = false;
            // Base Y axis range −5..5 with unit 1; zoom scales this axis and the channel axes copy
            // its Scale in m_Chart_ActionLeave.
            m_BaseY.Min = Y_MIN_BASE;
            m_BaseY.Max = Y_MAX_BASE;
            m_BaseY.MajorUnit = 1;
            m_BaseY.AnnoFormat = "F0";
            m_BaseY.UseExactLimits = false;
            m_BaseY.MajorGridStrokeThickness = 0.5;
            m_BaseY.MajorGridStrokeDashes = new DoubleCollection { 3, 2 };

            //******************
            //Y軸
            //******************
            for (int iChNo = 0; iChNo < m_ListAxisY.Count(); iChNo++)
            {
                // Indexes 0 and 1 become the CH1 and CH2 axes: named to match series AxisY
                // strings, tagged with their index for CalcMinMaxUnit and the combos, colored like
                // their series, set to −5..5 and disabled until data arrives.
                Axis wrkCh_Axis = m_ListAxisY[iChNo];
                if (iChNo < 2)
                {
                    switch (iChNo)
                    {
                        case 0:
                            wrkCh_Axis.Foreground = Data1Color;
                            m_Y_Data1 = wrkCh_Axis;
                            break;
                        case 1:
                            wrkCh_Axis.Foreground = Data2Color;
                            m_Y_Data2 = wrkCh_Axis;
                            break;
                    }
                    wrkCh_Axis.Name = string.Format(FORMAT_AXIS_DATA, iChNo + 1);
                    wrkCh_Axis.Tag = iChNo;
                    wrkCh_Axis.IsDependent = false;
                    wrkCh_Axis.AutoMax = false;
                    wrkCh_Axis.AutoMin = false;
                    wrkCh_Axis.Min = Y_MIN_BASE;
                    wrkCh_Axis.Max = Y_MAX_BASE;
                    wrkCh_Axis.UseExactLimits = false;
                    wrkCh_Axis.AnnoFormat = "F0";
                    wrkCh_Axis.MajorGridStroke = Brushes.Transparent;
                    wrkCh_Axis.MinorGridStroke = Brushes.Transparent;
                    wrkCh_Axis.MinScale = MIN_AXIS_SCALE;
                    wrkCh_Axis.IsEnabled = false;
                    TextBlock wrkTitleTextBlock = new TextBlock();
                    wrkTitleTextBlock.HorizontalAlignment = HorizontalAlignment.Center;
                    wrkTitleTextBlock.VerticalAlignment = VerticalAlignment.Top;
                    wrkTitleTextBlock.Foreground = wrkCh_Axis.Foreground;
                    wrkCh_Axis.Title = wrkTitleTextBlock;
                }
                else if (iChNo == 2)
                {
                    // Index 2 is the third axis on the far side, fixed at 0..170 in steps of 20;
                    // SetRangeY puts these limits back for index 2 after every range change.
                    m_Y_Mahalanobis = wrkCh_Axis;
                    wrkCh_Axis.Name = AXIS_MAHALANOBIS;
                    wrkCh_Axis.Tag = iChNo;
                    wrkCh_Axis.IsDependent = false;
                    wrkCh_Axis.Position = AxisPosition.Far;
                    wrkCh_Axis.Foreground = Brushes.White;
                    wrkCh_Axis.AutoMax = false;
                    wrkCh_Axis.AutoMin = false;
                    wrkCh_Axis.UseExactLimits = false;
                    wrkCh_Axis.Min = 0;
                    wrkCh_Axis.Max = 170;
                    wrkCh_Axis.MajorUnit = 20;
                    wrkCh_Axis.AnnoFormat = "F0";
                    wrkCh_Axis.MajorGridStroke = Brushes.Transparent;
                    wrkCh_Axis.MinorGridStroke = Brushes.Transparent;
                    wrkCh_Axis.MinScale = MIN_AXIS_SCALE;
                    wrkCh_Axis.IsEnabled = false;
                    TextBlock wrkTitleMahalanobisTextBlock = new TextBlock();
                    wrkTitleMahalanobisTextBlock.HorizontalAlignment = HorizontalAlignment.Center;
                    wrkTitleMahalanobisTextBlock.VerticalAlignment = VerticalAlignment.Top;
                    wrkTitleMahalanobisTextBlock.Foreground = wrkCh_Axis.Foreground;
                    wrkTitleMahalanobisTextBlock.Text = "CH3:" + _resourceService.GetResourceString(_resxName, "MONPAGE_CHAR_MAHALANOBIS_DISTANCE") + "/" + _resourceService.GetResourceString(_resxName, "MONPAGE_CHAR_JUDGMENT_LEV");
                    wrkCh_Axis.Title = wrkTitleMahalanobisTextBlock;
                }

                // Every channel axis Value is bound two-way to the base Y Value, so panning moves
                // all channel axes together.
                Binding wrkBind_Y = new Binding();
                wrkBind_Y.Mode = BindingMode.TwoWay;
                wrkBind_Y.Source = m_BaseY;
                wrkBind_Y.Path = new PropertyPath(Axis.ValueProperty);
                wrkCh_Axis.SetBinding(Axis.ValueProperty, wrkBind_Y);

                // スケール用スタックパネル
                Binding wrkBind_AnalogVisibilitiy = new Binding();
                // Each scale panel's IsEnabled follows its axis, so the range combo inside it is
                // usable only while the channel has data.
                wrkBind_AnalogVisibilitiy.Mode = BindingMode.TwoWay;
                wrkBind_AnalogVisibilitiy.Source = wrkCh_Axis;
                wrkBind_AnalogVisibilitiy.Path = new PropertyPath(UIElement.IsEnabledProperty);
                this.m_ListAnlgYScale[iChNo].SetBinding(UIElement.IsEnabledProperty, wrkBind_AnalogVisibilitiy);
            }
            Chart.EndUpdate();
            // Re-running the layout while zoomed calls OnZoom, which leaves zoom and restores
            // units and ranges.
            if (m_ZoomState) OnZoom();
        }
        /// <summary>
        /// 軸スケールを変更
        /// </summary>
        /// <param name="axis">変更する軸</param>
        private void SetRangeY(Axis axisY, int iYNo, double dRange = 0)
        {
            // Data limits come from every series bound to this axis. A non-zero dRange, a combo
            // unit, goes to the 4-argument CalcMinMaxUnit; 0 calls the 3-argument overload, which
            // picks its own unit. The combo selection is then aligned with the unit applied.
            double dbMax;
            double dbMin;

            GetAxisYMinMaxData(axisY, out dbMax, out dbMin);
            if (dRange != 0)
            {
                //全体表示で取りうるユニットの端数処理は不可（規定値出力）
                //値指定範囲考慮はビルドクラス内部で対応を検討するべき
                CalcMinMaxUnit(axisY, dbMin, dbMax, dRange);
                if (RangeComboInfo[iYNo].SelectVal != axisY.MajorUnit)
                {
                    RangeComboInfo[iYNo].SelectVal = axisY.MajorUnit;
                }
            }
            else
            {
                // With three arguments C# picks the overload without the optional parameter, so
                // this auto-range path runs CalcMinMaxUnit(Axis, double, double), which writes
                // Position rather than BasePosition and sets no backups.
                CalcMinMaxUnit(axisY, dbMin, dbMax);
                if (RangeComboInfo[iYNo].SelectVal != axisY.MajorUnit)
                {
                    RangeComboInfo[iYNo].SelectVal = axisY.MajorUnit;
                }
            }
            // The third axis always ends at 0..170 step 20 whatever the computation gave; only the
            // stored ItemMajorUnit values keep the computed ones.
            if (iYNo == 2)
            {
                axisY.Min = 0;
                axisY.Max = 170;
                axisY.MajorUnit = 20;
            }
        }
        /// <summary>
        /// X軸スケールを変更
        /// </summary>
        /// <param name="axis">変更する軸</param>
        private void SetRangeX(double dRange = 0)
        {
            // m_BackupXUnit is the full-view X major unit, X max / 5. With max 125 it is 25;
            // picking 11.25 gives Scale 11.25 / 25 = 0.45, major unit 22.5 and minor 11.25. A
            // dRange of 0 (FULL) sets Scale 1, MinScale 1 and the backup unit with fixed limits.
            double dScale = 1;
            if (dRange != 0)
            {
                dScale = dRange / m_BackupXUnit;
                //チャンネルデータからユニットを算出する方式はありえない
                //主な理由はサンプリング周期を高精度、高速で取り扱うメリットがあるため
            }
            Chart.BeginUpdate();

            if (dRange == 0)
            {
                m_X_Base.MinScale = 1;
                m_X_Base.AutoMin = false;
                m_X_Base.AutoMax = false;
                m_X_Base.MajorUnit = m_BackupXUnit;
                m_X_Base.MinorUnit = m_X_Base.MajorUnit / 2d;
            }
            else
            {
                m_X_Base.MinScale = MIN_AXIS_SCALE;
                m_X_Base.AutoMin = true;
                m_X_Base.AutoMax = true;
                m_X_Base.MajorUnit = dRange * 2;
                m_X_Base.MinorUnit = m_X_Base.MajorUnit / 2d;
            }
            m_X_Base.Scale = dScale;

            Chart.EndUpdate();

        }
        /// <summary>
        /// その瞬間のy軸の表示範囲を
        /// </summary>
        /// <param name="io_dbMin">Y最小</param>
        /// <param name="io_dbMax">Y最大</param>
        /// <param name="in_range">値指定範囲</param>
        private void CalcMinMaxUnit(Axis axis, double io_dbMin, double io_dbMax, double in_range = 0)
        {
            // The axis Tag (0..2) selects the m_AxisMajorUnit entry; an axis without a Tag is left
            // unchanged.
            if (null == axis.Tag) return;

            double dbMax = io_dbMax;
            double dbMin = io_dbMin;
            double dMaxMajorUnit = 1.0;

            double dMaxVal;
            double dMinVal;
            int iPosition;
            if (in_range == 0)
            {
                //取りうる範囲
                dMaxMajorUnit = (dbMax - dbMin) / 9;
                if (dMaxMajorUnit <= 0)
                {
                    dMaxMajorUnit = 1.0;
                }

                bool wrkRangeOverLoad = false;
                foreach (double wrkUnit in m_YUnit)
                {
                    if (dMaxMajorUnit <= wrkUnit)
                    {
                        dMaxMajorUnit = wrkUnit;
                        wrkRangeOverLoad = true;
                        break;
                    }
                }
                if (false == wrkRangeOverLoad) dMaxMajorUnit = m_YUnit[m_YUnit.Length - 1];
            }
            else
            {
                // A combo unit is used as given, without comparing it to the data span.
                dMaxMajorUnit = in_range;
            }

            //取りうる範囲
            dMaxVal = dbMax - (dbMax - dbMin) / 2 + dMaxMajorUnit * 5;
            dMinVal = dbMax - (dbMax - dbMin) / 2 - dMaxMajorUnit * 5;

            if (dMaxMajorUnit < 10)
            {
                dbMax = Math.Ceiling(dMaxVal);
                dbMin = Math.Ceiling(dMinVal);
            }
            else
            {
                // From unit 10 up both bounds are truncated to a multiple of the unit: unit 20 and
                // dMaxVal 57 give (int)(57 / 20) = 2, so 40.
                dbMax = Math.Ceiling((int)(dMaxVal / dMaxMajorUnit) * dMaxMajorUnit);
                dbMin = Math.Ceiling((int)(dMinVal / dMaxMajorUnit) * dMaxMajorUnit);
            }

            axis.MajorUnit = dMaxMajorUnit;
            axis.MinorUnit = axis.MajorUnit / 2;
            //YAxis の y軸の最小目盛上部Position

            int MajorUnitTagNo = (int)axis.Tag;
            // Unit and its backup are stored for this axis index; the MUnit binding from InitChart
            // moves the axis unit with it.
            m_AxisMajorUnit[MajorUnitTagNo].MUnit = dMaxMajorUnit;
            m_AxisMajorUnit[MajorUnitTagNo].Backup_MUnit = dMaxMajorUnit;
            //振幅考慮
            //取りうる範囲
            dMaxVal = 0;
            // Zero position: the mean of the two bounds, pushed away from 0 by half a unit, then
            // truncated toward 0 to a multiple of the unit. For −23 and 27: mean 2, plus 2.5 gives
            // 4.5, (int)(4.5 / 5) = 0, so the axis spans 0 ± 25.
            dMaxVal = (dbMax + dbMin) / 2;
            if (dMaxVal > 0)
            {
                //超大：考慮の為１目盛最大底上げ
                dMaxVal = dMaxVal + (dMaxMajorUnit / 2);
            }
            if (dMaxVal < 0)
            {
                //超大：考慮の為１目盛最小底上げ
                dMaxVal = dMaxVal - (dMaxMajorUnit / 2);
            }
            iPosition = (int)((int)(dMaxVal / dMaxMajorUnit) * dMaxMajorUnit);  //0の位置

            m_AxisMajorUnit[MajorUnitTagNo].BasePosition = iPosition;   //0の位置
            // Limits are set five units either side of the position, giving ten major divisions;
            // the backup limits keep the same pair.
            axis.Min = double.NaN;
            axis.Max = double.NaN;
            axis.Min = m_AxisMajorUnit[MajorUnitTagNo].BasePosition - axis.MajorUnit * 5;
            axis.Max = m_AxisMajorUnit[MajorUnitTagNo].BasePosition + axis.MajorUnit * 5;
            m_AxisMajorUnit[MajorUnitTagNo].Backup_Min = iPosition - axis.MajorUnit * 5;
            m_AxisMajorUnit[MajorUnitTagNo].Backup_Max = iPosition + axis.MajorUnit * 5;
        }
        /// <summary>
        /// 片軸の表示範囲を最大表示するよう指定
        /// </summary>
        /// <param name="obj">0,1</param>
        private void OnAuto(string obj)
        {
            // An empty parameter does nothing; otherwise the axis is re-ranged from its data with
            // dRange 0.
            if (string.IsNullOrEmpty(obj)) return;
            int iNo = int.Parse(obj);
            SetRangeY(m_ListAxisY[iNo], iNo, 0);
        }
        /// <summary>
        /// ズーム操作実行
        /// </summary>
        private void OnZoom()
        {
            // Zoom-in: MinScale on both base axes drops to 1e-3 so the zoom action can scale far
            // down, the action is added, the Y range grid is disabled so combos cannot change
            // ranges while zoomed, and both major units are saved for zoom-out.
            if (!m_ZoomState)
            {
                try
                {
                    Chart.BeginUpdate();
                    Chart.Cursor = System.Windows.Input.Cursors.Hand;

                    //軸ごとに最小得率を解除
                    m_X_Base.MinScale = MIN_AXIS_SCALE;
                    m_BaseY.MinScale = MIN_AXIS_SCALE;

                    Chart.Actions.Add(m_Action_Zoom);

                    //Y軸調整レンジ操作不可
                    m_SwChartView.uiGridYRange.IsEnabled = false;
                    m_BackupZoomXUnit = m_X_Base.MajorUnit;
                    m_BackupZoomYUnit = m_BaseY.MajorUnit;
                    m_ZoomState = true;
                    BtnZoomNm = _resourceService.GetResourceString(_resxName, "BTN_ZOOM_OUT");
                }
                finally
                {
                    Chart.EndUpdate();
                }
            }
            else
            {
                try
                {
                    // Zoom-out: the action is removed, scales reset to 1, units restored, the X
                    // range reapplied from the X combo selection (0 gives the full view), and each
                    // channel axis reset to Scale 1, realigned to the base Y Value and re-ranged
                    // from its combo unit.
                    Chart.BeginUpdate();
                    Chart.Cursor = System.Windows.Input.Cursors.Arrow;
                    Chart.Actions.Remove(m_Action_Zoom);

                    //Base
                    m_X_Base.Scale = 1;
                    m_X_Base.MinScale = 1;
                    m_X_Base.MajorUnit = m_BackupZoomXUnit;
                    m_X_Base.MinorUnit = m_X_Base.MajorUnit / 2;
                    m_BaseY.Scale = 1;
                    m_BaseY.MinScale = 1;
                    m_BaseY.Min = Y_MIN_BASE;
                    m_BaseY.Max = Y_MAX_BASE;
                    m_BaseY.MajorUnit = m_BackupZoomYUnit;
                    SetRangeX(XRangeComboInfo.SelectVal);

                    //ChartCH
                    for (int iChNo = 0; iChNo < m_ListAxisY.Count(); iChNo++)
                    {
                        Axis wrkCh_Axis = m_ListAxisY[iChNo];
                        wrkCh_Axis.Scale = 1;
                        wrkCh_Axis.AnnoFormat = "F0";
                        wrkCh_Axis.Value = m_BaseY.Value;
                        SetRangeY(wrkCh_Axis, iChNo, RangeComboInfo[iChNo].SelectVal);
                        continue;
                    }
                    m_SwChartView.uiGridYRange.IsEnabled = true;
                }
                finally
                {
                    Chart.EndUpdate();
                }

                // Runs after EndUpdate, when the base Y scale is already back at 1, so the Y
                // scroll bar is hidden.
                UpdateScroll();
                m_ZoomState = false;
                BtnZoomNm = _resourceService.GetResourceString(_resxName, "BTN_ZOOM_IN");
            }
        }
        /// <summary>
        /// チャート上でアクションが終了すると発生
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_Chart_ActionLeave(object sender, EventArgs e)
        {
            //チャートカーソル手
            Chart.Cursor = System.Windows.Input.Cursors.Hand;

            // After a mouse action only the base Y axis has a new Scale; it is copied to all three
            // channel axes so their ranges follow it, then the Y scroll bar is shown or hidden.
            Chart.BeginUpdate();

            double dScale = m_BaseY.Scale;
            for (int iChNo = 0; iChNo < m_ListAxisY.Count(); iChNo++)
            {
                Axis wrkCh_Axis = m_ListAxisY[iChNo];
                wrkCh_Axis.Scale = dScale;
                wrkCh_Axis.AnnoFormat = "F0";
            }

            Chart.EndUpdate();


            UpdateScroll();
        }

        /// <summary>
        /// チャート上でアクションが開始すると発生
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_Chart_ActionEnter(object sender, EventArgs e)
        {
            // The cursor follows the action type: vertical resize for ScaleAction, four-way move
            // for TranslateAction, hand for any other.
            if (sender is ScaleAction)
            {
                // Mouse pointer to up-down arrow.
                Chart.Cursor = System.Windows.Input.Cursors.SizeNS;
            }
            else if (sender is TranslateAction)
            {
                // 矢印付き十字(左右上下移動)
                Chart.Cursor = System.Windows.Input.Cursors.SizeAll;
            }
            else
            {
                // Mouse pointer to hand shape.
                Chart.Cursor = System.Windows.Input.Cursors.Hand;
            }
        }

        /// <summary>
        /// スクロールバー調整
        /// </summary>
        private void UpdateScroll()
        {
            // The Y scroll bar is needed only while zoomed in on Y, Scale below 1; at 1 or above
            // it is hidden.
            double dScale = m_BaseY.Scale;

            AxisScrollBar wrkScroll = m_SwChartView.uiScrollBar_AxisY;
            if (dScale >= 1)
            {
                wrkScroll.Visibility = System.Windows.Visibility.Hidden;
            }
            else
            {
                wrkScroll.Visibility = System.Windows.Visibility.Visible;
            }
        }
        /// <summary>
        /// 表示中のデータ削除
        /// </summary>
        /// <param name="sDataNm">データ名称</param>
        private void RemoveChartData(String sDataNm)
        {
            // Removes the first series with this name; a name not on the chart, or an empty chart,
            // leaves everything unchanged.
            if ((null == Chart) || (null == Chart.Data)) return;
            if (Chart.Data.Children.Count == 0) return;
            DataSeries wrkDataSeries = Chart.Data.Children.FirstOrDefault(x => x.Name.Equals(sDataNm));
            if (null != wrkDataSeries) Chart.Data.Children.Remove(wrkDataSeries);
        }
        /// <summary>
        /// Y軸レンジコンボボックス用データ作成
        /// </summary>
        private void CreateYRangeData()
        {
            // Three independent combo sources (CH1, CH2, third axis), each listing every m_YUnit
            // step from 1 to 5000000 with 1 selected; the list is assigned as a whole so the
            // binding sees a single change.
            List<ItemSWRangeComboInfo> wrkRangeComboInfos = new List<ItemSWRangeComboInfo> { new ItemSWRangeComboInfo(), new ItemSWRangeComboInfo(), new ItemSWRangeComboInfo() };

            foreach (ItemSWRangeComboInfo wrkInfo in wrkRangeComboInfos)
            {
                foreach (var wrkData in m_YUnit)
                {
                    wrkInfo.ListSource.Add(new ItemSWCombo { Disp = wrkData.ToString(), Val = wrkData });
                }
                wrkInfo.SelectVal = m_YUnit[0];
            }
            RangeComboInfo = wrkRangeComboInfos;
        }
        /// <summary>
        /// X軸時間コンボボックス用データ作成
        /// </summary>
        private void CreateXRangeData(bool bInit = true, double dRange = 0)
        {
            // The FULL entry, value 0, is always first. After data (bInit false) one entry per
            // m_XUnit factor follows, X max times the factor: for max 128 these are 11.520, 10.240
            // … 1.280, 0.128.
            ItemSWRangeComboInfo wrkinfo = new ItemSWRangeComboInfo();
            wrkinfo.ListSource.Add(new ItemSWCombo { Disp = "FULL", Val = 0 });


            if ((false == bInit) && (null != m_X_Base))
            {
                // double.Equals treats NaN as equal to NaN, so an unset maximum leaves only FULL.
                if (false == m_X_Base.Max.Equals(double.NaN))
                {
                    foreach (var wrkData in m_XUnit)
                    {
                        wrkinfo.ListSource.Add(new ItemSWCombo { Disp = (m_X_Base.Max * wrkData).ToString("0.000"), Val = (m_X_Base.Max * wrkData) });
                    }
                }
            }
            // A dRange is kept only if it is one of the entries; every caller here passes none, so
            // each rebuild selects FULL.
            double dInitSelect = 0;
            if (dRange != 0)
            {
                if (null != wrkinfo.ListSource.FirstOrDefault(x => x.Val == dRange))//0以外
                {
                    dInitSelect = dRange;
                }
            }
            wrkinfo.SelectVal = dInitSelect;
            XRangeComboInfo = wrkinfo;
        }
        /// <summary>
        /// 初期表示
        /// </summary>
        private void SetInit()
        {
            // The three ItemMajorUnit entries must exist before CalcMinMaxUnit or InitChart runs,
            // since both index 0..2. DispSettingPoint shows m_RegistSettingPoint through a
            // resource format. Monitoring starts here, which is why the button shows the stop
            // caption.
            for (int i = 0; i < 3; i++)
            {
                m_AxisMajorUnit.Add(new ItemMajorUnit());
            }
            DispSettingPoint = String.Format(_resourceService.GetResourceString(_resxName, "TXT_SETTING_POINTS_DISP"), m_RegistSettingPoint);
            BtnDataMonitorNm = _resourceService.GetResourceString(_resxName, "BTN_MONITOR_STOP");
            m_IsDataMonotor = true;
            m_DataModel.StartStatus(0);//1:通常 2:逸脱検知工程繰返し
        }
        /// <summary>
        /// Builds the axes in code on Chart.View: hidden base X and Y axes, a visible X axis, the
        /// CH2 and CH1 data axes and a far-side third axis starting at 0..10. It replaces the
        /// m_X_Base and Y axis fields that GetViewCtrl otherwise takes from the view.
        /// </summary>
        private void InitChart()
        {
            // X Axis
            Axis wrkX_Axis = Chart.View.AxisX;
            wrkX_Axis.AutoMin = false;
            wrkX_Axis.AutoMax = false;
            wrkX_Axis.Min = 0;
            wrkX_Axis.Max = 125;
            wrkX_Axis.MajorUnit = 25;

            wrkX_Axis.MajorTickThickness = 0;
            wrkX_Axis.MinorTickThickness = 0;

            wrkX_Axis.Visible = false;
            m_X_Base = wrkX_Axis;

            // X Axis
            Axis wrkX_Axis_Data = new Axis();
            wrkX_Axis_Data.AxisType = AxisType.X;
            wrkX_Axis_Data.Foreground = Brushes.White;
            wrkX_Axis_Data.AutoMin = false;
            wrkX_Axis_Data.AutoMax = false;
            wrkX_Axis_Data.Min = 0;
            wrkX_Axis_Data.Max = 125;
            wrkX_Axis_Data.MajorUnit = 25;
            wrkX_Axis_Data.AnnoPosition = AnnoPosition.Auto;
            wrkX_Axis_Data.AnnoVisibility = AnnoVisibility.ShowAll;
            wrkX_Axis_Data.MajorGridStrokeThickness = 0.5;
            wrkX_Axis_Data.MajorGridStrokeDashes = new DoubleCollection { 3, 2 };
            wrkX_Axis_Data.MinorGridStrokeThickness = 0.5;
            wrkX_Axis_Data.MinorGridStrokeDashes = new DoubleCollection { 3, 2 };
            //軸タイトル
            wrkX_Axis_Data.Title = _resourceService.GetResourceString(_resxName, "CHART_X_TITLE") + _resourceService.GetResourceString(_resxName, "CHART_X_TITLE_UNIT");
            wrkX_Axis_Data.AnnoFormat = "F3";

            Chart.View.Axes.Add(wrkX_Axis_Data);
            m_X_Data = wrkX_Axis_Data;

            //Y > Base
            Axis wrkY_Axis = Chart.View.AxisY;
            wrkY_Axis.AutoMin = false;
            wrkY_Axis.AutoMax = false;
            wrkY_Axis.Min = Y_MIN_BASE;
            wrkY_Axis.Max = Y_MAX_BASE;
            wrkY_Axis.MajorUnit = 1;
            wrkY_Axis.AnnoPosition = AnnoPosition.Near | AnnoPosition.Far;

            wrkY_Axis.MajorGridStrokeThickness = 0;
            wrkY_Axis.MinorGridStrokeThickness = 0;

            wrkY_Axis.MajorTickThickness = 0;
            wrkY_Axis.MinorTickThickness = 0;

            wrkY_Axis.Visible = false;
            // The loop runs i = 1 then 0, so the CH2 axis is added to the chart before the CH1
            // axis.
            for (int i = 1; i > -1; i--)
            {
                Axis wrkY_Axis_Data = new Axis();
                if (i == 0)
                {
                    wrkY_Axis_Data.Foreground = Data1Color;
                    m_Y_Data1 = wrkY_Axis_Data;
                }
                else if (i == 1)
                {
                    wrkY_Axis_Data.Foreground = Data2Color;
                    m_Y_Data2 = wrkY_Axis_Data;
                }
                wrkY_Axis_Data.Name = string.Format(FORMAT_AXIS_DATA, i + 1);
                wrkY_Axis_Data.AxisType = AxisType.Y;
                wrkY_Axis_Data.AutoMax = false;
                wrkY_Axis_Data.AutoMin = false;
                wrkY_Axis_Data.UseExactLimits = false;
                
                // wrkUnit is declared inside the loop, so each converter captures its own
                // ItemMajorUnit; later changes to its Position or MUnit change the labels without
                // rebuilding the axis.
                ItemMajorUnit wrkUnit = m_AxisMajorUnit[i];
                wrkY_Axis_Data.DependentAxisConverter = new AxisConverter(y => AnomalyDetectionCommon.ConvertAxisYValue(y, wrkUnit.Position, wrkUnit.MUnit));    // Yの表記調整用

                Binding wrkBind_MUint_Data = new Binding();
                wrkBind_MUint_Data.Mode = BindingMode.TwoWay;
                wrkBind_MUint_Data.Source = m_AxisMajorUnit[i];
                wrkBind_MUint_Data.Path = new PropertyPath("MUnit");
                // MajorUnit is bound two-way to MUnit, so CalcMinMaxUnit changing MUnit also moves
                // the axis unit; Min and Max start at Position ± 5 units.
                wrkY_Axis_Data.SetBinding(Axis.MajorUnitProperty, wrkBind_MUint_Data);
                wrkY_Axis_Data.Min = wrkUnit.Position - wrkY_Axis_Data.MajorUnit * 5;
                wrkY_Axis_Data.Max = wrkUnit.Position + wrkY_Axis_Data.MajorUnit * 5;
                //Y軸単位表示
                TextBlock wrkTitleTextBlock = new TextBlock();
                wrkTitleTextBlock.HorizontalAlignment = HorizontalAlignment.Center;
                wrkTitleTextBlock.VerticalAlignment = VerticalAlignment.Top;
                wrkTitleTextBlock.Foreground = wrkY_Axis_Data.Foreground;
                wrkY_Axis_Data.Title = wrkTitleTextBlock;

                wrkY_Axis_Data.AnnoPosition = AnnoPosition.Auto;
                wrkY_Axis_Data.AnnoVisibility = AnnoVisibility.ShowAll;
                wrkY_Axis_Data.MajorGridStrokeThickness = 0.5;
                wrkY_Axis_Data.MajorGridStrokeDashes = new DoubleCollection { 3, 2 };
                wrkY_Axis_Data.MinorGridStrokeThickness = 0.5;
                wrkY_Axis_Data.MinorGridStrokeDashes = new DoubleCollection { 3, 2 };
                Chart.View.Axes.Add(wrkY_Axis_Data);
            }

            Axis wrkMahalanobisY_Axis_Data = new Axis();
            m_Y_Mahalanobis = wrkMahalanobisY_Axis_Data;
            wrkMahalanobisY_Axis_Data.Position = AxisPosition.Far;
            wrkMahalanobisY_Axis_Data.Name = AXIS_MAHALANOBIS;
            wrkMahalanobisY_Axis_Data.AxisType = AxisType.Y;
            wrkMahalanobisY_Axis_Data.Foreground = Brushes.White;
            wrkMahalanobisY_Axis_Data.AutoMax = false;
            wrkMahalanobisY_Axis_Data.AutoMin = false;
            wrkMahalanobisY_Axis_Data.UseExactLimits = false;

            ItemMajorUnit wrkMahalanobisUnit = m_AxisMajorUnit[2];
            // Yの表記調整用
            wrkMahalanobisY_Axis_Data.DependentAxisConverter = new AxisConverter(y => AnomalyDetectionCommon.ConvertAxisYValue(y, wrkMahalanobisUnit.Position, wrkMahalanobisUnit.MUnit));    
            Binding wrkBind_MUint_Data3 = new Binding();
            wrkBind_MUint_Data3.Mode = BindingMode.TwoWay;
            wrkBind_MUint_Data3.Source = m_AxisMajorUnit[2];
            wrkBind_MUint_Data3.Path = new PropertyPath("MUnit");
            wrkMahalanobisY_Axis_Data.SetBinding(Axis.MajorUnitProperty, wrkBind_MUint_Data3);
            wrkMahalanobisY_Axis_Data.Min = 0;
            wrkMahalanobisY_Axis_Data.Max = 10;
            //Y軸単位表示
            TextBlock wrkTitleTextBlock3 = new TextBlock();
            wrkTitleTextBlock3.HorizontalAlignment = HorizontalAlignment.Center;
            wrkTitleTextBlock3.VerticalAlignment = VerticalAlignment.Top;
            wrkTitleTextBlock3.Foreground = wrkMahalanobisY_Axis_Data.Foreground;
            wrkTitleTextBlock3.Text = "CH3:" + _resourceService.GetResourceString(_resxName, "MONPAGE_CHAR_MAHALANOBIS_DISTANCE") + "/" + _resourceService.GetResourceString(_resxName, "MONPAGE_CHAR_JUDGMENT_LEV");
            wrkMahalanobisY_Axis_Data.Title = wrkTitleTextBlock3;

            wrkMahalanobisY_Axis_Data.AnnoPosition = AnnoPosition.Auto;
            wrkMahalanobisY_Axis_Data.AnnoVisibility = AnnoVisibility.ShowAll;
            wrkMahalanobisY_Axis_Data.MajorGridStrokeThickness = 0.5;
            wrkMahalanobisY_Axis_Data.MajorGridStrokeDashes = new DoubleCollection { 3, 2 };
            wrkMahalanobisY_Axis_Data.MinorGridStrokeThickness = 0.5;
            wrkMahalanobisY_Axis_Data.MinorGridStrokeDashes = new DoubleCollection { 3, 2 };

            wrkMahalanobisY_Axis_Data.MajorTickThickness = 0;
            wrkMahalanobisY_Axis_Data.MinorTickThickness = 0;
            Chart.View.Axes.Add(wrkMahalanobisY_Axis_Data);
        }


        /// <summary>
        /// 画面情報のみを初期化する
        /// </summary>
        public void DispGraphInit()
        {
            //グラフ初期化
            InitViewChar();
        }
        /// <summary>
        /// 画面情報の初期化
        /// </summary>
        public void DispInit()
        {
            // Resets the header texts; state 1 makes both state texts show normal, and the point
            // fields read 0 rather than dashes.
            DispSamplingTime = "---";
            DispTriCondi = "---";
            DispPriTri = "---";
            DispTriA = "---";
            DispTriB = "---";
            Data1Nm = "---";
            Data2Nm = "---";
            DispAnomalydetectTime = "---";
            StateData1 = 1;
            StateData2 = 1;
            DispData1Point = "0";
            DispData2Point = "0";
            DataPoint1Nm = "---";
            DataPoint2Nm = "---";
        }
        /// <summary>
        /// 指紋ファイル保存
        /// </summary>
        private void SaveSpeciment()
        {
        }
        /// <summary>
        /// 結果ファイル保存
        /// </summary>
        private void SaveResult()
        {
            // One timestamp feeds both the default file name, as yyyyMMddHHmmss, and the
            // output-time line inside the file.
            string wrkFilePath = string.Empty;
            DateTime wrkTime = DateTime.Now;
            string wrkTimeString = string.Empty;
            string wrkTimeString2 = string.Empty;

            try
            {
                wrkTimeString2 = wrkTime.ToString("yyyyMMddHHmmss");
                wrkFilePath = SaveFileDialog(wrkTimeString2);
                // Cancelling returns here, yet the finally block still runs and calls StartStatus
                // while monitoring is on.
                if (string.IsNullOrEmpty(wrkFilePath)) return;

                wrkTimeString = wrkTime.ToString();
                // The loop body runs once; break always follows the stop.
                while (true)
                {
                    // Monitoring is stopped before the file is written.
                    if (m_IsDataMonotor)
                    {
                        m_DataModel.StopStatus(0);
                    }
                    break;
                }

                // Exceptions from CsvWrite are not caught here; the finally block restarts
                // monitoring before they propagate to the caller.
                CsvWrite(wrkFilePath, wrkTimeString);
            }
            finally
            {
                if (m_IsDataMonotor)
                {
                    m_DataModel.StartStatus(0);
                }
            }
            return;

        }
        /// <summary>
        /// 表示設定（値やパラメータ取得させ実際に反映　内部動作時にエラー以外を弾く場合はコード変更を検討
        /// </summary>
        /// <param name="obj"></param>
        private void ClickConfig(string obj)
        {
            // Converts the edited point count to a threshold with CalcPoint, writes it to the
            // channel's warning parameter, reads it back and shows the points derived from the
            // stored value, so the display matches what was stored. Example: 512 points, 5000
            // written, ceil(5000 × 1024 / 10000) = 512 shown.
            if (string.IsNullOrEmpty(obj)) return;
            UInt32 setVal = 0;
            ushort id = 0;
            switch (obj)
            {
                case "1":
                    setVal = CalcPoint(Data1SettingPoint);
                    // m_SpecimenNo starts at -1. While it is 0 or less the default warning id
                    // used by DispData is written and read back.
                    id = 2101;
                    if (0 < m_SpecimenNo)
                    {
                        id = AnomalyDetectionCommon.FixedID_Data_Warn1[m_SpecimenNo - 1];
                    }
                    break;
                case "2":
                    setVal = CalcPoint(Data2SettingPoint);
                    id = 2103;
                    if (0 < m_SpecimenNo)
                    {
                        id = AnomalyDetectionCommon.FixedID_Data_Warn2[m_SpecimenNo - 1];
                    }
                    break;
            }
            if (m_DataModel.WriteParmValFromFixedID(m_AxisCompID, id, setVal))
            {
                uint ret = 0;
                if (m_DataModel.GetParmValFromFixedID(m_AxisCompID, id, ref ret))
                {
                    // ret × 1024 combines uint and int, so it is computed as long before the
                    // division.
                    int iPoint = (int)Math.Ceiling(ret * 1024 / 10000.0);
                    // The channel follows the button that was pressed.
                    if ("1" == obj)
                    {
                        Data1Poins = string.Format(_resourceService.GetResourceString(_resxName, "DISPPAGE_TXT_POINTS_DISP"), iPoint, m_RegistSettingPoint);
                        Data1SettingPoint = iPoint;
                    }
                    else if ("2" == obj)
                    {
                        Data2Poins = string.Format(_resourceService.GetResourceString(_resxName, "DISPPAGE_TXT_POINTS_DISP"), iPoint, m_RegistSettingPoint);
                        Data2SettingPoint = iPoint;
                    }
                }
            }
        }
        /// <summary>
        /// 設定点数から閾値を計算
        /// 0.01%切り捨て
        /// </summary>
        /// <param name="settingVal"></param>
        /// <returns></returns>
        private UInt32 CalcPoint(int settingVal)
        {
            // Points / 1024 × 10000, floored to two decimals, then truncated to an integer by the
            // uint cast. 100 points: 976.5625, floored 976.56, stored 976; reading back gives
            // ceil(976 × 1024 / 10000) = ceil(99.94) = 100.
            return (uint)(Math.Floor(settingVal / (double)1024 * 10000.0 * 100.0) / 100.0);
        }

        /// <summary>
        /// 設定情報画面へ情報を示す
        /// </summary>
        public bool DispDataEditSettingData(EditAnomalySpecimenData EditData)
        {
            // Copies both point counts and formats them against 1024; the result is true in every
            // case.
            bool bret = false;

            Data1SettingPoint = EditData.Data1Poins;
            Data2SettingPoint = EditData.Data2Poins;
            Data1Poins = string.Format(_resourceService.GetResourceString(_resxName, "DISPPAGE_TXT_POINTS_DISP"), Data1SettingPoint, m_RegistSettingPoint);
            Data2Poins = string.Format(_resourceService.GetResourceString(_resxName, "DISPPAGE_TXT_POINTS_DISP"), Data2SettingPoint, m_RegistSettingPoint);

            bret = true;
            return bret;

        }
        /// <summary>
        /// データ表示
        /// </summary>
        /// <returns>true:正常処理　false:異常処理（異常検出せっていデータ）</returns>
        public bool DispData()
        {
            // Reads two warning levels, then two judgment levels. Default ids serve specimen
            // numbers up to 1; above 1 the AnomalyDetectionCommon tables are indexed by specimen
            // number − 1. Returns true only if both reads succeed; if only the second read fails,
            // the points are already updated.
            bool bRet = false;
            List<uint> retList = new List<uint>();
            List<ushort> wrk_id_Warn = new List<ushort> { 2101, 2103 };
            List<ushort> wrk_id_Lv = new List<ushort> { 2102, 2104 };
            if (1 < m_SpecimenNo)
            {
                wrk_id_Warn.Clear();
                wrk_id_Warn.Add(AnomalyDetectionCommon.FixedID_Data_Warn1[m_SpecimenNo - 1]);
                wrk_id_Warn.Add(AnomalyDetectionCommon.FixedID_Data_Warn2[m_SpecimenNo - 1]);
                wrk_id_Lv.Clear();
                wrk_id_Lv.Add(AnomalyDetectionCommon.FixedID_Data_Lv1[m_SpecimenNo - 1]);
                wrk_id_Lv.Add(AnomalyDetectionCommon.FixedID_Data_Lv2[m_SpecimenNo - 1]);
            }

            // retList is reused for both reads; index 0 is channel 1 and index 1 channel 2.
            // Example: a level of 2500 shows ceil(2500 × 1024 / 10000) = 256 points.
            if (m_DataModel.GetParmValFromFixedID(m_AxisCompID, wrk_id_Warn, ref retList))
            {
                m_Data1WarnLv1 = retList[0];
                m_Data1WarnLv2 = retList[1];

                int wrkPoint1 = (int)Math.Ceiling(m_Data1WarnLv1 * 1024 / 10000.0);
                int wrkPoint2 = (int)Math.Ceiling(m_Data1WarnLv2 * 1024 / 10000.0);
                Data1Poins = string.Format(_resourceService.GetResourceString(_resxName, "DISPPAGE_TXT_POINTS_DISP"), wrkPoint1, m_RegistSettingPoint);
                Data1SettingPoint = wrkPoint1;
                Data2Poins = string.Format(_resourceService.GetResourceString(_resxName, "DISPPAGE_TXT_POINTS_DISP"), wrkPoint2, m_RegistSettingPoint);
                Data2SettingPoint = wrkPoint2;

                if (m_DataModel.GetParmValFromFixedID(m_AxisCompID, wrk_id_Lv, ref retList))
                {
                    m_JudgmentLevel1 = retList[0];
                    m_JudgmentLevel2 = retList[1];

                    bRet = true;
                }
            }
            return bRet;

        }
        /// <summary>
        /// 保存先ファイル選択
        /// </summary>
        /// <param name="fileNametime"></param>
        /// <returns></returns>
        private String SaveFileDialog(string fileNametime)
        {
            // WinForms dialog in a using block. The default name is title, underscore, specimen
            // text plus number, underscore, timestamp; with no specimen chosen the number part is
            // −1. Returns an empty string on cancel, which SaveResult treats as abort.
            string filePath = string.Empty;
            string wrkTitle = string.Empty;
            string wrkFileName = string.Empty;
            string wrkSpecimenName = string.Empty;

            //SaveFileDialogクラスのインスタンスを作成
            using (System.Windows.Forms.SaveFileDialog wrkSaveFileDialog = new System.Windows.Forms.SaveFileDialog())
            {
                wrkSaveFileDialog.Title = _resourceService.GetResourceString(_resxName, "CSV_FILE_SPECIMEN_RESULT");
                wrkSaveFileDialog.Filter = _resourceService.GetResourceString(_resxName, "SFD_CSV_FILTER");
                
                wrkFileName = fileNametime;
                wrkSpecimenName = _resourceService.GetResourceString(_resxName, "TEXT_CSVFILE_SPECIMEN_NAME") + GetSpecimenNo().ToString();
                wrkTitle = wrkSaveFileDialog.Title + "_" + wrkSpecimenName + "_" + wrkFileName;
                
                wrkSaveFileDialog.FileName = wrkTitle;
                
                wrkSaveFileDialog.RestoreDirectory = true;
                wrkSaveFileDialog.FilterIndex = 1;
                //ダイアログを表示する
                if (wrkSaveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    //[保存]ボタンがクリックされたとき
                    filePath = wrkSaveFileDialog.FileName;
                }
            }
            return filePath;
        }
        /// <summary>
        /// フォーマット取得
        /// </summary>
        private void GetMotorFormat(ref string servoFormat,ref string motorFormat)
        {
            //モータフォーマット情報を取得
            IComponent component = _componentService.GetComponent(m_selectAxisId);
            // Reads m_selectAxisId, so SetSelectAxisId must have run before an export.
            servoFormat = component.GetAxisInfo().servo_str;
            motorFormat = component.GetAxisInfo().motor_str;
        }
        /// <summary>
        /// 軸ID登録
        /// </summary>
        /// <param name="selectAxisId"></param>
        public void SetSelectAxisId(uint selectAxisId)
        {
            m_selectAxisId = selectAxisId;
        }

        /// <summary>
        /// 表示中のデータをCsvファイルに出力
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        private bool CsvWrite(string filePath, string fileNametime)
        {
            // Overwrites the file (append false) in Shift_JIS. Sections are servo and motor info,
            // detection conditions, then point data; each section already ends with a line break
            // and AppendLine adds one more, leaving a blank line between sections. Returns true
            // once written.
            bool bRet = false;
            StringBuilder envelope = new StringBuilder();
            

            using (var sw = new StreamWriter(filePath, false, Encoding.GetEncoding(CSV_ENCODE_SJIS)))
            {
                envelope.AppendLine(GetServoMotorInfo(fileNametime));
                envelope.AppendLine(GetAnomalyDetectionCond());
                envelope.AppendLine(GetPointData());
                sw.Write(envelope.ToString());
            }
            bRet = true;
            return bRet;
        }

        public string GetServoMotorInfo(string fileNametime)
        {
            // Three label,value lines: output time, servo format, motor format.
            StringBuilder sbrEnvelope = new StringBuilder();

            string servoFormat = string.Empty;
            string motorFormat = string.Empty;

            GetMotorFormat(ref servoFormat, ref motorFormat);

            sbrEnvelope.Append(_resourceService.GetResourceString(_resxName, "CSV_FILE_OUTPUTDATE"));
            sbrEnvelope.AppendLine("," + fileNametime);
            sbrEnvelope.Append(_resourceService.GetResourceString(_resxName, "CSV_FILE_SERVO_FORMAT"));
            sbrEnvelope.AppendLine("," + servoFormat);
            sbrEnvelope.Append(_resourceService.GetResourceString(_resxName, "CSV_FILE_MOTOR_FORMAT"));
            sbrEnvelope.AppendLine("," + motorFormat);

            return sbrEnvelope.ToString();
        }

        /// <summary>
        /// 設定情報ヘッダー作成
        /// </summary>
        /// <returns></returns>
        private string GetAnomalyDetectionCond()
        {
            // Built from the current display properties, so it exports what the page shows: one
            // score line per channel, the trigger settings, then the detection points per channel.
            // Colons are stripped from labels that contain them before the comma is added.
            StringBuilder sbrEnvelope = new StringBuilder();

            sbrEnvelope.Append(_resourceService.GetResourceString(_resxName, "TXT_ABNORMAL_SCORE"));
            sbrEnvelope.AppendLine("(" + String.Format(_resourceService.GetResourceString(_resxName, "TXT_DATA1_WITH_PARAM"), Data1Nm) + ")," + DispData1Point + DispSettingPoint + " " + DispData1State);
            sbrEnvelope.Append(_resourceService.GetResourceString(_resxName, "TXT_ABNORMAL_SCORE"));
            sbrEnvelope.AppendLine("(" + String.Format(_resourceService.GetResourceString(_resxName, "TXT_DATA2_WITH_PARAM"), Data2Nm) + ")," + DispData2Point + DispSettingPoint + " " + DispData2State);
            sbrEnvelope.AppendLine();

            sbrEnvelope.AppendLine(_resourceService.GetResourceString(_resxName, "TXT_TRIGGERCONDI").Replace(":", String.Empty) + "," + DispTriCondi);
            sbrEnvelope.AppendLine(_resourceService.GetResourceString(_resxName, "TXT_PRITRI").Replace(":", string.Empty) + "," + DispPriTri + _resourceService.GetResourceString(_resxName, "TXT_PRITRI_UNIT"));
            sbrEnvelope.AppendLine(_resourceService.GetResourceString(_resxName, "TXT_SAMPLINGTIME").Replace(":", string.Empty) + "," + DispSamplingTime + _resourceService.GetResourceString(_resxName, "TXT_SAMPLINGTIME_UNIT"));
            sbrEnvelope.AppendLine(_resourceService.GetResourceString(_resxName, "TXT_TRIGGER_A").Replace(":", string.Empty) + "," + DispTriA);
            sbrEnvelope.AppendLine(_resourceService.GetResourceString(_resxName, "TXT_TRIGGER_B").Replace(":", string.Empty) + "," + DispTriB);
            sbrEnvelope.AppendLine();

            sbrEnvelope.Append(_resourceService.GetResourceString(_resxName, "TXT_ANOMALYDETECTPOINTS"));
            sbrEnvelope.AppendLine("(" + String.Format(_resourceService.GetResourceString(_resxName, "TXT_DATA1_WITH_PARAM"), Data1Nm) + ")," + Data1Poins);
            sbrEnvelope.Append(_resourceService.GetResourceString(_resxName, "TXT_ANOMALYDETECTPOINTS"));
            sbrEnvelope.AppendLine("(" + String.Format(_resourceService.GetResourceString(_resxName, "TXT_DATA2_WITH_PARAM"), Data2Nm) + ")," + Data2Poins);
            return sbrEnvelope.ToString();
        }
        /// <summary>
        /// 実測データ情報ヘッダー作成
        /// </summary>
        /// <returns></returns>
        private string GetPointData()
        {
            // Two header rows, then up to 1024 data rows. Row one places group labels over the
            // columns: trace, Mahalanobis distance, judgment level, with an extra comma after the
            // trace label only when both channels export. Row two starts with the X title and adds
            // one channel label per series found.
            StringBuilder sbrEnvelope = new StringBuilder();
            StringBuilder sbrEnvelopeSub = new StringBuilder();
            List<double> m_Axis_X1 = new List<double>();
            List<double> m_Axis_Y1_T1 = new List<double>();
            List<double> m_Axis_Y2_T2 = new List<double>();
            List<double> m_Axis_Y3_MAHA1 = new List<double>();
            List<double> m_Axis_Y4_MAHA2 = new List<double>();
            List<double> m_Axis_Y5_J1 = new List<double>();
            List<double> m_Axis_Y6_J2 = new List<double>();
            sbrEnvelope.Append("," + _resourceService.GetResourceString(_resxName, "MONPAGE_CHAR_TRACE"));
            if (m_data1Output && m_data2Output)
                sbrEnvelope.Append(",");
            sbrEnvelope.Append("," + _resourceService.GetResourceString(_resxName, "MONPAGE_CHAR_MAHALANOBIS_DISTANCE"));
            sbrEnvelope.Append(",");
            sbrEnvelope.AppendLine("," + _resourceService.GetResourceString(_resxName, "MONPAGE_CHAR_JUDGMENT_LEV"));
            sbrEnvelope.Append(_resourceService.GetResourceString(_resxName, "CHART_X_TITLE") + _resourceService.GetResourceString(_resxName, "CHART_X_TITLE_UNIT"));

            // Series are found by name; a missing one leaves its list empty and its column out of
            // header and rows. ValuesSource must be a List<double>, as the series built in
            // SetChartData are.
            if (m_data1Output == true)
            {
                var wrkTrace = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_T1)) as XYDataSeries;
                if (wrkTrace != null)
                {
                    m_Axis_Y1_T1 = wrkTrace.ValuesSource as List<double>;
                    m_Axis_X1 = wrkTrace.XValuesSource as List<double>;
                    sbrEnvelope.Append("," + _resourceService.GetResourceString(_resxName, "TXT_DATA1"));
                }
            }
            if (m_data2Output == true)
            {
                var wrkTrace = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_T2)) as XYDataSeries;
                if (wrkTrace != null)
                {
                    m_Axis_Y2_T2 = wrkTrace.ValuesSource as List<double>;
                    // X values come from the first series found, but the channel 1 judgment curve
                    // and both threshold series replace m_Axis_X1 whenever present; all of them
                    // are built from the same xAxisList in SetChartData.
                    if (m_Axis_X1.Count == 0)
                        m_Axis_X1 = wrkTrace.XValuesSource as List<double>;
                    sbrEnvelope.Append("," + _resourceService.GetResourceString(_resxName, "TXT_DATA2"));
                }
            }
            if (m_data1Output == true)
            {
                var wrkMaha = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_M1)) as XYDataSeries;
                if (wrkMaha != null)
                {
                    m_Axis_Y3_MAHA1 = wrkMaha.ValuesSource as List<double>;
                    m_Axis_X1 = wrkMaha.XValuesSource as List<double>;
                    sbrEnvelope.Append("," + _resourceService.GetResourceString(_resxName, "TXT_DATA1"));
                }
            }
            if (m_data2Output == true)
            {
                var wrkMaha = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_M2)) as XYDataSeries;
                if (wrkMaha != null)
                {
                    m_Axis_Y4_MAHA2 = wrkMaha.ValuesSource as List<double>;
                    if (m_Axis_X1.Count == 0)
                        m_Axis_X1 = wrkMaha.XValuesSource as List<double>;
                    sbrEnvelope.Append("," + _resourceService.GetResourceString(_resxName, "TXT_DATA2"));
                }
            }
            var wrkJ1 = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_J1)) as XYDataSeries;
            if (wrkJ1 != null)
            {
                m_Axis_Y5_J1 = wrkJ1.ValuesSource as List<double>;
                m_Axis_X1 = wrkJ1.XValuesSource as List<double>;
                sbrEnvelope.Append("," + _resourceService.GetResourceString(_resxName, "TXT_DATA1"));
            }
            var wrkJ2 = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_J2)) as XYDataSeries;
            if (wrkJ2 != null)
            {
                m_Axis_Y6_J2 = wrkJ2.ValuesSource as List<double>;
                m_Axis_X1 = wrkJ2.XValuesSource as List<double>;
                sbrEnvelope.Append("," + _resourceService.GetResourceString(_resxName, "TXT_DATA2"));
            }
            sbrEnvelopeSub.AppendLine(sbrEnvelope.ToString());

            //トレース波形幅と
            for (int iPoint = 0; iPoint < m_RegistSettingPoint && iPoint < m_Axis_X1.Count; iPoint++)
            {
                sbrEnvelopeSub.Append(m_Axis_X1[iPoint]);
                if (m_data1Output && m_Axis_Y1_T1.Count > 0)
                    sbrEnvelopeSub.Append("," + m_Axis_Y1_T1[iPoint]);
                if (m_data2Output && m_Axis_Y2_T2.Count > 0)
                    sbrEnvelopeSub.Append("," + m_Axis_Y2_T2[iPoint]);
                if (m_data1Output && m_Axis_Y3_MAHA1.Count > 0)
                    sbrEnvelopeSub.Append("," + m_Axis_Y3_MAHA1[iPoint]);
                if (m_data2Output && m_Axis_Y4_MAHA2.Count > 0)
                    sbrEnvelopeSub.Append("," + m_Axis_Y4_MAHA2[iPoint]);
                if (m_Axis_Y5_J1.Count > 0)
                    sbrEnvelopeSub.Append("," + m_Axis_Y5_J1[iPoint]);
                if (m_Axis_Y6_J2.Count > 0)
                    sbrEnvelopeSub.Append("," + m_Axis_Y6_J2[iPoint]);
                sbrEnvelopeSub.AppendLine();
            }

            return sbrEnvelopeSub.ToString();
        }
        /// <summary>
        /// 実測データ情報ヘッダー作成
        /// </summary>
        /// <returns></returns>
        public string GetSpecimenDataPointData()
        {
            // Exports the specimen overlay: average and variance series of both channels. The
            // group row (average, an extra comma when both averages exist, variance) is written
            // first, then the X title with one channel label per series found.
            StringBuilder sbrEnvelope = new StringBuilder();
            StringBuilder sbrEnvelopeSub = new StringBuilder();
            List<double> m_Axis_X1 = new List<double>();
            List<double> m_Axis_Y1_A1 = new List<double>();
            List<double> m_Axis_Y2_A2 = new List<double>();
            List<double> m_Axis_Y3_V1 = new List<double>();
            List<double> m_Axis_Y4_V2 = new List<double>();

            sbrEnvelope.Append(_resourceService.GetResourceString(_resxName, "CHART_X_TITLE") + _resourceService.GetResourceString(_resxName, "CHART_X_TITLE_UNIT"));

           
            var wrkAve1 = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_A1)) as XYDataSeries;
            if (wrkAve1 != null)
            {
                m_Axis_Y1_A1 = wrkAve1.ValuesSource as List<double>;
                m_Axis_X1 = wrkAve1.XValuesSource as List<double>;
                sbrEnvelope.Append("," + _resourceService.GetResourceString(_resxName, "TXT_DATA1"));
            }
            var wrkAve = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_A2)) as XYDataSeries;
            if (wrkAve != null)
            {
                m_Axis_Y2_A2 = wrkAve.ValuesSource as List<double>;
                if (m_Axis_X1.Count == 0)
                    m_Axis_X1 = wrkAve.XValuesSource as List<double>;
                sbrEnvelope.Append("," + _resourceService.GetResourceString(_resxName, "TXT_DATA2"));
            }

            var wrkVar = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_V1)) as XYDataSeries;
            if (wrkVar != null)
            {
                m_Axis_Y3_V1 = wrkVar.ValuesSource as List<double>;
                if (m_Axis_X1.Count == 0)
                    m_Axis_X1 = wrkVar.XValuesSource as List<double>;
                sbrEnvelope.Append("," + _resourceService.GetResourceString(_resxName, "TXT_DATA1"));
            }
            var wrkVar2 = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_V2)) as XYDataSeries;
            if (wrkVar2 != null)
            {
                m_Axis_Y4_V2 = wrkVar2.ValuesSource as List<double>;
                if (m_Axis_X1.Count == 0)
                    m_Axis_X1 = wrkVar2.XValuesSource as List<double>;
                sbrEnvelope.Append("," + _resourceService.GetResourceString(_resxName, "TXT_DATA2"));
            }
            if ((wrkAve1 != null) && (wrkAve != null))
            {
                sbrEnvelopeSub.Append("," + _resourceService.GetResourceString(_resxName, "DISPPAGE_TXT_SPECIMENDATA_AVE") + ",");
            }
            else
            {
                sbrEnvelopeSub.Append("," + _resourceService.GetResourceString(_resxName, "DISPPAGE_TXT_SPECIMENDATA_AVE"));
            }
            sbrEnvelopeSub.AppendLine("," + _resourceService.GetResourceString(_resxName, "DISPPAGE_TXT_SPECIMENDATA_VAR"));
            sbrEnvelopeSub.AppendLine(sbrEnvelope.ToString());

            //トレース波形幅とバックアップ内容が異なる可能性ありなので 波形データのみ上限を1024にしてデータ設定
            for (int iPoint = 0; iPoint < 1024; iPoint++)
            {
                sbrEnvelopeSub.Append(m_Axis_X1[iPoint]);
                if (m_Axis_Y1_A1.Count > 0)
                    sbrEnvelopeSub.Append("," + m_Axis_Y1_A1[iPoint]);
                if (m_Axis_Y2_A2.Count > 0)
                    sbrEnvelopeSub.Append("," + m_Axis_Y2_A2[iPoint]);
                if (m_Axis_Y3_V1.Count > 0)
                    sbrEnvelopeSub.Append("," + m_Axis_Y3_V1[iPoint]);
                if (m_Axis_Y4_V2.Count > 0)
                    sbrEnvelopeSub.Append("," + m_Axis_Y4_V2[iPoint]);
                sbrEnvelopeSub.AppendLine();
            }
            return sbrEnvelopeSub.ToString();
        }
        /// <summary>
        /// 異常検出Trace波形受信完了通知
        /// </summary>
        /// <param name="arg"></param>
        private void TranceEnd(TranceEndLatestAnomalyDetectionEventArgs arg)
        {
            // Handles only completions for this axis component and page 2, the page value SetDisp
            // passes. Only a zero result fills the display; in every case monitoring resumes if it
            // is on, and progress window 1 closes, even if SetDataDisp throws.
            if ((arg.AxisCompID != m_AxisCompID) || (arg.PageID != 2)) return;
            try
            {
                if (0 == arg.Ret_GetLatestAnomalyDetection)
                {
                    SetDataDisp();
                }
            }
            finally
            {
                if (m_IsDataMonotor)
                {
                    m_DataModel.StartStatus(0);//1:通常 2:逸脱検知工程繰返し
                }
                _progressWindowService.CloseProgressWindow(1);
            }
        }
        /// <summary>
        /// 指名ファイル保持情報受信完了
        /// </summary>
        /// <param name="arg"></param>
        private void GetSpecimenInfo(SpecimenInfoEventArgs arg)
        {
            // Same axis and page filter as TranceEnd; it empties the two average lists and closes
            // progress window 1.
            if ((arg.AxisCompID != m_AxisCompID) || (arg.PageID != 2)) return;
            try
            {
                m_ListSpcmAveData1 = new List<ushort>();
                m_ListSpcmAveData2 = new List<ushort>();
            }
            finally
            {
                _progressWindowService.CloseProgressWindow(1);
            }
        }
        private bool CheckTraceDataViewSet()
        {
            // Same acceptance test SetDataDisp applies to m_Head_data: non-zero counter, alarm
            // number 0 or 2309, data length 1, buffer length 1024, pretrigger 0.
            bool bRetStatus = false;
            if (m_Head_data.anomalydetect_data_counter != 0)
            {
                if ((m_Head_data.alarm_number == 0) || (m_Head_data.alarm_number == 2309))
                {
                    if ((m_Head_data.data_length == 1) && (m_Head_data.buffer_length == 1024) && (m_Head_data.pretrigger == 0))
                    {
                        bRetStatus = true;
                    }
                }
            }
            return bRetStatus;
        }
        /// <summary>
        /// 表示確認
        /// </summary>
        private void SetDataDisp()
        {
            // Clears the header and the trace and judgment lists first, so a failed read cannot
            // plot the previous values. DispData runs before the header read so the warning and
            // judgment levels used for states and threshold lines are current.
            m_Head_data = new EvlavanServoANOMALYDETECTTRACEHEADERINFO();      /* 逸脱検知トレースのヘッダー情報 */
            m_ListTrace1 = new List<double>();      /* 取得一覧 */
            m_ListTrace2 = new List<double>();      /* 取得一覧 */
            m_ListJudgData1 = new List<ushort>();      /* 取得一覧 */
            m_ListJudgData2 = new List<ushort>();      /* 取得一覧 */

            DispData();//異常検出の判定に用いるデータ書込み

            // The header read must succeed and pass the acceptance test before any trace is read;
            // any failure returns with the chart unchanged.
            if (m_DataModel.GetLatestAnomalyDetectionTraceHeader(m_AxisCompID, ref m_Head_data, true))
            {
                if (m_Head_data.anomalydetect_data_counter != 0)
                {
                    if ((m_Head_data.alarm_number == 0) || (m_Head_data.alarm_number == 2309))
                    {
                        if ((m_Head_data.data_length == 1) && (m_Head_data.buffer_length == 1024) && (m_Head_data.pretrigger == 0))
                        {
                            Boolean wrk_OK = true;
                            // Channels 1 and 2 are read into 1024-value buffers; a failed read
                            // stops the loop and skips charting, even if the other channel
                            // succeeded.
                            for (ushort iCh = 1; iCh < 3; iCh++)
                            {
                                double[] wrk_data = new double[1024];
                                if (m_DataModel.GetAnomalyDetectionTraceData(m_AxisCompID, iCh, ref wrk_data))
                                {
                                    if (iCh == 1)
                                    {
                                        m_ListTrace1 = new List<double>(wrk_data.ToList());
                                    }
                                    else if (iCh == 2)
                                    {
                                        m_ListTrace2 = new List<double>(wrk_data.ToList());
                                    }
                                }
                                else
                                {
                                    wrk_OK = false;
                                    break;
                                }
                            }
                            //取得完了
                            if (wrk_OK)
                            {

                                // The progress window opened here is closed by TranceEnd's finally
                                // block after this method returns.
                                _progressWindowService.CreateProgressWindow(ProgressType.APPLICATION, "", false, false, false);
                                _progressWindowService.ShowProgressWindow();
                                IsEnabledReaultSave = true;   //保存可能

                                // Judgment words: bit 15 is made equal to bit 14 and bits 0–14 are
                                // kept. 0x4001 becomes 0xC001 (OR with 0xffff8000, cut to 16
                                // bits); 0x8001 becomes 0x0001 (AND with 0x7fff).
                                uint wrkJay1 = 0x00004000;  //改値bit14の固定判定
                                uint wrkJay2 = 0xffff8000;  //改値ビット14以外を全て１固定
                                uint wrkJayMask = 0x00007fff; //改値ビット14以外を全て0固定
                                for (ushort iCh = 1; iCh < 3; iCh++)
                                {
                                    ushort[] wrk_dataJ = new ushort[1024];
                                    // If reading a channel fails, its judgment list stays empty
                                    // from the reset above. SetChartData then leaves out the
                                    // judgment series for that channel.
                                    if (m_DataModel.GetAnomalyDetectionMaharaData(m_AxisCompID, iCh, ref wrk_dataJ))
                                    {
                                        if (iCh == 1)
                                        {
                                            m_ListJudgData1 = new List<ushort>();
                                            foreach (ushort jyudgementVal in wrk_dataJ)
                                            {
                                                if ((jyudgementVal & wrkJay1) != 0)
                                                {
                                                    m_ListJudgData1.Add((ushort)(jyudgementVal | wrkJay2));

                                                }
                                                else
                                                {
                                                    m_ListJudgData1.Add((ushort)(jyudgementVal & wrkJayMask));
                                                }
                                            }
                                        }
                                        else if (iCh == 2)
                                        {
                                            m_ListJudgData2 = new List<ushort>();
                                            foreach (ushort jyudgementVal in wrk_dataJ)
                                            {
                                                if ((jyudgementVal & wrkJay1) != 0)
                                                {
                                                    m_ListJudgData2.Add((ushort)(jyudgementVal | wrkJay2));

                                                }
                                                else
                                                {
                                                    m_ListJudgData2.Add((ushort)(jyudgementVal & wrkJayMask));
                                                }
                                            }
                                        }
                                    }
                                }
                                // SetChartData uses the lists just filled; SetDispTrggerData then
                                // sets Data1Nm, Data2Nm and the export flags. The axis titles are
                                // rebuilt afterwards because SetChartData wrote them with the
                                // names held before this update.
                                SetChartData();
                                SetDispTrggerData(m_Head_data);

                                if (m_Y_Data1.IsEnabled)
                                {
                                    string graphState = _resourceService.GetResourceString(_resxName, "MONPAGE_CHAR_TRACE")
                                               + "/" + _resourceService.GetResourceString(_resxName, "TXT_AVE")
                                               + "/" + _resourceService.GetResourceString(_resxName, "TXT_VER");
                                    ((TextBlock)m_Y_Data1.Title).Text = "CH1:" + Data1Nm + "(" + graphState + ")";
                                }
                                if (m_Y_Data2.IsEnabled)
                                {
                                    string graphState = _resourceService.GetResourceString(_resxName, "MONPAGE_CHAR_TRACE")
                                               + "/" + _resourceService.GetResourceString(_resxName, "TXT_AVE")
                                               + "/" + _resourceService.GetResourceString(_resxName, "TXT_VER");
                                    ((TextBlock)m_Y_Data2.Title).Text = "CH2:" + Data2Nm + "(" + graphState + ")";
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 波形表示
        /// </summary>
        private void SetChartData()
        {
            try
            {
                // All changes sit between BeginUpdate and EndUpdate so the chart redraws once. An
                // empty chart sets m_InitState again so the Y axes are auto-ranged.
                Chart.BeginUpdate();

                if (Chart.Data.Children.Count == 0)
                {
                    m_InitState = true;
                }
                List<double> xAxisList = new List<double>();
                List<double> data3List = new List<double>();
                List<double> data4List = new List<double>();
                //x軸作成
                for (int iPoint = 0; iPoint < m_RegistSettingPoint; iPoint++)
                {
                    // X value of point i is i × duration / 1024, with duration = period × time ×
                    // 1024 / 1000 in integer arithmetic. Period 1, time 100: 102400 / 1000 = 102
                    // (fraction dropped), step 102 / 1024 ≈ 0.0996.
                    xAxisList.Add(iPoint * (double)(m_Head_data.sampling_period * m_Head_data.sampling_time * m_RegistSettingPoint / 1000) / m_RegistSettingPoint);
                    // Flat threshold lines hold one value per point, the level divided by 100.
                    data3List.Add((double)(m_JudgmentLevel1 / 100.0));
                    data4List.Add((double)(m_JudgmentLevel2 / 100.0));
                }

                //Trace 条件確認
                if (m_Head_data.pretrigger == 0 && m_Head_data.target_trace[0] != 0 && m_Head_data.target_trace[0] != 0x7fff)
                {
                    EvlavanServoTRACEANALOGTYPE analogType = m_DataModel.GetAnalogInfo(m_Head_data.target_trace[0]);

                    XYDataSeries WrkXYDataTrace1 = new XYDataSeries();
                    WrkXYDataTrace1.XValuesSource = xAxisList;
                    List<double> Data1 = new List<double>();
                    // GetRange(0, 1024) needs at least 1024 values; SetDataDisp supplies exactly
                    // 1024 per channel.
                    foreach (double iTrace in m_ListTrace1.GetRange(0, m_RegistSettingPoint))
                    {
                        Data1.Add(iTrace);
                    }
                    WrkXYDataTrace1.ValuesSource = Data1;

                    WrkXYDataTrace1.ChartType = ChartType.LineSymbols;
                    WrkXYDataTrace1.Name = DS_NM_T1;
                    WrkXYDataTrace1.ConnectionStroke = Data1Color;
                    WrkXYDataTrace1.ConnectionStrokeThickness = 1;

                    WrkXYDataTrace1.AxisY = AXIS_DATA1;

                    // Replace by name: the old series goes before the new one is added.
                    RemoveChartData(DS_NM_T1);
                    Chart.Data.Children.Add(WrkXYDataTrace1);
                    string graphState = _resourceService.GetResourceString(_resxName, "MONPAGE_CHAR_TRACE")
                                               + "/" + _resourceService.GetResourceString(_resxName, "TXT_AVE")
                                               + "/" + _resourceService.GetResourceString(_resxName, "TXT_VER");

                    ((TextBlock)m_Y_Data1.Title).Text = "CH1:" + Data1Nm + "(" + graphState + ")";
                    m_Y_Data1.IsEnabled = true;
                    IsEnabledZoom = true;
                    // Type 0 stands for the trace and judgment-curve pair; the first enabling also
                    // checks both boxes.
                    ChangeCheckboxEnabled(0, 1, true);
                }
                else
                {
                    ((TextBlock)m_Y_Data1.Title).Text = string.Empty;
                    m_Y_Data1.IsEnabled = false;
                    RemoveChartData(DS_NM_T1);
                    ChangeCheckboxEnabled(0, 1, false);
                }
                if (m_Head_data.pretrigger == 0 && m_Head_data.target_trace[1] != 0 && m_Head_data.target_trace[1] != 0x7fff)
                {
                    EvlavanServoTRACEANALOGTYPE analogType2 = m_DataModel.GetAnalogInfo(m_Head_data.target_trace[1]);

                    XYDataSeries WrkXYDataTrace2 = new XYDataSeries();
                    WrkXYDataTrace2.XValuesSource = xAxisList;
                    List<double> Data2 = new List<double>();
                    foreach (double iTrace in m_ListTrace2.GetRange(0, m_RegistSettingPoint))
                    {
                        Data2.Add(iTrace);
                    }
                    WrkXYDataTrace2.ValuesSource = Data2;

                    WrkXYDataTrace2.ChartType = ChartType.LineSymbols;
                    WrkXYDataTrace2.Name = DS_NM_T2;
                    WrkXYDataTrace2.ConnectionStroke = Data2Color;
                    WrkXYDataTrace2.ConnectionStrokeThickness = 1;

                    WrkXYDataTrace2.AxisY = AXIS_DATA2;

                    RemoveChartData(DS_NM_T2);
                    Chart.Data.Children.Add(WrkXYDataTrace2);
                    string graphState = _resourceService.GetResourceString(_resxName, "MONPAGE_CHAR_TRACE")
                                               + "/" + _resourceService.GetResourceString(_resxName, "TXT_AVE")
                                               + "/" + _resourceService.GetResourceString(_resxName, "TXT_VER");

                    ((TextBlock)m_Y_Data2.Title).Text = "CH2:" + Data2Nm + "(" + graphState + ")";
                    m_Y_Data2.IsEnabled = true;
                    IsEnabledZoom = true;
                    ChangeCheckboxEnabled(0, 2, true);
                }
                else
                {
                    ((TextBlock)m_Y_Data2.Title).Text = string.Empty;
                    m_Y_Data2.IsEnabled = false;
                    RemoveChartData(DS_NM_T2);
                    ChangeCheckboxEnabled(0, 2, false);
                }

                // Same integer duration as the X values; it becomes the X axis maximum.
                int wrkInitInterval = m_Head_data.sampling_period * m_Head_data.sampling_time * m_RegistSettingPoint / 1000;
                // The judgment curve also needs at least 1024 judgment values, so a failed
                // judgment read drops only that channel's curve and threshold line.
                if (m_Head_data.pretrigger == 0 && m_Head_data.target_trace[0] != 0 && m_Head_data.target_trace[0] != 0x7fff && m_ListJudgData1.Count >= m_RegistSettingPoint)
                {
                    XYDataSeries wrkMahalanobisData1 = new XYDataSeries();
                    List<double> Mahalanobis1 = new List<double>();
                    wrkMahalanobisData1.ChartType = ChartType.LineSymbols;
                    wrkMahalanobisData1.Name = DS_NM_M1;
                    wrkMahalanobisData1.ConnectionStrokeThickness = 1;
                    wrkMahalanobisData1.ConnectionStrokeDashes = new DoubleCollection { 12, 4, 4, 4 };
                    wrkMahalanobisData1.XValuesSource = xAxisList;
                    foreach (ushort maharaIVal in m_ListJudgData1.GetRange(0, m_RegistSettingPoint))
                    {
                        // Stored values are hundredths: 250 plots as 2.5.
                        Mahalanobis1.Add((double)(maharaIVal / 100.0));
                    }
                    wrkMahalanobisData1.ValuesSource = Mahalanobis1;
                    wrkMahalanobisData1.ConnectionStroke = m_Data3Color;
                    wrkMahalanobisData1.AxisY = AXIS_MAHALANOBIS;
                    RemoveChartData(DS_NM_M1);
                    Chart.Data.Children.Add(wrkMahalanobisData1);

                    XYDataSeries wrkJ = new XYDataSeries();
                    wrkJ.ChartType = ChartType.LineSymbols;
                    wrkJ.Name = DS_NM_J1;
                    wrkJ.ConnectionStrokeThickness = 1;
                    wrkJ.ConnectionStrokeDashes = new DoubleCollection { 4, 4 };
                    wrkJ.XValuesSource = xAxisList;
                    wrkJ.ValuesSource = data3List;
                    wrkJ.ConnectionStroke = m_Data4Color;
                    wrkJ.AxisY = AXIS_MAHALANOBIS;
                    RemoveChartData(DS_NM_J1);
                    Chart.Data.Children.Add(wrkJ);

                    // CH1 and CH2 share the third axis; the channel 2 block runs later, so its
                    // IsEnabled value is the one that remains on the axis.
                    m_Y_Mahalanobis.IsEnabled = true;
                    IsEnabledZoom = true;
                    ChangeCheckboxEnabled(0, 1, true);
                }
                else
                {
                    m_Y_Mahalanobis.IsEnabled = false;
                    RemoveChartData(DS_NM_M1);
                    RemoveChartData(DS_NM_J1);
                    // Passing false leaves the checkbox flags as they are; ChangeCheckBoxEnable
                    // later clears a group only when none of its series remain.
                    ChangeCheckboxEnabled(0, 1, false);
                }
                if (m_Head_data.pretrigger == 0 && m_Head_data.target_trace[1] != 0 && m_Head_data.target_trace[1] != 0x7fff && m_ListJudgData2.Count >= m_RegistSettingPoint)
                {
                    XYDataSeries wrkMahalanobisData2 = new XYDataSeries();
                    List<double> Mahalanobis2 = new List<double>();

                    wrkMahalanobisData2.ChartType = ChartType.LineSymbols;
                    wrkMahalanobisData2.Name = DS_NM_M2;
                    wrkMahalanobisData2.ConnectionStrokeThickness = 1;
                    wrkMahalanobisData2.ConnectionStrokeDashes = new DoubleCollection { 12, 4, 4, 4 };
                    wrkMahalanobisData2.XValuesSource = xAxisList;
                    foreach (ushort maharaIVal in m_ListJudgData2.GetRange(0, m_RegistSettingPoint))
                    {
                        Mahalanobis2.Add((double)(maharaIVal / 100.0));
                    }
                    wrkMahalanobisData2.ValuesSource = Mahalanobis2;
                    wrkMahalanobisData2.ConnectionStroke = m_Data3Color;
                    wrkMahalanobisData2.AxisY = AXIS_MAHALANOBIS;
                    RemoveChartData(DS_NM_M2);
                    Chart.Data.Children.Add(wrkMahalanobisData2);

                    XYDataSeries wrkJ = new XYDataSeries();
                    wrkJ.ChartType = ChartType.LineSymbols;
                    wrkJ.Name = DS_NM_J2;
                    wrkJ.ConnectionStrokeThickness = 1;
                    wrkJ.ConnectionStrokeDashes = new DoubleCollection { 4, 4 };
                    wrkJ.XValuesSource = xAxisList;
                    wrkJ.ValuesSource = data4List;
                    wrkJ.ConnectionStroke = m_Data4Color;
                    wrkJ.AxisY = AXIS_MAHALANOBIS;
                    RemoveChartData(DS_NM_J2);
                    Chart.Data.Children.Add(wrkJ);
                    m_Y_Mahalanobis.IsEnabled = true;
                    IsEnabledZoom = true;
                    ChangeCheckboxEnabled(0, 2, true);
                }
                else
                {
                    m_Y_Mahalanobis.IsEnabled = false;
                    RemoveChartData(DS_NM_M2);
                    RemoveChartData(DS_NM_J2);
                    ChangeCheckboxEnabled(0, 2, false);
                }

                //X軸最大開設位置
                if ((m_X_Base.Max != wrkInitInterval) || (m_InitState))
                {
                    m_X_Base.Max = wrkInitInterval;
                    m_X_Base.MajorUnit = m_X_Base.Max / 5.0;
                    m_X_Base.MinorUnit = m_X_Base.MajorUnit / 2.0;
                    m_BackupXUnit = m_X_Base.MajorUnit;
                    CreateXRangeData(false);
                }
                //初回
                if (m_InitState)
                {
                    // First load only: each enabled, tagged channel axis is auto-ranged from its
                    // data.
                    for (int iChNo = 0; iChNo < m_ListAxisY.Count(); iChNo++)
                    {
                        Axis wrkY_Axis_Data = m_ListAxisY[iChNo];
                        if ((null == wrkY_Axis_Data.Tag) || (false == wrkY_Axis_Data.IsEnabled)) continue;
                        int wrkYNo = (int)wrkY_Axis_Data.Tag;
                        SetRangeY(wrkY_Axis_Data, wrkYNo);
                        continue;
                    }
                    m_InitState = false;
                }
                // The third axis is re-ranged on every load, which also sets it back to 0..170.
                Axis wrkYAxis3 = m_ListAxisY[2];// Y Axisをバインド
                SetRangeY(wrkYAxis3, 2);

                // Clears a channel's checkboxes if none of its four series remain on the chart.
                ChangeCheckBoxEnable();
            }
            finally
            {
                Chart.EndUpdate();
            }
        }

        /// <summary>
        /// nID種類から設定値を取得します。
        /// </summary>
        /// <param name="prm"></param>
        /// <param name="iVal"></param>
        /// <returns></returns>
        private double ReConvDoubleAve(EvlavanServoTRACEANALOGTYPE prm, int iVal)
        {
            // Scales one raw average value by conversion type. Types 1/7, 15 (negated), 101/107
            // use m_lMAXTRQC; 2/8 and 102/108 m_lOSVELCC; 16/17 m_lMAXCUR; 18 m_lACCSENSOR; the
            // other listed types use fixed factors. Unlisted types give 0. Type 10: 4096 / 16384 ×
            // 360 = 90.
            double fBase = 0;

            switch (prm.conversion_type)
            {
                case 1:
                case 7:
                    // Example, type 1 with m_lMAXTRQC 300: 8192 × 300 / 16384 = 150.
                    GetReConditionDouble(iVal, 7, 16384.0, ref fBase);
                    break;
                case 15:
                    GetReConditionDouble(iVal, 7, 16384.0, ref fBase, 1);
                    break;
                case 2:
                case 8:
                    GetReConditionDouble(iVal, 8, 16384.0, ref fBase);
                    break;
                case 101:
                case 107:
                    GetReConditionDouble(iVal, 7, 16777216.0, ref fBase);
                    break;
                case 102:
                case 108:
                    GetReConditionDouble(iVal, 8, 16777216.0, ref fBase);
                    break;
                case 0:
                case 4:
                    fBase = iVal;
                    break;
                case 11:
                    fBase = iVal / 15000.0 * m_lMAXTRQC;
                    break;
                case 16:
                    GetReConditionDouble(iVal, 18, 16384.0, ref fBase);
                    break;
                case 17:
                    GetReConditionDouble(iVal, 18, 16777216.0, ref fBase);
                    break;
                case 18:
                    GetReConditionDouble(iVal, 19, 10000, ref fBase);
                    break;
                case 10:
                    fBase = iVal / 16384.0 * 360.0;
                    break;
                case 110:
                    fBase = iVal / 65536.0 * 360.0;
                    break;
                case 12:
                    fBase = iVal * 10.0;
                    break;
                case 13:
                    fBase = iVal / 4096.0;
                    break;
                case 14:  // 電流センサフィードバック、パワーフィードバック
                    fBase = iVal / 2048.0 * 100.0;
                    break;
                case 114:  // 温度検出値
                    fBase = iVal / 16384.0 * 100.0;
                    break;
            }
            return fBase;
        }
        /// <summary>
        /// nID種類から設定値を取得します。
        /// </summary>
        /// <param name="data">10000基準</param>
        /// <param name="nID"></param>
        /// <param name="dBase"></param>
        /// <param name="fBase"></param>
        /// <returns></returns>
        private void GetReConditionDouble(int data, ushort nID, double dBase, ref double fBase, ushort reverse = 0)
        {
            // Picks one maximum by nID (7, 8, 18 or 19) and sets fBase to data × max / dBase
            // without rounding; reverse 1 negates data first. Any other nID leaves fBase
            // unchanged. data × max combines int and uint and is computed as long, so a negated
            // value stays negative: −8192 × 300 / 16384 = −150.
            uint dTrqMax = 0;
            uint dOsvelMax = 0;
            uint dMaxCur = 0;
            uint dMaxGs = 0;

            if (nID == 7)
            {
                dTrqMax = m_lMAXTRQC;
            }
            else if (nID == 8)
            {
                dOsvelMax = m_lOSVELCC;
            }
            else if (nID == 18)
            {
                dMaxCur = m_lMAXCUR;
            }
            else if (nID == 19)
            {
                dMaxGs = m_lACCSENSOR;
            }


            if (reverse == 1)
            {
                data = data * -1;
            }

            if (nID == 7)
            {
                fBase = data * dTrqMax / dBase;
            }
            else if (nID == 8)
            {
                fBase = data * dOsvelMax / dBase;
            }
            else if (nID == 18)
            {
                fBase = data * dMaxCur / dBase;
            }
            else if (nID == 19)
            {
                fBase = data * dMaxGs / dBase;
            }
        }
        /// <summary>
        /// nID種類から設定値を取得します。
        /// </summary>
        /// <param name="prm"></param>
        /// <param name="iVal"></param>
        /// <returns></returns>
        private double ReConvDoubleVer(EvlavanServoTRACEANALOGTYPE prm, int iVal)
        {
            // Differs from ReConvDoubleAve only for types 1 and 2, which use the squared ratio in
            // GetReConditionDoubleVer; the converted value is then square-rooted. Unlisted types
            // give Sqrt(0) = 0.
            double fBase = 0;

            switch (prm.conversion_type)
            {
                case 1:
                    GetReConditionDoubleVer(iVal, 7, 16384.0, ref fBase);
                    break;
                case 7:
                    GetReConditionDouble(iVal, 7, 16384.0, ref fBase);
                    break;
                case 15:
                    GetReConditionDouble(iVal, 7, 16384.0, ref fBase, 1);
                    break;
                case 2:
                    GetReConditionDoubleVer(iVal, 8, 16384.0, ref fBase);
                    break;
                case 8:
                    GetReConditionDouble(iVal, 8, 16384.0, ref fBase);
                    break;
                case 101:
                case 107:
                    GetReConditionDouble(iVal, 7, 16777216.0, ref fBase);
                    break;
                case 102:
                case 108:
                    GetReConditionDouble(iVal, 8, 16777216.0, ref fBase);
                    break;
                case 0:
                case 4:
                    fBase = iVal;
                    break;
                case 11:
                    fBase = iVal / 15000.0 * m_lMAXTRQC;
                    break;
                case 16:
                    GetReConditionDouble(iVal, 18, 16384.0, ref fBase);
                    break;
                case 17:
                    GetReConditionDouble(iVal, 18, 16777216.0, ref fBase);
                    break;
                case 18:
                    GetReConditionDouble(iVal, 19, 10000, ref fBase);
                    break;
                case 10:
                    fBase = iVal / 16384.0 * 360.0;
                    break;
                case 110:
                    fBase = iVal / 65536.0 * 360.0;
                    break;
                case 12:
                    fBase = iVal * 10.0;
                    break;
                case 13:
                    fBase = iVal / 4096.0;
                    break;
                case 14:  // 電流センサフィードバック、パワーフィードバック
                    fBase = iVal / 2048.0 * 100.0;
                    break;
                case 114:  // 温度検出値
                    fBase = iVal / 16384.0 * 100.0;
                    break;
            }
            fBase = Math.Sqrt(fBase);
            return fBase;
        }
        /// <summary>
        /// nID種類から設定値を取得します。
        /// </summary>
        /// <param name="data">10000基準用</param>
        /// <param name="nID"></param>
        /// <param name="dBase"></param>
        /// <param name="fBase"></param>
        /// <returns></returns>
        private void GetReConditionDoubleVer(int data, ushort nID, double dBase, ref double fBase, ushort reverse = 0)
        {
            // Sets fBase to data / (dBase / max)² / 100. With dBase 16384 and max 8192 the ratio
            // is 2, so 400 gives 400 / 4 / 100 = 1, and the caller's square root returns 1.
            uint dTrqMax = 0;
            uint dOsvelMax = 0;
            uint dMaxCur = 0;
            uint dMaxGs = 0;

            if (nID == 7)
            {
                dTrqMax = m_lMAXTRQC;
            }
            else if (nID == 8)
            {
                dOsvelMax = m_lOSVELCC;
            }
            else if (nID == 18)
            {
                dMaxCur = m_lMAXCUR;
            }
            else if (nID == 19)
            {
                dMaxGs = m_lACCSENSOR;
            }


            if (reverse == 1)
            {
                data = data * -1;
            }

            if (nID == 7)
            {
                fBase = data / Math.Pow((dBase / dTrqMax), 2) / 100;
            }
            else if (nID == 8)
            {
                fBase = data / Math.Pow((dBase / dOsvelMax), 2) / 100;
            }
            else if (nID == 18)
            {
                fBase = data / Math.Pow((dBase / dMaxCur), 2) / 100;
            }
            else if (nID == 19)
            {
                fBase = data / Math.Pow((dBase / dMaxGs), 2) / 100;
            }
        }
        /// <summary>
        /// nID種類から設定値を取得します。
        /// </summary>
        /// <param name="prm"></param>
        /// <param name="fVal">アベレージデータ</param>
        /// <returns></returns>
        private double ReConvDoubleVer(EvlavanServoTRACEANALOGTYPE prm, float fVal)
        {
            // Float form for the VER7 variance values. Types 1 and 2 keep the fraction; types
            // routed to GetReConditionDouble pass through an (int) cast that drops it (7.9 becomes
            // 7); types 0/4 and the fixed-factor types use the float directly.
            double fBase = 0;

            switch (prm.conversion_type)
            {
                case 1:
                    GetReConditionDoubleVer(fVal, 7, 16384.0, ref fBase);
                    break;
                case 7:
                    GetReConditionDouble((int)fVal, 7, 16384.0, ref fBase);
                    break;
                case 15:
                    GetReConditionDouble((int)fVal, 7, 16384.0, ref fBase, 1);
                    break;
                case 2:
                    GetReConditionDoubleVer(fVal, 8, 16384.0, ref fBase);
                    break;
                case 8:
                    GetReConditionDouble((int)fVal, 8, 16384.0, ref fBase);
                    break;
                case 101:
                case 107:
                    GetReConditionDouble((int)fVal, 7, 16777216.0, ref fBase);
                    break;
                case 102:
                case 108:
                    GetReConditionDouble((int)fVal, 8, 16777216.0, ref fBase);
                    break;
                case 0:
                case 4:
                    fBase = fVal;
                    break;
                case 11:
                    fBase = fVal / 15000.0 * m_lMAXTRQC;
                    break;
                case 16:
                    GetReConditionDouble((int)fVal, 18, 16384.0, ref fBase);
                    break;
                case 17:
                    GetReConditionDouble((int)fVal, 18, 16777216.0, ref fBase);
                    break;
                case 18:
                    GetReConditionDouble((int)fVal, 19, 10000, ref fBase);
                    break;
                case 10:
                    fBase = fVal / 16384.0 * 360.0;
                    break;
                case 110:
                    fBase = fVal / 65536.0 * 360.0;
                    break;
                case 12:
                    fBase = fVal * 10.0;
                    break;
                case 13:
                    fBase = fVal / 4096.0;
                    break;
                case 14:  // 電流センサフィードバック、パワーフィードバック
                    fBase = fVal / 2048.0 * 100.0;
                    break;
                case 114:  // 温度検出値
                    fBase = fVal / 16384.0 * 100.0;
                    break;
            }
            fBase = Math.Sqrt(fBase);
            return fBase;
        }
        /// <summary>
        /// nID種類から設定値を取得します。
        /// </summary>
        /// <param name="data">10000基準用</param>
        /// <param name="nID"></param>
        /// <param name="dBase"></param>
        /// <param name="fBase"></param>
        /// <returns></returns>
        private void GetReConditionDoubleVer(float data, ushort nID, double dBase, ref double fBase, ushort reverse = 0)
        {
            // Same as the int form but without the final division by 100: with ratio 2, 4.0 gives
            // 1.0.
            uint dTrqMax = 0;
            uint dOsvelMax = 0;
            uint dMaxCur = 0;
            uint dMaxGs = 0;

            if (nID == 7)
            {
                dTrqMax = m_lMAXTRQC;
            }
            else if (nID == 8)
            {
                dOsvelMax = m_lOSVELCC;
            }
            else if (nID == 18)
            {
                dMaxCur = m_lMAXCUR;
            }
            else if (nID == 19)
            {
                dMaxGs = m_lACCSENSOR;
            }


            if (reverse == 1)
            {
                data = data * -1;
            }

            if (nID == 7)
            {
                fBase = data / Math.Pow((dBase / dTrqMax), 2);
            }
            else if (nID == 8)
            {
                fBase = data / Math.Pow((dBase / dOsvelMax), 2);
            }
            else if (nID == 18)
            {
                fBase = data / Math.Pow((dBase / dMaxCur), 2);
            }
            else if (nID == 19)
            {
                fBase = data / Math.Pow((dBase / dMaxGs), 2);
            }
        }

        /// <summary>
        /// 位置合わせ（各アナログチャンネルのY軸最大最少からY軸情報を確定させる）
        /// </summary>
        /// <param name="axis"></param>
        /// <param name="dMax"></param>
        /// <param name="dMin"></param>
        private void GetAxisYMinMaxData(Axis axis, out double dMax, out double dMin)
        {
            // Scans every series whose AxisY equals the axis name and returns the overall minimum
            // and maximum. Double.CompareTo treats NaN as equal to NaN, so these tests mean not
            // set yet. An empty series adds 0 to both; no series at all gives 0 and 0.
            dMax = double.NaN;
            dMin = double.NaN;


            //該当Y軸対象を検索
            foreach (XYDataSeries wrkXYDataSeries in Chart.Data.Children.Where(x => x.AxisY.Equals(axis.Name)))
            {
                if (wrkXYDataSeries.ValuesSource != null)
                {
                    double dataMin = 0;
                    double dataMax = 0;
                    List<double> iWrkData = wrkXYDataSeries.ValuesSource as List<double>;
                    List<double> iWrkData2 = wrkXYDataSeries.ValuesSource as List<double>;
                    if (iWrkData.Count > 0)
                    {
                        dataMin = iWrkData.Min();
                    }
                    if (iWrkData2.Count > 0)
                    {

                        dataMax = iWrkData2.Max();

                    }
                    //最小
                    if ((dMin.CompareTo(double.NaN) == 0) || (dataMin < dMin))
                    {
                        dMin = dataMin;
                    }
                    //最大
                    if ((dMax.CompareTo(double.NaN) == 0) || (dataMax > dMax))
                    {
                        dMax = dataMax;
                    }
                }
            }

            // A missing side copies the other, so callers always receive numbers.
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
        /// 軸スケールを最大値最小値から割り出す
        /// </summary>
        /// <param name="axis"></param>
        /// <param name="dMin"></param>
        /// <param name="dMax"></param>
        /// <returns></returns>
        private void CalcMinMaxUnit(Axis axis, double dMin, double dMax)
        {
            // Auto-range path used by SetRangeY with dRange 0. It has its own unit table ending at
            // 1000000 and takes 5000 when span / 9 exceeds it. Example −3..7: 10 / 9 ≈ 1.11 gives
            // unit 2; dMaxVal 12, dMinVal −8; mean 2 plus 1 is 3, (int)(3 / 2) = 1, Position 2;
            // axis −8..12.
            double[] YUnit = { 1, 2, 5, 10, 20, 50, 100, 200, 500, 1000, 2000, 3500, 5000, 10000, 100000, 1000000 };
            double dbMax = 5;
            double dbMin = -5;
            double dMaxMajorUnit = 1.0;

            double dMaxVal;
            double dMinVal;
            int iPosition;

            //最大値最小値初期
            dbMin = double.MaxValue;
            dbMax = double.MinValue;
            if (dbMin > dMin)
            {
                dbMin = dMin;
            }
            if (dbMax < dMax)
            {
                dbMax = dMax;
            }
            dMaxMajorUnit = (dbMax - dbMin) / 9;
            if (dMaxMajorUnit <= 0)
            {
                dMaxMajorUnit = 1.0;
            }

            bool wrkRangeOverLoad = false;
            foreach (double wrkUnit in YUnit)
            {
                if (dMaxMajorUnit <= wrkUnit)
                {
                    dMaxMajorUnit = wrkUnit;
                    wrkRangeOverLoad = true;
                    break;
                }
            }
            if (false == wrkRangeOverLoad) dMaxMajorUnit = 5000;

            //取りうる範囲
            dMaxVal = dbMax - (dbMax - dbMin) / 2 + dMaxMajorUnit * 5;
            dMinVal = dbMax - (dbMax - dbMin) / 2 - dMaxMajorUnit * 5;
            if (dMaxMajorUnit < 10)
            {
                dbMax = Math.Ceiling(dMaxVal);
                dbMin = Math.Ceiling(dMinVal);
            }
            else
            {
                dbMax = Math.Ceiling((int)(dMaxVal / dMaxMajorUnit) * dMaxMajorUnit);
                dbMin = Math.Ceiling((int)(dMinVal / dMaxMajorUnit) * dMaxMajorUnit);
            }

            axis.MajorUnit = dMaxMajorUnit;
            axis.MinorUnit = axis.MajorUnit / 2;
            //Axisのy軸の最小目盛上部Position

            int MajorUnitTagNo = 0;
            if (axis.Name.Equals(AXIS_DATA2))
            {
                MajorUnitTagNo = 1;
            }
            if (axis.Name.Equals(AXIS_MAHALANOBIS))
            {
                MajorUnitTagNo = 2;
            }
            //振幅
            dMaxVal = 0;
            dMaxVal = (dbMax + dbMin) / 2;
            if (dMaxVal > 0)
            {
                //超大：考慮の為１目盛最大底上げ
                dMaxVal = dMaxVal + (dMaxMajorUnit / 2);
            }
            if (dMaxVal < 0)
            {
                //超大：考慮の為１目盛最小底上げ
                dMaxVal = dMaxVal - (dMaxMajorUnit / 2);
            }
            iPosition = (int)((int)(dMaxVal / dMaxMajorUnit) * dMaxMajorUnit);//0の位置

            m_AxisMajorUnit[MajorUnitTagNo].Position = iPosition;//平均値
            axis.Min = m_AxisMajorUnit[MajorUnitTagNo].Position - axis.MajorUnit * 5;
            axis.Max = m_AxisMajorUnit[MajorUnitTagNo].Position + axis.MajorUnit * 5;
        }
        /// <summary>
        /// トレデータヘッダーから表示データ取得
        /// </summary>
        /// <param name="header"></param>
        /// <returns></returns>
        private bool SetDispTrggerData(EvlavanServoANOMALYDETECTTRACEHEADERINFO header)
        {
            bool bret = false;


            // Export flags are reset first so a rejected header leaves both channels out of the
            // CSV.
            m_data1Output = false;
            m_data2Output = false;
            ushort ngNumber = 0xFFFF;//無効値

            // 0xFFFF in either sampling field marks the header invalid: all texts become dashes,
            // both states normal, and false is returned.
            if (header.sampling_time == ngNumber || header.sampling_period == ngNumber)
            {
                DispSamplingTime = "---";
                DispTriCondi = "---";
                DispPriTri = "---";
                DispTriA = "---";
                DispTriB = "---";
                Data1Nm = "---";
                Data2Nm = "---";
                DispAnomalydetectTime = "---";
                DispData1Point = "---";
                DispData2Point = "---";
                StateData1 = 1;
                StateData2 = 1;
                return bret;
            }

            //サンプリング
            int wrk = header.sampling_time * header.sampling_period * m_RegistSettingPoint / 1000;
            DispSamplingTime = wrk.ToString();

            // Unknown target ids give null info, shown as dashes; a channel exports only when its
            // info data is not 0x7FFF.
            EvlavanServoTRACEANALOGTYPE target1Analog = m_DataModel.GetAnalogInfo(header.target_trace[0]);
            EvlavanServoTRACEANALOGTYPE target2Analog = m_DataModel.GetAnalogInfo(header.target_trace[1]);
            if (null != target1Analog)
            {
                Data1Nm = target1Analog.trace_str + target1Analog.unit_str;
                DataPoint1Nm = target1Analog.trace_str + target1Analog.unit_str;
                if (target1Analog.data != 0x7FFF)
                {
                    m_data1Output = true;
                }
            }
            else
            {
                Data1Nm = "---";
                DataPoint1Nm = "---";
            }
            if (null != target2Analog)
            {
                Data2Nm = target2Analog.trace_str + target2Analog.unit_str;
                DataPoint2Nm = target2Analog.trace_str + target2Analog.unit_str;
                if (target2Analog.data != 0x7FFF)
                {
                    m_data2Output = true;
                }
            }
            else
            {
                Data2Nm = "---";
                DataPoint2Nm = "---";
            }





            //トリガー条件
            if (header.multi_trigger == ngNumber)
            {
                DispTriCondi = "---";
            }
            else
            {
                // multi_trigger counts from 0: 0 is A, 1 is A and B, 2 is A or B; any other value
                // shows dashes.
                wrk = header.multi_trigger + 1;
                switch (wrk)
                {
                    case 1:
                        DispTriCondi = _resourceService.GetResourceString(_resxName, "TRICONDI_A");
                        break;
                    case 2:
                        DispTriCondi = _resourceService.GetResourceString(_resxName, "TRICONDI_AANDB");
                        break;
                    case 3:
                        DispTriCondi = _resourceService.GetResourceString(_resxName, "TRICONDI_AORB");
                        break;
                    default:
                        DispTriCondi = "---";
                        break;
                }
            }

            //プリトリガー
            if (header.pretrigger == ngNumber)
            {
                DispPriTri = "---";
            }
            else
            {
                DispPriTri = header.pretrigger.ToString();
            }


            //A
            string getVal = string.Empty;
            // Trigger A counts as absent when the condition is 0, or when the condition or the low
            // level is 0xFFFF.
            if ((header.trigger_condi == 0) || (header.trigger_condi == ngNumber) || (header.trigger_levL == ngNumber))
            {
                getVal = _resourceService.GetResourceString(_resxName, "TRICONDI_NON");
            }
            else
            {
                // Condition word fields: bits 12–15 choose analog (0) or I/O (1), bits 8–11 the
                // source (taken mod 4), bits 4–7 the edge. 0x0120 gives analog, source 1 (channel
                // 2 info), edge 2; a source of 5 acts like 1.
                ushort traceBit = (ushort)((header.trigger_condi >> 12) & 0x000F);
                ushort traceWave = (ushort)((header.trigger_condi >> 8) & 0x000F);
                ushort triCondi = (ushort)((header.trigger_condi >> 4) & 0x000F);
                if (traceBit == 0)
                {
                    EvlavanServoTRACEANALOGTYPE traceAnalog = null;
                    string unit = string.Empty;
                    string traceNm = "---";
                    // The 32-bit level is joined from two halves: low 0x0010 and high 0x0001 give
                    // 0x00010010 = 65552, which ReConvertTriLeve then scales.
                    int level = header.trigger_levL | (header.trigger_levH << 16);
                    if ((traceWave % 4) == 0)
                    {
                        traceAnalog = target1Analog;
                    }
                    else if ((traceWave % 4) == 1)
                    {
                        traceAnalog = target2Analog;
                    }
                    else if ((traceWave % 4) == 2)
                    {
                        traceAnalog = m_DataModel.GetAnalogInfo(header.target_trace[2]);
                    }
                    else if ((traceWave % 4) == 3)
                    {
                        traceAnalog = m_DataModel.GetAnalogInfo(header.target_trace[3]);
                    }
                    if (null != traceAnalog)
                    {
                        unit = traceAnalog.unit_str;
                        traceNm = traceAnalog.trace_str;
                        triCondi = ReConvertAnalogTriCondi(traceAnalog, triCondi);
                        level = ReConvertTriLeve(traceAnalog, level);
                    }
                    // Text is #, axis number + 1 as two hex digits (axisno 10 gives #0B), trace
                    // name, level with unit, edge name.
                    getVal = getVal + "#" + (header.axisno + 1).ToString("X2");
                    getVal = getVal + " " + traceNm;
                    getVal = getVal + " " + level.ToString() + unit;
                    getVal = getVal + " " + ConvertEdgeTypeName(triCondi);

                }
                else if (traceBit == 1)
                {
                    // I/O trigger: the source picks one of target_iotrace[0..3] and the level is
                    // shown as 0.
                    EvlavanServoTRACEIOTYPE traceIO = null;
                    string traceNm = "---";
                    if ((traceWave % 4) == 0)
                    {
                        traceIO = m_DataModel.GetIOInfoFromValue(header.target_iotrace[0]);
                    }
                    else if ((traceWave % 4) == 1)
                    {
                        traceIO = m_DataModel.GetIOInfoFromValue(header.target_iotrace[1]);
                    }
                    else if ((traceWave % 4) == 2)
                    {
                        traceIO = m_DataModel.GetIOInfoFromValue(header.target_iotrace[2]);
                    }
                    else if ((traceWave % 4) == 3)
                    {
                        traceIO = m_DataModel.GetIOInfoFromValue(header.target_iotrace[3]);
                    }
                    if (null != traceIO)
                    {
                        traceNm = traceIO.trace_str;
                        triCondi = ReConvertIOTriCondi(traceIO, triCondi);
                    }
                    getVal = getVal + "#" + (header.axisno + 1).ToString("X2");
                    getVal = getVal + " " + traceNm;
                    getVal = getVal + " " + "0".ToString();
                    getVal = getVal + " " + ConvertEdgeTypeName(triCondi);
                }
            }
            DispTriA = getVal;

            //B
            getVal = string.Empty;
            // Trigger B uses the same decoding on its own condition and level fields.
            if ((header.trigger2_condi == 0) || (header.trigger2_condi == ngNumber) || (header.trigger2_levL == ngNumber))
            {
                getVal = _resourceService.GetResourceString(_resxName, "TRICONDI_NON");
            }
            else
            {
                ushort traceBit = (ushort)((header.trigger2_condi >> 12) & 0x000F);
                ushort traceWave = (ushort)((header.trigger2_condi >> 8) & 0x000F);
                ushort triCondi = (ushort)((header.trigger2_condi >> 4) & 0x000F);
                if (traceBit == 0)
                {
                    EvlavanServoTRACEANALOGTYPE traceAnalog = null;
                    string unit = string.Empty;
                    string traceNm = "---";
                    int level = header.trigger2_levL | (header.trigger2_levH << 16);
                    if ((traceWave % 4) == 0)
                    {
                        traceAnalog = target1Analog;
                    }
                    else if ((traceWave % 4) == 1)
                    {
                        traceAnalog = target2Analog;
                    }
                    else if ((traceWave % 4) == 2)
                    {
                        traceAnalog = m_DataModel.GetAnalogInfo(header.target_trace[2]);
                    }
                    else if ((traceWave % 4) == 3)
                    {
                        traceAnalog = m_DataModel.GetAnalogInfo(header.target_trace[3]);
                    }
                    if (null != traceAnalog)
                    {
                        unit = traceAnalog.unit_str;
                        traceNm = traceAnalog.trace_str;
                        triCondi = ReConvertAnalogTriCondi(traceAnalog, triCondi);
                        level = ReConvertTriLeve(traceAnalog, level);
                    }
                    getVal = getVal + "#" + (header.axisno + 1).ToString("X2");
                    getVal = getVal + " " + traceNm;
                    getVal = getVal + " " + level.ToString() + unit;
                    getVal = getVal + " " + ConvertEdgeTypeName(triCondi);

                }
                else if (traceBit == 1)
                {
                    EvlavanServoTRACEIOTYPE traceIO = null;
                    string traceNm = "---";
                    if ((traceWave % 4) == 0)
                    {
                        traceIO = m_DataModel.GetIOInfoFromValue(header.target_iotrace[0]);
                    }
                    else if ((traceWave % 4) == 1)
                    {
                        traceIO = m_DataModel.GetIOInfoFromValue(header.target_iotrace[1]);
                    }
                    else if ((traceWave % 4) == 2)
                    {
                        traceIO = m_DataModel.GetIOInfoFromValue(header.target_iotrace[2]);
                    }
                    else if ((traceWave % 4) == 3)
                    {
                        traceIO = m_DataModel.GetIOInfoFromValue(header.target_iotrace[3]);
                    }
                    if (null != traceIO)
                    {
                        traceNm = traceIO.trace_str;
                        triCondi = ReConvertIOTriCondi(traceIO, triCondi);
                    }
                    getVal = getVal + "#" + (header.axisno + 1).ToString("X2");
                    getVal = getVal + " " + traceNm;
                    getVal = getVal + " " + "0".ToString();
                    getVal = getVal + " " + ConvertEdgeTypeName(triCondi);
                }
            }
            DispTriB = getVal;


            //異常検出
            wrk = (int)Math.Ceiling(header.error_rate * 1024 / 10000.0);
            DispData1Point = wrk.ToString();
            if (header.error_rate < m_Data1WarnLv1)
            {
                StateData1 = 1;
            }
            else
            {
                StateData1 = 9;
            }
            wrk = (int)Math.Ceiling(header.error_rate2 * 1024 / 10000.0);
            DispData2Point = wrk.ToString();
            if (header.error_rate2 < m_Data1WarnLv2)
            {
                StateData2 = 1;
            }
            else
            {
                StateData2 = 9;
            }

            // Time text built from the two timestamp halves; listeners of the event get dashes
            // when both halves are 0.
            DispAnomalydetectTime = AnomalyDetectionCommon.CREATE_OperationTime(header.timestampL, header.timestampH);
            string wrkOpeTimeMessage = "---";
            if ((header.timestampL != 0) || (header.timestampH != 0))
            {
                wrkOpeTimeMessage = DispAnomalydetectTime;
            }
            _eventAggregator.GetEvent<AccumulationOpeTimeUpdatedEvent>().Publish(wrkOpeTimeMessage);
            bret = true;
            return bret;
        }

        /// <summary>
        /// 異常検出トリガー条件をXML定数に合わせ込む
        /// </summary>
        /// <param name="prm">アナログ情報</param>
        /// <returns></returns>
        private ushort ReConvertAnalogTriCondi(EvlavanServoTRACEANALOGTYPE prm, ushort triCondi)
        {
            // When bit 0x0004 is set in the analog info for prm.data, edges 1 and 2 swap and
            // levels 4 and 5 swap; 3 and any other value pass through.
            ushort result = triCondi;
            const ushort AT_Normal = 1;
            const ushort AT_Down = 2;
            const ushort AT_DN = 3;
            const ushort AT_Over = 4;
            const ushort AT_Under = 5;
            switch (triCondi)
            {
                case AT_Normal:
                    if ((m_DataModel.GetAnalogInfo(prm.data).info & 0x0004) != 0)
                    {
                        result = AT_Down;
                    }
                    else
                    {
                        result = AT_Normal;
                    }
                    break;
                case AT_Down:
                    if ((m_DataModel.GetAnalogInfo(prm.data).info & 0x0004) != 0)
                    {
                        result = AT_Normal;
                    }
                    else
                    {
                        result = AT_Down;
                    }
                    break;
                case 3:
                    result = AT_DN;
                    break;
                case 4:
                    if ((m_DataModel.GetAnalogInfo(prm.data).info & 0x0004) != 0)
                    {
                        result = AT_Under;
                    }
                    else
                    {
                        result = AT_Over;
                    }
                    break;
                case 5:
                    if ((m_DataModel.GetAnalogInfo(prm.data).info & 0x0004) != 0)
                    {
                        result = AT_Over;
                    }
                    else
                    {
                        result = AT_Under;
                    }
                    break;
            }
            return result;
        }
        /// <summary>
        /// 異常検出トリガー条件をXML定数に合わせ込む
        /// </summary>
        /// <param name="prm">IO情報</param>
        /// <returns></returns>
        private ushort ReConvertIOTriCondi(EvlavanServoTRACEIOTYPE prm, ushort triCondi)
        {
            // When the I/O info for prm.data has reverse 1, edges 1 and 2 swap; 3 and any other
            // value pass through.
            ushort result = triCondi;
            const ushort IT_Normal = 1;
            const ushort IT_Down = 2;
            const ushort IT_DN = 3;

            switch (triCondi)
            {
                case IT_Normal:
                    if (m_DataModel.GetIOInfo(prm.data).reverse == 1)
                    {
                        result = IT_Down;
                    }
                    else
                    {
                        result = IT_Normal;
                    }
                    break;
                case IT_Down:
                    if (m_DataModel.GetIOInfo(prm.data).reverse == 1)
                    {
                        result = IT_Normal;
                    }
                    else
                    {
                        result = IT_Down;
                    }
                    break;
                case 3:
                    result = IT_DN;
                    break;
            }
            return result;
        }


        /// <summary>
        /// nID種類から設定値を取得します。
        /// </summary>
        /// <param name="prm"></param>
        /// <param name="iVal">振動データ</param>
        /// <returns></returns>
        private int ReConvertTriLeve(EvlavanServoTRACEANALOGTYPE prm, int iVal)
        {
            // Same type table as ReConvDoubleAve but with integer results: GetReCondition rounds,
            // and the final cast truncates the fixed-factor types (type 13: 6000 / 4096 ≈ 1.46
            // becomes 1). Unlisted types return the input unchanged.
            double fBase = iVal;

            switch (prm.conversion_type)
            {
                case 1:
                case 7:
                    GetReCondition(iVal, 7, 16384.0, ref fBase);
                    break;
                case 15:
                    GetReCondition(iVal, 7, 16384.0, ref fBase, 1);
                    break;
                case 2:
                case 8:
                    GetReCondition(iVal, 8, 16384.0, ref fBase);
                    break;
                case 101:
                case 107:
                    GetReCondition(iVal, 7, 16777216.0, ref fBase);
                    break;
                case 102:
                case 108:
                    GetReCondition(iVal, 8, 16777216.0, ref fBase);
                    break;
                case 0:
                case 4:
                    fBase = iVal;
                    break;
                case 11:
                    fBase = iVal / 15000.0 * m_lMAXTRQC;
                    break;
                case 16:
                    GetReCondition(iVal, 18, 16384.0, ref fBase);
                    break;
                case 17:
                    GetReCondition(iVal, 18, 16777216.0, ref fBase);
                    break;
                case 18:
                    GetReCondition(iVal, 19, 10000, ref fBase);
                    break;
                case 10:
                    fBase = iVal / 16384.0 * 360.0;
                    break;
                case 110:
                    fBase = iVal / 65536.0 * 360.0;
                    break;
                case 12:
                    fBase = iVal * 10.0;
                    break;
                case 13:
                    fBase = iVal / 4096.0;
                    break;
                case 14:  // 電流センサフィードバック、パワーフィードバック
                    fBase = iVal / 2048.0 * 100.0;
                    break;
                case 114:  // 温度検出値
                    fBase = iVal / 16384.0 * 100.0;
                    break;
            }
            return (int)fBase;
        }
        /// <summary>
        /// nID種類から設定値を取得します。
        /// </summary>
        /// <param name="data">10000基準</param>
        /// <param name="nID"></param>
        /// <param name="dBase"></param>
        /// <param name="fBase"></param>
        /// <returns></returns>
        private void GetReCondition(int data, ushort nID, double dBase, ref double fBase, ushort reverse = 0)
        {
            // Like GetReConditionDouble, but Math.Round rounds to the nearest integer with ties to
            // even: 100 × 300 / 16384 ≈ 1.83 becomes 2.
            uint dTrqMax = 0;
            uint dOsvelMax = 0;
            uint dMaxCur = 0;
            uint dMaxGs = 0;

            if (nID == 7)
            {
                dTrqMax = m_lMAXTRQC;
            }
            else if (nID == 8)
            {
                dOsvelMax = m_lOSVELCC;
            }
            else if (nID == 18)
            {
                dMaxCur = m_lMAXCUR;
            }
            else if (nID == 19)
            {
                dMaxGs = m_lACCSENSOR;
            }


            if (reverse == 1)
            {
                data = data * -1;
            }

            if (nID == 7)
            {
                fBase = Math.Round(data * dTrqMax / dBase);
            }
            else if (nID == 8)
            {
                fBase = Math.Round(data * dOsvelMax / dBase);
            }
            else if (nID == 18)
            {
                fBase = Math.Round(data * dMaxCur / dBase);
            }
            else if (nID == 19)
            {
                fBase = Math.Round(data * dMaxGs / dBase);
            }
        }
        /// <summary>
        /// 異常検出トリガー種類名参照
        /// </summary>
        /// <param name="edgeType"></param>
        /// <returns></returns>
        private string ConvertEdgeTypeName(ushort edgeType)
        {
            // Codes 1–5 map to edge texts; any other code gives an empty string.
            string wrkEdgeString = string.Empty;
            switch (edgeType)
            {
                case 1:
                    wrkEdgeString = _resourceService.GetResourceString(_resxName, "EDGE_UP");
                    break;
                case 2:
                    wrkEdgeString = _resourceService.GetResourceString(_resxName, "EDGE_DOWN");
                    break;
                case 3:
                    wrkEdgeString = _resourceService.GetResourceString(_resxName, "EDGE_UPDOWN");
                    break;
                case 4:
                    wrkEdgeString = _resourceService.GetResourceString(_resxName, "EDGE_LVOVER");
                    break;
                case 5:
                    wrkEdgeString = _resourceService.GetResourceString(_resxName, "EDGE_LVUNDER");
                    break;
                default:
                    break;
            }
            return wrkEdgeString;
        }

        /// <summary>
        /// 逸脱検知カウンタ取得
        /// </summary>
        /// <param name="accessCounter"></param>
        /// <returns></returns>
        private bool GetTraceHeaderDataCounter(ref uint accessCounter)
        {
            // The counter is preset to 0xFFFFFFFF before the read; the return value says whether
            // the read succeeded.
            bool bRetStatus = false;

            accessCounter = 0xFFFFFFFF;
            if (m_DataModel.GetAnomalyDetectionTraceHeaderAccessCounter(m_AxisCompID, ref accessCounter, false))
            {
                bRetStatus = true;
            }
            return bRetStatus;
        }

        /// <summary>
        /// 指紋波形を表示
        /// </summary>
        /// <param name="info"></param>
        public void SetSpecimenAveVerChartData(EvlavanServoANOMALYDETECTSPECIMDATASETINFO info)
        {
            try
            {
                // Overlays the specimen average (dash 12,4) and variance (dash 4,12,4,4) per
                // channel, using the same X scale rules as SetChartData but the specimen header.
                // Zoom stays off until a channel is drawn.
                Chart.BeginUpdate();
                IsEnabledZoom = false;
                if (Chart.Data.Children.Count == 0)
                {
                    m_InitState = true;
                }
                List<double> xAxisList = new List<double>();
                List<double> data3List = new List<double>();
                List<double> data4List = new List<double>();
                //x軸作成
                for (int iPoint = 0; iPoint < m_RegistSettingPoint; iPoint++)
                {
                    xAxisList.Add(iPoint * (double)(info.specimen_data_header.sampling_period * info.specimen_data_header.sampling_time * m_RegistSettingPoint / 1000) / m_RegistSettingPoint);

                }
                // Specimen arrays are copied into the fields; each must hold at least 1024 values
                // for the GetRange calls below.
                m_ListSpcmAveData1 = new List<ushort>();
                m_ListSpcmAveData1.AddRange(info.specimen_data1_ave.ToList());
                m_ListSpcmAveData2 = new List<ushort>();
                m_ListSpcmAveData2.AddRange(info.specimen_data2_ave.ToList());
                m_ListSpcmVerData1 = new List<ushort>();
                m_ListSpcmVerData1.AddRange(info.specimen_data1_var.ToList());
                m_ListSpcmVerData2 = new List<ushort>();
                m_ListSpcmVerData2.AddRange(info.specimen_data2_var.ToList());

                if (info.specimen_data_header.pretrigger == 0 && info.specimen_data_header.target_trace[0] != 0 && info.specimen_data_header.target_trace[0] != 0x7fff)
                {
                    EvlavanServoTRACEANALOGTYPE aveAnalogType = m_DataModel.GetAnalogInfo(info.specimen_data_header.target_trace[0]);

                    XYDataSeries WrkXYDataTrace1 = new XYDataSeries();
                    WrkXYDataTrace1.XValuesSource = xAxisList;
                    List<double> Data1 = new List<double>();
                    foreach (ushort iAve in m_ListSpcmAveData1.GetRange(0, m_RegistSettingPoint))
                    {
                        // Average words are read as signed 16-bit: (short)65000 is −536 and 0xFFFF
                        // is −1.
                        Data1.Add(ReConvDoubleAve(aveAnalogType, (short)iAve));
                    }
                    WrkXYDataTrace1.ValuesSource = Data1;

                    WrkXYDataTrace1.ChartType = ChartType.LineSymbols;
                    WrkXYDataTrace1.Name = DS_NM_A1;
                    WrkXYDataTrace1.ConnectionStroke = Data1Color;
                    WrkXYDataTrace1.ConnectionStrokeThickness = 1;
                    WrkXYDataTrace1.ConnectionStrokeDashes = new DoubleCollection { 12, 4 };
                    WrkXYDataTrace1.AxisY = AXIS_DATA1;
                    RemoveChartData(DS_NM_A1);
                    Chart.Data.Children.Add(WrkXYDataTrace1);

                    XYDataSeries wrkjayTrace1 = new XYDataSeries();
                    wrkjayTrace1.XValuesSource = xAxisList;
                    List<double> Datajay1 = new List<double>();
                    foreach (ushort ivalVer in m_ListSpcmVerData1.GetRange(0, m_RegistSettingPoint))
                    {
                        // Variance words stay unsigned and go to the int ReConvDoubleVer overload,
                        // which ends in a square root.
                        Datajay1.Add(ReConvDoubleVer(aveAnalogType, ivalVer));
                    }
                    wrkjayTrace1.ValuesSource = Datajay1;

                    wrkjayTrace1.ChartType = ChartType.LineSymbols;
                    wrkjayTrace1.Name = DS_NM_V1;
                    wrkjayTrace1.ConnectionStroke = Data1Color;
                    wrkjayTrace1.ConnectionStrokeThickness = 1;
                    wrkjayTrace1.ConnectionStrokeDashes = new DoubleCollection { 4, 12, 4, 4 };

                    wrkjayTrace1.AxisY = AXIS_DATA1;
                    RemoveChartData(DS_NM_V1);
                    Chart.Data.Children.Add(wrkjayTrace1);

                    //Y1軸の名称変更
                    string graphState = _resourceService.GetResourceString(_resxName, "MONPAGE_CHAR_TRACE")
                                               + "/" + _resourceService.GetResourceString(_resxName, "TXT_AVE")
                                               + "/" + _resourceService.GetResourceString(_resxName, "TXT_VER");
                    graphState = "CH1:" + aveAnalogType.trace_str + aveAnalogType.unit_str + "(" + graphState + ")";
                    ((TextBlock)m_Y_Data1.Title).Text = graphState;
                    ((TextBlock)m_Y_Data1.Title).HorizontalAlignment = HorizontalAlignment.Center;
                    ((TextBlock)m_Y_Data1.Title).VerticalAlignment = VerticalAlignment.Top;


                    // Type 1 stands for the average and variance pair; the first enabling also
                    // checks both boxes.
                    ChangeCheckboxEnabled(1, 1, true);

                    m_Y_Data1.IsEnabled = true;
                    IsEnabledZoom = true;
                }
                else
                {
                    ((TextBlock)m_Y_Data1.Title).Text = string.Empty;
                    ChangeCheckboxEnabled(1, 1, false);
                    m_Y_Data1.IsEnabled = false;
                    RemoveChartData(DS_NM_A1);
                    RemoveChartData(DS_NM_V1);
                }
                if (info.specimen_data_header.pretrigger == 0 && info.specimen_data_header.target_trace[1] != 0 && info.specimen_data_header.target_trace[1] != 0x7fff)
                {
                    EvlavanServoTRACEANALOGTYPE aveAnalogType2 = m_DataModel.GetAnalogInfo(info.specimen_data_header.target_trace[1]);

                    XYDataSeries WrkXYDataTrace2 = new XYDataSeries();
                    WrkXYDataTrace2.XValuesSource = xAxisList;
                    List<double> Data2 = new List<double>();
                    foreach (ushort iVerm in m_ListSpcmAveData2.GetRange(0, m_RegistSettingPoint))
                    {
                        Data2.Add(ReConvDoubleAve(aveAnalogType2, (short)iVerm));
                    }
                    WrkXYDataTrace2.ValuesSource = Data2;

                    WrkXYDataTrace2.ChartType = ChartType.LineSymbols;
                    WrkXYDataTrace2.Name = DS_NM_A2;
                    WrkXYDataTrace2.ConnectionStroke = Data2Color;
                    WrkXYDataTrace2.ConnectionStrokeThickness = 1;
                    WrkXYDataTrace2.ConnectionStrokeDashes = new DoubleCollection { 12, 4 };
                    WrkXYDataTrace2.AxisY = AXIS_DATA2;
                    RemoveChartData(DS_NM_A2);
                    Chart.Data.Children.Add(WrkXYDataTrace2);

                    XYDataSeries wrkjayTrace2 = new XYDataSeries();
                    List<double> Datajay2 = new List<double>();
                    wrkjayTrace2.XValuesSource = xAxisList;
                    foreach (ushort wrkVerm in m_ListSpcmVerData2.GetRange(0, m_RegistSettingPoint))
                    {
                        Datajay2.Add(ReConvDoubleVer(aveAnalogType2, wrkVerm));
                    }
                    wrkjayTrace2.ValuesSource = Datajay2;

                    wrkjayTrace2.ChartType = ChartType.LineSymbols;
                    wrkjayTrace2.Name = DS_NM_V2;
                    wrkjayTrace2.ConnectionStroke = Data2Color;
                    wrkjayTrace2.ConnectionStrokeThickness = 1;
                    wrkjayTrace2.ConnectionStrokeDashes = new DoubleCollection { 4, 12, 4, 4 };

                    wrkjayTrace2.AxisY = AXIS_DATA2;
                    RemoveChartData(DS_NM_V2);
                    Chart.Data.Children.Add(wrkjayTrace2);
                    //Y2軸の名称変更
                    string graphState2 = _resourceService.GetResourceString(_resxName, "MONPAGE_CHAR_TRACE")
                                               + "/" + _resourceService.GetResourceString(_resxName, "TXT_AVE")
                                               + "/" + _resourceService.GetResourceString(_resxName, "TXT_VER");
                    graphState2 = "CH2:" + aveAnalogType2.trace_str + aveAnalogType2.unit_str + "(" + graphState2 + ")";
                    ((TextBlock)m_Y_Data2.Title).Text = graphState2;
                    ((TextBlock)m_Y_Data2.Title).HorizontalAlignment = HorizontalAlignment.Center;
                    ((TextBlock)m_Y_Data2.Title).VerticalAlignment = VerticalAlignment.Top;

                    ChangeCheckboxEnabled(1, 2, true);
                    m_Y_Data2.IsEnabled = true;
                    IsEnabledZoom = true;
                }
                else
                {
                    ((TextBlock)m_Y_Data2.Title).Text = string.Empty;
                    ChangeCheckboxEnabled(1, 2, false);
                    m_Y_Data2.IsEnabled = false;
                    RemoveChartData(DS_NM_A2);
                    RemoveChartData(DS_NM_V2);
                }

                int wrkInitInterval = info.specimen_data_header.sampling_period * info.specimen_data_header.sampling_time * m_RegistSettingPoint / 1000;
                //X軸最大開設位置
                if ((m_X_Base.Max != wrkInitInterval) || (m_InitState))
                {
                    m_X_Base.Max = wrkInitInterval;
                    m_X_Base.MajorUnit = m_X_Base.Max / 5.0;
                    m_X_Base.MinorUnit = m_X_Base.MajorUnit / 2.0;
                    m_BackupXUnit = m_X_Base.MajorUnit;

                    CreateXRangeData(false);
                }
                //初回
                if (m_InitState)
                {
                    // First load ranges only CH1 and CH2; the third axis keeps its limits.
                    SetRangeY(m_ListAxisY[0], 0);
                    SetRangeY(m_ListAxisY[1], 1);
                    m_InitState = false;
                }

                ChangeCheckBoxEnable();
            }
            finally
            {
                Chart.EndUpdate();
            }
        }

        /// <summary>
        /// 指紋波形を表示
        /// </summary>
        /// <param name="info"></param>
        public void SetSpecimenAveVerChartData(EvlavanServoANOMALYDETECTSPECIMDATASETINFOFromVER7 info)
        {
            try
            {
                // Same as the other overload, except the variance arrays are floats kept in the
                // FromVER7 lists and converted with the float ReConvDoubleVer.
                Chart.BeginUpdate();
                IsEnabledZoom = false;
                if (Chart.Data.Children.Count == 0)
                {
                    m_InitState = true;
                }
                List<double> xAxisList = new List<double>();
                List<double> data3List = new List<double>();
                List<double> data4List = new List<double>();
                //x軸作成
                for (int iPoint = 0; iPoint < m_RegistSettingPoint; iPoint++)
                {
                    xAxisList.Add(iPoint * (double)(info.specimen_data_header.sampling_period * info.specimen_data_header.sampling_time * m_RegistSettingPoint / 1000) / m_RegistSettingPoint);

                }
                m_ListSpcmAveData1 = new List<ushort>();
                m_ListSpcmAveData1.AddRange(info.specimen_data1_ave.ToList());
                m_ListSpcmAveData2 = new List<ushort>();
                m_ListSpcmAveData2.AddRange(info.specimen_data2_ave.ToList());
                m_ListSpcmVerData1FromVER7 = new List<float>();
                m_ListSpcmVerData1FromVER7.AddRange(info.specimen_data1_var.ToList());
                m_ListSpcmVerData2FromVER7 = new List<float>();
                m_ListSpcmVerData2FromVER7.AddRange(info.specimen_data2_var.ToList());

                if (info.specimen_data_header.pretrigger == 0 && info.specimen_data_header.target_trace[0] != 0 && info.specimen_data_header.target_trace[0] != 0x7fff)
                {
                    EvlavanServoTRACEANALOGTYPE aveAnalogType = m_DataModel.GetAnalogInfo(info.specimen_data_header.target_trace[0]);

                    XYDataSeries WrkXYDataTrace1 = new XYDataSeries();
                    WrkXYDataTrace1.XValuesSource = xAxisList;
                    List<double> Data1 = new List<double>();
                    foreach (ushort valAve in m_ListSpcmAveData1.GetRange(0, m_RegistSettingPoint))
                    {
                        Data1.Add(ReConvDoubleAve(aveAnalogType, (short)valAve));
                    }
                    WrkXYDataTrace1.ValuesSource = Data1;

                    WrkXYDataTrace1.ChartType = ChartType.LineSymbols;
                    WrkXYDataTrace1.Name = DS_NM_A1;
                    WrkXYDataTrace1.ConnectionStroke = Data1Color;
                    WrkXYDataTrace1.ConnectionStrokeThickness = 1;
                    WrkXYDataTrace1.ConnectionStrokeDashes = new DoubleCollection { 12, 4 };
                    WrkXYDataTrace1.AxisY = AXIS_DATA1;
                    RemoveChartData(DS_NM_A1);
                    Chart.Data.Children.Add(WrkXYDataTrace1);

                    XYDataSeries wrkjayTrace1 = new XYDataSeries();
                    List<double> Datajay1 = new List<double>();
                    wrkjayTrace1.ChartType = ChartType.LineSymbols;
                    wrkjayTrace1.Name = DS_NM_V1;
                    wrkjayTrace1.ConnectionStroke = Data1Color;
                    wrkjayTrace1.ConnectionStrokeThickness = 1;
                    wrkjayTrace1.ConnectionStrokeDashes = new DoubleCollection { 4, 12, 4, 4 };
                    wrkjayTrace1.XValuesSource = xAxisList;
                    foreach (float wrkVerm in m_ListSpcmVerData1FromVER7.GetRange(0, m_RegistSettingPoint))
                    {
                        Datajay1.Add(ReConvDoubleVer(aveAnalogType, wrkVerm));
                    }
                    wrkjayTrace1.ValuesSource = Datajay1;
                    wrkjayTrace1.AxisY = AXIS_DATA1;
                    RemoveChartData(DS_NM_V1);
                    Chart.Data.Children.Add(wrkjayTrace1);

                    //Y1軸の名称変更
                    string graphState = _resourceService.GetResourceString(_resxName, "MONPAGE_CHAR_TRACE")
                                               + "/" + _resourceService.GetResourceString(_resxName, "TXT_AVE")
                                               + "/" + _resourceService.GetResourceString(_resxName, "TXT_VER");
                    graphState = "CH1:" + aveAnalogType.trace_str + aveAnalogType.unit_str + "(" + graphState + ")";
                    ((TextBlock)m_Y_Data1.Title).Text = graphState;
                    ((TextBlock)m_Y_Data1.Title).HorizontalAlignment = HorizontalAlignment.Center;
                    ((TextBlock)m_Y_Data1.Title).VerticalAlignment = VerticalAlignment.Top;


                    ChangeCheckboxEnabled(1, 1, true);

                    m_Y_Data1.IsEnabled = true;
                    IsEnabledZoom = true;
                }
                else
                {
                    ((TextBlock)m_Y_Data1.Title).Text = string.Empty;
                    ChangeCheckboxEnabled(1, 1, false);
                    m_Y_Data1.IsEnabled = false;
                    RemoveChartData(DS_NM_A1);
                    RemoveChartData(DS_NM_V1);
                }
                if (info.specimen_data_header.pretrigger == 0 && info.specimen_data_header.target_trace[1] != 0 && info.specimen_data_header.target_trace[1] != 0x7fff)
                {
                    EvlavanServoTRACEANALOGTYPE aveAnalogType2 = m_DataModel.GetAnalogInfo(info.specimen_data_header.target_trace[1]);

                    XYDataSeries WrkXYDataTrace2 = new XYDataSeries();
                    WrkXYDataTrace2.XValuesSource = xAxisList;
                    List<double> Data2 = new List<double>();
                    foreach (ushort wrkVerm in m_ListSpcmAveData2.GetRange(0, m_RegistSettingPoint))
                    {
                        Data2.Add(ReConvDoubleAve(aveAnalogType2, (short)wrkVerm));
                    }
                    WrkXYDataTrace2.ValuesSource = Data2;

                    WrkXYDataTrace2.ChartType = ChartType.LineSymbols;
                    WrkXYDataTrace2.Name = DS_NM_A2;
                    WrkXYDataTrace2.ConnectionStroke = Data2Color;
                    WrkXYDataTrace2.ConnectionStrokeThickness = 1;
                    WrkXYDataTrace2.ConnectionStrokeDashes = new DoubleCollection { 12, 4 };
                    WrkXYDataTrace2.AxisY = AXIS_DATA2;
                    RemoveChartData(DS_NM_A2);
                    Chart.Data.Children.Add(WrkXYDataTrace2);
                    XYDataSeries wrkjayTrace2 = new XYDataSeries();
                    List<double> Datajay2 = new List<double>();
                    wrkjayTrace2.ChartType = ChartType.LineSymbols;
                    wrkjayTrace2.Name = DS_NM_V2;
                    wrkjayTrace2.ConnectionStrokeThickness = 1;
                    wrkjayTrace2.ConnectionStrokeDashes = new DoubleCollection { 4, 12, 4, 4 };
                    wrkjayTrace2.ConnectionStroke = Data2Color;
                    wrkjayTrace2.XValuesSource = xAxisList;
                    foreach (float valVer in m_ListSpcmVerData2FromVER7.GetRange(0, m_RegistSettingPoint))
                    {
                        Datajay2.Add(ReConvDoubleVer(aveAnalogType2, valVer));
                    }
                    wrkjayTrace2.ValuesSource = Datajay2;
                    wrkjayTrace2.AxisY = AXIS_DATA2;
                    RemoveChartData(DS_NM_V2);
                    Chart.Data.Children.Add(wrkjayTrace2);

                    //Y2軸の名称変更
                    string graphState2 = _resourceService.GetResourceString(_resxName, "MONPAGE_CHAR_TRACE")
                                               + "/" + _resourceService.GetResourceString(_resxName, "TXT_AVE")
                                               + "/" + _resourceService.GetResourceString(_resxName, "TXT_VER");
                    graphState2 = "CH2:" + aveAnalogType2.trace_str + aveAnalogType2.unit_str + "(" + graphState2 + ")";
                    ((TextBlock)m_Y_Data2.Title).Text = graphState2;
                    ((TextBlock)m_Y_Data2.Title).HorizontalAlignment = HorizontalAlignment.Center;
                    ((TextBlock)m_Y_Data2.Title).VerticalAlignment = VerticalAlignment.Top;

                    ChangeCheckboxEnabled(1, 2, true);
                    m_Y_Data2.IsEnabled = true;
                    IsEnabledZoom = true;
                }
                else
                {
                    ((TextBlock)m_Y_Data2.Title).Text = string.Empty;
                    ChangeCheckboxEnabled(1, 2, false);
                    m_Y_Data2.IsEnabled = false;
                    RemoveChartData(DS_NM_A2);
                    RemoveChartData(DS_NM_V2);
                }

                int wrkInitInterval = info.specimen_data_header.sampling_period * info.specimen_data_header.sampling_time * m_RegistSettingPoint / 1000;
                //X軸最大開設位置
                if ((m_X_Base.Max != wrkInitInterval) || (m_InitState))
                {
                    m_X_Base.Max = wrkInitInterval;
                    m_X_Base.MajorUnit = m_X_Base.Max / 5.0;
                    m_X_Base.MinorUnit = m_X_Base.MajorUnit / 2.0;
                    m_BackupXUnit = m_X_Base.MajorUnit;

                    CreateXRangeData(false);
                }
                //初回
                if (m_InitState)
                {
                    SetRangeY(m_ListAxisY[0], 0);
                    SetRangeY(m_ListAxisY[1], 1);
                    m_InitState = false;
                }

                ChangeCheckBoxEnable();
            }
            finally
            {
                Chart.EndUpdate();
            }
        }

        /// <summary>
        /// 各ボックスのチェック状態から大あたまの状況を判断する
        /// </summary>
        private void ChangeCheckBoxEnable()
        {
            // Per channel, clears and disables all four checkboxes and the group when none of the
            // channel's four series is on the chart; if any remains, that channel is left
            // unchanged.
            DataSeries wrkDataSeries1 = null;
            DataSeries wrkDataSeries2 = null;
            DataSeries wrkDataSeries3 = null;

            var wrk1 = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_T1));
            wrkDataSeries1 = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_M1));
            wrkDataSeries2 = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_A1));
            wrkDataSeries3 = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_V1));
            if ((null == wrk1) && (null == wrkDataSeries1) && (null == wrkDataSeries2) && (null == wrkDataSeries3))
            {
                IsCheckedD1Trace = false;
                IsCheckedD1Maha = false;
                IsCheckedD1Ave = false;
                IsCheckedD1Ver = false;
                IsEnabledD1Trace = false;
                IsEnabledD1Maha = false;
                IsEnabledD1Ave = false;
                IsEnabledD1Ver = false;
                IsEnabledD1 = false;
            }

            wrkDataSeries1 = null;
            wrkDataSeries2 = null;
            wrkDataSeries3 = null;

            var wrk2 = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_T2));
            wrkDataSeries1 = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_M2));
            wrkDataSeries2 = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_A2));
            wrkDataSeries3 = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_V2));
            if ((null == wrk2) && (null == wrkDataSeries1) && (null == wrkDataSeries2) && (null == wrkDataSeries3))
            {
                IsCheckedD2Trace = false;
                IsCheckedD2Maha = false;
                IsCheckedD2Ave = false;
                IsCheckedD2Ver = false;
                IsEnabledD2Trace = false;
                IsEnabledD2Maha = false;
                IsEnabledD2Ave = false;
                IsEnabledD2Ver = false;
                IsEnabledD2 = false;
            }
        }
        /// <summary>
        /// データモニタボタンｸﾘｯｸ
        /// </summary>
        /// <returns></returns>
        private void ClickDataMonitor()
        {
            // The caption names what the next click does: stopping shows the start caption,
            // starting shows the stop caption.
            if (m_IsDataMonotor)
            {
                BtnDataMonitorNm = _resourceService.GetResourceString(_resxName, "BTN_MONITOR_START");
                m_IsDataMonotor = false;
                m_DataModel.StopStatus(0);//1:通常 2:逸脱検知工程繰返し
            }
            else
            {
                BtnDataMonitorNm = _resourceService.GetResourceString(_resxName, "BTN_MONITOR_STOP");
                m_IsDataMonotor = true;
                m_DataModel.StartStatus(0);//1:通常 2:逸脱検知工程繰返し
            }
        }
        /// <summary>
        /// グループボックス入力可有無
        /// </summary>
        /// <param name="type">0:データ送信 1:送受信グラフ付</param>
        /// <param name="data">1または2</param>
        /// <param name="graphDisp">真偽</param>
        private void ChangeCheckboxEnabled(int type, int data, bool graphDisp)
        {
            // Type 0 handles Trace/Maha, any other type Ave/Ver; data 1 is CH1, any other value
            // CH2. A box is checked only when it first becomes enabled, so a later load keeps a
            // user's unchecked choice. graphDisp false changes no flags.
            bool trace1Enabled = false;
            bool trace2Enabled = false;
            bool ave1Enabled = false;
            bool ave2Enabled = false;
            if (type == 0)
            {
                if (graphDisp)
                {
                    if (data == 1)
                    {
                        if (!IsEnabledD1Trace)
                        {
                            IsEnabledD1Trace = true;
                            IsCheckedD1Trace = true;
                        }
                        if (!IsEnabledD1Maha)
                        {
                            IsEnabledD1Maha = true;
                            IsCheckedD1Maha = true;
                        }
                        trace1Enabled = true;
                    }
                    else
                    {
                        if (!IsEnabledD2Trace)
                        {
                            IsEnabledD2Trace = true;
                            IsCheckedD2Trace = true;
                        }
                        if (!IsEnabledD2Maha)
                        {
                            IsEnabledD2Maha = true;
                            IsCheckedD2Maha = true;
                        }
                        trace2Enabled = true;
                    }
                }
            }
            else
            {
                if (graphDisp)
                {
                    if (data == 1)
                    {
                        if (!IsEnabledD1Ave)
                        {
                            IsEnabledD1Ave = true;
                            IsCheckedD1Ave = true;
                        }
                        if (!IsEnabledD1Ver)
                        {
                            IsEnabledD1Ver = true;
                            IsCheckedD1Ver = true;
                        }
                        ave1Enabled = true;
                    }
                    else
                    {
                        if (!IsEnabledD2Ave)
                        {
                            IsEnabledD2Ave = true;
                            IsCheckedD2Ave = true;
                        }
                        if (!IsEnabledD2Ver)
                        {
                            IsEnabledD2Ver = true;
                            IsCheckedD2Ver = true;
                        }
                        ave2Enabled = true;
                    }
                }
            }
            if (data == 1)
            {
                if ((trace1Enabled || ave1Enabled))
                {
                    if (!IsEnabledD1)
                    {
                        IsEnabledD1 = true;
                    }
                }
            }
            else
            {
                if ((trace2Enabled || ave2Enabled))
                {
                    if (!IsEnabledD2)
                    {
                        IsEnabledD2 = true;
                    }
                }
            }
            // The visibility pass covers all eight series of both channels, whichever channel was
            // passed.
            DataSeries wrkDataSeries = null;
            //Trace
            wrkDataSeries = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_T1));
            wrkDataSeries?.SetValue(UIElement.VisibilityProperty, IsCheckedD1Trace ? Visibility.Visible : Visibility.Collapsed);
            //左右偏り
            wrkDataSeries = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_M1));
            wrkDataSeries?.SetValue(UIElement.VisibilityProperty, IsCheckedD1Maha ? Visibility.Visible : Visibility.Collapsed);
            //AVE
            wrkDataSeries = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_A1));
            wrkDataSeries?.SetValue(UIElement.VisibilityProperty, IsCheckedD1Ave ? Visibility.Visible : Visibility.Collapsed);
            //VER
            wrkDataSeries = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_V1));
            wrkDataSeries?.SetValue(UIElement.VisibilityProperty, IsCheckedD1Ver ? Visibility.Visible : Visibility.Collapsed);
            //Trace
            wrkDataSeries = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_T2));
            wrkDataSeries?.SetValue(UIElement.VisibilityProperty, IsCheckedD2Trace ? Visibility.Visible : Visibility.Collapsed);
            //左右偏り
            wrkDataSeries = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_M2));
            wrkDataSeries?.SetValue(UIElement.VisibilityProperty, IsCheckedD2Maha ? Visibility.Visible : Visibility.Collapsed);
            //AVE
            wrkDataSeries = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_A2));
            wrkDataSeries?.SetValue(UIElement.VisibilityProperty, IsCheckedD2Ave ? Visibility.Visible : Visibility.Collapsed);
            //VER
            wrkDataSeries = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_V2));
            wrkDataSeries?.SetValue(UIElement.VisibilityProperty, IsCheckedD2Ver ? Visibility.Visible : Visibility.Collapsed);
        }
        /// <summary>
        /// いったんCHK状態を初期化
        /// </summary>
        public void InitCheckboxSelectState()
        {
            // Enabled flags are cleared before their checks, so the group head updates those
            // checks trigger cannot write values back into them.
            IsEnabledD1Trace = false;
            IsEnabledD1Maha = false;
            IsCheckedD1Trace = false;
            IsCheckedD1Maha = false;
            IsEnabledD2Trace = false;
            IsEnabledD2Maha = false;
            IsCheckedD2Trace = false;
            IsCheckedD2Maha = false;
            IsEnabledD1Ave = false;
            IsEnabledD1Ver = false;
            IsCheckedD1Ave = false;
            IsCheckedD1Ver = false;
            IsEnabledD2Ave = false;
            IsEnabledD2Ver = false;
            IsCheckedD2Ave = false;
            IsCheckedD2Ver = false;
            IsEnabledD1 = false;
            IsEnabledD2 = false;
            DataSeries wrkDataSeries = null;
            //Trace
            wrkDataSeries = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_T1));
            wrkDataSeries?.SetValue(UIElement.VisibilityProperty, IsCheckedD1Trace ? Visibility.Visible : Visibility.Collapsed);
            //左右偏り
            wrkDataSeries = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_M1));
            wrkDataSeries?.SetValue(UIElement.VisibilityProperty, IsCheckedD1Maha ? Visibility.Visible : Visibility.Collapsed);
            //AVE
            wrkDataSeries = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_A1));
            wrkDataSeries?.SetValue(UIElement.VisibilityProperty, IsCheckedD1Ave ? Visibility.Visible : Visibility.Collapsed);
            //VER
            wrkDataSeries = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_V1));
            wrkDataSeries?.SetValue(UIElement.VisibilityProperty, IsCheckedD1Ver ? Visibility.Visible : Visibility.Collapsed);
            //Trace
            wrkDataSeries = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_T2));
            wrkDataSeries?.SetValue(UIElement.VisibilityProperty, IsCheckedD2Trace ? Visibility.Visible : Visibility.Collapsed);
            //左右偏り
            wrkDataSeries = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_M2));
            wrkDataSeries?.SetValue(UIElement.VisibilityProperty, IsCheckedD2Maha ? Visibility.Visible : Visibility.Collapsed);
            //AVE
            wrkDataSeries = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_A2));
            wrkDataSeries?.SetValue(UIElement.VisibilityProperty, IsCheckedD2Ave ? Visibility.Visible : Visibility.Collapsed);
            //VER
            wrkDataSeries = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(DS_NM_V2));
            wrkDataSeries?.SetValue(UIElement.VisibilityProperty, IsCheckedD2Ver ? Visibility.Visible : Visibility.Collapsed);
        }
        /// <summary>
        ///軸選択受信($覚書：ﾃﾞｭｱﾙｻｰﾎﾞの場合ｺﾝﾎﾟｰﾈﾝﾄが2つ生成される
        /// </summary>
        /// <param name="axisCompID"></param>
        public void ChangeAxis(UInt32 axisCompID)
        {
            // Changes the component id used by all later reads, writes and event filters; data
            // already on the chart is not reloaded.
            m_AxisCompID = axisCompID;
        }

        /// <summary>
        /// 指名ファイル番号
        /// </summary>
        /// <returns></returns>
        public int GetSpecimenNo()
        {
            return m_SpecimenNo;
        }

        /// <summary>
        /// 指名ファイル番号
        /// </summary>
        /// <returns></returns>
        public bool SetSpecimenNo(int iNo)
        {
            bool bRet = false;
            // Stored for id selection and file naming; the result is always true.
            m_SpecimenNo = iNo;

            bRet = true;
            return bRet;
        }
        /// <summary>
        /// 情報表示
        /// </summary>
        public void SetDisp()
        {
            // Refresh entry point. It reads the scaling maxima first, then starts the asynchronous
            // read for page 2; results arrive through TranceEnd.
            if (m_DataModel.m_execute_status == 1)
            {
                return;//ウエハ学習処理中はｷｬﾝｾﾙ
            }

            //実行回数を予備ﾊﾟﾗﾒｰﾀより取得・コマンド
            m_DataModel.GetMaxTrqcOsvelccMaxCur(ref m_lMAXTRQC, ref m_lOSVELCC, ref m_lMAXCUR);
            m_DataModel.GetMonitorDataAccSensor(ref m_lACCSENSOR);

            //データ収集開始
            m_DataModel.GetLatestAnomalyDetectionExecuteAsync(2, m_AxisCompID, true); //1:指紋 2:学習データ
        }
        /// <summary>
        /// アライメント実行ボタン制御有無取得
        /// </summary>
        /// <returns></returns>
        public bool CheckApplyAnomalyDetectionPonit()
        {
            bool wrkRet = false;

            if (Data1Poins == "---" || Data1Poins == "---")
            {
                return wrkRet;
            }

            if (Data1Poins == Data1SettingPoint + DispSettingPoint && Data2Poins == Data2SettingPoint + DispSettingPoint)
            {
                wrkRet = true;
            }
            return wrkRet;
        }
        /// <summary>
        /// 「異常検出の判定に用いるデータx」が、「設定点数」を超えていたらOKとする
        /// </summary>
        /// <returns></returns>
        public bool CheckApplySpecimenData()
        {
            bool wrkRet = true;

            return wrkRet;
        }
        #region IDisposable Support
        private bool disposedValue = false;


        /// <summary>
        /// Unsubscribes both events on the first call; the flag makes a second call do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    _eventAggregator.GetEvent<TranceEndLatestAnomalyDetectionEvent>().Unsubscribe(TranceEnd);
                    _eventAggregator.GetEvent<SpecimenInfoEvent>().Unsubscribe(GetSpecimenInfo);
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion

        #endregion

    }
}
