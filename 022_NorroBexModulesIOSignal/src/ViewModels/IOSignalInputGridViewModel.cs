/*
 * Shows the input signals of the selected servo components in a C1 FlexGrid, one row per signal,
 * with four columns: whether allocation is needed, the physical terminal, the polarity and a
 * monitor cell. The constructor builds an IOInputSignalData, hands the same object to the base
 * class through signalData, sets MDMode from the first component's series ID, and may start the
 * monitor display. Start then loads the signal data, adds the columns, attaches three edit
 * handlers and fills DispData and the row headers. An edit passes through
 * FlexGridItem_BeginningEdit, FlexGridItem_PrepareCellForEdit and FlexGridItem_CellEditEnding.
 * These share slectrow, comboIndex and extaxis, and the last one passes the picked value to the
 * base class's UpdatePinNo or UpdateInputPolarity. RunMonitor, the check methods and
 * IOAllocationRefreshView all work on the same DispData collection that the grid shows.
 */
using C1.WPF.FlexGrid;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.IOSignal.DataItem;
using NorroBex.Modules.IOSignal.Properties;
using NorroBex.Modules.IOSignal.Views;
using NorroBex.Modules.Monitor.ViewModels;
using NorroBex.Modules.Parameter.Interface;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using ComboBox = C1.WPF.FlexGrid.C1FlexComboBox;
using Grid = C1.WPF.FlexGrid.C1FlexGrid;

namespace NorroBex.Modules.IOSignal.ViewModels
{
    /// <summary>
    /// 入力信号画面表示 ビューモデル
    /// </summary>
    public class IOSignalInputGridViewModel : IOSignalGridViewModel, IDisposable
    {
        #region "定数定義"

        /// <summary>
        /// 表示項目数コネクタ
        /// </summary>
        private const int CONNECT_COMM_NUM = 2;

        /// <summary>
        /// 表示項目数情報
        /// </summary>
        private const int INFO_NUM = 1;

        /// <summary>
        /// SGDF/SGDVサーポ種別
        /// </summary>
        private uint API_SERIES_MODEL_SGDVMD = 9;

        #endregion "定数定義"

        #region "変数定義"

        /// <summary>
        /// 入力時のSGD7W/V識別フラグ(方)
        /// </summary>
        private uint MDMode;

        /// <summary>
        /// 信号情報
        /// </summary>
        private readonly IOInputSignalData inputSignalData;

        /// <summary>
        /// 入力信号タイマ
        /// </summary>
        public IOSignalInputTimerViewModel _inputTimerViewModel;

        /// <summary>
        /// Set once from servoIdList.Count and passed to every IOGridDataRev2 row that
        /// CreateGridDispData builds.
        /// </summary>
        private readonly int servoIdNum;     // 選択されたサーボ数

        /// <summary>
        /// コンボボックスで選択された項目のインデックス
        /// </summary>
        private int comboIndex;

        /// <summary>
        /// Stays -1 until a drop-down pick closes the combo. The pick sets it to the edited row,
        /// and FlexGridItem_CellEditEnding reads it and resets it.
        /// </summary>
        private int slectrow = -1;

        /// <summary>
        /// ExtAxis of the row whose editor was prepared last. FlexGridItem_CellEditEnding forwards
        /// it to UpdatePinNo or UpdateInputPolarity, so it must belong to the same row as slectrow.
        /// </summary>
        private int extaxis;

        /// <summary>
        /// モード管理サービス
        /// </summary>
        private readonly IInterprocessComService _interprocComService;

        /// <summary>
        /// Makes Dispose(bool) do its work at most once, whether it is reached from Dispose or from
        /// the finalizer.
        /// </summary>
        private bool _disposed;

        #endregion "変数定義"

        #region "初期化・終了化処理"

        /// <summary>
        /// 入力グリッド画面ビューモデルのコンストラクター
        /// </summary>
        /// <param name="container"></param>
        /// <param name="gridView">IOグリッドビュー</param>
        /// <param name="servoIdList"> サーボIdリスト</param>
        /// <param name="componentIdList"> コンポーネントIDリスト</param>
        /// <param name="_oparamModel">監視パラメータモデルクラス</param>
        /// <param name="_pamEditGridViewModel">パラメータ編集画面のViewModel</param>
        /// <param name="_monstGridViewModel">監視パラメータステータス画面のViewModel</param>
        /// <param name="_monioGridViewModel">監視パラメータInIO画面のViewModel</param>
        /// <param name="allocationType">パラメータ編集のDIP割付方法</param>
        /// <param name="allocationMode">パラメータ編集の割付モード</param>
        /// <param name="inputTimerViewModel">入力信号タイマViewModel</param>
        public IOSignalInputGridViewModel(IUnityContainer container, IOSignalGridView gridView,
                                          List<uint> servoIdList, List<uint> componentIdList,
                                          IObservableParameterModel _oparamModel,
                                          IParameterEditGridViewModel _pamEditGridViewModel,
                                          MonStatusGridViewModel _monstGridViewModel,
                                          MonIOGridViewModel _monioGridViewModel,
                                          IOSignalInputTimerViewModel inputTimerViewModel,
                                          uint allocationType,
                                          List<uint> allocationMode)
            : base(container, gridView, servoIdList, componentIdList, _oparamModel, _pamEditGridViewModel, allocationType, allocationMode)
        {
            // The last argument is passed as 0. The object is created before the assignment below
            // so that signalData and inputSignalData refer to one instance.
            inputSignalData = new IOInputSignalData(_container, servoIdList, componentIdList, _oparamModel, _pamEditGridViewModel, _monstGridViewModel, _monioGridViewModel, 0);
            // Base-class methods such as UpdatePinNo, CancelEditSignalDisp and the monitor update
            // read signalData. Sharing the instance makes their changes visible to this class and
            // to the grid rows built from it.
            signalData = inputSignalData;

            // サーボ個数の取得
            servoIdNum = servoIdList.Count;

            // RunMonitor pulls its data from this timer view model, so it is stored before the
            // monitor display can be started below.
            _inputTimerViewModel = inputTimerViewModel;

            // モード管理サービスの取得
            _interprocComService = container.Resolve<IInterprocessComService>();

            // 選択しているコンポーネントIDのComponentAxisInfo.lSeriesIDを取得し、SERIES_MODEL_SGDV_Mから算出した値と同値の時、７W/V識別フラグを立てる
            if (_componentService.GetComponentAxisInfo(this.inputSignalData.ComponentIdList[0]).lSeriesID == API_SERIES_MODEL_SGDVMD)
            {
                // Only ComponentIdList[0] is checked. MDMode 1 is later passed to InitPinNoCell
                // and UpdatePinNo, and it selects the single-port path of the IOAllocType 2 branch
                // in FlexGridItem_PrepareCellForEdit.
                MDMode = 1;
            }
            else
            {
                // Any other series ID of the first component leaves the flag at 0, which selects
                // the multi-port path in FlexGridItem_PrepareCellForEdit.
                MDMode = 0;
            }


            //IO割付表示タイマ開始
            if (DispMode == DispModeType.MONITOR)
            {
                //パラメータ編集画面側で値を書き込む
                StartMonitorDisp(1);
            }
        }

