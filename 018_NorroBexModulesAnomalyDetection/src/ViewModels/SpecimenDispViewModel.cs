/*
 * Drives a page that shows one stored anomaly-detection specimen for a servo axis: a header of
 * trigger and sampling settings, a C1 line chart with average and variance curves for two traced
 * data items, point-count texts, and a CSV export of the same content. Data arrives in one of two
 * ways. Either a prior screen passes it to SetDispEditSettingData, or SetDisp asks the model
 * asynchronously and GetSpecimenInfo receives the SpecimenInfoEvent, reads the specimen and calls
 * SetDispTrggerData before SetChartData. Raw device values are scaled by the maxima held in the
 * m_l fields, so those must be loaded before a chart is built. Four added Y axes are shared state:
 * axes 1 and 3 carry data 1's average and variance, axes 2 and 4 carry data 2's, and the check-box
 * properties show or hide them.
 */
using C1.WPF.C1Chart;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.AnomalyDetection.DataItem;
using NorroBex.Modules.AnomalyDetection.Events;
using NorroBex.Modules.AnomalyDetection.Interface;
using NorroBex.Modules.AnomalyDetection.Models;
using NorroBex.Modules.AnomalyDetection.Properties;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows.Data;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;

namespace NorroBex.Modules.AnomalyDetection.ViewModels
{
    public class SpecimenDispViewModel : BindableBase, IContentPageViewModel, IDisposable
    {

        #region メンバー変数

        /// <summary>
        /// Resource base name passed with every key to GetResourceString, so all labels, messages
        /// and format strings used below come from this one resource set.
        /// </summary>
        private readonly string _resxName = "NorroBex.Modules.AnomalyDetection.Properties.Resources";

        // 依存関係解決用
        private readonly IUnityContainer _container;
        /// <summary>
        /// The services are resolved once in the constructor and kept for the view model's
        /// lifetime; _eventAggregator is also needed by Dispose to remove the subscription made in
        /// the constructor.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;
        private readonly IResourceService _resourceService;
        private readonly IFunctionService _funcCallService;
        private readonly IComponentService _componentService;
        private readonly IMessageBoxService _messageBoxService;
        /// <summary>
        /// Opens a modal progress window in SetDisp and SetDispEditSettingData; the window is
        /// closed in GetSpecimenInfo or in the finally block of SetDispEditSettingData.
        /// </summary>
        private readonly IProgressWindowService _progressWindowService;

        /// <summary>モデル</summary>
        private AnomalyDetectionModel m_DataModel { get; set; }
        /// <summary>スクロールと連動してヘッダーも更新するサーボモータコンポーネントID</summary>
        private uint m_ServoCompID = 0xffffffff;
        /// <summary>スクロールと連動してヘッダーも更新する軸コンポーネントID</summary>
        private uint m_AxisCompID = 0xffffffff;

        /// <summary>
        /// Axis names are built from this format with the numbers 1 to 4, and a series is tied to
        /// an axis by setting its AxisY to the same string. AXIS_DATA1 to AXIS_DATA4 must therefore
        /// stay equal to the formatted names, or the lookups in SetGroupHeadCheck,
        /// GetAxisYMinMaxData, CalcMinMaxUnit and GetPointData find nothing.
        /// </summary>
        private const string FORMAT_AXIS_DATA = "Data{0}Axis";
        private const string AXIS_DATA1 = "Data1Axis";
        private const string AXIS_DATA2 = "Data2Axis";
        private const string AXIS_DATA3 = "Data3Axis";
        private const string AXIS_DATA4 = "Data4Axis";
        /// <summary>
        /// Range of the built-in Y axis set in InitChart: ten units of 1 around 0.
        /// </summary>
        private const double Y_MIN_BASE = -5;
        private const double Y_MAX_BASE = 5;

        /// <summary>
        /// Selected specimen number, -1 until ChangeSpecimenNo or SetSpecimenNo sets it. DispData
        /// indexes the FixedID tables with m_SpecimenNo - 1 only from 2 upward,
        /// AnomalyDataPointRegist only above 0, and SetDisp casts the number to ushort for the
        /// model requests.
        /// </summary>
        private int m_SpecimenNo = -1;
        /// <summary>
        /// Fixed denominator shown in every point-count text; DispData and CalcPoint use the same
        /// 1024 in their count conversions.
        /// </summary>
        private int m_RegistSettingPoint = 1024;
        /// <summary>
        /// One ItemMajorUnit per added Y axis, in axis order 1 to 4. Each holds the centre Position
        /// and the MUnit that the axis converter reads and that the axis MajorUnit is bound to. The
        /// items are created once in the constructor, so they survive later InitChart calls.
        /// </summary>
        private ObservableCollection<ItemMajorUnit> m_AxisMajorUnit = new ObservableCollection<ItemMajorUnit>();
        private ObservableCollection<XYDataSeries> m_Datas = new ObservableCollection<XYDataSeries>();
        /// <summary>
        /// m_X_Base is the chart's own hidden X axis, and its Max sets the plotted time span.
        /// m_X_Data is the dependent, labelled X axis. m_Y_Data1 to m_Y_Data4 are the added Y axes;
        /// they stay null until InitChart runs, which is why SetGroupHeadCheck tests them.
        /// </summary>
        private C1.WPF.C1Chart.Axis m_X_Base = null;
        private C1.WPF.C1Chart.Axis m_X_Data = null;
        private C1.WPF.C1Chart.Axis m_Y_Data1 = null;
        private C1.WPF.C1Chart.Axis m_Y_Data2 = null;
        private C1.WPF.C1Chart.Axis m_Y_Data3 = null;
        private C1.WPF.C1Chart.Axis m_Y_Data4 = null;
        /// <summary>
        /// Scaling maxima read from the model by DispData, SetDispEditSettingData and SetDisp. They
        /// are used by GetReCondition, GetReConditionDouble and conversion type 11, and while they
        /// are still 0 every scaled value comes out as 0.
        /// </summary>
        private uint m_lMAXTRQC = 0;
        private uint m_lOSVELCC = 0;
        private uint m_lMAXCUR = 0;
        private uint m_lACCSENSOR = 0;

        // スペック登録値設定値
        private EditAnomalySpecimenData m_EditSettingData = null;
        // アノマリ―データ登録有無
        private bool m_AnomalyDataRegist = false;

        /// <summary>
        /// Encoding name passed to Encoding.GetEncoding when SpecimenDataCsvWrite creates the file;
        /// DELIMITER_CHARA separates every CSV cell the export builds.
        /// </summary>
        public const string CSV_ENCODE_SJIS = "Shift_JIS"; // CSV保存時のファイル・フォーマット
        public const char DELIMITER_CHARA = ','; // データ間のデリミタ―

        #endregion

        #region ディペンデンシー・プロパティ

        private string _PageTitle = string.Empty;
        /// <summary>ページタイトル</summary>
        public string PageTitle
        {
            get { return _PageTitle; }
            set
            {
                SetProperty(ref _PageTitle, value);
            }
        }

        /// <summary>
        /// The chart instance is created here and configured by InitChart. SetChartData replaces
        /// its series, and GetPointData reads those series back for the CSV.
        /// </summary>
        private C1Chart _Chart = new C1Chart();
        /// <summary>チャート</summary>
        public C1.WPF.C1Chart.C1Chart Chart
        {
            get { return _Chart; }
            set
            {
                SetProperty(ref _Chart, value);
            }
        }

        /// <summary>
        /// The display strings start as --- and return to --- whenever SetDispTrggerData finds a
        /// sampling value of 65535. GetAnomalyDetectionCond copies their current text into the CSV,
        /// so the file shows whatever the screen shows.
        /// </summary>
        private string _DispSamplingTime = "---";
        /// <summary>
        /// 異常値検出-サンプリング時間
        /// </summary>
        public string DispSamplingTime
        {
            get { return _DispSamplingTime; }
            set
            {
                SetProperty(ref _DispSamplingTime, value);
            }
        }

        private string _DispHighPrecision = "---";
        /// <summary>
        /// 異常値検出-高分解能
        /// </summary>
        public string DispHighPrecision
        {
            get { return _DispHighPrecision; }
            set
            {
                SetProperty(ref _DispHighPrecision, value);
            }
        }

        private string _DispTriCondi = "---";
        /// <summary>
        /// 異常値検出-トリガ条件
        /// </summary>
        public string DispTriCondi
        {
            get { return _DispTriCondi; }
            set
            {
                SetProperty(ref _DispTriCondi, value);
            }
        }

        private string _DispPriTri = "---";
        /// <summary>
        /// 異常値検出-プリトリガ
        /// </summary>
        public string DispPriTri
        {
            get { return _DispPriTri; }
            set
            {
                SetProperty(ref _DispPriTri, value);
            }
        }

        private string _DispTriA = "---";
        /// <summary>
        /// 異常値検出-トリガA
        /// </summary>
        public string DispTriA
        {
            get { return _DispTriA; }
            set
            {
                SetProperty(ref _DispTriA, value);
            }
        }

        private string _DispTriB = "---";
        /// <summary>
        /// 異常値検出-トリガB
        /// </summary>
        public string DispTriB
        {
            get { return _DispTriB; }
            set
            {
                SetProperty(ref _DispTriB, value);
            }
        }

        /// <summary>
        /// Data1Nm and Data2Nm are filled from the trace names in SetDispTrggerData, and
        /// SetChartData inserts them into the axis titles, so the header has to be shown first.
        /// </summary>
        private string _Data1Nm = "---";
        /// <summary>
        /// 異常値検出-データ1.名称
        /// </summary>
        public string Data1Nm
        {
            get { return _Data1Nm; }
            set
            {
                SetProperty(ref _Data1Nm, value);
            }
        }

        private string _Data2Nm = "---";
        /// <summary>
        /// 異常値検出-データ2.名称
        /// </summary>
        public string Data2Nm
        {
            get { return _Data2Nm; }
            set
            {
                SetProperty(ref _Data2Nm, value);
            }
        }

        /// <summary>
        /// Point texts use the DISPPAGE_TXT_POINTS_DISP format, with the current count and
        /// m_RegistSettingPoint as its two arguments.
        /// </summary>
        private string _Data1Poins = "---";
        /// <summary>
        /// 異常値検出-データ1.ポイント数
        /// </summary>
        public string Data1Poins
        {
            get { return _Data1Poins; }
            set
            {
                SetProperty(ref _Data1Poins, value);
            }
        }

        private string _Data2Poins = "---";
        /// <summary>
        /// 異常値検出-データ2.ポイント数
        /// </summary>
        public string Data2Poins
        {
            get { return _Data2Poins; }
            set
            {
                SetProperty(ref _Data2Poins, value);
            }
        }

        /// <summary>
        /// Data1Color and Data2Color are copied onto the axes, titles and series when these are
        /// created, so changing a colour later does not recolour axes or lines that already exist.
        /// </summary>
        private Brush _Data1Color = Brushes.Orange;
        /// <summary>
        /// 異常値検出-データ1.色
        /// </summary>
        public Brush Data1Color
        {
            get { return _Data1Color; }
            set
            {
                SetProperty(ref _Data1Color, value);
            }
        }

        private Brush _Data2Color = Brushes.Blue;
        /// <summary>
        /// 異常値検出-データ2.色
        /// </summary>
        public Brush Data2Color
        {
            get { return _Data2Color; }
            set
            {
                SetProperty(ref _Data2Color, value);
            }
        }


