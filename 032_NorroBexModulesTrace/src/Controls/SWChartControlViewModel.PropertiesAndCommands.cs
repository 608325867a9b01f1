/*
 * Drives a chart control: the constructor stores the container's services, the main-screen view
 * model, the servo info and the view, then calls GetViewCtrl and SetInit before making itself the
 * view's DataContext and subscribing to the progress LED event. Bound properties feed the view,
 * and the three cursor check properties all funnel into UpdateCursorVisibility, while the two fix
 * properties capture a cursor distance from m_CursolLine at the moment they turn on. Helper
 * methods map the reference Y axis onto analog axes, shift contact plots and convert colors to and
 * from 0xRRGGBB integers. Dispose undoes the subscription and the handler attachments once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using C1.WPF.C1Chart;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Trace.DataItem;
using NorroBex.Modules.Trace.ViewModels;
using static NorroBex.Modules.Trace.Events.TraceEvents;

namespace NorroBex.Modules.Trace.Controls
{
    /// <summary>
    /// グラフ描画コントロールのViewModel(フィールド、コンストラクタ、バインドプロパティ、破棄)
    /// </summary>
    public partial class SWChartControlViewModel : BindableBase, IDisposable
    {
        #region 定数
        /// <summary>基準ポイント数(X軸目盛の単位)</summary>
        public const int REF_POINT = 500;
        /// <summary>ズーム時の最小スケール</summary>
        private const double MIN_AXIS_SCALE = 0.001;
        #endregion

        #region フィールド
        /// <summary>
        /// Resolved from the container in the constructor; the event aggregator is kept because
        /// Dispose needs the same instance to unsubscribe the progress token.
        /// </summary>
        private readonly IUnityContainer _unityContainer;
        private readonly IEventAggregator _eventAggregator;
        private readonly IResourceService _resourceService;
        private readonly string _resxName = "NorroBex.Modules.Trace.Properties.Resources";

        private TraceMainViewModel m_TraceMainVM;
        private SWServoInfo m_SwServoInfo;
        private SWChartControl m_SwChartView;

        /// <summary>
        /// May still be null when Dispose runs, which is why Dispose checks it before detaching
        /// ActionEnter/ActionLeave and clearing its data children.
        /// </summary>
        private C1Chart m_Chart;
        private Axis m_BaseX;
        /// <summary>
        /// Reference Y axis whose Min..Max range ConvertAnalogAxisYValue maps linearly onto each
        /// analog axis.
        /// </summary>
        private Axis m_BaseY;
        private List<Axis> m_ListAxisY;
        private List<Axis> m_ListIOY;
        private List<TextBlock> m_ListAnlgTitle;
        private List<TextBlock> m_ListIOName;
        private List<Button> m_ListAnlgProperty;
        private List<Button> m_ListIOProperty;
        private List<Slider> m_ListOffsetSlider;
        private List<StackPanel> m_ListAnlgYScale;
        private List<StackPanel> m_ListOffsetIO;
        private List<ComboBox> m_ListAnlgYCombo;
        /// <summary>
        /// Indexed 0 to 3: Dispose and the fix setters treat entries 0 and 1 as the X cursors A and
        /// B and entries 2 and 3 as the Y cursors C and D, so the list must hold four entries
        /// before either fix property is set to true.
        /// </summary>
        private List<ChartPanelObject> m_CursolLine;
        private List<ChartPanelObject> m_ZeroAnlg;
        private List<ChartPanelObject> m_ZeroIO;
        private List<Polygon> m_PolyAnlg;
        private List<Polygon> m_PolyIO;

        private ZoomAction m_Action_Zoom = new ZoomAction();
        private TranslateAction m_Action_Translate = new TranslateAction();
        private bool m_ZoomState = false;
        private double m_BackupZoomXUnit;
        private double m_BackupZoomYUnit;
        private double m_BackupXUnit;
        private List<double> m_YRangeZoomBackValue = new List<double>();

        /// <summary>Y軸の1目盛の候補</summary>
        private double[] m_YUnit = { 1, 2, 5, 10, 20, 50, 100, 200, 500, 1000, 2000, 5000, 10000 };
        /// <summary>X軸表示幅の候補(全体に対する倍率)</summary>
        private double[] m_XUnit = { 0.5, 0.2, 0.1, 0.05 };

        private bool m_OnAuto = false;
        private bool m_Initializing = false;
        private bool m_HighPrecisionFlg = false;
        private bool m_IsOverlayMode = false;
        private bool m_IsCursolVis = false;
        /// <summary>
        /// Absolute cursor distances captured when IsCheckedABCursorFix or IsCheckedCDCursorFix
        /// becomes true; setting the flag back to false leaves the last value in place.
        /// </summary>
        private double m_FixedABDiff;
        private double m_FixedCDDiff;

        /// <summary>
        /// Emptied in Dispose.
        /// </summary>
        private List<SWHistoryItem> m_OverlayItem = new List<SWHistoryItem>();
        private List<ItemDispAxisInfo> m_DispAxis = new List<ItemDispAxisInfo>();
        private List<ItemBacupDispAxisInfo> m_BacupDispAxis = new List<ItemBacupDispAxisInfo>();
        private bool m_SelectDispPopOKFlg = false;

        private SubscriptionToken m_ProgressToken;
        /// <summary>
        /// Guards Dispose so a second call does nothing.
        /// </summary>
        private bool disposedValue = false;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">コンテナ</param>
        /// <param name="traceMainVM">メイン画面のViewModel</param>
        /// <param name="swServoInfo">表示するサーボ情報</param>
        /// <param name="swChartView">グラフ描画コントロール</param>
        public SWChartControlViewModel(IUnityContainer container, TraceMainViewModel traceMainVM, SWServoInfo swServoInfo, SWChartControl swChartView)
        {
            // Services are resolved before GetViewCtrl and SetInit run, so those calls can already
            // use them.
            _unityContainer = container;
            _eventAggregator = container.Resolve<IEventAggregator>();
            _resourceService = container.Resolve<IResourceService>();
            m_TraceMainVM = traceMainVM;
            m_SwServoInfo = swServoInfo;
            m_SwChartView = swChartView;

            // Four cursor info entries are created up front so the list exists before any binding
            // reads it.
            ListCursorInfo = new List<ItemCursorInfo> { new ItemCursorInfo(), new ItemCursorInfo(), new ItemCursorInfo(), new ItemCursorInfo() };

            // GetViewCtrl runs before SetInit, and both finish before DataContext is assigned, so
            // the view's bindings are evaluated against the state those calls leave behind.
            GetViewCtrl();
            SetInit();

            m_SwChartView.DataContext = this;
            // keepSubscriberReferenceAlive is true, so the aggregator holds a strong reference
            // that keeps this view model alive until Dispose unsubscribes the token; with
            // PublisherThread the handler runs on whichever thread publishes the event.
            m_ProgressToken = _eventAggregator.GetEvent<SetOnProgressLEDEvent>().Subscribe(SetProgressLED, ThreadOption.PublisherThread, true);
        }
        #endregion

        #region プロパティ
        private string _BtnZoomNm = string.Empty;
        /// <summary>
        /// Like the other bound properties, SetProperty raises PropertyChanged only when the new
        /// value differs from the stored one.
        /// </summary>
        public string BtnZoomNm { get { return _BtnZoomNm; } set { SetProperty(ref _BtnZoomNm, value); } }

        private List<ItemSWTraceProgress> _SWTraceProgressList;
        public List<ItemSWTraceProgress> SWTraceProgressList { get { return _SWTraceProgressList; } set { SetProperty(ref _SWTraceProgressList, value); } }

        private Visibility _VisibilityTraceProgress = Visibility.Visible;
        public Visibility VisibilityTraceProgress { get { return _VisibilityTraceProgress; } set { SetProperty(ref _VisibilityTraceProgress, value); } }

        private List<ItemMajorUnit> _AxisMajorUnit = new List<ItemMajorUnit>();
        public List<ItemMajorUnit> AxisMajorUnit { get { return _AxisMajorUnit; } set { SetProperty(ref _AxisMajorUnit, value); } }

        /// <summary>接点のゼロ位置</summary>
        public List<int> IOZeroPosi = new List<int>();

        private List<ItemSWRangeComboInfo> _RangeComboInfo = new List<ItemSWRangeComboInfo>();
        public List<ItemSWRangeComboInfo> RangeComboInfo { get { return _RangeComboInfo; } set { SetProperty(ref _RangeComboInfo, value); } }

        private ItemSWRangeComboInfo _XRangeComboInfo;
        public ItemSWRangeComboInfo XRangeComboInfo { get { return _XRangeComboInfo; } set { SetProperty(ref _XRangeComboInfo, value); } }

        private bool _IsZoom;
        public bool IsZoom { get { return _IsZoom; } set { SetProperty(ref _IsZoom, value); } }

        private bool _IsEnabledZoom;
        public bool IsEnabledZoom { get { return _IsEnabledZoom; } set { SetProperty(ref _IsEnabledZoom, value); } }

        private bool _IsEnabledCursor;
        public bool IsEnabledCursor { get { return _IsEnabledCursor; } set { SetProperty(ref _IsEnabledCursor, value); } }

        private bool _IsEnabledDispAxis;
        public bool IsEnabledDispAxis { get { return _IsEnabledDispAxis; } set { SetProperty(ref _IsEnabledDispAxis, value); } }

        private bool _IsCheckedDispCursor;
        /// <summary>カーソル表示(AB,CDのチェックと合わせて各カーソルを表示する)</summary>
        public bool IsCheckedDispCursor
        {
            get { return _IsCheckedDispCursor; }
            set { SetProperty(ref _IsCheckedDispCursor, value); UpdateCursorVisibility(); }
        }

        /// <summary>
        /// AB and CD start checked, so turning on IsCheckedDispCursor alone shows all four cursors.
        /// </summary>
        private bool _IsCheckedABCursor = true;
        public bool IsCheckedABCursor
        {
            get { return _IsCheckedABCursor; }
            set { SetProperty(ref _IsCheckedABCursor, value); UpdateCursorVisibility(); }
        }

        private bool _IsCheckedCDCursor = true;
        public bool IsCheckedCDCursor
        {
            get { return _IsCheckedCDCursor; }
            set { SetProperty(ref _IsCheckedCDCursor, value); UpdateCursorVisibility(); }
        }

        private bool _IsCheckedABCursorFix;
        /// <summary>AB間隔の固定(チェック時の間隔を保つ)</summary>
        public bool IsCheckedABCursorFix
        {
            get { return _IsCheckedABCursorFix; }
            set
            {
                SetProperty(ref _IsCheckedABCursorFix, value);
                // Uses the X positions of cursors A and B; for example A at 120 and B at 80 give
                // 40, and B at 80 and A at 120 give the same 40 because of Math.Abs.
                if (value) m_FixedABDiff = Math.Abs(m_CursolLine[1].DataPoint.X - m_CursolLine[0].DataPoint.X);
            }
        }

        private bool _IsCheckedCDCursorFix;
        /// <summary>CD間隔の固定(チェック時の間隔を保つ)</summary>
        public bool IsCheckedCDCursorFix
        {
            get { return _IsCheckedCDCursorFix; }
            set
            {
                SetProperty(ref _IsCheckedCDCursorFix, value);
                // Uses the Y positions of cursors C and D, unlike the AB pair; C at 3.5 and D at
                // -1.5 store 5.
                if (value) m_FixedCDDiff = Math.Abs(m_CursolLine[3].DataPoint.Y - m_CursolLine[2].DataPoint.Y);
            }
        }

        /// <summary>
        /// All four start Collapsed, matching IsCheckedDispCursor starting false.
        /// </summary>
        private Visibility _CursorAVisibility = Visibility.Collapsed;
        public Visibility CursorAVisibility { get { return _CursorAVisibility; } set { SetProperty(ref _CursorAVisibility, value); } }
        private Visibility _CursorBVisibility = Visibility.Collapsed;
        public Visibility CursorBVisibility { get { return _CursorBVisibility; } set { SetProperty(ref _CursorBVisibility, value); } }
        private Visibility _CursorCVisibility = Visibility.Collapsed;
        public Visibility CursorCVisibility { get { return _CursorCVisibility; } set { SetProperty(ref _CursorCVisibility, value); } }
        private Visibility _CursorDVisibility = Visibility.Collapsed;
        public Visibility CursorDVisibility { get { return _CursorDVisibility; } set { SetProperty(ref _CursorDVisibility, value); } }

        private double _CursorAVal;
        public double CursorAVal { get { return _CursorAVal; } set { SetProperty(ref _CursorAVal, value); } }
        private double _CursorBVal;
        public double CursorBVal { get { return _CursorBVal; } set { SetProperty(ref _CursorBVal, value); } }
        private double _CursorABDiffVal;
        public double CursorABDiffVal { get { return _CursorABDiffVal; } set { SetProperty(ref _CursorABDiffVal, value); } }
        private double _CursorABFreqVal;
        public double CursorABFreqVal { get { return _CursorABFreqVal; } set { SetProperty(ref _CursorABFreqVal, value); } }

        /// <summary>
        /// One entry per analog channel holding that channel's C and D values, difference and unit.
        /// </summary>
        private List<CDCursorInfo> _CDCursorList = new List<CDCursorInfo>();
        public List<CDCursorInfo> CDCursorList { get { return _CDCursorList; } set { SetProperty(ref _CDCursorList, value); } }

        private List<ItemCursorInfo> _ListCursorInfo;
        public List<ItemCursorInfo> ListCursorInfo { get { return _ListCursorInfo; } set { SetProperty(ref _ListCursorInfo, value); } }

        private string _DispAxis = string.Empty;
        public string DispAxis { get { return _DispAxis; } set { SetProperty(ref _DispAxis, value); } }

        private string _SamplingCycle = string.Empty;
        /// <summary>測定時間(ms)の表示文字列</summary>
        public string SamplingCycle { get { return _SamplingCycle; } set { SetProperty(ref _SamplingCycle, value); } }
        private string _DataLengthNm = string.Empty;
        public string DataLengthNm { get { return _DataLengthNm; } set { SetProperty(ref _DataLengthNm, value); } }
        private string _TriCondi = string.Empty;
        public string TriCondi { get { return _TriCondi; } set { SetProperty(ref _TriCondi, value); } }
        private string _TriPri = string.Empty;
        public string TriPri { get { return _TriPri; } set { SetProperty(ref _TriPri, value); } }
        private string _TriAInfoStr = string.Empty;
        public string TriAInfoStr { get { return _TriAInfoStr; } set { SetProperty(ref _TriAInfoStr, value); } }
        private string _TriALev = string.Empty;
        public string TriALev { get { return _TriALev; } set { SetProperty(ref _TriALev, value); } }
        private string _TriBInfoStr = string.Empty;
        public string TriBInfoStr { get { return _TriBInfoStr; } set { SetProperty(ref _TriBInfoStr, value); } }
        private string _TriBLev = string.Empty;
        public string TriBLev { get { return _TriBLev; } set { SetProperty(ref _TriBLev, value); } }

        private string _OptionNm = string.Empty;
        public string OptionNm { get { return _OptionNm; } set { SetProperty(ref _OptionNm, value); } }
        private string _OptionVal = string.Empty;
        public string OptionVal { get { return _OptionVal; } set { SetProperty(ref _OptionVal, value); } }
        private string _OptionUnit = string.Empty;
        public string OptionUnit { get { return _OptionUnit; } set { SetProperty(ref _OptionUnit, value); } }
        private Visibility _VisibilityOption = Visibility.Collapsed;
        public Visibility VisibilityOption { get { return _VisibilityOption; } set { SetProperty(ref _VisibilityOption, value); } }
        #endregion

        #region コマンド
        private DelegateCommand _ZoomCommand;
        /// <summary>
        /// Each command is created on the first getter access and the same instance is returned
        /// afterwards.
        /// </summary>
        public ICommand ZoomCommand { get { return _ZoomCommand ?? (_ZoomCommand = new DelegateCommand(OnZoom)); } }

        private DelegateCommand<string> _AutoCommand;
        /// <summary>
        /// The string parameter comes from the command parameter set in the view.
        /// </summary>
        public ICommand AutoCommand { get { return _AutoCommand ?? (_AutoCommand = new DelegateCommand<string>(OnAuto)); } }

        private DelegateCommand<string> _IOUpCommand;
        public ICommand IOUpCommand { get { return _IOUpCommand ?? (_IOUpCommand = new DelegateCommand<string>(OnIOUp)); } }

        private DelegateCommand<string> _IODownCommand;
        public ICommand IODownCommand { get { return _IODownCommand ?? (_IODownCommand = new DelegateCommand<string>(OnIODown)); } }

        private DelegateCommand _SelectDispAxisCommand;
        public ICommand SelectDispAxisCommand { get { return _SelectDispAxisCommand ?? (_SelectDispAxisCommand = new DelegateCommand(SelectDispAxis)); } }

        private DelegateCommand _OKSelectDispAxisCommand;
        public ICommand OKSelectDispAxisCommand { get { return _OKSelectDispAxisCommand ?? (_OKSelectDispAxisCommand = new DelegateCommand(OKSelectDispAxis)); } }
        #endregion

        #region メソッド
        /// <summary>
        /// カーソル表示状態の更新
        /// </summary>
        private void UpdateCursorVisibility()
        {
            // A cursor pair is visible only when both the master switch and its own check are on;
            // for example DispCursor on, AB on and CD off shows A and B and collapses C and D.
            Visibility ab = (IsCheckedDispCursor && IsCheckedABCursor) ? Visibility.Visible : Visibility.Collapsed;
            Visibility cd = (IsCheckedDispCursor && IsCheckedCDCursor) ? Visibility.Visible : Visibility.Collapsed;
            CursorAVisibility = ab;
            CursorBVisibility = ab;
            CursorCVisibility = cd;
            CursorDVisibility = cd;
        }

        /// <summary>
        /// 表示中の履歴データを編集中にする
        /// </summary>
        /// <param name="bEdit">編集中かどうか</param>
        private void SetEdit(bool bEdit)
        {
            // With no base history item loaded, the call changes nothing.
            if (m_SwServoInfo.BaseHistoryItem != null)
            {
                m_SwServoInfo.BaseHistoryItem.IsEdit = bEdit;
            }
        }

        /// <summary>
        /// 基準Y軸の値をアナログ軸の値に換算する
        /// </summary>
        /// <param name="y">基準Y軸の値</param>
        /// <param name="axisY">アナログ軸</param>
        /// <returns>アナログ軸の値</returns>
        private double ConvertAnalogAxisYValue(double y, Axis axisY)
        {
            // Maps y by its position within the base range; with base Y 0..100, axis -10..10 and y
            // = 25 the result is -10 + 25 * 20 / 100 = -5.
            double baseRange = m_BaseY.Max - m_BaseY.Min;
            // A zero-height base range would divide by zero, so y is returned unchanged instead.
            if (baseRange == 0)
            {
                return y;
            }
            return axisY.Min + (y - m_BaseY.Min) * (axisY.Max - axisY.Min) / baseRange;
        }

        /// <summary>
        /// 接点データをゼロ位置分ずらす(ゼロ位置1段あたり2)
        /// </summary>
        /// <param name="plotY">接点データ</param>
        /// <param name="iOffset">保存されているオフセット(ゼロ位置 - 1)</param>
        /// <param name="iIONo">接点番号</param>
        /// <returns>ずらしたデータ</returns>
        private List<double> AddIOOffset(List<double> plotY, int iOffset, int iIONo)
        {
            // Each step of zero position adds 2, and the stored offset is one less than the
            // position; offset 2 adds (2 + 1) * 2 = 6 to every point. A new list is returned and
            // plotY is left as is.
            return plotY.Select(x => x + (iOffset + 1) * 2).ToList();
        }

        /// <summary>
        /// Brushからint型に変換(0xRRGGBB)
        /// </summary>
        private int ConvertColor(Brush val)
        {
            // Only solid brushes carry a single color, so null and any other brush type give 0.
            SolidColorBrush tval = val as SolidColorBrush;
            if (tval == null)
            {
                return 0;
            }
            // Alpha is dropped; R 0x12, G 0x34, B 0x56 become 0x123456.
            return (tval.Color.R << 16) | (tval.Color.G << 8) | tval.Color.B;
        }

        /// <summary>
        /// int型(0xRRGGBB)からSolidColorBrushに変換
        /// </summary>
        private SolidColorBrush ConvertSolidColorBrushFromInt(int iColor)
        {
            // Reverses ConvertColor: each byte is masked out of its position, bits above the low
            // 24 are ignored, and FromRgb makes the brush fully opaque.
            return new SolidColorBrush(Color.FromRgb((byte)((iColor >> 16) & 0xFF), (byte)((iColor >> 8) & 0xFF), (byte)(iColor & 0xFF)));
        }
        #endregion

        #region IDisposable
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Releases the strong reference taken by the Subscribe call in the
                    // constructor.
                    _eventAggregator.GetEvent<SetOnProgressLEDEvent>().Unsubscribe(m_ProgressToken);
                    if (m_Chart != null)
                    {
                        m_Chart.ActionEnter -= M_Chart_ActionEnter;
                        m_Chart.ActionLeave -= M_Chart_ActionLeave;
                        m_Chart.Data.Children.Clear();
                    }
                    // The four cursor entries are unhooked by fixed index, so a non-null list is
                    // assumed to hold all four.
                    if (m_CursolLine != null)
                    {
                        m_CursolLine[0].DataPointChanged -= CursorX_DataPointChanged;
                        m_CursolLine[1].DataPointChanged -= CursorX_DataPointChanged;
                        m_CursolLine[2].DataPointChanged -= CursorY_DataPointChanged;
                        m_CursolLine[3].DataPointChanged -= CursorY_DataPointChanged;
                    }
                    // Not null-checked, since the constructor already dereferenced m_SwChartView.
                    m_SwChartView.uiScrollBar_AxisX.AxisRangeChanged -= ScllorX_AxisRangeChanged;
                    m_SwChartView.uiScrollBar_AxisY.AxisRangeChanged -= ScllorY_AxisRangeChanged;
                    m_SwChartView.uiPopSelectDispAxis.Closed -= UiPopSelectDispAxis_Closed;
                    m_OverlayItem.Clear();
                }
                // Set whether or not disposing is true, so later calls skip all cleanup.
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }
}