        /// <summary>
        /// 物理端子情報の表示
        /// </summary>
        public void Start(DispModeType mode)
        {
            // The mode is stored before the grid is built. Start does not start or stop the
            // monitor display itself.
            DispMode = mode;

            // 入力信号内部情報の取得
            // 信号情報の取得
            if (!(inputSignalData.LoadInputSignalDatat(IOAllocType, IOAllocMode) == 0))
            {
                // 入力用信号情報の取得に失敗しました。
                System.Windows.Forms.MessageBox.Show(
                    Resources.MSG_INPUT_NOT_GET_INFO, Resources.TITLE_IOSIGNAL_MSG,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }

            // 表示に使用する情報の取得
            List<IOSignalStatusInfo> signalStatusInfo = inputSignalData.IOSignalStatusList;
            // Physical terminal entries, each with a name, an ExtAxis and a pinNo string. Every
            // pin cell and every terminal drop-down is built from this list. If loading failed
            // above, the method still continues with whatever the lists hold.
            List<EvlavanServoINPUTPHYSICALINFO> connectorList = inputSignalData.InputPhysicalInfoList;
            // One entry per input signal. Its Count sets both the number of DispData rows and the
            // number of row-header rows.
            List<EvlavanServoINPUTLIST> rowList = inputSignalData.InputList;

            // The grid is captured once here, and columns, row headers and merging are all set on
            // it below.
            Grid grid = _GridView.IoGrid;

            //上部アドレス表示行を見えないようにする
            _GridView.Clm1.Width = new GridLength(0);
            // WPF lets MinWidth override Width, so both are set to 0 to hide the address column.
            _GridView.Clm1.MinWidth = 0;

            // グリッドの幅指定
            GridPanel gridheader = grid.ColumnHeaders;
            // Column 0 binds to IOdataItem[0], the necessity text, and is always read-only. A
            // column's position in ColumnHeaders.Columns must match the IOdataItem index it binds,
            // because the handlers use e.Column as an IOdataItem index.
            Column colheader1 = new Column
            {
                Binding = new Binding(string.Format("{0}[{1}]", "IOdataItem", 0)),
                HeaderBackground = new SolidColorBrush(Color.FromArgb(255, 0, 89, 153)),
                HeaderForeground = Brushes.White,
                HeaderHorizontalAlignment = HorizontalAlignment.Center,
                Header = Resources.IO_HEADER_ALLOCATION,
                Width = new GridLength(60, GridUnitType.Pixel),
                Background = Brushes.White,
                Foreground = Brushes.Black,
                IsReadOnly = true
            };

            // Column 0 is added first. The handlers rely on the order pin = 1 and polarity = 2
            // when they test e.Column.
            gridheader.Columns.Add(colheader1);

            // The pin column leaves IsReadOnly at its default. Whether it is editable is decided
            // later from the allocation type and mode.
            Column colheader2 = new Column
            {
                Binding = new Binding(string.Format("{0}[{1}]", "IOdataItem", 1)),
                HeaderBackground = new SolidColorBrush(Color.FromArgb(255, 0, 89, 153)),
                HeaderForeground = Brushes.White,
                HeaderHorizontalAlignment = HorizontalAlignment.Center,
                Header = Resources.IO_HEADER_PINNO,
                Width = new GridLength(100, GridUnitType.Pixel),
                Background = Brushes.White,
                Foreground = Brushes.Black,
                HorizontalAlignment = HorizontalAlignment.Center
            };
            // Index 1 is the pin column that FlexGridItem_PrepareCellForEdit, CheckSignalOverlap
            // and CheckSignalAllocation read.
            gridheader.Columns.Add(colheader2);

            // The polarity column is explicitly editable here. Its drop-down holds exactly two
            // items, with values 0 and 1.
            Column colheader3 = new Column
            {
                Binding = new Binding(string.Format("{0}[{1}]", "IOdataItem", 2)),
                HeaderBackground = new SolidColorBrush(Color.FromArgb(255, 0, 89, 153)),
                HeaderForeground = Brushes.White,
                HeaderHorizontalAlignment = HorizontalAlignment.Center,
                Header = Resources.IO_HEADER_POLARITY,
                Width = new GridLength(100, GridUnitType.Pixel),
                Background = Brushes.White,
                Foreground = Brushes.Black,
                IsReadOnly = false
            };
            gridheader.Columns.Add(colheader3);

            // The monitor column is read-only and is filled by RunMonitor through the base class's
            // UpdateSignalStatus.
            Column colheader4 = new Column
            {
                Binding = new Binding(string.Format("{0}[{1}]", "IOdataItem", 3)),
                HeaderBackground = new SolidColorBrush(Color.FromArgb(255, 0, 89, 153)),
                HeaderForeground = Brushes.White,
                HeaderHorizontalAlignment = HorizontalAlignment.Center,
                Header = Resources.IO_HEADER_MONITOR,
                Width = new GridLength(150, GridUnitType.Pixel),
                Background = Brushes.White,
                Foreground = Brushes.Black,
                IsReadOnly = true
            };
            // The handlers attached next are removed again in Dispose(bool).
            gridheader.Columns.Add(colheader4);

            // コンボボックスを開こうとした時のイベントハンドラ
            _GridView.IoGrid.BeginningEdit += FlexGridItem_BeginningEdit;
            // コンボボックスのイベントハンドラ
            _GridView.IoGrid.PrepareCellForEdit += FlexGridItem_PrepareCellForEdit;
            // CellEditEndingイベントハンドラ
            _GridView.IoGrid.CellEditEnding += FlexGridItem_CellEditEnding;


            // 表示情報の作成(内部データを編集して表示用データを作成)
            DispData = CreateGridDispData(signalStatusInfo, connectorList, rowList);
            // DispData is assigned before it becomes ItemsSource, so row indexes in DispData match
            // grid row indexes for every handler and check method.
            grid.ItemsSource = DispData;

            // Only IOAllocMode[0], the first component's mode, is consulted here. In every other
            // case the two columns keep the settings given when they were created.
            if (IOAllocType == 0 && IOAllocMode[0] == 0)
            {
                // グリッドセルのデータをまとめて読み取り専用にする
                // 割付方法が標準DIPもしくは標準割付モードが標準DIP時は
                //「物理端子」と「極性」を読み取り専用とする
                _GridView.IoGrid.ColumnHeaders.Columns[1].IsReadOnly = true;
                // These are column-level locks. SetGridReadOnly and the mode-switch methods later
                // toggle these same two columns.
                _GridView.IoGrid.ColumnHeaders.Columns[2].IsReadOnly = true;
            }

            // 行ヘッダーに表示する文字を設定
            GridPanel rowheader = grid.RowHeaders;
            // Row-header column 0 holds the signal name. A second column is added just below for
            // the axis text.
            rowheader.Columns[0].Width = new GridLength(80, GridUnitType.Pixel);
            // The new column becomes index 1, which IOAllocationRefreshView also writes to. Start
            // must therefore run before that method.
            rowheader.Columns.Add(new Column());
            rowheader.Columns[1].Width = new GridLength(50, GridUnitType.Pixel);
            // Uses the same header brush as the four data columns so that the headers match.
            rowheader.Columns[1].HeaderBackground = new SolidColorBrush(Color.FromArgb(255, 0, 89, 153));
            rowheader.Columns[1].HeaderForeground = Brushes.White;
            rowheader.Columns[1].HeaderHorizontalAlignment = HorizontalAlignment.Center;
            // 行ヘッダーに表示する文字を設定
            for (int row = 0; row < rowList.Count; row++)
            {
                // The signal name goes in the first row-header column, in the same order as the
                // DispData rows.
                rowheader[row, 0] = rowList[row].name;
                // Reset for every row. If no component's exaddr matches, the axis cell of the row
                // is never written.
                string servoiddisp = "";
                ushort extAxis;
                // Each component is tested against this row. When several components share an
                // exaddr, the last match writes its text over the earlier ones.
                foreach (uint _componentId in inputSignalData.ComponentIdList)
                {
                    // Only exaddr is read from the axis info here. It is compared with the row's
                    // ExtAxis converted to a zero-based value.
                    EvlavanServoAXIS_INFO info = _componentService.GetComponentAxisInfo(_componentId);

                    // ExtAxis 0 and ExtAxis 1 both map to 0. For example, ExtAxis 3 gives 2 and
                    // matches a component whose exaddr is 2.
                    if (rowList[row].ExtAxis == 0)
                    {
                        extAxis = 0;
                    }
                    else
                    {
                        extAxis = (ushort)(rowList[row].ExtAxis - 1);
                    }

                    // extAxis is a ushort and exaddr comes from the axis info. A row matches only
                    // when the two are equal.
                    if (extAxis == info.exaddr)
                    {
                        //ComponentID->IFType->IFtypeで分岐して名称を取ってくる
                        //以前はEXアドレスのみの表示だったが、SGEM対応時EXアドレスごとのモーター種別(EX_MotorType)
                        //を取ってくる事となったので、モーター名称でなくオートクリア２入力のみ分岐
                        if (_interprocComService.AppExecMode == AppExecMode.AUTOCLEAR2)
                        {
                            // In AUTOCLEAR2 mode the axis cell shows the motor type name of the
                            // component instead of its EX address.
                            servoiddisp = _productService.GetMotorTypeName(_interprocComService.AppExecMode, _componentId);
                        }
                        else
                        {
                            //それ以外ならEXアドレス表示
                            _productService.GetDispExAddress(_componentId, ref servoiddisp);
                        }
                        // Written inside the component loop, so a later matching component
                        // overwrites the value.
                        rowheader[row, 1] = servoiddisp;
                    }
                }
            }

            // 左上セルのヘッダーに表示する文字を設定
            grid.TopLeftCells[0, 1] = Resources.IO_HEADER_AXIS;
            // Merging must be allowed on both top-left columns for the axis header text set on
            // cell [0,1] to merge.
            grid.TopLeftCells.Columns[1].AllowMerging = true;
            grid.TopLeftCells.Columns[0].AllowMerging = true;
            // With AllowMerging.RowHeaders, adjacent row headers that have equal text, such as the
            // same axis label, merge into one cell.
            grid.AllowMerging = AllowMerging.RowHeaders;
        }

        /// <summary>
        /// 監視データを更新する処理
        /// </summary>
        protected override void RunMonitor()
        {
            // モニタ情報
            List<EvlavanServoMONITOR_STATUS[]> statusList = null;
            // Both lists are filled by reference from the timer view model and indexed by
            // component position. Each must have an entry for every item of ComponentIdList.
            List<List<IOSignaelMoniterData>> ioList = null;

            // These two collections are created once and passed to every component iteration.
            // Their contents at each UpdateSignalStatus call are whatever GetMonitorDispInputList
            // leaves in them.
            List<IOSignaelMoniterData> tempIoList = new List<IOSignaelMoniterData>();             // 画面表示用ソート済み入力監視情報
            Dictionary<string, string> insertIoList = new Dictionary<string, string>();             // 表示するコネクタ情報

            // 信号情報の取得
            _inputTimerViewModel.GetInputMonitorData(ref statusList);
            // The status and I/O lists are read first, then processed together per component.
            _inputTimerViewModel.GetInputMonitorInfo(ref ioList);

            // Component index i selects that component's status and I/O lists, and
            // UpdateSignalStatus also receives it to know which component's rows to update.
            for (int i = 0; i < signalData.ComponentIdList.Count; i++)
            {
                // 画面表示用ソート済み入力監視情報の取得
                inputSignalData.GetMonitorDispInputList(ioList[i], statusList[i], tempIoList, insertIoList);

                // 入力信号情報の表示
                UpdateSignalStatus(tempIoList, insertIoList, IOAllocType, i);
            }
        }

        /// <summary>
        /// 入力信号の表示情報ViewModelの作成
        /// (内部データを編集して表示用データを作成)
        /// </summary>
        public ObservableCollection<IOGridData> CreateGridDispData(
                                List<IOSignalStatusInfo> signalStatusInfo,
                                List<EvlavanServoINPUTPHYSICALINFO> connectorList,
                                List<EvlavanServoINPUTLIST> rowList)
        {
            // A new collection is returned on every call. Callers assign it to DispData and to the
            // grid's ItemsSource.
            ObservableCollection<IOGridData> dispData = new ObservableCollection<IOGridData>();
            // Each iteration creates a new IOGridDataRev2 that knows signalData, the connector
            // count and servoIdNum.
            IOGridDataRev2 gridLine;

            // One grid row per rowList entry. signalStatusInfo is indexed with the same i, so it
            // must be at least as long as rowList.
            for (int i = 0; i < rowList.Count; i++)
            {
                // 表示に必要な情報の取得(信号情報のセット)

                gridLine = new IOGridDataRev2(signalData, INFO_NUM, connectorList.Count, CONNECT_COMM_NUM, servoIdNum);

                // [必要かどうか]に使用: 必要 or 必要でない
                string info;

                // mark 1 gives the necessary text and 2 the disable text, while 0 or any other
                // value gives the enable text. SetGridReadOnly looks for the disable text and
                // CheckSignalAllocation for the necessary text.
                switch (rowList[i].mark)
                {
                    case 1:
                        info = Resources.IO_ALLOCATION_NECESSARY;   // "必要"
                        break;

                    case 2:
                        info = Resources.IO_ALLOCATION_DISABLE;     // "必要でない"
                        break;

                    case 0:
                    default:
                        info = Resources.IO_ALLOCATION_ENABLE;      // "-"
                        break;
                }

                // The column arguments 0 to 3 in these Init calls match the grid column positions
                // set up in Start.
                gridLine.InitInfoCell(info, 0, i);  // 必要かどうか

                // A row with ExtAxis > 0 uses the allocation mode of its own axis. For example,
                // ExtAxis 2 reads IOAllocMode[1]. A row with ExtAxis 0 always passes mode 0 and
                // MDMode 0.
                if (signalStatusInfo[i].ExtAxis > 0)
                {
                    gridLine.InitPinNoCell(signalStatusInfo[i], connectorList, 1, i, IOAllocType, IOAllocMode[signalStatusInfo[i].ExtAxis - 1], MDMode);    // 物理端子名
                }
                else
                {
                    gridLine.InitPinNoCell(signalStatusInfo[i], connectorList, 1, i, IOAllocType, 0, 0);    // 物理端子名
                }

                // Polarity is initialized from the status entry's PolarityStatus, with a final
                // argument of 0.
                gridLine.InitPolarityCell(signalStatusInfo[i].PolarityStatus, 2, i, 0);    // 極性

                // The monitor cell starts out with the signal name. RunMonitor updates its state
                // afterwards.
                gridLine.InitMonitorCell(rowList[i].name, 3, i);  // 監視

                dispData.Add(gridLine);
            }

            // The rows are in rowList order, which is the order Start and IOAllocationRefreshView
            // use for the row headers.
            return dispData;
        }

        /// <summary>
        /// 編集不可能なセルに対してTextBoxを読み取り専用にする
        /// </summary>
        public void SetGridReadOnly()
        {
            // The grid's Rows collection is indexed with DispData row numbers, which works because
            // DispData is the ItemsSource.
            Grid iogrid = _GridView.IoGrid;

            // Rows are only ever locked here, never unlocked. IOAllocationRefreshView clears this
            // state by giving the grid a new ItemsSource.
            for (int row = 0; row < DispData.Count; row++)
            {
                // 物理端子の信号名が1つでも'なし'だったら、読み取り専用にする
                CellInfo info = (DispData[row] as IOGridDataRev2).IOdataItem[0];

                // The match uses Contains, not equality, and null cells are skipped. A row whose
                // necessity cell shows the disable text is locked completely, pin and polarity
                // columns included.
                if (info != null && info.DispValue.Contains(Resources.IO_ALLOCATION_DISABLE))
                {
                    // This row-level lock holds even while InputSignalChangeMonitorMode makes
                    // columns 1 and 2 editable.
                    iogrid.Rows[row].IsReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Returns true only when the cell at row and col exists and shows exactly str. The
        /// drop-down builders use it to find where the current value sits in their list, so the
        /// combo opens with it selected.
        /// </summary>
        private bool GetCurrentIndex(int row, int col, string str)
        {
            bool result = false;
            CellInfo cellinfo = DispData[row].IOdataItem[col];     // 選択されたセルが属する行番号[0...n]
            // An empty cell returns false, so no drop-down item is preselected for it.
            if (cellinfo != null && cellinfo.DispValue == str)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// 選択されたセルが属する行番号[0...n]
        /// </summary>
        private void FlexGridItem_BeginningEdit(object sender, CellEditEventArgs e)
        {
            // Negative rows are header rows and are let through unchanged.
            if (e.Row >= 0)
            {
                // A cell showing "-" is cancelled before an editor is created, so
                // FlexGridItem_PrepareCellForEdit never runs for it.
                if ((DispData[e.Row] as IOGridDataRev2).IOdataItem[e.Column].DispValue.CompareTo("-") == 0)
                {
                    // 入力编辑选空时，不编辑
                    e.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Fills the combo editor of a pin or polarity cell. Each item is added to droplist for
        /// display and, at the same position, to selectindex for the value to store, so the two
        /// lists must stay paired.
        /// </summary>
        private void FlexGridItem_PrepareCellForEdit(Object sender, CellEditEventArgs e)
        {
            if (e.Row >= 0)
            {
                // Kept in a local so the lambdas attached below can end editing on the grid and
                // give focus back to it.
                Grid fg = _GridView.IoGrid;

                // Only editors that are a Border wrapping a C1FlexComboBox are customized. Any
                // other editor is left as it is.
                Border border = e.Editor as Border;
                if (border != null)
                {
                    ComboBox cmb = border.Child as ComboBox;
                    if (cmb != null)
                    {
                        cmb.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        cmb.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
                        // The drop-down is enabled because its list is filled below and opened as
                        // soon as the editor loads.
                        cmb.IsDropDownEnabled = true;
                        cmb.Padding = new Thickness(1, 0, 0, 0);

                        // 日本語入力を抑制する
                        cmb.SetValue(System.Windows.Input.InputMethod.IsInputMethodEnabledProperty, false);

                        // The combo is made focusable and its own focus scope so it keeps keyboard
                        // focus while its list is open.
                        cmb.Focusable = true;
                        System.Windows.Input.FocusManager.SetIsFocusScope(cmb, true);   // 強制Focus

                        // 入力中のコンボボックスの位置
                        int comIndex = -1;
                        // IOSignalInfoList is indexed by grid row. ReadOnlyList holds keys equal
                        // to the item value plus 1 for choices that are already taken.
                        List<IOSignalInfo> signalinfo = inputSignalData.IOSignalInfoList;
                        // Stored now because the value is read later in
                        // FlexGridItem_CellEditEnding, after the editor has closed.
                        extaxis = signalinfo[e.Row].ExtAxis;
                        // Each text added here must get exactly one selectindex entry at the same
                        // position. The comIndex local stays -1 unless an entry equals the cell's
                        // current text.
                        List<string> droplist = new List<string>();
                        // DropDownItemsの選択可能項目
                        string strItem = string.Empty;
                        // Holds the value that is written to comboIndex when droplist item k is
                        // picked. The value can differ from k because taken terminals are left out
                        // of droplist.
                        List<int> selectindex = new List<int>();

                        // Pin column. IOAllocType 2 builds port-aware lists, and every other type
                        // uses the standard DIP list further down.
                        if (e.Column == 1)
                        {
                            // 物理端子欄

                            //データリスト内にあるポートごとの端子数をカウントする
                            List<EvlavanServoINPUTPHYSICALINFO> connector = inputSignalData.InputPhysicalInfoList;

                            // Counts the items added so far, so it is the droplist position of the
                            // next item.
                            int dropNum = 0;
                            // Number of terminals per port, indexed by ExtAxis - 1. It starts with
                            // two entries and grows in the multi-port path.
                            List<int> ioK00K01PortCount = new List<int> { 0, 0 };
                            // Counts every connector on the row's axis, listed or not, so the
                            // stored value is the terminal's position within its port and not
                            // within droplist.
                            int selectindex2 = 0;
                            if (IOAllocType == 2)
                            {
                                //A1 SERVOPACKのみなので二重扱わない
                                if (MDMode == 1)
                                {
                                    //A1 SERVOPACKポート別端子数取得
                                    for (int i = 0; i < connector.Count; i++)
                                    {
                                        // In this path only ports with ExtAxis 1 are counted.
                                        // Their count places the disable entry after the last
                                        // terminal.
                                        if (connector[i].ExtAxis == 1)
                                        {
                                            ioK00K01PortCount[0]++;
                                        }
                                    }

                                    for (int i = 0; i < connector.Count; i++)
                                    {
                                        // Only terminals on the row's own axis are offered.
                                        if (signalinfo[e.Row].ExtAxis == connector[i].ExtAxis)
                                        {
                                            // Here pinNo is parsed as one integer. The multi-port
                                            // path below splits it on commas instead.
                                            int pinno = int.Parse(connector[i].pinNo);

                                            // A terminal already held by another signal, found in
                                            // ReadOnlyList under pin + 1, is left out of the list
                                            // but still advances selectindex2.
                                            if (!(signalinfo[e.Row].ReadOnlyList.ContainsKey(pinno + 1)))           // 他の端子が割り付いているか確認
                                            {
                                                strItem = connector[i].name;
                                                droplist.Add(strItem);

                                                if (GetCurrentIndex(e.Row, e.Column, strItem))
                                                {
                                                    comIndex = dropNum;
                                                }
                                                dropNum++;
                                                // Example: three terminals on the axis with pin 1
                                                // taken. droplist shows positions 0 and 2, and
                                                // selectindex becomes [0, 2].
                                                selectindex.Add(selectindex2);
                                            }
                                            selectindex2++;
                                        }
                                    }

                                    //割付禁止を一番下に付ける
                                    strItem = Resources.IO_ALLWAYS_DISABLE;
                                    // The disable entry is always added last in this path, whether
                                    // or not it is in ReadOnlyList.
                                    droplist.Add(strItem);
                                    // Its stored value is the port 1 terminal count + 1. For
                                    // example, 5 terminals store 6.
                                    selectindex.Add(ioK00K01PortCount[0] + 1);
                                    if (GetCurrentIndex(e.Row, e.Column, strItem))
                                    {
                                        comIndex = dropNum;
                                    }
                                    dropNum++;
                                }
                                else
                                {

                                    //F0230_00 ブラシ化FW ExAddress拡張
                                    //numberOfmaxExaddresses数に従って
                                    //データ配列をレコードを一つずつめっくていく

                                    //A1 SERVOPACKポート別端子数取得
                                    for (int i = 0; i < connector.Count; i++)
                                    {
                                        // Connectors with ExtAxis 0 are not counted for any port.
                                        if (connector[i].ExtAxis > 0)
                                        {
                                            //ポート数の最大値設定
                                            if (ioK00K01PortCount.Count < connector[i].ExtAxis)
                                            {
                                                // Grows the counter list so that index ExtAxis - 1
                                                // exists. For example, ExtAxis 3 with two entries
                                                // adds one zero.
                                                for (int j = ioK00K01PortCount.Count; j < connector[i].ExtAxis; j++)
                                                {
                                                    ioK00K01PortCount.Add(0);
                                                }
                                            }
                                            // After this loop each entry holds the number of
                                            // connectors on that port.
                                            ioK00K01PortCount[connector[i].ExtAxis - 1]++;
                                        }
                                    }

                                    // Taken when the row's axis is in mode 1 and at least one
                                    // choice is already taken. Otherwise the else branch below
                                    // builds the list.
                                    if ((IOAllocMode[signalinfo[e.Row].ExtAxis - 1] == 1) && (signalinfo[e.Row].ReadOnlyList.Count > 0))
                                    {
                                        //標準割付禁止
                                        for (int i = 0; i < connector.Count; i++)
                                        {
                                            // Only connectors on the row's own axis are
                                            // considered.
                                            if (signalinfo[e.Row].ExtAxis == connector[i].ExtAxis)
                                            {
                                                Boolean bFlag = true;

                                                // pinNo may list several comma-separated pins. The
                                                // terminal is offered only if none of them appears
                                                // in ReadOnlyList.
                                                foreach (string wkPinNo in connector[i].pinNo.Split(','))
                                                {   // カンマ区切りでdisp_data>physicalInfoListのpinNoを分割している

                                                    int pinno = int.Parse(wkPinNo);
                                                    // Keys in ReadOnlyList are pin + 1, the same offset
                                                    // used in the other branches.
                                                    if (signalinfo[e.Row].ReadOnlyList.ContainsKey(pinno + 1))           // 他の端子が割り付いているか確認
                                                    {
                                                        bFlag = false;
                                                        break;
                                                    }
                                                }

                                                if (bFlag == true)
                                                {
                                                    strItem = connector[i].name;
                                                    droplist.Add(strItem);

                                                    if (GetCurrentIndex(e.Row, e.Column, strItem))
                                                    {
                                                        comIndex = dropNum;
                                                    }
                                                    dropNum++;
                                                    // selectindex3 is the number of connectors on all
                                                    // lower ports.
                                                    int selectindex3 = 0;
                                                    for (int j = 1; j < signalinfo[e.Row].ExtAxis; j++)
                                                    {
                                                        selectindex3 += ioK00K01PortCount[j - 1];
                                                    }
                                                    // Turns the global connector index into a position
                                                    // within the port. For example, with port counts [4,
                                                    // 3] and ExtAxis 2, connector i = 5 stores 1. This
                                                    // holds when connectors are listed port by port in
                                                    // ascending ExtAxis order.
                                                    selectindex.Add(i - selectindex3);
                                                }
                                            }
                                        }

                                        //「常時有効」を一番下に付ける
                                        strItem = Resources.IO_ALLWAYS_ENABLE;
                                        // Always-enable is added after the terminals, even when
                                        // ReadOnlyList contains it.
                                        droplist.Add(strItem);
                                        // In this path always-enable stores the port's terminal
                                        // count and always-disable stores that count + 1. For
                                        // example, count 3 stores 3 and 4.
                                        selectindex.Add(ioK00K01PortCount[signalinfo[e.Row].ExtAxis - 1]);

                                        if (GetCurrentIndex(e.Row, e.Column, strItem))
                                        {
                                            comIndex = dropNum;
                                        }
                                        dropNum++;

                                        // Always-disable is always the last item in this path.
                                        strItem = Resources.IO_ALLWAYS_DISABLE;
                                        droplist.Add(strItem);
                                        selectindex.Add(ioK00K01PortCount[signalinfo[e.Row].ExtAxis - 1] + 1);

                                        if (GetCurrentIndex(e.Row, e.Column, strItem))
                                        {
                                            comIndex = dropNum;
                                        }
                                        dropNum++;
                                    }
                                    else
                                    {
                                        //標準割付モードもしくは標準割付モードが割付禁止ではない場合
                                        int kIndex=0;
                                        //選択項目を取得
                                        //割付しか出来ないのでキー数は順番データ順と同じ
                                        for(int kJ=0; kJ< (signalinfo[e.Row].ExtAxis-1); kJ++)
                                        {
                                            // kIndex is the number of connectors on lower ports,
                                            // which is the list offset of the first terminal of
                                            // the row's port.
                                            kIndex += ioK00K01PortCount[kJ];
                                        }
                                        // The loop runs to count + 2, so the last two passes
                                        // produce always-enable and always-disable. A terminal
                                        // pass (i < count) adds an item only if key i + 1 is free
                                        // and the connector name is not "Reserve".
                                        for (int i = 0; i < (ioK00K01PortCount[signalinfo[e.Row].ExtAxis - 1] + 2); i++)
                                        {
                                            //i=数,selectindexには所属ポートのカウント ポートが変わるたびにselectindexも新たに割り付く
                                            //除外リスト（他の端子に割り当てられているとき)もしくは予約端子にアクセスする前に初期化するのが好例か
                                            //除外リストと予約端子の中身を見て意味を持つif文をさす
                                            //Reserveの文字、置換文字列にしていたけどjpn(日本語環境)では「を」になってしまうのでベタ打ち
                                            if ((i >= ioK00K01PortCount[signalinfo[e.Row].ExtAxis - 1]) || (!signalinfo[e.Row].ReadOnlyList.ContainsKey(i + 1) && (connector[i + kIndex].name.CompareTo("Reserve") != 0)))
                                            {
                                                if (i < ioK00K01PortCount[signalinfo[e.Row].ExtAxis - 1])
                                                {
                                                    // The terminal's selectindex value, i, is added
                                                    // further down after dropNum++. The special entries
                                                    // add theirs at once, which keeps both lists the
                                                    // same length.
                                                    strItem = connector[i + kIndex].name;
                                                    droplist.Add(strItem);
                                                }
                                                else if (i == ioK00K01PortCount[signalinfo[e.Row].ExtAxis - 1])
                                                {
                                                    // A port with fewer than 7 terminals stores 7 for
                                                    // always-enable, and a larger port stores i, which
                                                    // equals the count. For example, 5 terminals store 7
                                                    // and 9 terminals store 9.
                                                    var enableidx= ioK00K01PortCount[signalinfo[e.Row].ExtAxis - 1] < 7 ? 7 : i;       //7以下なら7に飛ばす enableindexと同値
                                                    // If that value is taken (key + 1 is in
                                                    // ReadOnlyList), continue skips the match check and
                                                    // dropNum++, so nothing is added for it.
                                                    if (!signalinfo[e.Row].ReadOnlyList.ContainsKey(enableidx + 1))
                                                    {
                                                        strItem = Resources.IO_ALLWAYS_ENABLE;
                                                        droplist.Add(strItem);
                                                        selectindex.Add(enableidx);
                                                    }
                                                    else continue;      //他の端子に割り振られていたので無視
                                                }
                                                else if (i == ioK00K01PortCount[signalinfo[e.Row].ExtAxis - 1]+1)
                                                {
                                                    // Always-disable stores 8 when the port has fewer
                                                    // than 7 terminals, otherwise count + 1. For
                                                    // example, 5 terminals store 8 and 9 terminals store
                                                    // 10.
                                                    var disableidx = ioK00K01PortCount[signalinfo[e.Row].ExtAxis - 1] < 7 ? 8 : i;       //7以下なら8に飛ばす disableindexと同値
                                                    if (!signalinfo[e.Row].ReadOnlyList.ContainsKey(disableidx + 1))
                                                    {
                                                        strItem = Resources.IO_ALLWAYS_DISABLE;
                                                        droplist.Add(strItem);
                                                        selectindex.Add(disableidx);
                                                    }
                                                    else continue;      //他の端子に割り振られていたので無視
                                                }

                                                // strItem now holds the text just added in whichever
                                                // branch ran, so the current-value check always
                                                // matches the newest item.
                                                if (GetCurrentIndex(e.Row, e.Column, strItem))
                                                {
                                                    comIndex = dropNum;
                                                }
                                                dropNum++;
                                                //割付禁止除外対象選択リストの番号追加
                                                if (i< ioK00K01PortCount[signalinfo[e.Row].ExtAxis - 1])
                                                {
                                                    selectindex.Add(i);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                //標準DIP割付
                                for (int i = 0; i < (connector.Count + 2); i++)// コネクタ情報の取り出し
                                {
                                    // The loop index is both the connector index and the stored
                                    // value, and key i + 1 in ReadOnlyList removes a choice.
                                    // Positions 7 and 8 always become always-enable and
                                    // always-disable, whatever connector sits there. For example,
                                    // with 7 connectors i runs from 0 to 8 and both special
                                    // entries appear.
                                    if (!signalinfo[e.Row].ReadOnlyList.ContainsKey(i + 1))
                                    {
                                        if (i == 7)         //7番目は常時有効
                                        {
                                            strItem = Resources.IO_ALLWAYS_ENABLE;
                                            droplist.Add(strItem);
                                        }
                                        else if (i == 8)    //8番目は常時無効
                                        {

                                            strItem = Resources.IO_ALLWAYS_DISABLE;
                                            droplist.Add(strItem);
                                        }
                                        else
                                        {
                                            // Any position past the connector list other than 7
                                            // and 8 adds nothing.
                                            if (i >= connector.Count )continue;      //要素を超えたら終了
                                            // Connectors named "Reserve" are never offered.
                                            if (connector[i].name.CompareTo("Reserve") == 0) continue;    //予約ワードなら無視

                                            strItem = connector[i].name;
                                            droplist.Add(strItem);
                                        }
                                        if (GetCurrentIndex(e.Row, e.Column, strItem))
                                        {
                                            comIndex = dropNum;
                                        }
                                        dropNum++;
                                        // The raw loop position is stored, so a picked terminal
                                        // maps straight back to its connector index.
                                        selectindex.Add(i);
                                    }
                                }
                            }
                        }
                        else if (e.Column == 2)
                        {
                            // 極性欄
                            // 入力信号用のドロップダウンの値
                            strItem = Resources.IO_POLARITY_NORMAL_IN;
                            // Polarity offers exactly two items at fixed positions, so comIndex is
                            // set to 0 or 1 directly.
                            droplist.Add(strItem);
                            if (GetCurrentIndex(e.Row, e.Column, strItem))
                            {
                                comIndex = 0;
                            }
                            // Normal polarity stores 0 and reversed stores 1.
                            // FlexGridItem_CellEditEnding accepts only these two values.
                            selectindex.Add(0);             // 正論理selectIndex

                            strItem = Resources.IO_POLARITY_REVERSAL_IN;
                            droplist.Add(strItem);
                            if (GetCurrentIndex(e.Row, e.Column, strItem))
                            {
                                comIndex = 1;
                            }
                            selectindex.Add(1);             // 負論理selectIndex
                        }

                        // The list replaces any previous items. A comIndex of -1 opens the combo
                        // with nothing selected.
                        cmb.DropDownItems = droplist;
                        cmb.SelectedIndex = comIndex;

                        //コンボボックスで選択すると編集終了してしまうので
                        cmb.Loaded += (s, a) =>
                        {
                            // Opens the list as soon as the editor appears, so a single click both
                            // starts the edit and shows the choices.
                            if (cmb.IsDroppedDown == false)
                            {
                                cmb.IsDroppedDown = true;
                            }
                        };
                        //値を選んだら編集終わる処理だが今回当ては18行下のFlexGridItem_CellEditEndingで行われる
                        //コンボボックスを選択し終わったら保存
                        cmb.IsDroppedDownChanged += (s,a) =>      //無名関数型のイベントハンドラ
                        {
                            // Runs each time the list closes. Closing without a selection
                            // (SelectedIndex -1) records nothing, and the later edit end then
                            // changes nothing.
                            if (cmb.IsDroppedDown == false)  //何かを選択すると再度falseになる模様
                            {
                                if (cmb.SelectedIndex != -1)
                                {
                                    slectrow = e.Row;
                                    // The droplist position is translated into the stored value
                                    // through the paired selectindex list.
                                    comboIndex = selectindex[cmb.SelectedIndex];

                                    // Ending the edit here raises CellEditEnding, which reads
                                    // slectrow and comboIndex set just above.
                                    fg.FinishEditing();
                                }
                            }
                        };
                        //編集を終えて何処かをクリックすると編集終了できない問題に対処
                        cmb.Unloaded += (s, a) =>   //無名関数型のイベントハンドラ
                        {
                            // Gives focus back to the grid when the editor is removed, so a click
                            // elsewhere can end editing.
                            fg.Focus();
                        };
                    }
                }
            }
        }

        /// <summary>
        /// コンボボックスの編集終了時、編集された値を行クラスのインスタンスに代入する
        /// CellEditEndingをつけることで編集終了後1度しか呼ばれなくなるため
        /// 選択してComboBoxの値を更新したときにSelectionChangedは使わない
        /// </summary>
        private void FlexGridItem_CellEditEnding(Object sender, CellEditEventArgs e)
        {
            // slectrow is -1 unless a value has just been picked in a drop-down, and it is reset
            // after use, so any edit ending without a pick changes nothing.
            if (slectrow < 0) { return; }
            // UpdatePinNo needs the connector list to turn comboIndex back into a terminal.
            List<EvlavanServoINPUTPHYSICALINFO> connectorList = inputSignalData.InputPhysicalInfoList;
            // e.Column follows the grid column order from Start: 1 is the pin column and 2 the
            // polarity column.
            if (e.Column == 1)  // 物理端子
            {
                // A negative index means nothing to apply. Any other value is whatever selectindex
                // paired with the picked item.
                if (comboIndex >= 0)
                {
                    // コンボボックスの値の代入
                    UpdatePinNo( comboIndex, slectrow, connectorList, 1, IOAllocType, extaxis, MDMode);
                }
            }
            else if (e.Column == 2) // 極性
            {
                // Only the two polarity values, 0 and 1, are applied.
                if (comboIndex >= 0 & comboIndex <= 1)
                {
                    // The stored extaxis and MDMode go with the row and value, just as they do for
                    // UpdatePinNo.
                    UpdateInputPolarity(comboIndex, slectrow, 2, IOAllocType, extaxis, MDMode);
                }
            }
            slectrow = -1;
        }


        /// <summary>
        /// 編集されていないか
        /// </summary>
        /// <returns></returns>
        public bool CheckEditInputSignal()
        {
            // Returns true at the first row, in any component, whose EditFlg is set. It returns
            // false when no row is flagged or the lists are empty.
            for (int componentIndex = 0; componentIndex < this.signalData.ComponentIdList.Count; componentIndex++)
            {
                // ParamEditValueList is indexed by component position and needs one entry per item
                // of ComponentIdList.
                for (int row = 0; row < signalData.ParamEditValueList[componentIndex].Count; row++)
                {
                    if (signalData.ParamEditValueList[componentIndex][row].EditFlg)                 // 編集されているか
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 表示情報に対して編集をキャンセル
        /// </summary>
        public void CancelEditInputSignalDisp()
        {
            // The work is done by the base class, which acts on the shared signalData.
            this.CancelEditSignalDisp();
        }

        /// <summary>
        /// 信号割付の重複チェック
        /// </summary>
        public bool CheckSignalOverlap()
        {
            List<EvlavanServoINPUTPHYSICALINFO> connectorList = inputSignalData.InputPhysicalInfoList;
            List<EvlavanServoINPUTLIST> rowList = inputSignalData.InputList;
            // Compares the pin cell of each row with every other row. Returns true at the first
            // pair of different rows that show the same terminal, for example rows 2 and 5 both
            // showing the same terminal name.
            for (int row = 0; row < rowList.Count; row++)
            {
                // インデックスを入力信号用に変更
                IOGridDataRev2 _line = DispData[row] as IOGridDataRev2;
                for (int j = 0; j < rowList.Count; j++)
                {
                    // A row is never compared with itself, so a row's own value never counts as a
                    // duplicate.
                    if (row != j)
                    {
                        IOGridDataRev2 _line2 = DispData[j] as IOGridDataRev2;
                        // The always-enable, always-disable and "-" texts are excluded, so several
                        // rows may share them without counting as overlap.
                        if (_line.IOdataItem[1].DispValue != Resources.IO_ALLWAYS_ENABLE &
                            _line.IOdataItem[1].DispValue != Resources.IO_ALLWAYS_DISABLE &
                            _line.IOdataItem[1].DispValue != "-" &
                            _line.IOdataItem[1].DispValue == _line2.IOdataItem[1].DispValue)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 割付が必要な信号が未割付か
        /// </summary>
        /// <returns></returns>
        public bool CheckSignalAllocation()
        {
            List<EvlavanServoINPUTPHYSICALINFO> connectorList = inputSignalData.InputPhysicalInfoList;
            List<EvlavanServoINPUTLIST> rowList = inputSignalData.InputList;
            // Returns true when any row whose necessity cell shows the necessary text has no real
            // terminal in its pin cell.
            for (int row = 0; row < rowList.Count; row++)
            {
                // インデックスを入力信号用に変更

                IOGridDataRev2 _line = DispData[row] as IOGridDataRev2;
                // Rows marked with the enable or disable text in column 0 are not checked.
                if (_line.IOdataItem[0].DispValue == Resources.IO_ALLOCATION_NECESSARY)
                {
                    CellPinNoInfo _pinCell = _line.IOdataItem[1] as CellPinNoInfo;
                    // Always-enable, always-disable and "-" all count as unallocated for a
                    // necessary signal.
                    if (_pinCell.DispValue == Resources.IO_ALLWAYS_ENABLE ||
                        _pinCell.DispValue == Resources.IO_ALLWAYS_DISABLE ||
                        _pinCell.DispValue == "-")
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 監視モードへの切り替え
        /// </summary>
        /// <returns></returns>
        public void InputSignalChangeMonitorMode()
        {
            // Columns 1 and 2 are unlocked first, then SetGridReadOnly locks the rows whose
            // necessity cell shows the disable text. Row locks therefore override the column
            // setting.
            DispMode = DispModeType.MONITOR;

            _GridView.IoGrid.ColumnHeaders.Columns[1].IsReadOnly = false;
            _GridView.IoGrid.ColumnHeaders.Columns[2].IsReadOnly = false;

            // 編集不可能なセルに対してTextBoxを読み取り専用にする
            this.SetGridReadOnly();
        }

        /// <summary>
        /// 強制出力モードへの切り替え
        /// </summary>
        public void IntputSignalChangeForcedOutMode()
        {
            // Both editable columns are locked for forced-output mode. Row-level locks are left as
            // they were.
            DispMode = DispModeType.FORCED_OUT;

            _GridView.IoGrid.ColumnHeaders.Columns[1].IsReadOnly = true;
            _GridView.IoGrid.ColumnHeaders.Columns[2].IsReadOnly = true;
        }

        /// <summary>
        /// 入力信号割付状況更新処理開始
        /// </summary>
        public void UpdateStartIOAllocation()
        {
            // Starts the monitor display with the same argument that the constructor uses in
            // monitor mode.
            StartMonitorDisp(1);
        }

        /// <summary>
        /// 入力信号割付状況更新処理停止
        /// </summary>
        public void UpdateStopIOAllocation()
        {
            // The base class's stop routine is also called from Dispose(bool).
            StopMonitorDisp();
        }

        /// <summary>
        /// 入力画面表示再構築
        /// </summary>
        /// <param name="mode">割付方法</param>
        public void IOAllocationRefreshView(uint mode)
        {
            // 変数初期化
            if (inputSignalData.IOSignalInfoList != null)
            {
                // The lists are cleared, when present, before MakeInputSignalDispInfo and
                // MakeInputSignalStatusDispInfo rebuild them for the new mode.
                inputSignalData.IOSignalInfoList.Clear();
            }

            if (inputSignalData.IOSignalStatusList != null)
            {
                inputSignalData.IOSignalStatusList.Clear();
            }

            // 入力情報の表示データ作成
            inputSignalData.MakeInputSignalDispInfo(mode);
            // The status list is rebuilt after the signal info. CreateGridDispData reads both,
            // together with the connector and input lists.
            inputSignalData.MakeInputSignalStatusDispInfo(mode);

            //DispDataが前回表示されていたら
            if (DispData != null)
            {
                //予め表示してたDispDataのコレクションを初期化
                DispData.Clear();
            }

            // 表示情報の作成
            DispData = CreateGridDispData(inputSignalData.IOSignalStatusList,inputSignalData.InputPhysicalInfoList, inputSignalData.InputList);
            // A new collection replaces the old one as ItemsSource. Row-level read-only flags are
            // then set again below.
            _GridView.IoGrid.ItemsSource = DispData;

            // Here the mode argument alone decides, whereas Start checks IOAllocType and
            // IOAllocMode[0].
            if (mode == 0)
            {
                // グリッドセルのデータをまとめて読み取り専用にする
                // 割付方法が標準DIPもしくは標準割付モードが標準DIP時は
                //「物理端子」と「極性」を読み取り専用とする
                _GridView.IoGrid.ColumnHeaders.Columns[1].IsReadOnly = true;
                // Mode 0 locks the pin and polarity columns for every row.
                _GridView.IoGrid.ColumnHeaders.Columns[2].IsReadOnly = true;
            }
            else
            {
                // 割付方法が編集まで
                _GridView.IoGrid.ColumnHeaders.Columns[1].IsReadOnly = false;
                // Any other mode unlocks both columns, and SetGridReadOnly then locks the rows
                // whose necessity cell shows the disable text.
                _GridView.IoGrid.ColumnHeaders.Columns[2].IsReadOnly = false;

                // 編集不可能なセルに対してTextBoxを読み取り専用にする
                this.SetGridReadOnly();
            }

            // 行ヘッダーに表示する文字を設定
            GridPanel rowheader = _GridView.IoGrid.RowHeaders;
            // Row-header column 1 must already exist, which holds once Start has added it.
            rowheader.Columns[1].HeaderBackground = new SolidColorBrush(Color.FromArgb(255, 0, 89, 153));
            rowheader.Columns[1].HeaderForeground = Brushes.White;
            rowheader.Columns[1].HeaderHorizontalAlignment = HorizontalAlignment.Center;

            // 行ヘッダーに表示する文字を設定

            for (int row = 0; row < inputSignalData.InputList.Count; row++)
            {
                // Each row header's name is rewritten in InputList order, matching the new
                // DispData rows.
                rowheader[row, 0] = inputSignalData.InputList[row].name;

                // lANG_IO_SGD7W_EX_ADDRESS_[A,B,C]

                if (inputSignalData.InputList[row].ExtAxis == 0 || inputSignalData.InputList[row].ExtAxis == 1)
                {
                    // Unlike Start, the axis text is a fixed letter. ExtAxis 0 or 1 gives "A", 2
                    // gives "B" and 3 gives "C", and any other value leaves the cell as it was.
                    rowheader[row, 1] = "A";
                }
                else if (inputSignalData.InputList[row].ExtAxis == 2)
                {
                    rowheader[row, 1] = "B";
                }
                else if (inputSignalData.InputList[row].ExtAxis == 3)
                {
                    rowheader[row, 1] = "C";
                }
            }
            // 左上セルのヘッダーに表示する文字を設定
            _GridView.IoGrid.TopLeftCells[0, 1] = Resources.IO_HEADER_AXIS;
            _GridView.IoGrid.TopLeftCells.Columns[1].AllowMerging = true;
            _GridView.IoGrid.TopLeftCells.Columns[0].AllowMerging = true;
            // Merging is set again so that equal axis letters merge, and the whole cell range is
            // then invalidated so the grid repaints with the new texts.
            _GridView.IoGrid.AllowMerging = AllowMerging.RowHeaders;

            //行の再描画
            _GridView.IoGrid.Invalidate(new CellRange(0, 0, _GridView.IoGrid.Rows.Count - 1, _GridView.IoGrid.Columns.Count - 1));
        }

        #endregion "初期化・終了化処理"

        #region "IDisposable コード"

        /// <summary>
        /// 外部から呼ばれるDisposeメソッド
        /// </summary>
        public void Dispose()
        {
            // Managed cleanup runs first, and only then is finalization cancelled.
            Dispose(true);

            // With finalization suppressed, the finalizer never runs Dispose(false) for an object
            // that has already been disposed.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 内部のDispose(bool)メソッド
        /// </summary>
        /// <param name="disposing">trueの場合はDisposeメソッドから(マネージリソースの解放), falseの場合はデストラクタから</param>
        protected virtual void Dispose(bool disposing)
        {
            // A second call returns at once, so the monitor stop and handler removal happen only
            // once.
            if (_disposed)
            {
                return;
            }

            // The flag is set before any cleanup work runs.
            _disposed = true;
            if (disposing == true)
            {
                // The monitor display is stopped first, then the three grid handlers attached in
                // Start are removed.
                this.StopMonitorDisp();
                // ここからマネージオブジェクトの終了コードを記述
                _GridView.IoGrid.PrepareCellForEdit -= FlexGridItem_PrepareCellForEdit;
                _GridView.IoGrid.BeginningEdit -= FlexGridItem_BeginningEdit;
                _GridView.IoGrid.CellEditEnding -= FlexGridItem_CellEditEnding;
            }
        }

        /// <summary>
        /// GC呼び出し時のFinalizerコード
        /// </summary>
        ~IOSignalInputGridViewModel()
        {
            // Passing false runs no managed cleanup: only the flag is set, and neither the grid
            // nor the monitor display is touched.
            Dispose(false);
        }

        #endregion "IDisposable コード"
    }
}