        /// <summary>
        /// Tri-state parent check for data 1. True or false is pushed to both children, and null
        /// means the children differ. Setting true from all-false first sets Var, because the
        /// right-hand assignment runs first, which makes the parent null. Then Ave is set, the
        /// children are equal, and the parent returns to true, whose cascade changes nothing.
        /// </summary>
        private bool? _IsCheckedD1 = false;
        /// <summary>
        /// 異常値検出-データ1.表示チェック
        /// </summary>
        public bool? IsCheckedD1
        {
            get { return _IsCheckedD1; }
            set
            {
                SetProperty(ref _IsCheckedD1, value);
                if (_IsCheckedD1.HasValue)
                {
                    // 親をチェックしたら、子も変更
                    IsCheckedD1Ave = IsCheckedD1Var = (bool)_IsCheckedD1;
                }
            }
        }

        private bool _IsCheckedD1Ave = false;
        /// <summary>
        /// 異常値検出-データ1.平均.表示チェック
        /// </summary>
        public bool IsCheckedD1Ave
        {
            get { return _IsCheckedD1Ave; }
            set
            {
                // The early return on an unchanged value ends the cycle: when the parent setter
                // pushes a value the child already has, SetGroupHeadCheck is not called again, so
                // it cannot recurse without end.
                if (_IsCheckedD1Ave == value)
                {
                    return;
                }
                SetProperty(ref _IsCheckedD1Ave, value);
                SetGroupHeadCheck(1);
            }
        }

        private bool _IsCheckedD1Var = false;
        /// <summary>
        /// 異常値検出-データ1.偏差.表示チェック
        /// </summary>
        public bool IsCheckedD1Var
        {
            get { return _IsCheckedD1Var; }
            set
            {
                if (_IsCheckedD1Var == value)
                {
                    return;
                }
                SetProperty(ref _IsCheckedD1Var, value);
                SetGroupHeadCheck(1);
            }
        }

        /// <summary>
        /// Same parent/child scheme as data 1, but group 2 controls axes 2 and 4.
        /// </summary>
        private bool? _IsCheckedD2 = false;
        /// <summary>
        /// 異常値検出-データ2.表示チェック
        /// </summary>
        public bool? IsCheckedD2
        {
            get { return _IsCheckedD2; }
            set
            {
                SetProperty(ref _IsCheckedD2, value);
                if (_IsCheckedD2.HasValue)
                {
                    // 親をチェックしたら、子も変更
                    IsCheckedD2Ave = IsCheckedD2Var = (bool)_IsCheckedD2;
                }
            }
        }

        private bool _IsCheckedD2Ave = false;
        /// <summary>
        /// 異常値検出-データ2.平均.表示チェック
        /// </summary>
        public bool IsCheckedD2Ave
        {
            get { return _IsCheckedD2Ave; }
            set
            {
                if (_IsCheckedD2Ave == value)
                {
                    return;
                }
                SetProperty(ref _IsCheckedD2Ave, value);
                SetGroupHeadCheck(2);
            }
        }

        private bool _IsCheckedD2Var = false;
        /// <summary>
        /// 異常値検出-データ2.偏差.表示チェック
        /// </summary>
        public bool IsCheckedD2Var
        {
            get { return _IsCheckedD2Var; }
            set
            {
                if (_IsCheckedD2Var == value)
                {
                    return;
                }
                SetProperty(ref _IsCheckedD2Var, value);
                SetGroupHeadCheck(2);
            }
        }


        /// <summary>
        /// グループデータの表示有無
        /// </summary>
        /// <param name="iGroupNo"></param>
        private void SetGroupHeadCheck(int iGroupNo)
        {
            // 子が一致したら、親を変更する
            if (iGroupNo == 1)
            {
                // The parent is set through its property. Equal children give it their shared
                // value and differing children give null, and since the parent setter cascades
                // only non-null values, the null case leaves the children as they are.
                if (_IsCheckedD1Ave == _IsCheckedD1Var)
                {
                    IsCheckedD1 = _IsCheckedD1Ave;
                }
                else
                {
                    IsCheckedD1 = null;
                }
                // チャート作成後
                if (m_Y_Data1 != null)
                {
                    // The average check controls axis 1 and its series, and the variance check
                    // below controls axis 3. Before InitChart these axes are null and only the
                    // check state changes. FirstOrDefault returns null when SetChartData has added
                    // no series for the axis, for example when data 1 was not traced.
                    m_Y_Data1.Visible = _IsCheckedD1Ave;
                    // ラインの表示化
                    var findLine = Chart.Data.Children.FirstOrDefault(x => x.AxisY.Equals(AXIS_DATA1));
                    if (findLine != null)
                    {
                        findLine.Visibility = (_IsCheckedD1Ave) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                    }
                }

                if (m_Y_Data3 != null)
                {
                    m_Y_Data3.Visible = _IsCheckedD1Var;
                    // ラインの表示化
                    var findLine = Chart.Data.Children.FirstOrDefault(x => x.AxisY.Equals(AXIS_DATA3));
                    if (findLine != null)
                    {
                        findLine.Visibility = (_IsCheckedD1Var) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                    }
                }
            }
            else if (iGroupNo == 2)
            {
                // Group 2 mirrors group 1, with axis 2 showing the average and axis 4 the
                // variance.
                if (_IsCheckedD2Ave == _IsCheckedD2Var)
                {
                    IsCheckedD2 = _IsCheckedD2Ave;
                }
                else
                {
                    IsCheckedD2 = null;
                }
                // チャート作成後
                if (m_Y_Data2 != null)
                {
                    m_Y_Data2.Visible = _IsCheckedD2Ave;
                    // ラインの表示化
                    var findLine = Chart.Data.Children.FirstOrDefault(x => x.AxisY.Equals(AXIS_DATA2));
                    if (findLine != null)
                    {
                        findLine.Visibility = (_IsCheckedD2Ave) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                    }
                }

                if (m_Y_Data4 != null)
                {
                    m_Y_Data4.Visible = _IsCheckedD2Var;
                    // ラインの表示化
                    var findLine = Chart.Data.Children.FirstOrDefault(x => x.AxisY.Equals(AXIS_DATA4));
                    if (findLine != null)
                    {
                        findLine.Visibility = (_IsCheckedD2Var) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                    }
                }

            }
        }


        private DelegateCommand _CommandSpecimenDataRead;
        /// <summary>
        /// スペックデータ取得コマンド
        /// </summary>
        public ICommand CommandSpecimenDataRead
        {
            get
            {
                // The command is created on first access and then reused, so every binding gets
                // the same DelegateCommand.
                if (_CommandSpecimenDataRead == null)
                { _CommandSpecimenDataRead = new DelegateCommand(ClickSpecimenDataRead); }
                return _CommandSpecimenDataRead;
            }
        }

        #endregion

        #region 初期化

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">UnityDIコンテナ</param>
        /// <param name="servoCompID">デフォルトモータのコンポーネントID</param>
        /// <param name="axisCompID">デフォルト軸のコンポーネントID</param>
        /// <param name="dataModel">AnomalyDetectionModel</param>
        public SpecimenDispViewModel(IUnityContainer container, uint servoCompID, uint axisCompID, AnomalyDetectionModel dataModel)
        {
            // Every service is resolved before anything else, because InitChart and the point
            // texts below already read resources.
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

            // Subscribes with keepSubscriberReferenceAlive set to true, so the aggregator keeps a
            // strong reference to this view model until Dispose unsubscribes. Every instance
            // receives every SpecimenInfoEvent, and GetSpecimenInfo filters out the ones meant for
            // other axes or pages.
            this._eventAggregator.GetEvent<SpecimenInfoEvent>().Subscribe(GetSpecimenInfo, true);

            // 軸数分のセット
            for (int Index = 0; Index < 4; Index++)
            {
                // Four items must exist before InitChart runs, because it indexes m_AxisMajorUnit
                // 0 to 3 for the added Y axes.
                m_AxisMajorUnit.Add(new ItemMajorUnit());
            }

            // チャートの初期化
            InitChart();

            // Until DispData or SetDispEditSettingData runs, the count is shown as --- against the
            // fixed 1024.
            Data1Poins = string.Format(_resourceService.GetResourceString(_resxName, "DISPPAGE_TXT_POINTS_DISP"), "---", m_RegistSettingPoint);
            Data2Poins = string.Format(_resourceService.GetResourceString(_resxName, "DISPPAGE_TXT_POINTS_DISP"), "---", m_RegistSettingPoint);

        }


