/*
 * Drives a C1Chart that plots two analog trace channels against time, each on its own Y axis. The
 * channels are the first two analog parameters of a trace setting. There is one Before set and one
 * After set, and each can be shown or hidden. The constructor caches the view's chart parts, wires
 * their handlers and builds the default axes; SetBeforeData clears the chart and plots, while
 * SetAfterData swaps in only the After series. Each channel axis keeps its state in AxisMajorUnit,
 * indexed by the axis Tag, and that state links the range combos, offset sliders, cursor readouts
 * and zero marks. Progress events arrive on a background thread and are marshalled to the view's
 * dispatcher before they touch bound properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Commands;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Ripple.DataItem;
using NorroBex.Modules.Ripple.Events;
using static NorroBex.Modules.Ripple.Events.TraceEvents;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.Regions;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;

using C1.WPF.C1Chart;
using ItemMajorUnit = NorroBex.Modules.Trace.DataItem.ItemMajorUnit;

namespace NorroBex.Modules.Ripple.Controls
{
    /// <summary>
    /// ucChartControlViewModel コントロールビューモデルクラス
    /// </summary>
    public class ucChartControlViewModel : BindableBase, IDisposable
    {
        #region 定数
        /// <summary>
        /// Lower bound for an axis Scale while zooming or while a narrowed X range is shown;
        /// SetRangeX and OnZoomOut put MinScale back to 1 for the full view.
        /// </summary>
        private const double MIN_AXIS_SCALE = 0.001;
        /// <summary>
        /// Compared with range values and major units to choose one decimal place (F1) for axis
        /// labels; it is also the 10% inset used when cursors are placed near the edges of a view.
        /// </summary>
        private const double ZERO_POINT_10 = 0.1;
        /// <summary>
        /// Compared with range values and major units to choose two decimal places (F2) for axis
        /// labels.
        /// </summary>
        private const double ZERO_POINT_100 = 0.01;
        /// <summary>
        /// Loop count in CreateXRangeData: the first pass adds FULL and the remaining ten passes, i
        /// = 10 down to 1, propose fractions of the data length; it is also the divisor applied to
        /// the data size there.
        /// </summary>
        private const int DEF_TRC_AXIS_X_CMB_NUM = 11;
        #endregion
        #region DI
        /// <summary>
        /// Services are resolved once in the constructor; the aggregator must stay set so Dispose
        /// can unsubscribe.
        /// </summary>
        private readonly IUnityContainer _container = null;
        private readonly IResourceService _resourceService = null;
        private readonly IEventAggregator _eventAggregator = null;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">IoCコンテナ</param>
        /// <param name="axisCompID">軸ｺﾝﾎﾟﾈﾝﾄID</param>
        /// <param name="view">コントロールビュー</param>
        public ucChartControlViewModel(IUnityContainer container, uint axisCompID, ucChartControl view)
        {
            _container = container;
            _resourceService = _container.Resolve<IResourceService>();
            _eventAggregator = _container.Resolve<IEventAggregator>();
            // The subscription runs on a background thread and keeps a strong reference, so this
            // view model stays reachable through the aggregator until Dispose removes it;
            // SetProgressLED therefore hops to the dispatcher itself.
            _eventAggregator.GetEvent<SetOnProgressLEDEvent>().Subscribe(
                SetProgressLED, ThreadOption.BackgroundThread, true);
            // Progress events carry an axis component ID, and only events matching this value are
            // shown.
            m_AxisCompID = axisCompID;
            m_View = view;
            // GetViewCtrl has to run first, because SetInit and InitChart use the chart, axes,
            // sliders and cursor objects it caches.
            GetViewCtrl();
            SetInit();
        }
        #region IDisposableSupport
        
        /// <summary>
        /// Standard dispose pattern: the only managed cleanup is the event unsubscription, and
        /// disposedValue makes repeated calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    _eventAggregator.GetEvent<SetOnProgressLEDEvent>().Unsubscribe(SetProgressLED);
                }
                disposedValue = true;
            }
        }

        /// <summary>
        /// Runs the managed cleanup; call it when the view goes away so the strong subscription
        /// made in the constructor is released.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion


        #region プロパティ
        /// <summary>
        /// Set true once SetData has plotted a set; ResetChart turns it off.
        /// </summary>
        public bool IsEnabledChart
        {
            get { return _IsEnabledChart; }
            set { SetProperty(ref _IsEnabledChart, value); }
        }
        private bool _IsEnabledChart = false;

        /// <summary>
        /// Status text that SetOnProgressLED takes from resource strings; it is empty when idle.
        /// </summary>
        public string TraceStatus
        {
            get { return _TraceStatus; }
            set { SetProperty(ref _TraceStatus, value); }
        }
        private string _TraceStatus = string.Empty;

        /// <summary>
        /// Blinks while a trace is waiting or transferring; SetOnProgressLED clears it on
        /// completion or on an unlisted status.
        /// </summary>
        public bool IsLEDBlink
        {
            get { return _IsLEDBlink; }
            set { SetProperty(ref _IsLEDBlink, value); }
        }
        private bool _IsLEDBlink = false;

        /// <summary>
        /// Feedback channel name with its unit appended, taken from the first analog parameter.
        /// </summary>
        public string FeedBackTitle
        {
            get { return _FeedBackTitle; }
            set { SetProperty(ref _FeedBackTitle, value); }
        }
        private string _FeedBackTitle = string.Empty;

        /// <summary>
        /// Torque channel name with its unit appended, taken from the second analog parameter.
        /// </summary>
        public string TorqueTitle
        {
            get { return _TorqueTitle; }
            set { SetProperty(ref _TorqueTitle, value); }
        }
        private string _TorqueTitle = string.Empty;

        /// <summary>
        /// Set true after each successful plot.
        /// </summary>
        public bool IsEnabledZoom
        {
            get { return _IsEnabledZoom; }
            set { SetProperty(ref _IsEnabledZoom, value); }
        }
        private bool _IsEnabledZoom;

        /// <summary>
        /// Mirrors m_ZoomState: true between OnZoom and OnZoomOut.
        /// </summary>
        public bool IsEnabledZoomOut
        {
            get { return _IsEnabledZoomOut; }
            set { SetProperty(ref _IsEnabledZoomOut, value); }
        }
        private bool _IsEnabledZoomOut;

        /// <summary>
        /// An AUTO entry (Val 0) followed by the m_YUnit presets; CreateYRangeData rebuilds it on
        /// each plot.
        /// </summary>
        public ObservableCollection<ItemRangeCombo> FeedBackRangeComboInfo
        {
            get { return _FeedBackRangeComboInfo; }
            set { SetProperty(ref _FeedBackRangeComboInfo, value); }
        }
        private ObservableCollection<ItemRangeCombo> _FeedBackRangeComboInfo = new ObservableCollection<ItemRangeCombo>();

        /// <summary>
        /// Val 0 means AUTO; for a fixed entry, Val is the major unit applied to the feedback axis.
        /// </summary>
        public ItemRangeCombo SelectFeedBackRangeCombo
        {
            get { return _SelectFeedBackRangeCombo; }
            set
            {
                // Assigning the same instance returns before any change notification is raised.
                if (_SelectFeedBackRangeCombo == value)
                {
                    return;
                }
                SetProperty(ref _SelectFeedBackRangeCombo, value);
            }
        }
        private ItemRangeCombo _SelectFeedBackRangeCombo;

        public ObservableCollection<ItemRangeCombo> TorqueRangeComboInfo
        {
            get { return _TorqueRangeComboInfo; }
            set { SetProperty(ref _TorqueRangeComboInfo, value); }
        }
        private ObservableCollection<ItemRangeCombo> _TorqueRangeComboInfo = new ObservableCollection<ItemRangeCombo>();

        public ItemRangeCombo SelectTorqueRangeCombo
        {
            get { return _SelectTorqueRangeCombo; }
            set
            {
                if (_SelectTorqueRangeCombo == value)
                {
                    return;
                }
                SetProperty(ref _SelectTorqueRangeCombo, value);
            }
        }
        private ItemRangeCombo _SelectTorqueRangeCombo;

        /// <summary>
        /// A FULL entry (Val -1) followed by computed window widths; CreateXRangeData rebuilds it
        /// on every plot.
        /// </summary>
        public ObservableCollection<ItemRangeCombo> XRangeComboInfo
        {
            get { return _XRangeComboInfo; }
            set { SetProperty(ref _XRangeComboInfo, value); }
        }
        private ObservableCollection<ItemRangeCombo> _XRangeComboInfo = new ObservableCollection<ItemRangeCombo>();

        /// <summary>
        /// When the list is rebuilt, the earlier choice is selected again by value; OnZoomOut reads
        /// it to restore the X range.
        /// </summary>
        public ItemRangeCombo SelectXRangeCombo
        {
            get { return _SelectXRangeCombo; }
            set
            {
                if (_SelectXRangeCombo == value)
                {
                    return;
                }
                SetProperty(ref _SelectXRangeCombo, value);
            }
        }
        private ItemRangeCombo _SelectXRangeCombo;

        /// <summary>
        /// Bound through BooleanToVisibilityConverter to the visibility of the Before series, so
        /// unchecking hides them without removing the data.
        /// </summary>
        public bool IsCheckedBefore
        {
            get { return _IsCheckedBefore; }
            set { SetProperty(ref _IsCheckedBefore, value); }
        }
        private bool _IsCheckedBefore;

        /// <summary>
        /// Plays the same binding role for the After series.
        /// </summary>
        public bool IsCheckedAfter
        {
            get { return _IsCheckedAfter; }
            set { SetProperty(ref _IsCheckedAfter, value); }
        }
        private bool _IsCheckedAfter;

        /// <summary>
        /// Enables the After toggle only once After data is plotted; SetBeforeData clears it
        /// because plotting Before removes the After series.
        /// </summary>
        public bool EnabledCheckedAfter
        {
            get { return _EnabledCheckedAfter; }
            set { SetProperty(ref _EnabledCheckedAfter, value); }
        }
        private bool _EnabledCheckedAfter;

        /// <summary>
        /// Controls the two X cursors, entries 0 and 1 of m_CursolLine.
        /// </summary>
        public bool IsCurVertical
        {
            get { return _IsCurVertical; }
            set

            {
                // The setter rewrites both visibilities even when the value has not changed.
                SetProperty(ref _IsCurVertical, value);
                if (_IsCurVertical)
                {
                    XCursorAVisibility = Visibility.Visible;
                    XCursorBVisibility = Visibility.Visible;
                }
                else
                {
                    XCursorAVisibility = Visibility.Collapsed;
                    XCursorBVisibility = Visibility.Collapsed;
                }
            }
        }
        private bool _IsCurVertical;

        /// <summary>
        /// Controls the two Y cursors, entries 2 and 3 of m_CursolLine.
        /// </summary>
        public bool IsCurHorizon
        {
            get { return _IsCurHorizon; }
            set

            {
                SetProperty(ref _IsCurHorizon, value);
                if (_IsCurHorizon)
                {
                    YCursorAVisibility = Visibility.Visible;
                    YCursorBVisibility = Visibility.Visible;
                }
                else
                {
                    YCursorAVisibility = Visibility.Collapsed;
                    YCursorBVisibility = Visibility.Collapsed;
                }
            }
        }
        private bool _IsCurHorizon;

        public Visibility XCursorAVisibility
        {
            get { return _XCursorAVisibility; }
            set { SetProperty(ref _XCursorAVisibility, value); }
        }
        private Visibility _XCursorAVisibility = Visibility.Collapsed;

        public Visibility XCursorBVisibility
        {
            get { return _XCursorBVisibility; }
            set { SetProperty(ref _XCursorBVisibility, value); }
        }
        private Visibility _XCursorBVisibility = Visibility.Collapsed;

        public Visibility YCursorAVisibility
        {
            get { return _YCursorAVisibility; }
            set { SetProperty(ref _YCursorAVisibility, value); }
        }
        private Visibility _YCursorAVisibility = Visibility.Collapsed;
        public Visibility YCursorBVisibility
        {
            get { return _YCursorBVisibility; }
            set { SetProperty(ref _YCursorBVisibility, value); }
        }
        private Visibility _YCursorBVisibility = Visibility.Collapsed;

        public string FeedBackUnit
        {
            get { return _FeedBackUnit; }
            set { SetProperty(ref _FeedBackUnit, value); }
        }
        private string _FeedBackUnit = string.Empty;

        public string TorqueUnit
        {
            get { return _TorqueUnit; }
            set { SetProperty(ref _TorqueUnit, value); }
        }
        private string _TorqueUnit = string.Empty;

        /// <summary>
        /// Position of X cursor entry 0, written by CursorX_DataPointChanged.
        /// </summary>
        public double XCursorAVal
        {
            get { return _XCursorAVal; }
            set { SetProperty(ref _XCursorAVal, value); }
        }
        private double _XCursorAVal;

        public double XCursorBVal
        {
            get { return _XCursorBVal; }
            set { SetProperty(ref _XCursorBVal, value); }
        }
        private double _XCursorBVal;

        /// <summary>
        /// Cursor B minus cursor A in X units; negative when B sits left of A.
        /// </summary>
        public double XCursorABDiffVal
        {
            get { return _XCursorABDiffVal; }
            set { SetProperty(ref _XCursorABDiffVal, value); }
        }
        private double _XCursorABDiffVal;

        /// <summary>
        /// Y cursor A converted into feedback units by ConvertAnalogAxisYValue.
        /// </summary>
        public double YCurAFeedBack
        {
            get { return _YCurAFeedBack; }
            set { SetProperty(ref _YCurAFeedBack, value); }
        }
        private double _YCurAFeedBack;

        public double YCurBFeedBack
        {
            get { return _YCurBFeedBack; }
            set { SetProperty(ref _YCurBFeedBack, value); }
        }
        private double _YCurBFeedBack;

        /// <summary>
        /// B minus A in feedback units, recalculated on each Y cursor update while the feedback
        /// axis is enabled.
        /// </summary>
        public double YCurABDiffFeedBack
        {
            get { return _YCurABDiffFeedBack; }
            set { SetProperty(ref _YCurABDiffFeedBack, value); }
        }
        private double _YCurABDiffFeedBack;

        /// <summary>
        /// Y cursor A converted into torque units.
        /// </summary>
        public double YCurATorque
        {
            get { return _YCurATorque; }
            set { SetProperty(ref _YCurATorque, value); }
        }
        private double _YCurATorque;

        public double YCurBTorque
        {
            get { return _YCurBTorque; }
            set { SetProperty(ref _YCurBTorque, value); }
        }
        private double _YCurBTorque;

        public double YCurABDiffTorque
        {
            get { return _YCurABDiffTorque; }
            set { SetProperty(ref _YCurABDiffTorque, value); }
        }
        private double _YCurABDiffTorque;

        /// <summary>
        /// Master cursor switch.
        /// </summary>
        public bool IsCheckedDispCursor
        {
            get { return _IsCheckedDispCursor; }
            set
            {
                SetProperty(ref _IsCheckedDispCursor, value);
                if (_IsCheckedDispCursor)
                {
                    // Turning cursors on picks an orientation and moves the cursors into view.
                    ChangeCursorVisible();
                }
                else
                {
                    // The backing fields are written directly, so no IsCurVertical or IsCurHorizon
                    // notification is raised and their setters' visibility logic is bypassed; the
                    // four visibilities are collapsed explicitly instead.
                    _IsCurVertical = false;
                    _IsCurHorizon = false;
                    XCursorAVisibility = Visibility.Collapsed;
                    XCursorBVisibility = Visibility.Collapsed;
                    YCursorAVisibility = Visibility.Collapsed;
                    YCursorBVisibility = Visibility.Collapsed;
                }
            }
        }
        private bool _IsCheckedDispCursor;

        /// <summary>
        /// Set true after each successful plot so the cursor controls can be used.
        /// </summary>
        public bool IsEnabledCursor
        {
            get { return _IsEnabledCursor; }
            set { SetProperty(ref _IsEnabledCursor, value); }
        }
        private bool _IsEnabledCursor;

        /// <summary>
        /// Each command is created on first access and reused afterwards.
        /// </summary>
        public ICommand CommandZoom
        {
            get
            {
                if (_CommandZoom == null)
                {
                    _CommandZoom = new DelegateCommand(OnZoom);
                }
                return _CommandZoom;
            }
        }
        private DelegateCommand _CommandZoom;

        public ICommand CommandZoomOut
        {
            get
            {
                if (_CommandZoomOut == null)
                {
                    _CommandZoomOut = new DelegateCommand(OnZoomOut);
                }
                return _CommandZoomOut;
            }
        }
        private DelegateCommand _CommandZoomOut;

        /// <summary>
        /// The parameter is a numeric string read by OnYOffset: 0 and 1 step the feedback offset up
        /// and down, and 10 and 11 do the same for torque.
        /// </summary>
        public ICommand CommandYOffset
        {
            get
            {
                if (_CommandYOffset == null)
                {
                    _CommandYOffset = new DelegateCommand<string>(OnYOffset);
                }
                return _CommandYOffset;
            }
        }
        private DelegateCommand<string> _CommandYOffset;

        #endregion


        #region メソッド
        /// <summary>
        /// Loads the Before set. All three toggle flags are cleared first because the Before path
        /// of SetData removes every series, including any After set. IsCheckedBefore is set again
        /// only on success. Returns false when nothing is plotted, for example with fewer than two
        /// analog parameters.
        /// </summary>
        public bool SetBeforeData(ItemAxisInfo info, bool IsLinear)
        {
            IsCheckedBefore = false;
            IsCheckedAfter = false;
            EnabledCheckedAfter = false;
            bool bSetData = SetData(info, IsLinear, (int)eTraceWaveType.Before);
            if (bSetData)
            {
                IsCheckedBefore = true;
            }
            return bSetData;
        }

        /// <summary>
        /// Adds or replaces the After set and leaves the Before set in place; the After toggle is
        /// enabled only on success.
        /// </summary>
        public bool SetAfterData(ItemAxisInfo info, bool IsLinear)
        {
            IsCheckedAfter = false;
            bool bSetData = SetData(info, IsLinear, (int)eTraceWaveType.After);
            if (bSetData)
            {
                IsCheckedAfter = true;
                EnabledCheckedAfter = true;
            }
            return bSetData;
        }

        /// <summary>
        /// Removes every series and empties the three range lists but leaves the axis ranges as
        /// they are; the next SetBeforeData runs InitChart again.
        /// </summary>
        public void ResetChart()
        {
            IsCheckedBefore = false;
            IsCheckedAfter = false;
            EnabledCheckedAfter = false;
            IsEnabledChart = false;
            if (m_Chart.Data.Children != null)
            {
                m_Chart.Data.Children.Clear();
            }
            FeedBackRangeComboInfo?.Clear();
            TorqueRangeComboInfo?.Clear();
            XRangeComboInfo?.Clear();
        }
        #endregion


        #region 内部メソッド

        /// <summary>
        /// データを描画します。
        /// </summary>
        /// <param name="info">軸情報</param>
        /// <param name="IsLinear">True リニア、False ロータリ</param>
        /// <param name="iDataType">波形種別</param>
        private bool SetData(ItemAxisInfo info, bool IsLinear, int iDataType = (int)eTraceWaveType.Before)
        {
            // The result stays false unless both channels are plotted. With exactly one analog
            // parameter, the feedback title is still set and its axis and slider are still
            // enabled, yet nothing is drawn.
            bool ret = false;
            if (m_Chart != null)
            {
                // Before path: InitChart resets axes, cursors and zoom state, and then every
                // series is removed.
                if (iDataType == (int)eTraceWaveType.Before)
                {
                    InitChart();

                    if (m_Chart.Data.Children != null)
                    {
                        m_Chart.Data.Children.Clear();
                    }
                }
                else
                {
                    // After path: only series tagged with the After type are removed, so the
                    // Before series and plain DataSeries entries stay. ToArray takes a snapshot of
                    // the matches, so the collection is not changed while it is being enumerated.
                    foreach (ExXYDataSeries deleteitem in m_Chart.Data.Children.OfType<ExXYDataSeries>().Where(d => d.Tag != null && (int)d.Tag == iDataType).ToArray())
                    {
                        m_Chart.Data.Children.Remove(deleteitem);
                    }
                }

                ItemTraceSetting data = info.TraceSetting;
                List<TraceDataPrm> AnalogPrmList = new List<TraceDataPrm>();
                // Analog parameters keep their order from TargetParamInfo: the first becomes
                // feedback and the second torque, and any further ones are ignored.
                foreach (TraceDataPrm prm in data.TargetParamInfo.Where(x => x.PrmType.Equals(TracePrmType.Analog)))
                {
                    AnalogPrmList.Add(prm);
                }
                if (AnalogPrmList.Count > 0)
                {
                    TraceDataPrm FeedBackPrm = AnalogPrmList[0];
                    FeedBackTitle = FeedBackPrm.Name + FeedBackPrm.Unit;
                    FeedBackUnit = FeedBackPrm.Unit;
                    m_FeedBackY.IsEnabled = true;
                    m_ListOffsetSlider[0].IsEnabled = true;
                    if (AnalogPrmList.Count >= 2)
                    {
                        TraceDataPrm TorquePrm = AnalogPrmList[1];
                        TorqueTitle = TorquePrm.Name + TorquePrm.Unit;
                        TorqueUnit = TorquePrm.Unit;
                        m_TorqueY.IsEnabled = true;
                        m_ListOffsetSlider[1].IsEnabled = true;
                        List<double> dbList_t = new List<double>();
                        int num = data.ChartDispDataSize;
                        double dAxisX;
                        // Before sets the sample count; After can only enlarge it, so the X axis
                        // spans the longer of the two sets. Example: Before with 1000 samples and
                        // then After with 800 keeps 1000.
                        if (iDataType == (int)eTraceWaveType.Before)
                        {
                            m_DataCount = num;
                        }
                        else
                        {
                            if (m_DataCount < num)
                            {
                                m_DataCount = num;
                            }
                        }
                        m_SamplingTimeVal = data.SamplingTimeVal;
                        // Time step per sample in X units is SamplingTimeVal / 1000. For example,
                        // 250 gives 0.25, so sample i sits at 0.25 × i.
                        dAxisX = m_SamplingTimeVal / 1000.0;
                        // The time list has m_DataCount entries, which can be more than the values
                        // of the set being drawn.
                        for (int i = 0; i < m_DataCount; i++)
                        {
                            dbList_t.Add(dAxisX * i);
                        }

                        // Each set binds its series visibility to its own toggle and repaints both
                        // channel axes with its own colors, so the last set loaded decides the
                        // axis and title colors.
                        Binding bindingvisible = null;
                        if (iDataType == (int)eTraceWaveType.Before)
                        {
                            bindingvisible = new Binding("IsCheckedBefore");
                            bindingvisible.Source = this;
                            bindingvisible.Converter = new BooleanToVisibilityConverter();
                            m_FeedBackY.Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 150, 0));
                            m_TorqueY.Foreground = new SolidColorBrush(Color.FromArgb(255, 150, 0, 150));
                        }
                        else
                        {
                            if (iDataType == (int)eTraceWaveType.After)
                            {
                                bindingvisible = new Binding("IsCheckedAfter");
                                bindingvisible.Source = this;
                                bindingvisible.Converter = new BooleanToVisibilityConverter();
                                m_FeedBackY.Foreground = new SolidColorBrush(Color.FromArgb(255, 100, 255, 100));
                                m_TorqueY.Foreground = new SolidColorBrush(Color.FromArgb(255, 250, 0, 250));
                            }
                        }
                        // The titles copy the axis colors so the labels match the traces.
                        m_View.uiFeedBackTitle.Foreground = m_FeedBackY.Foreground;
                        m_View.uiTorqueTitle.Foreground = m_TorqueY.Foreground;

                        //位置
                        ExXYDataSeries series = new ExXYDataSeries();
                        // The Tag holds the wave type so that the After path can find and remove
                        // these series later.
                        series.Tag = iDataType;
                        series.ConnectionStrokeThickness = 1.5;
                        series.ChartType = ChartType.LineSymbols;
                        series.XValuesSource = dbList_t;
                        // OriginValuesSource and ValuesSource point to the same list;
                        // GetAxisYMinMaxData reads the origin list as List<double> to find the
                        // data range.
                        series.OriginValuesSource = FeedBackPrm.Point.Ys[0];
                        series.ValuesSource = FeedBackPrm.Point.Ys[0];
                        // The series is attached to its channel axis through the axis Name.
                        series.AxisY = m_FeedBackY.Name;
                        series.ConnectionStroke = m_FeedBackY.Foreground;
                        series.SetBinding(UIElement.VisibilityProperty, bindingvisible);
                        m_Chart.Data.Children.Add(series);
                        //推力
                        series = new ExXYDataSeries();
                        series.Tag = iDataType;
                        series.ConnectionStrokeThickness = 1.5;
                        series.ChartType = ChartType.LineSymbols;
                        series.XValuesSource = dbList_t;
                        series.OriginValuesSource = TorquePrm.Point.Ys[0];
                        series.ValuesSource = TorquePrm.Point.Ys[0];
                        series.AxisY = m_TorqueY.Name;
                        series.ConnectionStroke = m_TorqueY.Foreground;
                        series.SetBinding(UIElement.VisibilityProperty, bindingvisible);
                        m_Chart.Data.Children.Add(series);

                        //ダミ－
                        DataSeries dummy = new DataSeries();
                        dummy.ValuesSource = new List<double>() { double.MaxValue, double.MinValue };
                        dummy.Visibility = Visibility.Collapsed;
                        m_Chart.Data.Children.Add(dummy);
                        // The X axis ends at the last sample time. For example, 1000 samples at
                        // 0.25 give Max 250, MajorUnit 25 and MinorUnit 12.5. m_BackupXUnit keeps
                        // this full-view major unit as the reference that SetRangeX scales
                        // against.
                        m_BaseX.Max = m_DataCount * dAxisX;
                        m_BaseX.MajorUnit = m_BaseX.Max / 10;
                        m_BaseX.MinorUnit = m_BaseX.MajorUnit / 2;
                        m_BackupXUnit = m_BaseX.MajorUnit;

                        m_Chart.EndUpdate();

                        // The range lists are rebuilt only after the X maximum is final, because
                        // CreateXRangeData reads m_BaseX.Max; both Y lists reset to AUTO.
                        CreateYRangeData();
                        CreateXRangeData(data, (uint)m_DataCount);
                        IsEnabledZoom = true;
                        IsEnabledZoomOut = false;
                        IsEnabledCursor = true;
                        InitZeroMark(data);

                        // Only a Before load moves the X cursors, to 10% and 90% of the new X
                        // maximum. The Y cursors keep their grid positions, so their readouts are
                        // recalculated through direct handler calls.
                        if (iDataType == (int)eTraceWaveType.Before)
                        {
                            (m_CursolLine[0]).DataPoint = new Point(m_BaseX.Max * ZERO_POINT_10, double.NaN);
                            (m_CursolLine[1]).DataPoint = new Point(m_BaseX.Max * 0.9, double.NaN);
                            CursorY_DataPointChanged(m_CursolLine[2], null);
                            CursorY_DataPointChanged(m_CursolLine[3], null);
                        }
                        IsEnabledChart = true;
                        ret = true;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// プログレスLEDの表示状態を変更します。
        /// </summary>
        /// <param name="iProgID"></param>
        private void SetOnProgressLED(int iProgID)
        {
            // NONE and TRACE_START start blinking with the waiting text. TRACE_CTOP swaps the text
            // and keeps the blinking. ALL_COMPLETE and any unlisted status stop the blinking and
            // clear the text. The two measurement statuses leave the display untouched.
            switch (iProgID)
            {
                case (int)BaseData.RECORD_SEQ_NO.NONE:  //初回処理
                /* through */
                case (int)BaseData.RECORD_SEQ_NO.TRACE_START:  //ﾄﾚｰｽｽﾀｰﾄ
                    IsLEDBlink = true;
                    // Strings come from the module resource set named in _resxName.
                    TraceStatus = _resourceService.GetResourceString(_resxName, "PROG_WAIT_TRIGGER");
                    break;
                case (int)BaseData.RECORD_SEQ_NO.TRACE_CTOP:  //転送中
                    TraceStatus = _resourceService.GetResourceString(_resxName, "PROG_TRANS_DATA");
                    break;
                case (int)BaseData.RECORD_SEQ_NO.ALL_COMPLETE:  //終了
                    IsLEDBlink = false;
                    TraceStatus = string.Empty;
                    break;
                case (int)BaseData.RECORD_SEQ_NO.MEAS_START:    //計測処理開始 ※トレースデータのみ
                    break;
                case (int)BaseData.RECORD_SEQ_NO.MEAS_STOP:     //計測処理停止 ※トレースデータのみ
                    break;
                default:
                    IsLEDBlink = false;
                    TraceStatus = string.Empty;
                    break;
            }
        }

        /// <summary>
        /// 表示要素を取得します。
        /// </summary>
        private void GetViewCtrl()
        {
            //基本プロパティを取得
            m_Chart = m_View.uiChart;
            m_BaseX = m_View.uiAxisBaseX;
            m_BaseY = m_View.uiAxisBaseY;
            m_FeedBackY = m_View.uiAxisCH1;
            m_TorqueY = m_View.uiAxisCH2;

            // In each list below, index 0 is the feedback channel and index 1 is torque, matching
            // the Tag values 0 and 1 that InitChart gives the two axes.
            m_ListAxisY = new List<Axis>()
            {
                m_FeedBackY,
                m_TorqueY
            };

            m_ListAnlgYCombo = new List<ComboBox>()
            {
                m_View.uiCmbYRangeFeedBack,
                m_View.uiCmbYRangeTorque
            };

            m_ListOffsetSlider = new List<ucSlider>()
            {
                m_View.uiSliderFeedBack,
                m_View.uiSliderToruqe
            };

            // Entries 0 and 1 are the X cursors A and B; entries 2 and 3 are the Y cursors A and
            // B.
            m_CursolLine = new List<ChartPanelObject>()
            {
                m_View.uiCPCursorALine,
                m_View.uiCPCursorBLine,
                m_View.uiCPCursorCLine,
                m_View.uiCPCursorDLine
            };

            m_ZeroAnlg = new List<ChartPanelObject>()
            {
                m_View.uiCPZero1,
                m_View.uiCPZero2
            };

            m_PolyAnlg = new List<Polygon>()
            {
                m_View.uiPoly1,
                m_View.uiPoly2
            };

            //アナログ波形Y軸コンボボックスのハンドラ登録
            foreach (var combo in m_ListAnlgYCombo)
            {
                // Each combo's Tag holds its axis index; the handler ignores changes until series
                // exist and that axis is enabled.
                combo.SelectionChanged += (s, e) =>
                {
                    if (!(s is ComboBox comboWork) || comboWork.Tag == null || m_Chart == null || m_Chart.Data == null || m_Chart.Data.Children.Count == 0)
                    {
                        return;
                    }
                    int iYNo = int.Parse(comboWork.Tag.ToString());

                    Axis axisY = m_ListAxisY[iYNo];
                    if (!axisY.IsEnabled)
                    {
                        return;
                    }

                    // Label decimals follow the chosen unit: 0.1 gives F1, 0.01 gives F2 and
                    // anything else gives F0. SetRangeY then recomputes the axis, and Val 0 stands
                    // for AUTO.
                    if (iYNo == 0 && SelectFeedBackRangeCombo != null)
                    {
                        if (SelectFeedBackRangeCombo.Val == ZERO_POINT_10)
                        {
                            axisY.AnnoFormat = "F1";
                        }
                        else if (SelectFeedBackRangeCombo.Val == ZERO_POINT_100)
                        {
                            axisY.AnnoFormat = "F2";
                        }
                        else
                        {
                            axisY.AnnoFormat = "F0";
                        }

                        SetRangeY(axisY, iYNo, SelectFeedBackRangeCombo.Val, false);
                        // With AUTO the unit is known only after SetRangeY, so the format is
                        // chosen again from the computed MajorUnit. For example, data spanning 0.5
                        // gives 0.5 / 9 ≈ 0.056, which picks 0.1 and so F1.
                        if (SelectFeedBackRangeCombo.Val == 0.0)
                        {
                            if (axisY.MajorUnit == ZERO_POINT_10)
                            {
                                axisY.AnnoFormat = "F1";
                            }
                            else if (axisY.MajorUnit == ZERO_POINT_100)
                            {
                                axisY.AnnoFormat = "F2";
                            }
                        }
                    }
                    else if (iYNo == 1 && SelectTorqueRangeCombo != null)
                    {
                        if (SelectTorqueRangeCombo.Val == ZERO_POINT_10)
                        {
                            axisY.AnnoFormat = "F1";
                        }
                        else if (SelectTorqueRangeCombo.Val == ZERO_POINT_100)
                        {
                            axisY.AnnoFormat = "F2";
                        }
                        else
                        {
                            axisY.AnnoFormat = "F0";
                        }
                        SetRangeY(axisY, iYNo, SelectTorqueRangeCombo.Val, false);
                        if (SelectTorqueRangeCombo.Val == 0.0)
                        {
                            if (axisY.MajorUnit == ZERO_POINT_10)
                            {
                                axisY.AnnoFormat = "F1";
                            }
                            else if (axisY.MajorUnit == ZERO_POINT_100)
                            {
                                axisY.AnnoFormat = "F2";
                            }
                        }
                    }
                };
            }

            //横軸レンジ入力変更時
            m_View.uiCmbXRange.SelectionChanged += (s, e) =>
            {
                // Skipped until series exist, and also when the selected value already equals the
                // current X major unit.
                if (!(s is ComboBox) || m_Chart == null || m_Chart.Data == null || m_Chart.Data.Children.Count == 0)
                {
                    return;
                }
                if (XRangeComboInfo == null || SelectXRangeCombo == null)
                {
                    return;
                }
                if (m_BaseX.MajorUnit == SelectXRangeCombo.Val)
                {
                    return;
                }
                // SetRangeX treats Val -1 (FULL) as the full view.
                SetRangeX(SelectXRangeCombo.Val);
            };

            //Y軸レンジオフセット変更時
            foreach (var item in m_ListOffsetSlider)
            {
                item.ValueChanged += (s, e) =>
                {
                    // As with the combos, the slider's Tag holds the axis index.
                    if (!(s is Slider sliderWork) || sliderWork.Tag == null || m_Chart == null || m_Chart.Data == null || m_Chart.Data.Children.Count == 0)
                    {
                        return;
                    }
                    if (e.OldValue == e.NewValue)
                    {
                        return;
                    }
                    int iYNo = int.Parse(sliderWork.Tag.ToString());
                    Axis axisY = m_ListAxisY[iYNo];
                    if (!axisY.IsEnabled)
                    {
                        return;
                    }
                    // Offsets are truncated to whole numbers unless the axis unit is below 1, so
                    // an axis with a unit of 0.1 can move in fractional steps.
                    double dWorkNew = (int)e.NewValue;
                    double dWorkUnit = axisY.MajorUnit;
                    if (dWorkUnit < 1)
                    {
                        dWorkNew = e.NewValue;
                    }

                    // The axis always shows the offset ± 5 major units; for example, value 10 with
                    // unit 2 gives 0 to 20.
                    m_Chart.BeginUpdate();
                    // Limits are written in an order that keeps Min below Max in between: moving
                    // down lowers Min first, and moving up raises Max first.
                    if (e.OldValue > e.NewValue)
                    {
                        axisY.Min = dWorkNew - dWorkUnit * 5;
                        axisY.Max = dWorkNew + dWorkUnit * 5;
                    }
                    else
                    {
                        axisY.Max = dWorkNew + dWorkUnit * 5;
                        axisY.Min = dWorkNew - dWorkUnit * 5;
                    }
                    m_Chart.EndUpdate();
                    // Position stores the same offset that was applied to the axis above.
                    AxisMajorUnit[iYNo].Position = dWorkNew;

                    // The cursor readouts and the zero mark depend on Position, so they are
                    // refreshed after it changes.
                    UpdateAxis(axisY);
                };
            }


            // スクロールバーにスクロールハンドラを割当
            m_View.uiScrollBar_AxisX.AxisRangeChanged += new AxisRangeChangedEventHandler(this.ScllorX_AxisRangeChanged);

            // Zero marks stay hidden until InitZeroMark shows them for enabled axes.
            foreach (var item in m_ZeroAnlg)
            {
                item.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void SetInit()
        {
            // Creates one ItemMajorUnit and one zoom backup slot per channel axis; these must
            // exist before any code indexes them by axis Tag.
            for (int i = 0; i < 2; i++)
            {
                AxisMajorUnit.Add(new ItemMajorUnit());
                m_YRangeZoomBackValue.Add(0);
            }
            InitChart();

            // Zoom dragging uses the left mouse button; the action is attached to the chart only
            // by OnZoom.
            m_Action_Zoom.MouseButton = MouseButton.Left;
        }

        /// <summary>
        /// チャートを初期化します。
        /// </summary>
        private void InitChart()
        {
            // Runs once at construction and again at every Before load.
            if (m_Chart == null)
            {
                return;
            }

            // Zoomしたor軸スケールを戻した時のハンドラを登録
            m_Chart.ActionEnter -= new EventHandler(M_Chart_ActionEnter);
            m_Chart.ActionLeave -= new EventHandler(M_Chart_ActionLeave);
            // Removing the handlers just before adding them leaves one subscription each, however
            // often InitChart runs.
            m_Chart.ActionEnter += new EventHandler(M_Chart_ActionEnter);
            m_Chart.ActionLeave += new EventHandler(M_Chart_ActionLeave);

            m_Chart.BeginUpdate();

            LineAreaOptions.SetOptimizationRadius(m_Chart, 1.0);

            //横軸
            m_BaseX.Min = 0;
            // Default X range is 0 to 600 with ten major divisions of 60; SetData replaces it
            // based on the data length.
            m_BaseX.Max = 600;
            m_BaseX.AutoMin = false;
            m_BaseX.AutoMax = false;
            m_BaseX.AnnoFormat = "F1";
            m_BaseX.MajorUnit = m_BaseX.Max / 10;
            m_BaseX.MinorUnit = m_BaseX.MajorUnit / 2;
            m_BaseX.MajorTickHeight = 10;
            m_BaseX.MajorTickOverlap = 0.5;
            m_BaseX.MajorGridStrokeDashes = new DoubleCollection() { 2, 2 };
            m_BaseX.MinorGridStroke = m_BaseX.MajorGridStroke;
            m_BaseX.MinorGridStrokeDashes = new DoubleCollection() { 2, 2 };
            m_BaseX.MinorTickHeight = 6;
            m_BaseX.MinorTickOverlap = 0.5;

            //Y軸
            m_BaseY.AutoMin = false;
            m_BaseY.AutoMax = false;
            // The base Y axis is a fixed grid from -5 to 5 in steps of 1. The channel axes map
            // their own units onto its ten divisions, and ConvertAnalogAxisYValue and
            // UpdateZeroMarkPosi rely on that mapping.
            m_BaseY.Min = -5;
            m_BaseY.Max = 5;
            m_BaseY.MajorUnit = 1;
            m_BaseY.AnnoFormat = "F0";
            m_BaseY.UseExactLimits = false;
            // Y軸の連結
            Binding bindingY = new Binding("Value");
            bindingY.Source = m_BaseY;
            bindingY.Mode = BindingMode.TwoWay;

            //アナログ波形YAxis
            m_FeedBackY.AutoMax = false;
            m_FeedBackY.AutoMin = false;
            m_FeedBackY.Min = -5;
            m_FeedBackY.Max = 5;
            m_FeedBackY.UseExactLimits = false;
            m_FeedBackY.AnnoFormat = "F0";
            m_FeedBackY.IsDependent = false;
            m_FeedBackY.MinScale = MIN_AXIS_SCALE;
            // Tag 0 is the index used for AxisMajorUnit, the slider list and the zero marks.
            m_FeedBackY.Tag = 0;
            m_FeedBackY.SetBinding(Axis.ValueProperty, bindingY);
            //アナログ波形YAxis
            m_TorqueY.AutoMax = false;
            m_TorqueY.AutoMin = false;
            m_TorqueY.Min = -5;
            m_TorqueY.Max = 5;
            m_TorqueY.UseExactLimits = false;
            m_TorqueY.AnnoFormat = "F0";
            m_TorqueY.IsDependent = false;
            // Only the feedback axis draws grid lines; the torque axis grid is made transparent.
            m_TorqueY.MajorGridStroke = Brushes.Transparent;
            m_TorqueY.MinorGridStroke = Brushes.Transparent;
            m_TorqueY.MinScale = MIN_AXIS_SCALE;
            m_TorqueY.Tag = 1;
            m_TorqueY.SetBinding(Axis.ValueProperty, bindingY);

            //グラフパネル
            InitChartPanel();
            m_Chart.EndUpdate();

            // Cursor display is switched off after the reset, which collapses all four cursors.
            if (IsCheckedDispCursor == true)
            {
                IsCheckedDispCursor = false;
            }
            // If zoom was active, OnZoom runs again so that the zoom state and the disabled
            // controls carry over to the reset axes.
            if (m_ZoomState == true)
            {
                OnZoom();
            }
        }

        /// <summary>
        /// チャートパネルを初期化します。
        /// </summary>
        private void InitChartPanel()
        {
            // イベントリスナの登録
            (m_CursolLine[0]).DataPointChanged += new EventHandler(this.CursorX_DataPointChanged);
            (m_CursolLine[1]).DataPointChanged += new EventHandler(this.CursorX_DataPointChanged);
            (m_CursolLine[2]).DataPointChanged += new EventHandler(this.CursorY_DataPointChanged);
            (m_CursolLine[3]).DataPointChanged += new EventHandler(this.CursorY_DataPointChanged);

            // Defaults place the X cursors at 10% and 90% of the X maximum (60 and 540 for 0 to
            // 600) and the Y cursors one unit inside the base grid (-4 and 4).
            m_CursolLine[0].DataPoint = new Point(m_BaseX.Max * ZERO_POINT_10, double.NaN);
            m_CursolLine[1].DataPoint = new Point(m_BaseX.Max * 0.9, double.NaN);
            m_CursolLine[2].DataPoint = new Point(double.NaN, m_BaseY.Min + m_BaseY.MajorUnit);
            m_CursolLine[3].DataPoint = new Point(double.NaN, m_BaseY.Max - m_BaseY.MajorUnit);
        }

        /// <summary>
        /// 軸のスケールを設定します。
        /// </summary>
        /// <param name="axisY">Y軸</param>
        /// <param name="iYNo">Y軸番号</param>
        /// <param name="dRange">入力範囲</param>
        /// <param name="bChangeRange">入力変更の有無</param>
        private void SetRangeY(Axis axisY, int iYNo, double dRange = 0, bool bChangeRange = false)
        {
            // Takes the data range of the series on this axis, then sets the axis unit and limits;
            // dRange 0 lets CalcMinMaxUnit pick the unit.
            GetAxisYMinMaxData(axisY, out double dMax, out double dMin);
            if (dRange != 0)
            {
                CalcMinMaxUnit(axisY, dMin, dMax, dRange, bChangeRange);
            }
            else
            {
                CalcMinMaxUnit(axisY, dMin, dMax);
            }
            // For a fixed selection, the selected item's Val is kept equal to the axis major unit;
            // AUTO (Val 0) keeps its 0.
            if (iYNo == 0)
            {
                if (SelectFeedBackRangeCombo?.Val != 0)
                {
                    if (SelectFeedBackRangeCombo?.Val != axisY.MajorUnit)
                    {
                        SelectFeedBackRangeCombo.Val = axisY.MajorUnit;
                    }
                }
            }
            else if (iYNo == 1)
            {
                if (SelectTorqueRangeCombo?.Val != 0)
                {
                    if (SelectTorqueRangeCombo?.Val != axisY.MajorUnit)
                    {
                        SelectTorqueRangeCombo.Val = axisY.MajorUnit;
                    }
                }
            }
            // Setting the slider to BasePosition goes through the ValueChanged handler wired in
            // GetViewCtrl when the slider reports a change; that handler recentres the axis on the
            // offset and stores it in Position.
            m_ListOffsetSlider[iYNo].Value = AxisMajorUnit[iYNo].BasePosition;

            //カーソル再計算
            UpdateAxis(axisY);
        }

        /// <summary>
        /// スケールを計算します。
        /// </summary>
        /// <param name="axis">軸</param>
        /// <param name="io_dbMin">最小値</param>
        /// <param name="io_dbMax">最大値</param>
        /// <param name="in_range">入力レンジ値</param>
        /// <param name="bChangeRange">入力変更有無</param>
        private void CalcMinMaxUnit(Axis axis, double io_dbMin, double io_dbMax, double in_range = 0.0, bool bChangeRange = false)
        {
            // Works on an axis whose Tag indexes AxisMajorUnit and the slider list; an untagged
            // axis is left alone.
            if (axis.Tag == null)
            {
                return;
            }

            double dMaxData = io_dbMax;
            double dMinData = io_dbMin;
            double dUnit = 1.0f;

            List<double> prefMajorUnit = m_YUnit.ToList();

            // AUTO aims for nine divisions across the data. The span / 9 is rounded up to the
            // first preset in m_YUnit at least that large, or the largest preset. Example: data
            // from -3 to 15 gives 18 / 9 = 2, which picks preset 2; a flat series gives 0, which
            // is replaced by 1.
            if (in_range == 0.0)
            {
                dUnit = (dMaxData - dMinData) / 9;
                if (dUnit <= 0.0)
                {
                    dUnit = 1.0;
                }
                bool bExists = false;
                foreach (var unit in prefMajorUnit)
                {
                    if (unit >= dUnit)
                    {
                        dUnit = unit;
                        bExists = true;
                        break;
                    }
                }
                if (!bExists)
                {
                    dUnit = m_YUnit[m_YUnit.Length - 1];
                }
            }
            else
            {
                dUnit = in_range;
            }

            // Ten divisions are centred on the data midpoint. Below a unit of 10 the limits are
            // rounded up to integers, and negative limits are pushed one step further down;
            // otherwise they are truncated to a multiple of the unit. Example: midpoint 6 and unit
            // 2 give c1 16 and c2 -4, so Max 16 and Min -5.
            if (!bChangeRange)
            {
                double c1 = dMaxData - (dMaxData - dMinData) / 2 + dUnit * 5;
                double c2 = dMaxData - (dMaxData - dMinData) / 2 - dUnit * 5;
                if (dUnit < 10)
                {
                    dMaxData = Math.Ceiling(c1);
                    if (c1 < 0)
                    {
                        dMaxData = Math.Ceiling(c1 - 1);
                    }
                    dMinData = Math.Ceiling(c2);
                    if (c2 < 0)
                    {
                        dMinData = Math.Ceiling(c2 - 1);
                    }
                }
                else
                {
                    dMaxData = Math.Ceiling((int)(c1 / dUnit) * dUnit);
                    dMinData = Math.Ceiling((int)(c2 / dUnit) * dUnit);
                }
            }
            else
            {
                // With bChangeRange, the limits come from the stored offset instead. Position
                // divided by the previous unit gives the offset in divisions, and ten divisions
                // are placed around it at the new unit.
                double degPosi = (-AxisMajorUnit[(int)axis.Tag].Position) / AxisMajorUnit[(int)axis.Tag].Backup_MUnit;
                dMaxData = (5 - degPosi) * dUnit;
                dMinData = (-5 - degPosi) * dUnit;
            }

            // The slider steps one unit at a time. Its range reaches half the data span past each
            // data extreme, rounded up to a multiple of the unit when the unit is 1 or more, plus
            // addcnt + 5 extra units each way. Example: data -3 to 15 with unit 2 gives half span
            // 9, so 24 and -12, and then limits of 38 and -26.
            double offsetfreq = dUnit;
            m_ListOffsetSlider[(int)axis.Tag].TickFrequency = offsetfreq;
            double offsetrange = (io_dbMax - io_dbMin) / 2;
            double offsetmax = 0;
            double offsetmin = 0;
            if (offsetfreq < 1)
            {
                offsetmax = io_dbMax + offsetrange;
                offsetmin = io_dbMin - offsetrange;
            }
            else
            {
                offsetmax = (int)(Math.Ceiling((io_dbMax + offsetrange) / offsetfreq) * offsetfreq);
                offsetmin = (int)(Math.Ceiling((io_dbMin - offsetrange) / offsetfreq) * offsetfreq);
            }
            int addcnt = 2;
            // All-zero data gets five extra units instead of two, so the slider still has room to
            // move.
            if (offsetmax == 0 && offsetmin == 0)
            {
                addcnt = 5;
            }
            m_ListOffsetSlider[(int)axis.Tag].Maximum = offsetmax + offsetfreq * (addcnt + 5);
            m_ListOffsetSlider[(int)axis.Tag].Minimum = offsetmin - offsetfreq * (addcnt + 5);
            // The computed range is pulled back inside the slider limits while keeping its width
            // of ten units.
            if (dMaxData > m_ListOffsetSlider[(int)axis.Tag].Maximum)
            {
                dMaxData = m_ListOffsetSlider[(int)axis.Tag].Maximum;
                dMinData = dMaxData - dUnit * 10;
            }
            if (dMinData < m_ListOffsetSlider[(int)axis.Tag].Minimum)
            {
                dMinData = m_ListOffsetSlider[(int)axis.Tag].Minimum;
                dMaxData = dMinData + dUnit * 10;
            }

            axis.MajorUnit = dUnit;
            axis.MinorUnit = axis.MajorUnit / 2;
            // Backup_MUnit is the unit used by the channel mapping; ConvertAnalogAxisYValue and
            // UpdateZeroMarkPosi divide by it.
            AxisMajorUnit[(int)axis.Tag].Backup_MUnit = dUnit;

            double dBasePosition = 0;

            // BasePosition is the midpoint moved half a unit away from zero, truncated to a
            // multiple of the unit and then to an integer. Example: Max 16, Min -5 and unit 2 give
            // midpoint 5.5, plus 1 is 6.5, which is 3 divisions, so 6. With unit 0.1, a midpoint
            // of 0.37 becomes 0.4 and then 0.
            dBasePosition = (dMaxData + dMinData) / 2;
            if (dBasePosition > 0)
            {
                dBasePosition += dUnit / 2;
            }
            if (dBasePosition < 0)
            {
                dBasePosition -= dUnit / 2;
            }
            int basePos = (int)((int)(dBasePosition / dUnit) * dUnit);
            AxisMajorUnit[(int)axis.Tag].BasePosition = basePos;

            // Final limits are BasePosition ± 5 units; the example above gives -4 to 16.
            axis.Min = Double.NaN;
            axis.Max = Double.NaN;
            axis.Min = AxisMajorUnit[(int)axis.Tag].BasePosition - axis.MajorUnit * 5;
            axis.Max = AxisMajorUnit[(int)axis.Tag].BasePosition + axis.MajorUnit * 5;
        }

        /// <summary>
        /// 最大値、最小値を取得します。
        /// </summary>
        /// <param name="axisY"></param>
        /// <param name="out_dbMax"></param>
        /// <param name="out_dbMin"></param>
        private void GetAxisYMinMaxData(Axis axisY, out double out_dbMax, out double out_dbMin)
        {
            // NaN marks that nothing has been found yet. Double.CompareTo treats NaN as equal to
            // NaN, so CompareTo(NaN) == 0 works as a NaN test here.
            out_dbMax = Double.NaN;
            out_dbMin = Double.NaN;
            // Only series whose AxisY names this axis are counted, and their origin value lists
            // are scanned for the minimum and maximum.
            foreach (ExXYDataSeries ser in m_Chart.Data.Children.Where(x => x.AxisY.Equals(axisY.Name)))
            {
                double serMin = (ser.OriginValuesSource as List<double>).Min();
                double serMax = (ser.OriginValuesSource as List<double>).Max();
                if (out_dbMin.CompareTo(Double.NaN) == 0 || serMin < out_dbMin)
                {
                    out_dbMin = serMin;
                }
                if (out_dbMax.CompareTo(Double.NaN) == 0 || serMax > out_dbMax)
                {
                    out_dbMax = serMax;
                }
            }

            // With no series, both results are 0; if only one side is missing, it copies the
            // other.
            if (out_dbMax.CompareTo(Double.NaN) == 0)
            {
                if (out_dbMin.CompareTo(Double.NaN) == 0)
                {
                    out_dbMax = 0;
                    out_dbMin = 0;
                }
                else
                {
                    out_dbMax = out_dbMin;
                }
            }
            if (out_dbMin.CompareTo(Double.NaN) == 0)
            {
                out_dbMin = out_dbMax;
            }
        }

        /// <summary>
        /// Ｙ軸レンジ入力欄にプリセット
        /// </summary>
        private void CreateYRangeData()
        {
            // AUTO (Val 0) goes first, then every preset unit labelled with its own value; both
            // channels start on AUTO.
            List<double> YMajorUnitData = m_YUnit.ToList();
            List<ItemRangeCombo> YCombo = new List<ItemRangeCombo>();
            foreach (var item in YMajorUnitData)
            {
                YCombo.Add(new ItemRangeCombo() { Disp = item.ToString(), Val = item });
            }
            YCombo.Insert(0, new ItemRangeCombo() { Disp = "AUTO", Val = 0 });

            FeedBackRangeComboInfo = new ObservableCollection<ItemRangeCombo>(YCombo);
            SelectFeedBackRangeCombo = FeedBackRangeComboInfo[0];

            TorqueRangeComboInfo = new ObservableCollection<ItemRangeCombo>(YCombo);
            SelectTorqueRangeCombo = TorqueRangeComboInfo[0];
        }

        /// <summary>
        /// X軸レンジ入力欄にプリセット
        /// </summary>
        private void CreateXRangeData(ItemTraceSetting setting, uint uDataSize)
        {
            double dXUnit = 0;
            double dSetXUnit;
            double dXMax;
            // dSamplingTime is SamplingTimeVal / 1,000,000, and each candidate width is snapped
            // down to a whole multiple of it.
            double dSamplingTime = (m_SamplingTimeVal / 1000000.0);
            // The current selection's value is remembered so it can be selected again after the
            // rebuild; with no selection, -1 (FULL) is used.
            double dBack = SelectXRangeCombo == null ? -1 : SelectXRangeCombo.Val;
            List<ItemRangeCombo> XCombo = new List<ItemRangeCombo>();
            uint uiMillData = uDataSize;
            dXMax = m_BaseX.Max;
            // A non-positive X maximum leaves the list and the selection untouched.
            if (dXMax > 0)
            {
                // Per-sample step in X units; with Max set by SetData, it equals SamplingTimeVal /
                // 1000.
                dSetXUnit = dXMax / uiMillData;
                double dSetBackData = 0;
                for (int i = DEF_TRC_AXIS_X_CMB_NUM; i >= 1; i--)
                {
                    ItemRangeCombo pw = new ItemRangeCombo();
                    if (i == DEF_TRC_AXIS_X_CMB_NUM)
                    {
                        pw.Disp = "FULL";
                        pw.Val = -1;
                        XCombo.Add(pw);
                    }
                    else
                    {
                        // Each candidate width is i tenths of an eleventh of the data length:
                        // (size / 11 with integer division) × i × step / 10. Example: 1100 samples
                        // at 0.25 give about 25 for i = 10 and 2.5 for i = 1, before snapping.
                        dXUnit = ((uiMillData / DEF_TRC_AXIS_X_CMB_NUM) * i * dSetXUnit) / 10 / dSamplingTime;
                        dXUnit = ((int)dXUnit) * dSamplingTime;
                        // Widths whose integer part is 0 are skipped, as are repeats of the
                        // previous width, so a short trace can end up with FULL only.
                        if (((int)dXUnit) > 0)
                        {
                            if (dSetBackData != dXUnit)
                            {
                                dSetBackData = dXUnit;
                                pw.Disp = dXUnit.ToString("0.0");
                                pw.Val = dXUnit;
                                XCombo.Add(pw);
                            }
                        }
                    }
                }
                XRangeComboInfo = new ObservableCollection<ItemRangeCombo>(XCombo);
                // An exact value match restores the earlier choice; otherwise FULL, the first
                // entry, is selected.
                if (XCombo.Exists(v => v.Val == dBack))
                {
                    SelectXRangeCombo = XCombo.FirstOrDefault(v => v.Val == dBack);
                }
                else
                {
                    SelectXRangeCombo = XRangeComboInfo[0];
                }
            }
        }

        /// <summary>
        /// 水平スクロールバーのスケール・オフセットの変更を、チャートに反映します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScllorX_AxisRangeChanged(object sender, AxisRangeChangedEventArgs e)
        {
            // Cursor visibility is managed here only while cursor display is on.
            if (!IsCheckedDispCursor)
            {
                return;
            }
            // The visible window has width Max × Scale and starts at the remaining span × Value.
            // Example: Max 250, Scale 0.2 and Value 0.5 give a window from 100 to 150.
            double maxdisp = m_BaseX.Max;  // 全体最大値
            double displist = maxdisp * m_BaseX.Scale;
            double xdisplist1 = (maxdisp - displist) * (e.Value);
            double xdisplist2 = xdisplist1 + displist;
            for (int i = 0; i < 2; i++)
            {
                double xdisp = (m_CursolLine[i]).DataPoint.X;
                // With vertical cursors off, both X cursors stay collapsed; otherwise each cursor
                // is shown only inside the window.
                if (!IsCurVertical)
                {
                    if (i == 0)
                    {
                        XCursorAVisibility = Visibility.Collapsed;
                    }
                    if (i == 1)
                    {
                        XCursorBVisibility = Visibility.Collapsed;
                    }
                }
                else
                {
                    if (xdisp < xdisplist1 || xdisp > xdisplist2)
                    {
                        if (i == 0)
                        {
                            XCursorAVisibility = Visibility.Collapsed;
                        }
                        if (i == 1)
                        {
                            XCursorBVisibility = Visibility.Collapsed;
                        }
                    }
                    else
                    {
                        if (i == 0)
                        {
                            XCursorAVisibility = Visibility.Visible;
                        }
                        if (i == 1)
                        {
                            XCursorBVisibility = Visibility.Visible;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// チャートから退避した時の処理を記述します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void M_Chart_ActionLeave(object sender, EventArgs e)
        {
            // After a chart mouse action ends, both channel axes take the base Y scale so they
            // zoom together, and the X scrollbar is enabled again.
            m_Chart.Cursor = Cursors.Hand;
            m_Chart.BeginUpdate();
            m_FeedBackY.Scale = m_BaseY.Scale;
            m_TorqueY.Scale = m_BaseY.Scale;
            m_Chart.EndUpdate();
            m_View.uiScrollBar_AxisX.IsEnabled = true;
        }

        /// <summary>
        /// チャートに侵入した時の処理を記述します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void M_Chart_ActionEnter(object sender, EventArgs e)
        {
            // The mouse cursor reflects the running action: vertical resize for scaling, four-way
            // for moving and a hand otherwise; the X scrollbar is locked meanwhile.
            if (sender is ScaleAction)
            {
                m_Chart.Cursor = Cursors.SizeNS;
            }
            else if (sender is TranslateAction)
            {
                m_Chart.Cursor = Cursors.SizeAll;
            }
            else
            {
                m_Chart.Cursor = Cursors.Hand;
            }
            m_View.uiScrollBar_AxisX.IsEnabled = false;
        }

        /// <summary>
        /// 指定した軸を更新します。
        /// </summary>
        /// <param name="axis"></param>
        private void UpdateAxis(Axis axis)
        {
            // Does nothing until data has been plotted.
            if (m_Chart == null || m_Chart.Data == null || m_Chart.Data.Children.Count == 0)
            {
                return;
            }
            // The Y cursor readouts depend on the axis offset and unit, so they are recomputed;
            // the X cursors are not affected.
            if (IsCheckedDispCursor && IsCurHorizon)
            {
                for (int i = 2; i <= 3; i++)
                {
                    CursorY_DataPointChanged(m_CursolLine[i], null);
                }
            }
            UpdateZeroMarkPosi(axis);
        }

        /// <summary>
        /// X軸カーソルの位置情報が更新された時に実行されます。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CursorX_DataPointChanged(object sender, EventArgs e)
        {
            ChartPanelObject cpo = sender as ChartPanelObject;
            if (cpo == null)
            {
                return;
            }
            // Entry 0 is cursor A and entry 1 is cursor B; any other sender returns before the
            // difference is computed.
            int cursorNumber = m_CursolLine.FindIndex(x => x.Equals(cpo));
            if (cursorNumber == 0)
            {
                XCursorAVal = cpo.DataPoint.X;
            }
            else if (cursorNumber == 1)
            {
                XCursorBVal = cpo.DataPoint.X;
            }
            else
            {
                return;
            }
            XCursorABDiffVal = XCursorBVal - XCursorAVal;
        }

        /// <summary>
        /// Y軸カーソルの位置情報が更新された時に実行されます。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CursorY_DataPointChanged(object sender, EventArgs e)
        {
            ChartPanelObject cpo = sender as ChartPanelObject;
            if (cpo == null)
            {
                return;
            }
            int cursorNumber = m_CursolLine.FindIndex(x => x.Equals(cpo));
            // The Y cursors sit on the base grid, so one position is converted separately into
            // each enabled channel's units. Entry 2 is A and entry 3 is B, and each difference is
            // B minus A.
            if (m_FeedBackY.IsEnabled)
            {
                double FeedBackValue = ConvertAnalogAxisYValue(cpo.DataPoint.Y, m_FeedBackY);
                if (cursorNumber == 2)
                {
                    YCurAFeedBack = FeedBackValue;
                }
                else if (cursorNumber == 3)
                {
                    YCurBFeedBack = FeedBackValue;
                }
                YCurABDiffFeedBack = YCurBFeedBack - YCurAFeedBack;
            }
            if (m_TorqueY.IsEnabled)
            {
                double TorqueValue = ConvertAnalogAxisYValue(cpo.DataPoint.Y, m_TorqueY);
                if (cursorNumber == 2)
                {
                    YCurATorque = TorqueValue;
                }
                else if (cursorNumber == 3)
                {
                    YCurBTorque = TorqueValue;
                }
                YCurABDiffTorque = YCurBTorque - YCurATorque;
            }
        }

        /// <summary>
        /// カーソル有効を切り替えます。
        /// </summary>
        private void ChangeCursorVisible()
        {
            // With no orientation chosen, horizontal is the default, and its setter makes the Y
            // cursors visible.
            if (!IsCurVertical && !IsCurHorizon)
            {
                IsCurHorizon = true;
            }
            // Vertical takes precedence: when both orientations are on, only the X cursors are
            // repositioned here.
            if (IsCurVertical)
            {
                // Computes the visible X window from the axis scale and scroll value. When zoomed
                // in, a cursor outside the window moves 10% inside the matching edge; at full view
                // it moves to 10% or 90% of the X maximum. Example: Max 250, Scale 0.2 and Value
                // 0.5 put A at 105 and B at 145.
                double axisMax = m_BaseX.ActualMax;  // 全体最大値
                double displist = axisMax * m_BaseX.Scale;
                double xdisplist1 = (axisMax - displist) * (m_BaseX.Value);
                double xdisplist2 = xdisplist1 + displist;
                if (m_BaseX.Scale < 1.0)
                {
                    // A NaN position is treated like an out-of-window one; double.Equals counts
                    // NaN as equal to NaN.
                    if (m_CursolLine[0].DataPoint.X.Equals(double.NaN) || (m_CursolLine[0].DataPoint.X < xdisplist1 || m_CursolLine[0].DataPoint.X > xdisplist2))
                    {
                        m_CursolLine[0].DataPoint = new Point(xdisplist1 + displist * ZERO_POINT_10, double.NaN);
                    }
                    if (m_CursolLine[1].DataPoint.X.Equals(double.NaN) || (m_CursolLine[1].DataPoint.X < xdisplist1 || m_CursolLine[1].DataPoint.X > xdisplist2))
                    {
                        m_CursolLine[1].DataPoint = new Point(xdisplist2 - displist * ZERO_POINT_10, double.NaN);
                    }
                }
                else
                {
                    if (m_CursolLine[0].DataPoint.X.Equals(double.NaN) || (m_CursolLine[0].DataPoint.X < xdisplist1 || m_CursolLine[0].DataPoint.X > xdisplist2))
                    {
                        m_CursolLine[0].DataPoint = new Point(m_BaseX.Max * ZERO_POINT_10, double.NaN);
                    }
                    if (m_CursolLine[1].DataPoint.X.Equals(double.NaN) || (m_CursolLine[1].DataPoint.X < xdisplist1 || m_CursolLine[1].DataPoint.X > xdisplist2))
                    {
                        m_CursolLine[1].DataPoint = new Point(m_BaseX.Max * 0.9, double.NaN);
                    }
                }

                // Reuses the scroll handler to set each X cursor's visibility for the current
                // window.
                this.ScllorX_AxisRangeChanged(m_View.uiScrollBar_AxisX, new AxisRangeChangedEventArgs(m_BaseX.Value, m_BaseX.Scale));

            }
            else if (IsCurHorizon)
            {
                // Repositions the Y cursors on the base grid in the same way, with full-view
                // fallback positions of 4 and -4.
                double axisMin = m_BaseY.ActualMin;
                double axisMax = m_BaseY.ActualMax;
                double displist = (axisMax - axisMin) * (m_BaseY.Scale);
                double ydisplist1 = axisMin + (axisMax - axisMin - displist) * m_BaseY.Value;
                double ydisplist2 = ydisplist1 + displist;
                if (m_BaseY.Scale < 1.0)
                {
                    if (m_CursolLine[2].DataPoint.Y.Equals(double.NaN) || (m_CursolLine[2].DataPoint.Y < ydisplist1 || m_CursolLine[2].DataPoint.Y > ydisplist2))
                    {
                        m_CursolLine[2].DataPoint = new Point(double.NaN, ydisplist1 + displist * ZERO_POINT_10);
                    }
                    if (m_CursolLine[3].DataPoint.Y.Equals(double.NaN) || (m_CursolLine[3].DataPoint.Y < ydisplist1 || m_CursolLine[3].DataPoint.Y > ydisplist2))
                    {
                        m_CursolLine[3].DataPoint = new Point(double.NaN, ydisplist2 - displist * ZERO_POINT_10);
                    }
                }
                else
                {
                    if (m_CursolLine[2].DataPoint.Y.Equals(double.NaN) || (m_CursolLine[2].DataPoint.Y < ydisplist1 || m_CursolLine[2].DataPoint.Y > ydisplist2))
                    {
                        m_CursolLine[2].DataPoint = new Point(double.NaN, 4);
                    }
                    if (m_CursolLine[3].DataPoint.Y.Equals(double.NaN) || (m_CursolLine[3].DataPoint.Y < ydisplist1 || m_CursolLine[3].DataPoint.Y > ydisplist2))
                    {
                        m_CursolLine[3].DataPoint = new Point(double.NaN, -4);
                    }
                }
            }
        }

        /// <summary>
        /// 指定した軸でのY軸値を計算し返却します。
        /// </summary>
        /// <param name="val"></param>
        /// <param name="axis"></param>
        /// <returns></returns>
        private double ConvertAnalogAxisYValue(double val, Axis axis)
        {
            // Converts a grid value to channel units as (val + Position / unit) × unit. Example:
            // Position 6, unit 2 and a cursor at grid 4 give (4 + 3) × 2 = 14, the same point the
            // axis labels show for a range of -4 to 16.
            int index = (int)axis.Tag;
            double backmunit = AxisMajorUnit[index].Backup_MUnit;
            double posi = AxisMajorUnit[index].Position / backmunit;
            return (val + posi) * backmunit;
        }

        /// <summary>
        /// ゼロマークを初期化します。
        /// </summary>
        private void InitZeroMark(ItemTraceSetting data)
        {
            // Both marker polygons take their stroke and fill from their axis Foreground through a
            // binding, so they follow the colors of the last loaded set; a mark is shown only for
            // an enabled axis.
            if (m_ListAxisY == null || m_ListAxisY.Count != 2)
            {
                return;
            }
            for (int i = 0; i < m_ListAxisY.Count; i++)
            {
                Binding bindingvisible = new Binding("Foreground");
                bindingvisible.Source = m_ListAxisY[i];
                m_PolyAnlg[i].SetBinding(Shape.StrokeProperty, bindingvisible);
                m_PolyAnlg[i].SetBinding(Shape.FillProperty, bindingvisible);
                if (m_ListAxisY[i].IsEnabled)
                {
                    m_ZeroAnlg[i].Visibility = Visibility.Visible;
                }
                else
                {
                    m_ZeroAnlg[i].Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// ゼロマーク・カーソルの位置を更新します。
        /// </summary>
        /// <param name="axis"></param>
        private void UpdateZeroMarkPosi(Axis axis)
        {
            if (AxisMajorUnit == null || AxisMajorUnit.Count != 2 || axis.Tag == null)
            {
                return;
            }
            // Zero in channel units sits at grid value -Position / unit. For example, Position 6
            // with unit 2 puts the mark at -3, which ConvertAnalogAxisYValue maps back to 0.
            m_ZeroAnlg[(int)axis.Tag].DataPoint
                = new Point(double.NaN, (-AxisMajorUnit[(int)axis.Tag].Position) / AxisMajorUnit[(int)axis.Tag].Backup_MUnit);
        }

        /// <summary>
        /// Range入力欄に入力された値を反映します
        /// </summary>
        /// <param name="dRange">Min,Max値の指定値</param>
        private void SetRangeX(double dRange = 0)
        {
            // Val -1 means FULL. Otherwise the axis Scale is the requested width over the
            // full-view major unit, and the major unit becomes twice that width. Example:
            // full-view unit 25 and width 5 give Scale 0.2 (50 of 250 visible) and a major unit of
            // 10.
            double dScale = 1.0;
            if (dRange != -1)
            {
                //表示範囲調整用値取得
                dScale = dRange / m_BackupXUnit;
            }
            m_Chart.BeginUpdate();
            if (dRange == -1)
            {
                // FULL locks MinScale at 1 and restores the full-view units.
                m_BaseX.MinScale = 1;
                m_BaseX.AutoMin = false;
                m_BaseX.AutoMax = false;
                m_BaseX.MajorUnit = m_BackupXUnit;
                m_BaseX.MinorUnit = m_BaseX.MajorUnit / 2;
            }
            else
            {
                m_BaseX.MinScale = MIN_AXIS_SCALE;
                m_BaseX.MajorUnit = dRange * 2;
                m_BaseX.MinorUnit = m_BaseX.MajorUnit / 2;
            }
            m_BaseX.Scale = dScale;
            m_Chart.EndUpdate();
            // Refreshes X cursor visibility for the new window.
            this.ScllorX_AxisRangeChanged(m_View.uiScrollBar_AxisX, new AxisRangeChangedEventArgs(m_BaseX.Value, m_BaseX.Scale));
        }

        /// <summary>
        /// プログレスLEDの状況変更通知が送られてきた時に呼び出されます。
        /// </summary>
        /// <param name="arg"></param>
        private void SetProgressLED(SetOnProgressLEDArgs arg)
        {
            // Events for other axis components are dropped. Invoke blocks the background thread
            // until the update has run on the UI thread at Render priority.
            if (m_AxisCompID != arg.AxisCompID)
            {
                return;
            }
            // UIスレッド（ディスパッチャ）への処理を記述
            m_View.Dispatcher.Invoke(() =>
            {
                int iProgID = arg.status;
                SetOnProgressLED(iProgID);
            }, DispatcherPriority.Render);
        }

        /// <summary>
        /// スケールを拡大します。
        /// </summary>
        private void OnZoom()
        {
            try
            {
                // Attaches mouse zooming and saves the slider offsets and major units for
                // OnZoomOut. It also disables the offset and range controls and hides the zero
                // marks while zoomed.
                m_Chart.BeginUpdate();

                m_Chart.Cursor = Cursors.Hand;
                m_BaseX.MinScale = MIN_AXIS_SCALE;
                m_BaseY.MinScale = MIN_AXIS_SCALE;

                m_Chart.Actions.Add(m_Action_Zoom);

                for (int i = 0; i < m_ListAxisY.Count(); i++)
                {
                    m_YRangeZoomBackValue[i] = m_ListOffsetSlider[i].Value;
                }
                m_View.uiGdOffsetFeedBack.IsEnabled = false;
                m_View.uiGdOffsetToruqe.IsEnabled = false;
                m_View.uiGridYRange.IsEnabled = false;
                m_BackupZoomXUnit = m_BaseX.MajorUnit;
                m_BackupZoomYUnit = m_BaseY.MajorUnit;

                m_View.uiCPZeroPanel.Visibility = Visibility.Hidden;
                m_ZoomState = true;
                IsEnabledZoomOut = m_ZoomState;
            }
            finally
            {
                // EndUpdate sits in finally so that BeginUpdate stays balanced even if a step
                // throws.
                m_Chart.EndUpdate();
            }
        }

        /// <summary>
        /// スケールを元に戻します。
        /// </summary>
        private void OnZoomOut()
        {
            try
            {
                // Undoes OnZoom: removes the zoom action and resets the scales to 1 and the base Y
                // grid to -5 to 5. It then applies the selected X range and each channel's
                // selected Y range again.
                m_Chart.BeginUpdate();
                m_Chart.Cursor = Cursors.Arrow;

                m_Chart.Actions.Remove(m_Action_Zoom);

                m_BaseX.Scale = 1.0;
                m_BaseX.MinScale = 1.0;
                m_BaseX.MajorUnit = m_BackupZoomXUnit;
                m_BaseX.MinorUnit = m_BaseX.MajorUnit / 2;
                m_BaseY.Scale = 1.0;
                m_BaseY.MinScale = 1.0;
                m_BaseY.Min = -5;
                m_BaseY.Max = 5;
                m_BaseY.MajorUnit = m_BackupZoomYUnit;
                SetRangeX(SelectXRangeCombo.Val);

                for (int i = 0; i < m_ListAxisY.Count(); i++)
                {
                    double dSetVal = i == 0 ? SelectFeedBackRangeCombo.Val : SelectTorqueRangeCombo.Val;
                    m_ListAxisY[i].Scale = 1.0;
                    SetRangeY(m_ListAxisY[i], i, dSetVal);
                }
                m_View.uiGdOffsetFeedBack.IsEnabled = true;
                m_View.uiGdOffsetToruqe.IsEnabled = true;
                m_View.uiGridYRange.IsEnabled = true;
                m_View.uiCPZeroPanel.Visibility = Visibility.Visible;
                // Restoring the saved slider values goes through the slider handler, which moves
                // each axis back to the offset it had before zooming.
                for (int i = 0; i < m_ListAxisY.Count(); i++)
                {
                    m_ListOffsetSlider[i].Value = m_YRangeZoomBackValue[i];
                }
            }
            finally
            {
                m_Chart.EndUpdate();
            }
            // The zoom state is cleared only after the finally block has ended the update.
            m_ZoomState = false;
            IsEnabledZoomOut = m_ZoomState;
        }

        /// <summary>
        /// Tags below 10 address the feedback axis and the others torque. One press moves the
        /// slider by the axis major unit, clamped to the slider limits, and the slider handler then
        /// shifts the axis. Example: Value 36, Maximum 38 and unit 4 give 38.
        /// </summary>
        private void OnYOffset(string obj)
        {
            if (obj == null)
            {
                return;
            }
            int iTag = int.Parse(obj);
            int iAxisNo = iTag < 10 ? 0 : 1;    // 0:FeedBack Axis,1:Torque Axis
            switch (iTag)
            {
                case 0:     //FeedBackオフセット増
                case 10:    //Torqueオフセット増
                    m_ListOffsetSlider[iAxisNo].Value = m_ListOffsetSlider[iAxisNo].Maximum >= (m_ListOffsetSlider[iAxisNo].Value + m_ListAxisY[iAxisNo].MajorUnit) ? (m_ListOffsetSlider[iAxisNo].Value + m_ListAxisY[iAxisNo].MajorUnit) : m_ListOffsetSlider[iAxisNo].Maximum;
                    break;
                case 1:     //FeedBackオフセット減
                case 11:    //Torqueオフセット減
                    m_ListOffsetSlider[iAxisNo].Value = m_ListOffsetSlider[iAxisNo].Minimum <= (m_ListOffsetSlider[iAxisNo].Value - m_ListAxisY[iAxisNo].MajorUnit) ? (m_ListOffsetSlider[iAxisNo].Value - m_ListAxisY[iAxisNo].MajorUnit) : m_ListOffsetSlider[iAxisNo].Minimum;
                    break;
                default:
                    return;
            }
        }
        #endregion

        #region メンバ変数
        /// <summary>
        /// The default is replaced in the constructor, and this value is compared against each
        /// progress event.
        /// </summary>
        private uint m_AxisCompID = uint.MaxValue;

        ucChartControl m_View = null;
        /// <summary>
        /// InitChart reads this to apply zoom again after a reset.
        /// </summary>
        bool m_ZoomState = false;

        /// <summary>
        /// A single ZoomAction instance, added by OnZoom and removed by OnZoomOut.
        /// </summary>
        C1.WPF.C1Chart.Action m_Action_Zoom = new ZoomAction();
        /// <summary>
        /// Major units saved by OnZoom and restored by OnZoomOut.
        /// </summary>
        double m_BackupZoomXUnit = 1;
        double m_BackupZoomYUnit = 1;

        //アクセスしやすいように各種ビューの要素を保持するものを参照で公開
        C1Chart m_Chart = null;
        Axis m_BaseX = null;
        Axis m_BaseY = null;
        Axis m_FeedBackY = null;
        Axis m_TorqueY = null;
        List<Axis> m_ListAxisY;
        List<ComboBox> m_ListAnlgYCombo;
        List<ucSlider> m_ListOffsetSlider;
        List<ChartPanelObject> m_CursolLine;
        List<ChartPanelObject> m_ZeroAnlg;
        List<Polygon> m_PolyAnlg;

        readonly string _resxName = "NorroBex.Modules.Ripple.Properties.Resources";

        /// <summary>
        /// Per-channel offset state indexed by axis Tag: Position is the current offset,
        /// BasePosition the centre computed by CalcMinMaxUnit, and Backup_MUnit the unit in use.
        /// </summary>
        ObservableCollection<ItemMajorUnit> AxisMajorUnit = new ObservableCollection<ItemMajorUnit>();
        /// <summary>
        /// Full-view X major unit set by SetData; SetRangeX scales relative to it.
        /// </summary>
        double m_BackupXUnit = 1;

        /// <summary>
        /// Slider values saved per channel by OnZoom and written back by OnZoomOut.
        /// </summary>
        List<double> m_YRangeZoomBackValue = new List<double>();

        /// <summary>
        /// Preset units in ascending order. CalcMinMaxUnit takes the first one large enough, so the
        /// order matters, and CreateYRangeData lists them in this order.
        /// </summary>
        double[] m_YUnit = new double[] { 0.01, 0.1, 1, 2, 5, 10, 20, 50, 100, 200, 500, 1000, 2000, 3500, 5000 };

        private bool disposedValue = false;

        /// <summary>
        /// Raw sampling time from the trace setting, divided by 1000 for the X step and by
        /// 1,000,000 for X range snapping.
        /// </summary>
        private uint m_SamplingTimeVal = 0;
        /// <summary>
        /// Number of samples the X axis spans, set by Before and only enlarged by After.
        /// </summary>
        private int m_DataCount = 0;
        #endregion
    }
}