        /// <summary>
        /// チャートの初期化
        /// </summary>
        private void InitChart()
        {
            // 折れ線グラフ
            Chart.ChartType = ChartType.Line;

            // Removes axes added by an earlier call so that DispInit can rebuild the layout; the
            // chart's own X and Y axes are kept and set up again below. Series already in
            // Chart.Data are not touched here.
            Chart.View.Axes.Clear();

            #region X軸
            var axisX = Chart.View.AxisX;
            axisX.AutoMin = false;
            axisX.AutoMax = false;
            axisX.Min = 0;
            // The hidden base X axis fixes the plotted range at 0 to 125 until SetChartData widens
            // it from the sampling header.
            axisX.Max = 5 * 25;
            axisX.MajorTickThickness = 0;
            axisX.MinorTickThickness = 0;
            axisX.Visible = false;
            this.m_X_Base = axisX;

            var axisXData = new Axis();
            axisXData.AxisType = AxisType.X;
            axisXData.IsDependent = true;
            // The dependent X axis takes its label values from the base axis through this
            // converter. NaN is mapped to 0 before the decimal cast, because casting NaN to
            // decimal throws an OverflowException.
            axisXData.DependentAxisConverter = new AxisConverter(delegate (double x)
            {
                double dVal = double.IsNaN(x) ? 0 : x;
                return (double)AnomalyDetectionCommon.ConvertTimeUnit((decimal)dVal, 1000000m, 1000m);
            });
            axisXData.AnnoPosition = AnnoPosition.Near;
            axisXData.AnnoVisibility = AnnoVisibility.HideOverlapped;
            axisXData.MajorGridStrokeThickness = 0;
            axisXData.MinorGridStrokeThickness = 0;
            axisXData.MajorTickThickness = 0;
            axisXData.MinorTickThickness = 0;
            axisXData.Title = _resourceService.GetResourceString(_resxName, "CHART_X_TITLE");
            Chart.View.Axes.Add(axisXData);
            this.m_X_Data = axisXData;

            #endregion

            #region Y軸

            // 縦軸（デフォルトはデータ1の縦軸として使う）
            var axisY = Chart.View.AxisY;
            axisY.AutoMin = false;
            axisY.AutoMax = false;
            axisY.Min = Y_MIN_BASE;
            axisY.Max = Y_MAX_BASE;
            axisY.MajorUnit = 1;
            axisY.AnnoPosition = AnnoPosition.Near;
            axisY.MajorGridStrokeThickness = 0;
            axisY.MinorGridStrokeThickness = 0;
            axisY.MajorTickThickness = 0;
            axisY.MinorTickThickness = 0;
            // The built-in Y axis keeps a fixed -5 to 5 range with unit 1 but stays hidden; every
            // series is plotted against one of the four added axes instead.
            axisY.Visible = false;

            System.Windows.Controls.TextBlock textBlock;

            // 追加データ1
            for (int Index = 0; Index < 2; Index++)
            {
                // Axes 1 and 2 sit on the near side with whole-number labels rotated 90 degrees.
                // Index 0 becomes data 1's average axis and index 1 becomes data 2's, each
                // coloured like its data.
                var axis = new Axis();

                // データ色の反映
                if (Index == 0)
                {
                    axis.Foreground = Data1Color;
                    this.m_Y_Data1 = axis;
                }
                else if (Index == 1)
                {
                    axis.Foreground = Data2Color;
                    this.m_Y_Data2 = axis;
                }
                axis.Name = string.Format(FORMAT_AXIS_DATA, (Index + 1));
                axis.AxisType = AxisType.Y;
                axis.AutoMax = false;
                axis.AutoMin = false;
                axis.UseExactLimits = false;

                var dUnit = m_AxisMajorUnit[Index];
                // The converter captures this axis's ItemMajorUnit and reads Position and MUnit
                // each time it is called. Later updates of those values by CalcMinMaxUnit
                // therefore reach the labels without the axis being rebuilt.
                axis.DependentAxisConverter = new AxisConverter(delegate (double y)
                {
                    return AnomalyDetectionCommon.ConvertAxisYValue(y, dUnit.Position, dUnit.MUnit);
                });

                // A two-way binding ties this axis's MajorUnit to MUnit of the same ItemMajorUnit.
                System.Windows.Data.Binding Unit = new System.Windows.Data.Binding("MUnit");
                Unit.Source = m_AxisMajorUnit[Index];
                Unit.Mode = BindingMode.TwoWay;
                axis.SetBinding(Axis.MajorUnitProperty, Unit);
                // The visible range is always ten major units centred on Position; for Position 6
                // and MajorUnit 2 it runs from -4 to 16. SetChartData and CalcMinMaxUnit apply the
                // same rule.
                axis.Min = dUnit.Position - (axis.MajorUnit * 5);
                axis.Max = dUnit.Position + (axis.MajorUnit * 5);

                // The title is a TextBlock because SetChartData later casts Title to TextBlock and
                // sets its Text; a title of any other type would make those casts throw.
                textBlock = new System.Windows.Controls.TextBlock();
                textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
                textBlock.Foreground = axis.Foreground;
                axis.Title = textBlock;
                axis.AnnoPosition = AnnoPosition.Near;
                axis.AnnoAngle = 90;
                axis.AnnoFormat = "F0";
                axis.MajorGridStrokeThickness = 0;
                axis.MinorGridStrokeThickness = 0;
                axis.MajorTickThickness = 0;
                axis.MinorTickThickness = 0;
                Chart.View.Axes.Add(axis);
            }


            // 追加データ2（Dependency1）
            for (int Index = 2; Index < 4; Index++)
            {
                var axis = new Axis();
                if (Index == 2)
                {
                    axis.Foreground = Data1Color;
                    this.m_Y_Data3 = axis;
                }
                else if (Index == 3)
                {
                    axis.Foreground = Data2Color;
                    this.m_Y_Data4 = axis;
                }


                // Axes 3 and 4 hold the variance curves and sit on the far side. Index 2 pairs
                // with data 1 and index 3 with data 2, matched by colour.
                axis.Position = AxisPosition.Far;
                axis.Name = string.Format(FORMAT_AXIS_DATA, (Index + 1));
                axis.AxisType = AxisType.Y;
                axis.AutoMax = false;
                axis.AutoMin = false;
                axis.UseExactLimits = false;

                var dUnit = m_AxisMajorUnit[Index];
                axis.DependentAxisConverter = new AxisConverter(delegate (double y)
                {
                    return AnomalyDetectionCommon.ConvertAxisYValue(y, dUnit.Position, dUnit.MUnit);
                });

                System.Windows.Data.Binding Unit = new System.Windows.Data.Binding("MUnit");
                Unit.Source = m_AxisMajorUnit[Index];
                Unit.Mode = BindingMode.TwoWay;
                axis.SetBinding(Axis.MajorUnitProperty, Unit);
                axis.Min = dUnit.Position - (axis.MajorUnit * 5);
                axis.Max = dUnit.Position + (axis.MajorUnit * 5);

                textBlock = new System.Windows.Controls.TextBlock();
                textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
                textBlock.Foreground = axis.Foreground;
                axis.Title = textBlock;
                axis.AnnoPosition = AnnoPosition.Near;
                axis.AnnoAngle = 90;
                axis.AnnoFormat = "F0";
                // The handler cancels every annotation, so the variance axes show their titles but
                // no tick labels.
                axis.AnnoCreated += AxisY_D_AnnoCreated;
                axis.MajorGridStrokeThickness = 0;
                axis.MinorGridStrokeThickness = 0;
                axis.MajorTickThickness = 0;
                axis.MinorTickThickness = 0;
                Chart.View.Axes.Add(axis);
            }

            #endregion
        }

        /// <summary>
        /// YAxisの値が設定されたときのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AxisY_D_AnnoCreated(object sender, AnnoCreatedEventArgs e)
        {
            // Setting Cancel suppresses each label as it is created; this handler is attached only
            // to axes 3 and 4.
            e.Cancel = true;
        }


        #endregion

        #region 共通処理

        /// <summary>
        /// 異常値検出データ取得結果イベント
        /// </summary>
        /// <param name="arg"></param>
        private void GetSpecimenInfo(SpecimenInfoEventArgs arg)
        {
            // Ignores results for any other axis or page. An ignored event does not reach the
            // finally block, so it does not close the progress window.
            if (arg.AxisCompID != this.m_AxisCompID || arg.PageID != AnomalyDetectionCommon.PAGE_ID_MAIN)
            {
                return;
            }

            try
            {
                // A non-zero result leaves the current display as it was; in both cases the
                // finally block closes the progress window opened by SetDisp.
                if (arg.Ret_GetSpecimenInfo == 0)
                {
                    // データ表示
                    SetDataDisp(arg.SpecimenNo);
                }
            }
            finally
            {
                _progressWindowService.CloseProgressWindow(1);
            }
        }

        #endregion

        #region 表示系処理


        /// <summary>
        /// データ表示
        /// </summary>
        /// <param name="spcmNo"></param>
        private void SetDataDisp(ushort spcmNo)
        {
            EvlavanServoANOMALYDETECTSPECIMDATASETINFO specimenDataInfo = new EvlavanServoANOMALYDETECTSPECIMDATASETINFO();
            // The model fills specimenDataInfo by reference, and when it reports failure nothing
            // on screen changes. The header is shown before the chart because SetChartData inserts
            // Data1Nm and Data2Nm into the axis titles.
            if (m_DataModel.GetSpecimenInfoData(m_AxisCompID, spcmNo, ref specimenDataInfo))
            {
                // トリガー情報
                SetDispTrggerData(specimenDataInfo.specimen_data_header);
                // チャート表示
                SetChartData(specimenDataInfo);
            }
        }

        /// <summary>
        /// チャート表示
        /// </summary>
        /// <param name="info"></param>
        private void SetChartData(EvlavanServoANOMALYDETECTSPECIMDATASETINFO info)
        {
            try
            {
                // BeginUpdate holds back redrawing while the series and axes change. The matching
                // EndUpdate sits in the finally block, so the chart is released even if building
                // fails, for example when a data array has fewer than 1000 entries and GetRange
                // throws.
                Chart.BeginUpdate();

                Chart.Data.Children.Clear();

                List<double> listXVal = new List<double>();

                // Builds the 1000 shared X values as Index times sampling_period times
                // sampling_time; with period 2 and time 125 they are 250, 500 and so on up to
                // 250000. All four series reuse this one list.
                for (int Index = 1; Index <= 1000; Index++)
                {
                    listXVal.Add(Index * (double)info.specimen_data_header.sampling_period * info.specimen_data_header.sampling_time);
                }


                #region データ1
                // プリトリガが起点（0）かつ、トレース項目が設定されている時だけ
                if (info.specimen_data_header.pretrigger == 0 &&
                    info.specimen_data_header.target_trace[0] != 0 &&
                    info.specimen_data_header.target_trace[0] != 32767)
                {

                    // データ情報（トレースパラメータ）取得
                    EvlavanServoTRACEANALOGTYPE paramInfo1 = m_DataModel.GetAnalogInfo(info.specimen_data_header.target_trace[0]);

                    // 折れ線チャート
                    var series = new XYDataSeries();
                    // Data 1 is drawn only when the pretrigger is 0 and trace slot 0 is neither 0
                    // nor 32767. paramInfo1 supplies the conversion_type that ReConvDoubleAveVar
                    // applies to every point.
                    List<double> listYVal_AVE = new List<double>();
                    double dMax, dMin;

                    series.ChartType = ChartType.Line;
                    series.ConnectionStrokeThickness = 0.5;
                    series.XValuesSource = listXVal;
                    // Only the first 1000 average entries are used, matching the 1000 X values.
                    // Each is cast to short before conversion, while the variance loop below
                    // passes its entries without that cast.
                    foreach (var value in info.specimen_data1_ave.ToList().GetRange(0, 1000))
                    {
                        listYVal_AVE.Add(ReConvDoubleAveVar(paramInfo1, (short)value));
                    }
                    series.ValuesSource = listYVal_AVE;
                    series.ConnectionStroke = Data1Color;
                    // 破線
                    series.ConnectionStrokeDashes = new System.Windows.Media.DoubleCollection() { 12, 4 };
                    series.AxisY = AXIS_DATA1;
                    Chart.Data.Children.Add(series);


                    // 折れ線チャート
                    series = new XYDataSeries();
                    List<double> listYVal_VAR = new List<double>();

                    series.ChartType = ChartType.Line;
                    series.ConnectionStrokeThickness = 0.5;
                    series.XValuesSource = listXVal;
                    foreach (var value in info.specimen_data1_var.ToList().GetRange(0, 1000))
                    {
                        listYVal_VAR.Add(ReConvDoubleAveVar(paramInfo1, value));
                    }
                    series.ValuesSource = listYVal_VAR;
                    // 破線
                    series.ConnectionStroke = Data1Color;
                    // The variance line uses a dash-dot pattern on axis 3, while the average uses
                    // a plain dash on axis 1, so the two curves of one item share a colour but
                    // differ in pattern.
                    series.ConnectionStrokeDashes = new System.Windows.Media.DoubleCollection() { 12, 4, 4, 4 };
                    series.AxisY = AXIS_DATA3;
                    Chart.Data.Children.Add(series);

                    // Each axis is made visible, GetAxisYMinMaxData finds the value range of its
                    // series, and CalcMinMaxUnit picks MajorUnit and Position from that range. The
                    // Min and Max lines that follow repeat the ten-unit window using the Position
                    // just stored in m_AxisMajorUnit.
                    m_Y_Data1.Visible = true;
                    GetAxisYMinMaxData(m_Y_Data1, out dMax, out dMin);
                    CalcMinMaxUnit(m_Y_Data1, dMin, dMax);

                    m_Y_Data1.Min = m_AxisMajorUnit[0].Position - (m_Y_Data1.MajorUnit * 5);
                    m_Y_Data1.Max = m_AxisMajorUnit[0].Position + (m_Y_Data1.MajorUnit * 5);

                    m_Y_Data3.Visible = true;
                    GetAxisYMinMaxData(m_Y_Data3, out dMax, out dMin);
                    CalcMinMaxUnit(m_Y_Data3, dMin, dMax);

                    m_Y_Data3.Min = m_AxisMajorUnit[2].Position - (m_Y_Data3.MajorUnit * 5);
                    m_Y_Data3.Max = m_AxisMajorUnit[2].Position + (m_Y_Data3.MajorUnit * 5);

                    ((System.Windows.Controls.TextBlock)m_Y_Data1.Title).Text = string.Format(_resourceService.GetResourceString(_resxName, "TXT_AVE_WITH_PARAM"), Data1Nm);
                    ((System.Windows.Controls.TextBlock)m_Y_Data3.Title).Text = string.Format(_resourceService.GetResourceString(_resxName, "TXT_VAR_WITH_PARAM"), Data1Nm);
                    // Setting the parent check to true cascades to both children, which also makes
                    // axes 1 and 3 and their series visible through SetGroupHeadCheck.
                    IsCheckedD1 = true;
                }
                else
                {
                    ((System.Windows.Controls.TextBlock)m_Y_Data1.Title).Text = string.Empty;
                    ((System.Windows.Controls.TextBlock)m_Y_Data3.Title).Text = string.Empty;
                    // With no data 1, setting the parent to false hides axes 1 and 3. Chart.Data
                    // was cleared above, so no old data 1 series remains.
                    IsCheckedD1 = false;
                }
                #endregion

                #region データ2
                // プリトリガが起点（0）かつ、トレース項目が設定されている時だけ
                if (info.specimen_data_header.pretrigger == 0 &&
                    info.specimen_data_header.target_trace[1] != 0 &&
                    info.specimen_data_header.target_trace[1] != 32767)
                {
                    // データ情報（トレースパラメータ）取得
                    EvlavanServoTRACEANALOGTYPE paramInfo1 = m_DataModel.GetAnalogInfo(info.specimen_data_header.target_trace[1]);

                    // 折れ線チャート
                    var series = new XYDataSeries();
                    // Same steps as data 1, for trace slot 1: axis 2 takes the average, axis 4 the
                    // variance, and m_AxisMajorUnit items 1 and 3 hold their centres.
                    List<double> listYVal_AVE = new List<double>();
                    double dMax, dMin;

                    series.ChartType = ChartType.Line;
                    series.ConnectionStrokeThickness = 0.5;
                    series.XValuesSource = listXVal;
                    foreach (var value in info.specimen_data2_ave.ToList().GetRange(0, 1000))
                    {
                        listYVal_AVE.Add(ReConvDoubleAveVar(paramInfo1, (short)value));
                    }
                    series.ValuesSource = listYVal_AVE;
                    series.ConnectionStroke = Data2Color;
                    // 破線
                    series.ConnectionStrokeDashes = new System.Windows.Media.DoubleCollection() { 12, 4 };
                    series.AxisY = AXIS_DATA2;
                    Chart.Data.Children.Add(series);


                    // 折れ線チャート
                    series = new XYDataSeries();
                    List<double> listYVal_VAR = new List<double>();

                    series.ChartType = ChartType.Line;
                    series.ConnectionStrokeThickness = 0.5;
                    series.XValuesSource = listXVal;
                    foreach (var value in info.specimen_data2_var.ToList().GetRange(0, 1000))
                    {
                        listYVal_VAR.Add(ReConvDoubleAveVar(paramInfo1, value));
                    }
                    series.ValuesSource = listYVal_VAR;
                    // 破線
                    series.ConnectionStroke = Data2Color;
                    series.ConnectionStrokeDashes = new System.Windows.Media.DoubleCollection() { 12, 4, 4, 4 };
                    series.AxisY = AXIS_DATA4;
                    Chart.Data.Children.Add(series);

                    m_Y_Data2.Visible = true;
                    GetAxisYMinMaxData(m_Y_Data2, out dMax, out dMin);
                    CalcMinMaxUnit(m_Y_Data2, dMin, dMax);

                    m_Y_Data2.Min = m_AxisMajorUnit[1].Position - (m_Y_Data2.MajorUnit * 5);
                    m_Y_Data2.Max = m_AxisMajorUnit[1].Position + (m_Y_Data2.MajorUnit * 5);


                    m_Y_Data4.Visible = true;
                    GetAxisYMinMaxData(m_Y_Data4, out dMax, out dMin);
                    CalcMinMaxUnit(m_Y_Data4, dMin, dMax);

                    m_Y_Data4.Min = m_AxisMajorUnit[3].Position - (m_Y_Data4.MajorUnit * 5);
                    m_Y_Data4.Max = m_AxisMajorUnit[3].Position + (m_Y_Data4.MajorUnit * 5);

                    ((System.Windows.Controls.TextBlock)m_Y_Data2.Title).Text = string.Format(_resourceService.GetResourceString(_resxName, "TXT_AVE_WITH_PARAM"), Data2Nm);
                    ((System.Windows.Controls.TextBlock)m_Y_Data4.Title).Text = string.Format(_resourceService.GetResourceString(_resxName, "TXT_VAR_WITH_PARAM"), Data2Nm);
                    IsCheckedD2 = true;
                }
                else
                {
                    ((System.Windows.Controls.TextBlock)m_Y_Data2.Title).Text = string.Empty;
                    ((System.Windows.Controls.TextBlock)m_Y_Data4.Title).Text = string.Empty;
                    IsCheckedD2 = false;
                }
                #endregion

                // Integer arithmetic gives the sampling step: period 2 and time 125 give 250000,
                // and the division brings it back to 250.
                int iMae = info.specimen_data_header.sampling_period * info.specimen_data_header.sampling_time * 1000;
                iMae = iMae / 1000;
                double dMae = (double)AnomalyDetectionCommon.ConvertTimeUnit(iMae, 1000m, 1000000m);
                // The base axis range only grows here. If the converted step is above the current
                // Max, which is 125 after InitChart, Max takes it and the labelled axis gets a
                // major unit of iMae / 5, for example 250 / 5 = 50. A smaller step leaves both
                // unchanged until InitChart runs again.
                if (m_X_Base.Max < dMae)
                {
                    // 最大値の更新
                    m_X_Base.Max = (double)AnomalyDetectionCommon.ConvertTimeUnit(iMae, 1000m, 1000000m);
                    m_X_Data.MajorUnit = iMae / 5.0;
                }
            }
            finally
            {
                Chart.EndUpdate();
            }
        }


        /// <summary>
        /// Y軸の最大、最小値を取得
        /// </summary>
        private void GetAxisYMinMaxData(C1.WPF.C1Chart.Axis axis, out double dMax, out double dMin)
        {
            // NaN marks 'nothing found yet'. Double.CompareTo treats NaN as equal to NaN and
            // returns 0, which is why the tests below use CompareTo rather than ==, since with ==
            // NaN never equals itself.
            dMax = double.NaN;
            dMin = double.NaN;

            // AxisYに該当する線を取得
            var findList = Chart.Data.Children.Where(x => x.AxisY.Equals(axis.Name));

            // Every child added by SetChartData is an XYDataSeries whose ValuesSource is a
            // List<double>, and the casts here rely on that. Series are matched by their AxisY
            // string being equal to the axis name.
            foreach (XYDataSeries chart in findList)
            {
                // 存在しない場合
                if (chart.ValuesSource == null)
                {
                    continue;
                }
                double dMinData = ((List<double>)chart.ValuesSource).Min();
                double dMaxData = ((List<double>)chart.ValuesSource).Max();
                if (dMin.CompareTo(double.NaN) == 0 || dMinData < dMin)
                {
                    dMin = dMinData;
                }
                if (dMax.CompareTo(double.NaN) == 0 || dMaxData > dMax)
                {
                    dMax = dMaxData;
                }
            }


            // No series with values gives 0 for both bounds. A one-sided result copies the bound
            // that was found to the other, so callers always receive numbers rather than NaN.
            if (dMax.CompareTo(double.NaN) == 0)
            {
                if (dMin.CompareTo(double.NaN) == 0)
                {
                    // MinもMaxもなかったら 0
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
        /// MUnit値の計算（並び値のコピー）
        /// </summary>
        /// <param name="axis"></param>
        /// <param name="dMin"></param>
        /// <param name="dMax"></param>
        private void CalcMinMaxUnit(C1.WPF.C1Chart.Axis axis, double dMin, double dMax)
        {
            // Candidate major units in rising order; the first one that is not smaller than a
            // ninth of the data range is chosen.
            double[] MinMax = new double[] { 1, 2, 5, 10, 20, 50, 100, 200, 500, 1000, 2000, 3500, 5000, 10000, 100000, 1000000 };
            double max = Y_MAX_BASE;
            double min = Y_MIN_BASE;
            double MajorUnit = 1;

            // The locals are reset to the extreme doubles, so the next two tests always take dMin
            // and dMax.
            min = double.MaxValue;
            max = double.MinValue;
            if (min > dMin)
            {
                min = dMin;
            }
            if (max < dMax)
            {
                max = dMax;
            }

            // A ninth of the range is the smallest acceptable unit. A flat range gives 0, which
            // falls back to 1.
            MajorUnit = (max - min) / 9.0;
            if (MajorUnit <= 0)
            {
                MajorUnit = 1;
            }

            bool flag = false;

            foreach (double val in MinMax)
            {
                if (val >= MajorUnit)
                {
                    MajorUnit = val;
                    flag = true;
                    break;
                }
            }

            // MajorUnit has no candidate only when the ninth is above every value in the list, and
            // in that case 5000 is used.
            if (flag == false)
            {
                MajorUnit = 5000;
            }

            // max1 and min1 span ten units around the midpoint of the data. For dMin -3 and dMax
            // 12 the range is 15, its ninth is 1.67, and the unit becomes 2. The midpoint 4.5
            // gives max1 14.5 and min1 -5.5, which the Ceiling branch turns into 15 and -5.
            double max1 = max - ((max - min) / 2.0) + (MajorUnit * 5);
            double min1 = max - ((max - min) / 2.0) - (MajorUnit * 5);

            // Units below 10 round the bounds up to whole numbers. Units of 10 or more first
            // truncate the bounds toward zero to whole multiples of the unit.
            if (MajorUnit < 10)
            {
                max = Math.Ceiling(max1);
                min = Math.Ceiling(min1);
            }
            else
            {
                max = Math.Ceiling((int)(max1 / MajorUnit) * MajorUnit);
                min = Math.Ceiling((int)(min1 / MajorUnit) * MajorUnit);
            }

            // 桁数に応じて変更
            axis.MajorUnit = MajorUnit;
            axis.MinorUnit = axis.MajorUnit / 2;

            // 中央値を求める
            double dCenter = 0;
            // Moving the centre half a unit away from zero before the truncating casts rounds it
            // to the nearest multiple of MajorUnit, with ties going away from zero. In the example
            // the centre is 5, plus 1 gives 6, and (int)(6 / 2) * 2 = 6, so the axis spans -4 to
            // 16. A flat series at 3 with unit 1 gives centre 3, then 3.5, then 3, spanning -2 to
            // 8.
            dCenter = (max + min) / 2;
            if (dCenter > 0)
            {
                dCenter = dCenter + (MajorUnit / 2);
            }
            else if (dCenter < 0)
            {
                dCenter = dCenter - (MajorUnit / 2);
            }
            // メモリを中央を出す（数字は見せない）
            int iAsix = (int)((int)(dCenter / MajorUnit) * MajorUnit);

            // The axis name selects which m_AxisMajorUnit item receives the new Position. Any name
            // other than Data2Axis, Data3Axis or Data4Axis, including Data1Axis, maps to item 0,
            // and the Y converter reading that item makes the labels follow.
            var nAxisIndex = 0;
            if (axis.Name.Equals(AXIS_DATA2))
            {
                nAxisIndex = 1;
            }
            else if (axis.Name.Equals(AXIS_DATA3))
            {
                nAxisIndex = 2;
            }
            else if (axis.Name.Equals(AXIS_DATA4))
            {
                nAxisIndex = 3;
            }

            m_AxisMajorUnit[nAxisIndex].Position = iAsix;
            axis.Min = iAsix - (axis.MajorUnit * 5);
            axis.Max = iAsix + (axis.MajorUnit * 5);
        }


        /// <summary>
        /// トリガ情報の表示
        /// </summary>
        /// <param name="header"></param>
        /// <returns></returns>
        private bool SetDispTrggerData(EvlavanServoANOMALYDETECTSPECDATAHEADERINFO header)
        {
            bool blRet = false;

            // A value of 65535 in either sampling field resets every header text to --- and the
            // method returns false; any other header fills the texts and returns true.
            if (header.sampling_time == 65535 || header.sampling_period == 65535)
            {
                DispSamplingTime = "---";
                // テーブル情報クリア
                DispTriCondi = "---";
                DispPriTri = "---";
                DispTriA = "---";
                DispTriB = "---";
                Data1Nm = "---";
                Data2Nm = "---";
            }
            else
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                // サンプリング時間
                {
                    // The shown sampling time is the integer product of the two fields; time 125
                    // and period 2 give 250.
                    int iTimeSpan = header.sampling_time * header.sampling_period;
                    DispSamplingTime = iTimeSpan.ToString();
                }

                // The names of trace slots 0 and 1 are looked up once and reused by both trigger
                // descriptions whenever a trigger points at slot 0 or 1.
                EvlavanServoTRACEANALOGTYPE AnalogInfo0 = m_DataModel.GetAnalogInfo(header.target_trace[0]);
                EvlavanServoTRACEANALOGTYPE AnalogInfo1 = m_DataModel.GetAnalogInfo(header.target_trace[1]);
                if (AnalogInfo0 != null)
                {
                    Data1Nm = AnalogInfo0.trace_str;
                }
                else
                {
                    Data1Nm = "---";
                }
                if (AnalogInfo1 != null)
                {
                    Data2Nm = AnalogInfo1.trace_str;
                }
                else
                {
                    Data2Nm = "---";
                }

                // 多重トリガー
                if (header.multi_trigger == 65535)
                {
                    DispTriCondi = "---";
                }
                else
                {
                    // multi_trigger values 0, 1 and 2 select the A, A-and-B and A-or-B texts; any
                    // other value shows ---.
                    switch (header.multi_trigger + 1)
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

                // プリトリガ
                if (header.pretrigger == 65535)
                {
                    DispPriTri = "---";
                }
                else
                {
                    DispPriTri = header.pretrigger.ToString();
                }

                // Trigger A description. A condition of 0 or 65535 shows the no-trigger text;
                // otherwise bits 12 to 15, 8 to 11 and 4 to 7 are split out. For 0x0110, subCode1
                // is 0 (analog), subCode2 is 1 (trace slot 1) and subCode3 is 1 (the edge code). A
                // subCode1 other than 0 or 1 appends nothing, so DispTriA is empty.
                if (header.trigger_condi == 0 ||
                    header.trigger_condi == 65535)
                {
                    // トリガ無し
                    sb.Append(_resourceService.GetResourceString(_resxName, "TRICONDI_NON"));
                }
                else
                {
                    ushort subCode1 = (ushort)((header.trigger_condi >> 12) & 15);
                    ushort subCode2 = (ushort)((header.trigger_condi >> 8) & 15);
                    ushort subCode3 = (ushort)((header.trigger_condi >> 4) & 15);
                    if (subCode1 == 0) // アナログ
                    {
                        EvlavanServoTRACEANALOGTYPE AnalogInfo = null;
                        string strLevelUnit = string.Empty;
                        string strTriName = "---";
                        // The 32-bit level joins the low word with the high word shifted left by
                        // 16 bits; levL 0x0010 and levH 0x0001 give 0x00010010, which is 65552.
                        int iLeve = header.trigger_levL | (header.trigger_levH << 16);
                        if (subCode2 == 0)
                        {
                            AnalogInfo = AnalogInfo0;
                        }
                        else if (subCode2 == 1)
                        {
                            AnalogInfo = AnalogInfo1;
                        }
                        else if (subCode2 == 2)
                        {
                            AnalogInfo = m_DataModel.GetAnalogInfo(header.target_trace[2]);
                        }
                        else if (subCode2 == 3)
                        {
                            AnalogInfo = m_DataModel.GetAnalogInfo(header.target_trace[3]);
                        }
                        // When trace information is found, the unit and name are filled in, the
                        // edge code is adjusted for inverted items and the level is scaled for
                        // display. Without it the name stays ---, and the raw level and raw edge
                        // code are shown.
                        if (AnalogInfo != null)
                        {
                            strLevelUnit = AnalogInfo.unit_str;
                            strTriName = AnalogInfo.trace_str;
                            subCode3 = ReConvertAnalogTriCondi(AnalogInfo, subCode3);
                            iLeve = ReConvertTriLeve(AnalogInfo, iLeve);
                        }

                        // The text takes the form #NN name levelunit edge, where NN is axisno + 1
                        // in two hex digits; axisno 10 gives #0B.
                        sb.Append("#" + (header.axisno + 1).ToString("X2"));
                        sb.Append(" " + strTriName);
                        sb.Append(" " + iLeve.ToString() + strLevelUnit);
                        sb.Append(" " + ConvertEdgeTypeName(subCode3));
                    }
                    else if (subCode1 == 1) // IO
                    {
                        // An IO trigger looks up the IO trace slot chosen by subCode2 in
                        // target_iotrace. It has no level, so 0 is printed in its place.
                        EvlavanServoTRACEIOTYPE PIOInfo = null;
                        string strTriName = "---";
                        if (subCode2 == 0)
                        {
                            PIOInfo = m_DataModel.GetIOInfoFromValue(header.target_iotrace[0]);
                        }
                        else if (subCode2 == 1)
                        {
                            PIOInfo = m_DataModel.GetIOInfoFromValue(header.target_iotrace[1]);
                        }
                        else if (subCode2 == 2)
                        {
                            PIOInfo = m_DataModel.GetIOInfoFromValue(header.target_iotrace[2]);
                        }
                        else if (subCode2 == 3)
                        {
                            PIOInfo = m_DataModel.GetIOInfoFromValue(header.target_iotrace[3]);
                        }

                        if (PIOInfo != null)
                        {
                            strTriName = PIOInfo.trace_str;
                            subCode3 = ReConvertIOTriCondi(PIOInfo, subCode3);
                        }

                        sb.Append("#" + (header.axisno + 1).ToString("X2"));
                        sb.Append(" " + strTriName);
                        sb.Append(" " + 0.ToString());
                        sb.Append(" " + ConvertEdgeTypeName(subCode3));
                    }
                }
                DispTriA = sb.ToString();

                sb.Clear();
                // Trigger B repeats the same decoding with trigger2_condi and the trigger2 level
                // words, and its text goes to DispTriB.
                if (header.trigger2_condi == 0 ||
                    header.trigger2_condi == 65535)
                {
                    // トリガ無し
                    sb.Append(_resourceService.GetResourceString(_resxName, "TRICONDI_NON"));
                }
                else
                {
                    ushort subCode1 = (ushort)((header.trigger2_condi >> 12) & 15);
                    ushort subCode2 = (ushort)((header.trigger2_condi >> 8) & 15);
                    ushort subCode3 = (ushort)((header.trigger2_condi >> 4) & 15);
                    if (subCode1 == 0) // アナログ
                    {
                        EvlavanServoTRACEANALOGTYPE AnalogInfo = null;
                        string strLevelUnit = string.Empty;
                        string strTriName = "---";
                        int iLeve = header.trigger2_levL | (header.trigger2_levH << 16);
                        if (subCode2 == 0)
                        {
                            AnalogInfo = AnalogInfo0;
                        }
                        else if (subCode2 == 1)
                        {
                            AnalogInfo = AnalogInfo1;
                        }
                        else if (subCode2 == 2)
                        {
                            AnalogInfo = m_DataModel.GetAnalogInfo(header.target_trace[2]);
                        }
                        else if (subCode2 == 3)
                        {
                            AnalogInfo = m_DataModel.GetAnalogInfo(header.target_trace[3]);
                        }
                        if (AnalogInfo != null)
                        {
                            strLevelUnit = AnalogInfo.unit_str;
                            strTriName = AnalogInfo.trace_str;
                            subCode3 = ReConvertAnalogTriCondi(AnalogInfo, subCode3);
                            iLeve = ReConvertTriLeve(AnalogInfo, iLeve);
                        }

                        sb.Append("#" + (header.axisno + 1).ToString("X2"));
                        sb.Append(" " + strTriName);
                        sb.Append(" " + iLeve.ToString() + strLevelUnit);
                        sb.Append(" " + ConvertEdgeTypeName(subCode3));
                    }
                    else if (subCode1 == 1) // IO
                    {
                        EvlavanServoTRACEIOTYPE PIOInfo = null;
                        string strTriName = "---";
                        if (subCode2 == 0)
                        {
                            PIOInfo = m_DataModel.GetIOInfoFromValue(header.target_iotrace[0]);
                        }
                        else if (subCode2 == 1)
                        {
                            PIOInfo = m_DataModel.GetIOInfoFromValue(header.target_iotrace[1]);
                        }
                        else if (subCode2 == 2)
                        {
                            PIOInfo = m_DataModel.GetIOInfoFromValue(header.target_iotrace[2]);
                        }
                        else if (subCode2 == 3)
                        {
                            PIOInfo = m_DataModel.GetIOInfoFromValue(header.target_iotrace[3]);
                        }

                        if (PIOInfo != null)
                        {
                            strTriName = PIOInfo.trace_str;
                            subCode3 = ReConvertIOTriCondi(PIOInfo, subCode3);
                        }

                        sb.Append("#" + (header.axisno + 1).ToString("X2"));
                        sb.Append(" " + strTriName);
                        sb.Append(" " + 0.ToString());
                        sb.Append(" " + ConvertEdgeTypeName(subCode3));
                    }
                }
                DispTriB = sb.ToString();

                blRet = true;
            }
            return blRet;
        }

        /// <summary>
        /// アナログトレース項目のトリガ条件を変換
        /// </summary>
        /// <param name="prm">EvlavanServoTRACEANALOGTYPE</param>
        /// <param name="triCondi">トリガ条件</param>
        /// <returns></returns>
        private ushort ReConvertAnalogTriCondi(EvlavanServoTRACEANALOGTYPE prm, ushort triCondi)
        {
            ushort ret_TriCondi = triCondi;

            // These codes equal the cases of ConvertEdgeTypeName, so the result can be passed
            // straight to it.
            ushort TRIG_RISE = 1; /*!< @brief 立ち上がりトリガ */
            ushort TRIG_FALL = 2; /*!< @brief 立ち下がりトリガ */
            ushort TRIG_BOTH = 3; /*!< @brief 両エッジトリガ */
            ushort TRIG_LV_OVER = 4; /*!< @brief レベル越えトリガ */
            ushort TRIG_LV_UNDER = 5; /*!< @brief レベル未満トリガ */


            // When bit value 4 is set in the info of the item looked up by prm.data, rising and
            // falling swap, and so do level-over and level-under. Code 3 (both edges) and any code
            // outside 1 to 5 are returned unchanged.
            switch (triCondi)
            {
                case 1:
                    if ((m_DataModel.GetAnalogInfo(prm.data).info & 4u) != 0u)
                    {
                        ret_TriCondi = TRIG_FALL;
                    }
                    else
                    {
                        ret_TriCondi = TRIG_RISE;
                    }
                    break;
                case 2:
                    if ((m_DataModel.GetAnalogInfo(prm.data).info & 4u) != 0u)
                    {
                        ret_TriCondi = TRIG_RISE;
                    }
                    else
                    {
                        ret_TriCondi = TRIG_FALL;
                    }
                    break;
                case 3:
                    ret_TriCondi = TRIG_BOTH;
                    break;
                case 4:
                    if ((m_DataModel.GetAnalogInfo(prm.data).info & 4u) != 0u)
                    {
                        ret_TriCondi = TRIG_LV_UNDER;
                    }
                    else
                    {
                        ret_TriCondi = TRIG_LV_OVER;
                    }
                    break;
                case 5:
                    if ((m_DataModel.GetAnalogInfo(prm.data).info & 4u) != 0u)
                    {
                        ret_TriCondi = TRIG_LV_OVER;
                    }
                    else
                    {
                        ret_TriCondi = TRIG_LV_UNDER;
                    }
                    break;
            }

            return ret_TriCondi;
        }

        /// <summary>
        /// IOトレース項目のトリガ条件を変換
        /// </summary>
        /// <param name="prm">EvlavanServoTRACEIOTYPE</param>
        /// <param name="triCondi">トリガ条件</param>
        /// <returns></returns>
        private ushort ReConvertIOTriCondi(EvlavanServoTRACEIOTYPE prm, ushort triCondi)
        {
            ushort ret_TriCondi = triCondi;

            ushort TRIG_RISE = 1; /*!< @brief 立ち上がりトリガ */
            ushort TRIG_FALL = 2; /*!< @brief 立ち下がりトリガ */
            ushort TRIG_BOTH = 3; /*!< @brief 両エッジトリガ */


            // For an IO item whose reverse flag is 1, rising and falling swap; every other code,
            // including 4 and 5, passes through unchanged.
            switch (triCondi)
            {
                case 1:
                    if (m_DataModel.GetIOInfo(prm.data).reverse == 1)
                    {
                        ret_TriCondi = TRIG_FALL;
                    }
                    else
                    {
                        ret_TriCondi = TRIG_RISE;
                    }
                    break;
                case 2:
                    if (m_DataModel.GetIOInfo(prm.data).reverse == 1)
                    {
                        ret_TriCondi = TRIG_RISE;
                    }
                    else
                    {
                        ret_TriCondi = TRIG_FALL;
                    }
                    break;
                case 3:
                    ret_TriCondi = TRIG_BOTH;
                    break;
            }

            return ret_TriCondi;
        }


        /// <summary>
        /// 変換パラメータ取得
        /// </summary>
        /// <param name="prm"></param>
        /// <param name="iVal"></param>
        /// <returns></returns>
        private int ReConvertTriLeve(EvlavanServoTRACEANALOGTYPE prm, int iVal)
        {
            // fBase starts at the raw value, so a conversion_type not listed here returns the
            // level unscaled. The final cast truncates toward zero, so 149.6 would become 149.
            double fBase = iVal;

            // Dataの調整
            switch (prm.conversion_type)
            {
                // The percentage types scale by a stored maximum through GetReCondition: with
                // m_lMAXTRQC at 300, a level of 8192 over 16384 gives 150. Types 101 to 108 use
                // 16777216 as the full-scale count, and type 15 negates the value first.
                case 1: // パーセント（16384/100%）を最大トルク値に変換
                case 7: // パーセント（16384/100%）を最大トルク値に変換
                    GetReCondition(iVal, 7, 16384.0, ref fBase);
                    break;
                case 15:
                    GetReCondition(iVal, 7, 16384.0, ref fBase, 1);
                    break;
                case 2: // パーセント（16384/100%）を最大速度値に変換
                case 8: // パーセント（16384/100%）を最大速度値に変換
                    GetReCondition(iVal, 8, 16384.0, ref fBase);
                    break;
                case 101: // パーセント（16777216/100%）を最大トルク値に変換
                case 107: // パーセント（16777216/100%）を最大トルク値に変換
                    GetReCondition(iVal, 7, 16777216.0, ref fBase);
                    break;
                case 102: // パーセント（16777216/100%）を最大速度値に変換
                case 108: // パーセント（16777216/100%）を最大速度値に変換
                    GetReCondition(iVal, 8, 16777216.0, ref fBase);
                    break;

                case 0: // 変換タイプ0，未変換
                case 4: // 変換タイプ4，未変換　 ※トレースの未変換処理から呼び出されたときにreconvertTrqc()が使われてたので双方を同じにする
                    fBase = iVal;
                    break;

                case 11: // 最大トルク値変換タイプではない場合
                    // Type 11 divides by 15000 and multiplies by the torque maximum without
                    // rounding, so 7500 with m_lMAXTRQC at 300 gives 150.
                    fBase = iVal / 15000.0 * m_lMAXTRQC;
                    break;

                case 16:
                    GetReCondition(iVal, 18, 16384.0, ref fBase);
                    break;
                case 17:
                    GetReCondition(iVal, 18, 16777216.0, ref fBase);
                    break;
                case 18:
                    GetReCondition(iVal, 19, 10000.0, ref fBase);
                    break;
                // The angle types map a full count of 16384 or 65536 to 360; 4096 under type 10
                // gives 90.
                case 10: // 360°/2の14乗で換算
                    fBase = iVal / 16384.0 * 360;
                    break;
                case 110: // 360°/2の16乗で換算
                    fBase = iVal / 65536.0 * 360;
                    break;

                case 12: // 10倍
                    fBase = iVal * 10.0;
                    break;
                case 13: // 4096で割る
                    fBase = iVal / 4096.0;
                    break;
                case 14: // 2048でを割る / 100倍
                    fBase = iVal / 2048.0 * 100;
                    break;

                case 114:// 16384で割る / 100倍
                    fBase = iVal / 16384.0 * 100;
                    break;
            }

            return ((int)(fBase));
        }


        /// <summary>
        /// 変換パラメータ取得
        /// </summary>
        /// <param name="prm"></param>
        /// <param name="iVal"></param>
        /// <returns></returns>
        private double ReConvDoubleAveVar(EvlavanServoTRACEANALOGTYPE prm, int iVal)
        {
            // Uses the same table as ReConvertTriLeve but keeps fractions: GetReConditionDouble
            // does not round and nothing is cast at the end. fBase starts at 0 here, so an
            // unlisted conversion_type plots 0 for every point instead of the raw value.
            double fBase = 0d;
            switch (prm.conversion_type)
            {
                case 1: // パーセント（16384/100%）を最大トルク値に変換
                case 7: // パーセント（16384/100%）を最大トルク値に変換
                    GetReConditionDouble(iVal, 7, 16384.0, ref fBase);
                    break;
                case 15:
                    GetReConditionDouble(iVal, 7, 16384.0, ref fBase, 1);
                    break;
                case 2: // パーセント（16384/100%）を最大速度値に変換
                case 8: // パーセント（16384/100%）を最大速度値に変換
                    GetReConditionDouble(iVal, 8, 16384.0, ref fBase);
                    break;

                case 101: // パーセント（16777216/100%）を最大トルク値に変換
                case 107: // パーセント（16777216/100%）を最大トルク値に変換
                    GetReConditionDouble(iVal, 7, 16777216.0, ref fBase);
                    break;

                case 102: // パーセント（16777216/100%）を最大速度値に変換
                case 108: // パーセント（16777216/100%）を最大速度値に変換
                    GetReConditionDouble(iVal, 8, 16777216.0, ref fBase);
                    break;

                case 0: // 変換タイプ0，未変換
                case 4: // 変換タイプ4，未変換　 ※トレースの未変換処理から呼び出されたときにreconvertTrqc()が使われてたので双方を同じにする
                    fBase = iVal;
                    break;

                case 11: // 最大トルク値変換タイプではない場合
                    fBase = iVal / 15000.0 * m_lMAXTRQC;
                    break;

                case 16:
                    GetReConditionDouble(iVal, 18, 16384.0, ref fBase);
                    break;
                case 17:
                    GetReConditionDouble(iVal, 18, 16777216.0, ref fBase);
                    break;
                case 18:
                    GetReConditionDouble(iVal, 19, 10000.0, ref fBase);
                    break;
                case 10: // 360°/2の14乗で換算
                    fBase = iVal / 16384.0 * 360;
                    break;
                case 110: // 360°/2の16乗で換算
                    fBase = iVal / 65536.0 * 360;
                    break;

                case 12: // 10倍
                    fBase = iVal * 10.0;
                    break;
                case 13: // 4096で割る
                    fBase = iVal / 4096.0;
                    break;
                case 14: // 2048でを割る / 100倍
                    fBase = iVal / 2048.0 * 100;
                    break;

                case 114:// 16384で割る / 100倍
                    fBase = iVal / 16384.0 * 100;
                    break;
            }
            return fBase;
        }


        /// <summary>
        /// トレース項目の表示値換算
        /// </summary>
        /// <param name="data">表示値</param>
        /// <param name="nID">パラメータID</param>
        /// <param name="dBase">文字列数値換算値</param>
        /// <param name="reverse">トレース起動逆転の有効・無効</param>
        /// <param name="fBase">換算値</param>
        private void GetReCondition(int data, ushort nID, double dBase, ref double fBase, ushort reverse = 0)
        {
            // nID selects which stored maximum to use. Any nID other than 7, 8, 18 or 19 keeps 0,
            // and the result is then 0.
            uint lTrwkMax = 0;  // パーセント算出用のパラメーターバッファ

            // パラメーターID：最大トルク
            if (nID == 7)
            {
                lTrwkMax = m_lMAXTRQC;
            }
            // パラメーターID：最大回転速度
            else if (nID == 8)
            {
                lTrwkMax = m_lOSVELCC;
            }
            // パラメーターID：最大電流値
            else if (nID == 18)
            {
                lTrwkMax = m_lMAXCUR;
            }
            // パラメーターID：加速度センサ
            else if (nID == 19)
            {
                lTrwkMax = m_lACCSENSOR;
            }

            // reverse 1 negates the input before scaling; in this class only conversion type 15
            // passes it.
            if (reverse == 1)
            {
                data = data * -1;
            }
            // The int times uint product is computed as a long before the double division.
            // Math.Round then rounds to the nearest whole number, with ties to even, so 2.5
            // becomes 2 and 3.5 becomes 4.
            fBase = Math.Round(data * lTrwkMax / dBase);
        }

        /// <summary>
        /// トレース項目の表示値換算
        /// </summary>
        /// <param name="data">表示値</param>
        /// <param name="nID">パラメータID</param>
        /// <param name="dBase">文字列数値換算値</param>
        /// <param name="reverse">トレース起動逆転の有効・無効</param>
        /// <param name="fBase">換算値</param>
        private void GetReConditionDouble(int data, ushort nID, double dBase, ref double fBase, ushort reverse = 0)
        {
            uint lTrwkMax = 0;  // パーセント算出用のパラメーターバッファ

            // パラメーターID：最大トルク
            if (nID == 7)
            {
                lTrwkMax = m_lMAXTRQC;
            }
            // パラメーターID：最大回転速度
            else if (nID == 8)
            {
                lTrwkMax = m_lOSVELCC;
            }
            // パラメーターID：最大電流値
            else if (nID == 18)
            {
                lTrwkMax = m_lMAXCUR;
            }
            // パラメーターID：加速度センサ
            else if (nID == 19)
            {
                lTrwkMax = m_lACCSENSOR;
            }

            if (reverse == 1)
            {
                data = data * -1;
            }
            // Same as GetReCondition except that the quotient keeps its fraction, so chart points
            // are not rounded.
            fBase = data * lTrwkMax / dBase;
        }

        /// <summary>
        /// 辺種別ValueからNameへの変換
        /// </summary>
        /// <param name="edgeType">edgeType</param>
        /// <returns></returns>
        private string ConvertEdgeTypeName(ushort edgeType)
        {
            string retString = string.Empty;

            // Codes 1 to 5 map to the edge and level texts. Any other code gives an empty string,
            // which leaves a trailing space at the end of the trigger description.
            switch (edgeType)
            {
                case 1:
                    retString = _resourceService.GetResourceString(_resxName, "EDGE_UP");
                    break;
                case 2:
                    retString = _resourceService.GetResourceString(_resxName, "EDGE_DOWN");
                    break;
                case 3:
                    retString = _resourceService.GetResourceString(_resxName, "EDGE_UPDOWN");
                    break;
                case 4:
                    retString = _resourceService.GetResourceString(_resxName, "EDGE_LVOVER");
                    break;
                case 5:
                    retString = _resourceService.GetResourceString(_resxName, "EDGE_LVUNDER");
                    break;
            }

            return retString;
        }

        #endregion


        #region フォーカスイン時処理

        /// <summary>
        /// フォーカスイン時処理
        /// </summary>
        public bool DispData()
        {
            bool blRet = false;
            List<uint> registData = new List<uint>();
            // スペックデータ
            List<ushort> fixedIDs = new List<ushort>()
            {
                2101,
                2103
            };
            // Specimen numbers -1, 0 and 1 use the two default IDs. From 2 upward the IDs come
            // from the FixedID_Data_Warn tables at m_SpecimenNo - 1, so those tables must have an
            // entry for every specimen number used.
            if (m_SpecimenNo >= 2)
            {
                fixedIDs.Clear();
                fixedIDs.Add(AnomalyDetectionCommon.FixedID_Data_Warn1[m_SpecimenNo - 1]);
                fixedIDs.Add(AnomalyDetectionCommon.FixedID_Data_Warn2[m_SpecimenNo - 1]);
            }

            // registData must come back with at least two values, in the order of fixedIDs: data 1
            // first, then data 2.
            if (m_DataModel.GetParmValFromFixedID(m_AxisCompID, fixedIDs, ref registData))
            {
                // 異常値検出データ個数(個)を異常値検出ポイント数に変換
                int registData1PointVal = (int)Math.Ceiling((registData[0] * 1024u) / 10000.0);
                int registData2PointVal = (int)Math.Ceiling((registData[1] * 1024u) / 10000.0);
                Data1Poins = string.Format(_resourceService.GetResourceString(_resxName, "DISPPAGE_TXT_POINTS_DISP"), registData1PointVal, m_RegistSettingPoint);
                Data2Poins = string.Format(_resourceService.GetResourceString(_resxName, "DISPPAGE_TXT_POINTS_DISP"), registData2PointVal, m_RegistSettingPoint);


                // The scaling maxima are refreshed only when the counts were read, so a failed
                // read keeps the earlier maxima and returns false.
                m_DataModel.GetMaxTrqcOsvelccMaxCur(ref m_lMAXTRQC, ref m_lOSVELCC, ref m_lMAXCUR);
                m_DataModel.GetMonitorDataAccSensor(ref m_lACCSENSOR);

                blRet = true;
            }
            return blRet;
        }

        /// <summary>
        /// 前画面から情報取得
        /// </summary>
        /// <param name="EditData">EditAnomalySpecimenData</param>
        public void SetDispEditSettingData(EditAnomalySpecimenData EditData)
        {
            try
            {
                // A null argument returns at once, and the finally block still runs.
                if (EditData == null)
                {
                    return;
                }

                m_EditSettingData = new EditAnomalySpecimenData();
                m_EditSettingData = EditData;

                // モーダルでプログレス表示
                _progressWindowService.CreateProgressWindow(ProgressType.SERVO_TO_PC);
                _progressWindowService.ShowProgressWindow();



                // The order matters here: the header sets Data1Nm and Data2Nm for the axis titles,
                // and the maxima must be loaded before SetChartData scales the points.
                SetDispTrggerData(EditData.SpecimenDataInfo.specimen_data_header);

                m_DataModel.GetMaxTrqcOsvelccMaxCur(ref m_lMAXTRQC, ref m_lOSVELCC, ref m_lMAXCUR);
                m_DataModel.GetMonitorDataAccSensor(ref m_lACCSENSOR);

                SetChartData(EditData.SpecimenDataInfo);

                // The point counts are taken from the passed data as they are, while DispData
                // reads them from the device.
                Data1Poins = string.Format(_resourceService.GetResourceString(_resxName, "DISPPAGE_TXT_POINTS_DISP"), EditData.Data1Poins, m_RegistSettingPoint);
                Data2Poins = string.Format(_resourceService.GetResourceString(_resxName, "DISPPAGE_TXT_POINTS_DISP"), EditData.Data2Poins, m_RegistSettingPoint);

            }

            finally
            {
                _progressWindowService.CloseProgressWindow(1);
            }
        }


        /// <summary>
        /// アノマリデータ登録の有無
        /// </summary>
        /// <param name="AnomalyDataRegist"></param>
        public void SetAnomalySettingDataRegist(bool AnomalyDataRegist)
        {
            // This only stores the flag; the confirmation happens at the next specimen read, in
            // CheckAnomalyDataRegist.
            m_AnomalyDataRegist = AnomalyDataRegist;
        }

        /// <summary>
        /// 異常値検出データ個数のセット
        /// </summary>
        /// <param name="registData1PointVal"></param>
        /// <param name="registData2PointVal"></param>
        /// <returns></returns>
        public bool AnomalyDataPointRegist(int registData1PointVal, int registData2PointVal)
        {
            uint registData = 0;    // 値格納バッファ
            ushort registID = 0;    // ID格納バッファ
            bool blRet = false;

            // Writes data 1's count first, then data 2's, each converted from points by CalcPoint;
            // 300 points are written as a count of 2929.
            for (int iSwitch = 1; iSwitch <= 2; iSwitch++)
            {
                switch (iSwitch)
                {
                    // Data1.異常値検出データ個数
                    case 1:
                        // 異常値検出データ個数(個) ＝ 異常値検出ポイント数 / 1024点 * 10000
                        registData = CalcPoint(registData1PointVal);
                        // If m_SpecimenNo is 0 or below, registID stays 0 and the write still goes
                        // to that ID. The loop stops at the first failed write, and blRet is true
                        // only when both counts were written.
                        if (m_SpecimenNo > 0)
                        {
                            registID = AnomalyDetectionCommon.FixedID_Data_Warn1[m_SpecimenNo - 1];
                        }
                        break;
                    // Data2.異常値検出データ個数
                    case 2:
                        // 異常値検出データ個数(個) ＝ 異常値検出ポイント数 / 1024点 * 10000
                        registData = CalcPoint(registData2PointVal);
                        if (m_SpecimenNo > 0)
                        {
                            registID = AnomalyDetectionCommon.FixedID_Data_Warn2[m_SpecimenNo - 1];
                        }
                        break;
                }
                // 各要素を書き込む
                if (!m_DataModel.WriteParmValFromFixedID(m_AxisCompID, registID, registData))
                {
                    blRet = false;
                    break;
                }
                // blRet is set after each successful write and cleared on a failed one, so it is
                // true only when both counts were written.
                blRet = true;
            }
            return blRet;
        }

        /// <summary>
        /// 異常値検出ポイント設定値の計算
        /// </summary>
        /// <param name="settingVal"></param>
        /// <returns></returns>
        private uint CalcPoint(int settingVal)
        {
            // Points are multiplied by 10000 / 1024, floored at two decimals, and then truncated
            // by the uint cast. 300 gives 2929.6875, then 2929.68, then 2929.
            return (uint)(Math.Floor(settingVal / 1024.0 * 10000.0 * 100.0) / 100.0);
        }


        /// <summary>
        /// 初期化
        /// </summary>
        public void DispInit()
        {
            // Rebuilds the added axes and replaces the m_X_Data and m_Y_Data fields. The
            // ItemMajorUnit items and the series already in the chart are kept.
            InitChart();
        }


        /// <summary>
        /// スペックデータ取得
        /// </summary>
        private void ClickSpecimenDataRead()
        {
            string strMsg = string.Empty;

            // サーボON
            if (m_DataModel.GetServoOn(m_AxisCompID, true))
            {
                // When the model reports the servo as on for this axis, an error message is shown
                // and no read starts.
                strMsg = _resourceService.GetResourceString(_resxName, "MSG_SERVO_ON_GET_ANOMALY_SPECIMEN_DATA");
                _messageBoxService.ShowMsg(strMsg, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }

            // アノマリデータ登録有無
            if (!CheckAnomalyDataRegist())
            {
                return;
            }

            // スペック更新データ取得
            SetAnomalySpecimenData();
        }

        /// <summary>
        /// アノマリデータ登録の有無
        /// </summary>
        /// <returns></returns>
        private bool CheckAnomalyDataRegist()
        {
            string strMsg = string.Empty;
            // Cancel, which is the default button, stops the read. OK clears the flag, so later
            // reads do not ask again until SetAnomalySettingDataRegist sets it.
            if (m_AnomalyDataRegist)
            {
                strMsg = _resourceService.GetResourceString(_resxName, "MSG_NOT_ANOMALY_DATA_REGIST");
                if (_messageBoxService.ShowMsg(strMsg, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                {
                    return false;
                }
                m_AnomalyDataRegist = false;
            }

            return true;
        }


        /// <summary>
        /// スペック更新データ取得
        /// </summary>
        private void SetAnomalySpecimenData()
        {
            // スペック番号指定
            if (SetSpecimenNo(m_SpecimenNo))
            {
                // 画面表示
                SetDisp();
            }
        }

        #endregion

        #region アノマリデータCSV表示
        /// <summary>
        /// スペックデータCSV保存
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="fileNametime">「4.2 2016 09/16 21:19:08」の形式</param>
        /// <param name="selectAxis">サーボモーターフォーマット・モータータイプの情報を取得したい軸のコンポーネントID</param>
        /// <returns></returns>
        public bool SpecimenDataCsvWrite(string filePath, string fileNametime, uint selectAxis)
        {
            bool retVal = false;
            StringBuilder codeSB = new StringBuilder();

            // The writer overwrites any existing file and encodes in Shift_JIS. The using block
            // closes it before true is returned, and an exception from opening or writing
            // propagates instead of returning false.
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(filePath, false, System.Text.Encoding.GetEncoding(CSV_ENCODE_SJIS)))
            {
                // サーボモーター・モーターフォーマット
                codeSB.AppendLine(GetServoMotorInfo(fileNametime, selectAxis));
                // 異常値検出条件
                codeSB.AppendLine(GetAnomalyDetectionCond());
                // 異常値検出データ
                codeSB.AppendLine(GetPointData());
                // CSVファイル出力(全項目)
                sw.Write(codeSB.ToString());
            }

            retVal = true;

            return retVal;
        }

        /// <summary>
        /// CSVファイルワンセルに文字列を登録する。
        /// </summary>
        /// <param name="fileNametime">「4.2 2016 09/16 21:19:08」の形式</param>
        /// <param name="selectAxis">サーボモーターフォーマット・モータータイプの情報を取得したい軸のコンポーネントID</param>
        /// <returns>サーボモーター・モーターフォーマット情報文字列</returns>
        private string GetServoMotorInfo(string fileNametime, uint selectAxis)
        {
            StringBuilder resultSB = new StringBuilder();
            string servoFormat = string.Empty;
            string motorFormat = string.Empty;

            // 軸種別情報読込み
            GetMotorFormat(selectAxis, ref servoFormat, ref motorFormat);

            // Each row is a bracketed label, a comma and the value. A blank line ends the block,
            // and the AppendLine in SpecimenDataCsvWrite adds one more.
            resultSB.Append("[" + _resourceService.GetResourceString(_resxName, "CSV_FILE_OUTPUTDATE") + "]"); // [出力日時]
            resultSB.AppendLine("," + fileNametime);

            resultSB.Append("[" + _resourceService.GetResourceString(_resxName, "CSV_FILE_SERVO_FORMAT") + "]"); // [サーボフォーマット]
            resultSB.AppendLine("," + servoFormat);
            resultSB.Append("[" + _resourceService.GetResourceString(_resxName, "CSV_FILE_MOTOR_FORMAT") + "]"); // [モーターフォーマット]
            resultSB.AppendLine("," + motorFormat);
            resultSB.AppendLine(); // 空行追加

            return resultSB.ToString();
        }

        /// <summary>
        /// 軸種別情報読込み、アップロード時のサーボフォーマット、モータフォーマット名をセットする
        /// </summary>
        /// <param name="selectAxisId">対象の軸のコンポーネントID</param>
        /// <param name="servoFormat">[サーボフォーマット]用テキスト</param>
        /// <param name="motorFormat">[モーターフォーマット]用テキスト</param>
        public void GetMotorFormat(uint selectAxisId, ref string servoFormat, ref string motorFormat)
        {

            // 選択されている軸
            IComponent selectedConponent = _componentService.GetComponent(selectAxisId);

            // アップロード時のサーボフォーマット、モータフォーマット名をセットする            
            servoFormat = selectedConponent.GetAxisInfo().servo_str;
            // Both names come from the axis information of the component returned for
            // selectAxisId, so a component must exist for that ID.
            motorFormat = selectedConponent.GetAxisInfo().motor_str;
        }

        /// <summary>
        /// 異常値検出条件ヘッダー部の文字列類を取得
        /// </summary>
        /// <returns>異常値検出条件文字列</returns>
        private string GetAnomalyDetectionCond()
        {
            StringBuilder codeSB = new StringBuilder();
            // Each label is the screen's resource text with colons removed, followed by a comma
            // and the current display value; pretrigger and sampling time also get a unit text. If
            // the screen still shows ---, the CSV shows --- as well.
            codeSB.AppendLine(_resourceService.GetResourceString(_resxName, "TXT_TRIGGERCONDI").Replace(":", string.Empty) + DELIMITER_CHARA + DispTriCondi);
            codeSB.AppendLine(_resourceService.GetResourceString(_resxName, "TXT_PRITRI").Replace(":", string.Empty) + DELIMITER_CHARA + DispPriTri + _resourceService.GetResourceString(_resxName, "TXT_PRITRI_UNIT"));
            codeSB.AppendLine(_resourceService.GetResourceString(_resxName, "TXT_SAMPLINGTIME").Replace(":", string.Empty) + DELIMITER_CHARA + DispSamplingTime + _resourceService.GetResourceString(_resxName, "TXT_SAMPLINGTIME_UNIT"));
            codeSB.AppendLine(_resourceService.GetResourceString(_resxName, "TXT_TRIGGER_A").Replace(":", string.Empty) + DELIMITER_CHARA + DispTriA);
            codeSB.AppendLine(_resourceService.GetResourceString(_resxName, "TXT_TRIGGER_B").Replace(":", string.Empty) + DELIMITER_CHARA + DispTriB);

            codeSB.AppendLine(); // 空行追加
            codeSB.Append(_resourceService.GetResourceString(_resxName, "TXT_ANOMALYDETECTPOINTS")); // 異常値検出ポイント
            // Each point row joins the detection-points label with the data name in parentheses,
            // then a comma and the displayed point text.
            codeSB.AppendLine("(" + string.Format(_resourceService.GetResourceString(_resxName, "TXT_DATA1_WITH_PARAM"), Data1Nm) + ")" + DELIMITER_CHARA + Data1Poins);
            codeSB.Append(_resourceService.GetResourceString(_resxName, "TXT_ANOMALYDETECTPOINTS")); // 異常値検出ポイント
            codeSB.AppendLine("(" + string.Format(_resourceService.GetResourceString(_resxName, "TXT_DATA2_WITH_PARAM"), Data2Nm) + ")" + DELIMITER_CHARA + Data2Poins);

            return codeSB.ToString();
        }


        /// <summary>
        /// 異常値検出データを取得する。
        /// </summary>
        /// <returns>異常値検出データ文字列行</returns>
        private string GetPointData()
        {
            StringBuilder codeSB = new StringBuilder();
            StringBuilder datSB = new StringBuilder();

            List<double> data1_x = new List<double>();
            List<double> data1_y = new List<double>();
            List<double> data2_y1 = new List<double>();
            List<double> data3_y = new List<double>();
            List<double> data4_y1 = new List<double>();
            bool blData1 = false;
            bool blData2 = false;

            codeSB.Append(_resourceService.GetResourceString(_resxName, "CHART_X_TITLE")); // 時間

            // Series are looked up by axis name from 1 to 4. The columns are therefore data 1
            // average, data 2 average, data 1 variance and data 2 variance, each present only if
            // SetChartData drew it. The X values come from the first series found.
            var series = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.AxisY) && x.AxisY.Equals(AXIS_DATA1)) as XYDataSeries;
            if (series != null)
            {
                data1_y = series.ValuesSource as List<double>;
                data1_x = series.XValuesSource as List<double>;
                codeSB.Append(DELIMITER_CHARA + _resourceService.GetResourceString(_resxName, "TXT_DATA1")); //　データ1
                blData1 = true;
            }
            series = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.AxisY) && x.AxisY.Equals(AXIS_DATA2)) as XYDataSeries;
            if (series != null)
            {
                data2_y1 = series.ValuesSource as List<double>;
                if (data1_x.Count == 0)
                {
                    data1_x = series.XValuesSource as List<double>;
                }
                codeSB.Append(DELIMITER_CHARA + _resourceService.GetResourceString(_resxName, "TXT_DATA2")); //　データ2
                blData2 = true;
            }
            series = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.AxisY) && x.AxisY.Equals(AXIS_DATA3)) as XYDataSeries;
            if (series != null)
            {
                data3_y = series.ValuesSource as List<double>;
                if (data1_x.Count == 0)
                {
                    data1_x = series.XValuesSource as List<double>;
                }
                codeSB.Append(DELIMITER_CHARA + _resourceService.GetResourceString(_resxName, "TXT_DATA1")); //　データ1
            }
            series = Chart.Data.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.AxisY) && x.AxisY.Equals(AXIS_DATA4)) as XYDataSeries;
            if (series != null)
            {
                data4_y1 = series.ValuesSource as List<double>;
                if (data1_x.Count == 0)
                {
                    data1_x = series.XValuesSource as List<double>;
                }
                codeSB.Append(DELIMITER_CHARA + _resourceService.GetResourceString(_resxName, "TXT_DATA2")); //　データ2
            }
            // The group row puts the average label over the first average column and the variance
            // label over the first variance column: ,AVE,,VAR with both items and ,AVE,VAR with
            // one.
            if (blData1 && blData2)
            {
                datSB.Append(DELIMITER_CHARA + _resourceService.GetResourceString(_resxName, "DISPPAGE_TXT_SPECIMENDATA_AVE") + DELIMITER_CHARA);
            }
            else
            {
                datSB.Append(DELIMITER_CHARA + _resourceService.GetResourceString(_resxName, "DISPPAGE_TXT_SPECIMENDATA_AVE"));
            }
            datSB.AppendLine(DELIMITER_CHARA + _resourceService.GetResourceString(_resxName, "DISPPAGE_TXT_SPECIMENDATA_VAR"));
            datSB.AppendLine(codeSB.ToString());
            // Writes one row per X value. Every series shares the 1000-entry X list, so indexing
            // each Y list by i stays in range. With no series at all, only the two header rows are
            // written.
            for (int i = 0; i < data1_x.Count; i++)
            {
                // データコードを出力
                datSB.Append("" + data1_x[i].ToString());
                if (data1_y.Count > 0)
                {
                    datSB.Append("" + DELIMITER_CHARA + data1_y[i].ToString());
                }
                if (data2_y1.Count > 0)
                {
                    datSB.Append("" + DELIMITER_CHARA + data2_y1[i].ToString());
                }
                if (data3_y.Count > 0)
                {
                    datSB.Append("" + DELIMITER_CHARA + data3_y[i].ToString());
                }
                if (data4_y1.Count > 0)
                {
                    datSB.Append("" + DELIMITER_CHARA + data4_y1[i].ToString());
                }
                datSB.AppendLine(); // 改行追加
            }

            return datSB.ToString();
        }
        #endregion


        #region 共通

        /// <summary>
        /// 選択したスペック番号を変更
        /// </summary>
        /// <param name="iNo"></param>
        /// <returns></returns>
        public bool ChangeSpecimenNo(int iNo)
        {
            bool blRet = false;

            // Stores the number without changing the title, whereas SetSpecimenNo also updates
            // PageTitle; both return true.
            m_SpecimenNo = iNo;

            blRet = true;

            return blRet;
        }

        /// <summary>
        /// 軸の変更
        /// </summary>
        /// <param name="axisCompID">コンポーネントID</param>
        public void ChangeAxis(uint axisCompID)
        {
            // Later reads and writes use the new axis, and GetSpecimenInfo ignores replies for any
            // other axis.
            m_AxisCompID = axisCompID;
        }


        /// <summary>
        /// 選択したスペック番号のゲット
        /// </summary>
        /// <returns></returns>
        public int GetSpecimenNo()
        {
            return m_SpecimenNo;
        }

        /// <summary>
        /// 選択したスペック番号のセット
        /// </summary>
        /// <param name="iNo"></param>
        /// <returns></returns>
        public bool SetSpecimenNo(int iNo)
        {
            bool blRet = false;

            // The title format takes the specimen number as its argument; the number stored next
            // is the one SetDisp requests.
            PageTitle = string.Format(_resourceService.GetResourceString( _resxName, "DISPPAGE_TITLE"), iNo);
            m_SpecimenNo = iNo;

            blRet = true;

            return blRet;
        }



        /// <summary>
        /// データの画面表示
        /// </summary>
        public void SetDisp()
        {
            // The scaling maxima are loaded first because the chart is built later, when the reply
            // event arrives.
            m_DataModel.GetMaxTrqcOsvelccMaxCur(ref m_lMAXTRQC, ref m_lOSVELCC, ref m_lMAXCUR);
            m_DataModel.GetMonitorDataAccSensor(ref m_lACCSENSOR);

            // flash読み出しを行う
            m_DataModel.ReadFlashSpecimenInfo(m_AxisCompID, (ushort)m_SpecimenNo);
            // モーダルでプログレス表示
            _progressWindowService.CreateProgressWindow(ProgressType.SERVO_TO_PC);
            // The modal progress window opened here is closed by GetSpecimenInfo when a matching
            // SpecimenInfoEvent arrives, so it has to be open before the request below is made.
            _progressWindowService.ShowProgressWindow();

            // Returns no data directly; GetSpecimenInfo takes the matching SpecimenInfoEvent for
            // PAGE_ID_MAIN and this axis, then shows the result.
            m_DataModel.GetSpecimenInfoAsync(AnomalyDetectionCommon.PAGE_ID_MAIN, m_AxisCompID, (ushort)m_SpecimenNo);
        }

        #endregion


        /// <summary>
        /// 異常値検出ポイント設定のチェック
        /// </summary>
        /// <returns></returns>
        public bool CheckApplyAnomalyDetectionPonit()
        {
            return true;
        }



        /// <summary>
        /// スペックチェック
        /// </summary>
        /// <returns></returns>
        public bool CheckApplySpecimenData()
        {
            return true;
        }





        #region IDispose
        private bool disposedValue = false;
        protected virtual void Dispose(bool disposing)
        {
            // disposedValue makes any later call do nothing, so the subscription is removed only
            // once.
            if (!disposedValue)
            {
                if (disposing)
                {
                    _eventAggregator.GetEvent<SpecimenInfoEvent>().Unsubscribe(GetSpecimenInfo);
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
            Dispose(true);
        }
        #endregion
    }
}
