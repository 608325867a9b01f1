/*
 * Builds and drives a WPF FlexGrid listing servo output signals, one row per signal, with columns
 * for allocation status, assigned connector, polarity and live monitor state. The constructor
 * creates an IOOutputSignalData and stores it as the shared base signalData. Start must then run
 * to load the signal lists, build columns and row headers, hook the grid's edit events and bind
 * the rows. Editing moves through three handlers in order: BeginningEdit rejects cells shown as
 * "-", PrepareCellForEdit fills a drop-down and records the row's ExtAxis, and closing the
 * drop-down with a choice stores selectedRow and comboIndex for CellEditEnding to apply.
 * RunMonitor refreshes status from the timer view model, and Dispose stops monitoring and detaches
 * the edit handlers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Modules.IOSignal.DataItem;
using NorroBex.Modules.IOSignal.Views;
using NorroBex.Modules.Parameter.Interface;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Monitor.Interface;
using System.Windows.Input;

namespace NorroBex.Modules.IOSignal.ViewModels
{
    /// <summary>
    /// IO出力信号グリッドビューモデルクラス
    /// </summary>
    public class IOSignalOutputGridViewModel : IOSignalGridViewModel, IDisposable
    {
        /// <summary>
        /// Set once in the constructor: 1 when the first component's series ID equals
        /// API_SERIES_MODEL_SGDVMD, otherwise 0. It chooses the connector-list branch when a
        /// drop-down is built, and it is passed to InitPinNoCell, UpdatePinNo and
        /// UpdateOutputPolarity.
        /// </summary>
        private uint MDMode;
        readonly uint API_SERIES_MODEL_SGDVMD = 9u;

        /// <summary>
        /// IO設定画面接続詳細接続ポート列挙定数
        /// </summary>
        private const int CONNECT_COMM_NUM = 1;
        /// <summary>
        /// Passed to every IOGridDataRev2 row and to StartMonitorDisp in UpdateStartIOAllocation.
        /// </summary>
        private const int INFO_NUM = 1;
        /// <summary>
        /// Number of servo IDs given to the constructor, passed unchanged to each IOGridDataRev2
        /// row.
        /// </summary>
        readonly int servoIdNum;

        /// <summary>
        /// Row of a combo selection waiting to be applied; -1 means none. PrepareCellForEdit's
        /// drop-down handler sets it, and CellEditEnding reads it and resets it to -1.
        /// </summary>
        int selectedRow = -1;

        /// <summary>
        /// Refers to the same object as the inherited signalData, typed as IOOutputSignalData so
        /// output-only members such as OutputList and OutputPhysicalInfoList can be reached without
        /// a cast.
        /// </summary>
        private readonly IOOutputSignalData outputSignalData;
        /// <summary>
        /// IO出力割付画面用グリッド表示データの編集用
        /// Commitするまでデータはサーボパラメータへ保存されない
        /// </summary>
        public IOSignalOutputTimerViewModel _outputTimerViewModel;
        /// <summary>
        /// Index chosen in the drop-down when it closed; CellEditEnding range-checks it before
        /// using it.
        /// </summary>
        int comboIndex;
        /// <summary>
        /// ExtAxis of the row whose drop-down was prepared last. CellEditEnding passes it on, so it
        /// must belong to the same row as selectedRow.
        /// </summary>
        private int extaxis;
        /// <summary>
        /// Read in Start to pick how the axis model text is obtained for each row header.
        /// </summary>
        private readonly IInterprocessComService _interprocComService;

        /// <summary>
        /// IO出力信号割付コンストラクタ
        /// </summary>
        /// <param name="container"></param>
        /// <param name="gridView"></param>
        /// <param name="servoIdList"></param>
        /// <param name="componentIdList"></param>
        /// <param name="_oparamModel"></param>
        /// <param name="_pamEditGridViewModel"></param>
        /// <param name="outputTimerViewModel"></param>
        /// <param name="allocationType"></param>
        /// <param name="allocationMode"></param>
        public IOSignalOutputGridViewModel(IUnityContainer container,
            IOSignalGridView gridView, List<uint> servoIdList, List<uint> componentIdList,
            IObservableParameterModel _oparamModel, IParameterEditGridViewModel _pamEditGridViewModel, IOSignalOutputTimerViewModel outputTimerViewModel,
            uint allocationType, List<uint> allocationMode) :
            base(container, gridView, servoIdList, componentIdList, _oparamModel, _pamEditGridViewModel, allocationType, allocationMode)
        {
            // The connection count CONNECT_COMM_NUM (1) is fixed here and reused for every row and
            // every pin update.
            outputSignalData = new IOOutputSignalData(_container, servoIdList, componentIdList, _oparamModel, _pamEditGridViewModel, CONNECT_COMM_NUM);
            // The base class works through signalData, for example in RunMonitor's loop and in
            // CheckEditOutputSignal, so it must hold this same object.
            signalData = outputSignalData;

            servoIdNum = servoIdList.Count;

            this._outputTimerViewModel = outputTimerViewModel;
            this._interprocComService = container.Resolve<IInterprocessComService>();
            // Only the first component ID is checked, so the list must hold at least one entry or
            // the index throws. That component's series alone decides MDMode for the whole grid.
            if (_componentService.GetComponentAxisInfo(outputSignalData.ComponentIdList[0]).lSeriesID == API_SERIES_MODEL_SGDVMD)
            {
                MDMode = 1;
            }
            else
            {
                MDMode = 0;
            }

            /* 監視モードの場合にはタイマを起動する */
            if (DispMode == DispModeType.MONITOR)
            {
                // Starts monitoring at construction only when the inherited display mode is
                // already MONITOR. Otherwise UpdateStartIOAllocation or a later call starts it.
                StartMonitorDisp(3);
            }
        }

        /// <summary>
        /// IO画面信号割付一覧画面モードによる初期化
        /// </summary>
        /// <param name="mode"></param>
        public void Start(DispModeType mode)
        {
            // Stored before anything else so the base class sees the new mode during the rest of
            // the setup.
            DispMode = mode;

            /* YENF_ドライバ出力信号一覧データの取得 */
            if (outputSignalData.LoadOutputSignalDatat(IOAllocType, IOAllocMode) != 0)
            {
                // A failed load only shows a warning. Setup continues with whatever lists
                // outputSignalData currently holds.
                System.Windows.Forms.MessageBox.Show(Properties.Resources.MSG_OUTPUT_NOT_GET_INFO, Properties.Resources.TITLE_IOSIGNAL_MSG,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
            // These three lists are read by row index together below and in CreateGridDispData.
            // signalStatusInfo must have at least as many entries as rowList.
            List<IOSignalStatusInfo> signalStatusInfo = outputSignalData.IOSignalStatusList;
            List<EvlavanServoOUTPUTPHYSICALINFO> connectorList = outputSignalData.OutputPhysicalInfoList;
            List<EvlavanServoOUTPUTLIST> rowList = outputSignalData.OutputList;

            C1FlexGrid flxg = _GridView.IoGrid;

            /* コネクタ割付事前情報Index=0は使用しないためグリッド表示しない */
            _GridView.Clm1.Width = new GridLength(0.0);
            // MinWidth is cleared as well, since a non-zero minimum would keep the hidden column
            // visible.
            _GridView.Clm1.MinWidth = 0;

            /* ヘッダーのスタイルを指定 */
            GridPanel Hflxg = flxg.ColumnHeaders;
            // Each column N binds to IOdataItem[N] of its row. The same indices are used by
            // CreateGridDispData (0 status, 1 connector, 2 polarity, 3 monitor) and by the edit
            // handlers' e.Column checks.
            Column clm0 = new Column();
            clm0.Binding = new System.Windows.Data.Binding(String.Format("{0}[{1}]", "IOdataItem", 0));
            Brush bc = new SolidColorBrush(Color.FromArgb(255, 0, 89, 153)); ;
            clm0.Width = new GridLength(60.0, GridUnitType.Pixel);
            clm0.HeaderBackground = bc;
            clm0.HeaderForeground = Brushes.White;
            clm0.HeaderHorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            clm0.Background = Brushes.White;
            clm0.Foreground = Brushes.Black;
            // The allocation status column is derived from the signal list and cannot be edited.
            clm0.IsReadOnly = true;
            Hflxg.Columns.Add(clm0);

            // This column's header text is written into header cell (0,0) instead of using the
            // Header property that the other columns use.
            Hflxg[0, 0] = Properties.Resources.IO_HEADER_ALLOCATION; /* 割付状態 */

            Column clm1 = new Column();
            clm1.Binding = new System.Windows.Data.Binding(String.Format("{0}[{1}]", "IOdataItem", 1));
            clm1.Header = Properties.Resources.IO_HEADER_PINNO; /* コネクタNo */
            clm1.HeaderBackground = bc;
            clm1.HeaderForeground = Brushes.White;
            clm1.HeaderHorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            clm1.Width = new GridLength(100.0, GridUnitType.Pixel);
            clm1.Background = Brushes.White;
            clm1.Foreground = Brushes.Black;
            clm1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            // Editable column; its editor is the drop-down filled in PrepareCellForEdit.
            clm1.IsReadOnly = false;
            Hflxg.Columns.Add(clm1);

            Column clm2 = new Column();
            clm2.Binding = new System.Windows.Data.Binding(String.Format("{0}[{1}]", "IOdataItem", 2));
            clm2.HeaderBackground = bc;
            clm2.HeaderForeground = Brushes.White;
            clm2.HeaderHorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            clm2.Header = Properties.Resources.IO_HEADER_POLARITY; /* 信号極性 */
            clm2.Width = new GridLength(100.0, GridUnitType.Pixel);
            clm2.Background = Brushes.White;
            clm2.Foreground = Brushes.Black;
            // Editable column; PrepareCellForEdit offers the two polarity values for it.
            clm2.IsReadOnly = false;
            Hflxg.Columns.Add(clm2);

            Column clm3 = new Column();
            clm3.Binding = new System.Windows.Data.Binding(String.Format("{0}[{1}]", "IOdataItem", 3));
            clm3.HeaderBackground = bc;
            clm3.HeaderForeground = Brushes.White;
            clm3.HeaderHorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            clm3.Header = Properties.Resources.IO_HEADER_MONITOR; /* モニタ */
            clm3.Width = new GridLength(150.0, GridUnitType.Pixel);
            clm3.Background = Brushes.White;
            clm3.Foreground = Brushes.Black;
            // The monitor column is refreshed by RunMonitor and is never edited.
            clm3.IsReadOnly = true;
            Hflxg.Columns.Add(clm3);

            // Dispose detaches these three handlers. They share the selectedRow, comboIndex and
            // extaxis fields to carry a choice from the drop-down to CellEditEnding.
            flxg.BeginningEdit += FlexGridItem_BeginningEdit;
            flxg.PrepareCellForEdit += FlexGridItem_PrepareCellForEdit;
            flxg.CellEditEnding += FlexGridItem_CellEditEnding;

            // Rows must exist in DispData before binding, because the handlers and
            // CheckSignalOverlap index DispData by grid row number.
            DispData = CreateGridDispData(signalStatusInfo, connectorList, rowList);

            flxg.ItemsSource = DispData;

            /*
             * 行列ヘッダのレイアウト設定
             */
            GridPanel flxg2 = flxg.RowHeaders;
            // Adds a second row-header column (index 1) for the axis model. Index 0 keeps the
            // signal name.
            flxg2.Columns.Add(new Column());
            flxg2.Columns[1].Width = new GridLength(50.0, GridUnitType.Pixel);
            flxg2.Columns[1].HeaderBackground = bc;
            flxg2.Columns[1].HeaderForeground = System.Windows.Media.Brushes.White;
            flxg2.Columns[1].HeaderHorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            flxg2.Columns[0].Width = new GridLength(80.0, GridUnitType.Pixel);


            /* 割付信号モデルの設定 */
            for (int i = 0; i < rowList.Count; i++)
            {
                // Row header column 0 shows the signal's name, and column 1 is filled below from
                // the matching axis.
                flxg2[i, 0] = rowList[i].name;
                string str_model = "";
                ushort exAddr;
                foreach (uint componentId in outputSignalData.ComponentIdList)
                {
                    EvlavanServoAXIS_INFO axisInfo = _componentService.GetComponentAxisInfo(componentId);
                    if (rowList[i].ExtAxis == 0)
                    {
                        // ExtAxis 0 and 1 both map to address 0. For example, ExtAxis 3 gives
                        // exAddr 2 and matches the component whose axis exaddr is 2.
                        exAddr = 0;
                    }
                    else
                    {
                        exAddr = (ushort)(rowList[i].ExtAxis - 1);
                    }
                    // If no component matches, column 1 of that row header stays empty. If several
                    // match, the last match wins.
                    if (exAddr == axisInfo.exaddr)
                    {
                        if (_interprocComService.AppExecMode == AppExecMode.SERVO_CONNECT)
                        {
                            // In SERVO_CONNECT mode the motor type name is shown; any other mode
                            // fills str_model by reference with the display address.
                            str_model = _productService.GetMotorTypeName(_interprocComService.AppExecMode, componentId);
                        }
                        else /* SERVO_EMULATION */
                        {
                            _productService.GetDispExAddress(componentId, ref str_model);
                        }
                        flxg2[i, 1] = str_model;
                    }
                }
            }

            /* 左上のヘッダーのレイアウト設定 */
            flxg.TopLeftCells[0, 1] = Properties.Resources.IO_HEADER_AXIS; /* 軸情報 */
            // Lets the two top-left header cells merge, so the axis information caption set above
            // can span both row-header columns.
            flxg.TopLeftCells.Columns[1].AllowMerging = true;
            flxg.TopLeftCells.Columns[0].AllowMerging = true;

            // Merging is limited to the row headers, so adjacent identical axis entries can be
            // shown as one cell while data cells stay separate.
            flxg.AllowMerging = AllowMerging.RowHeaders;
        }

        /// <summary>
        /// 監視関数
        /// </summary>
        protected override void RunMonitor()
        {
            // Both lists are filled by reference from the timer view model and hold one entry per
            // component, indexed like signalData.ComponentIdList.
            List<EvlavanServoMONITOR_STATUS[]> outputMonitorData = null;
            List<List<IOSignaelMoniterData>> outputMonitorInfo = null;

            // These two collections are created once and handed to every loop pass below rather
            // than recreated for each component.
            List<IOSignaelMoniterData> monitorOutputData = new List<IOSignaelMoniterData>();
            Dictionary<string, string> inputSignalDictionary = new Dictionary<string, string>();

            _outputTimerViewModel.GetOutputMonitorData(ref outputMonitorData);

            _outputTimerViewModel.GetOutputMonitorInfo(ref outputMonitorInfo);

            for (int i = 0; i < signalData.ComponentIdList.Count; i++)
            {
                // Builds the display list for component i from that component's monitor info and
                // status array. Both timer lists must have at least ComponentIdList.Count entries.
                outputSignalData.GetMonitorDispOutputList(outputMonitorInfo[i], outputMonitorData[i], monitorOutputData, inputSignalDictionary, 0);

                // Pushes the monitor results into the grid rows for component i.
                UpdateSignalStatus(monitorOutputData, inputSignalDictionary, IOAllocType, i);
            }
        }

        /// <summary>
        /// 初期化時にグリッド表示する用のデータを生成し、配列を返す。
        /// </summary>
        /// <param name="signalStatusInfo">信号状態情報</param>
        /// <param name="connectorList">事前情報</param>
        /// <param name="rowList">出力信号一覧</param>
        /// <returns>出力信号のデータ配列</returns>
        public ObservableCollection<IOGridData> CreateGridDispData(List<IOSignalStatusInfo> signalStatusInfo,
        List<EvlavanServoOUTPUTPHYSICALINFO> connectorList, List<EvlavanServoOUTPUTLIST> rowList)
        {

            // Builds one IOGridDataRev2 per output signal, in rowList order, so grid row i matches
            // rowList[i], signalStatusInfo[i] and the row header set in Start.
            ObservableCollection<IOGridData> ioGridData = new ObservableCollection<IOGridData>();

            for (int i = 0; i < rowList.Count; i++)
            {
                IOGridDataRev2 oData = new IOGridDataRev2(signalData, CONNECT_COMM_NUM, connectorList.Count, INFO_NUM, servoIdNum);

                string str_mark = "";
                // mark 1 shows "necessary", mark 2 shows "disable", and any other value shows
                // "enable". SetGridReadOnly later makes rows with the "disable" text read-only.
                switch (rowList[i].mark)
                {
                    case 1:
                        str_mark = Properties.Resources.IO_ALLOCATION_NECESSARY; /* 必須 */
                        break;
                    case 2:
                        str_mark = Properties.Resources.IO_ALLOCATION_DISABLE; /* 不可 */
                        break;
                    default:
                        str_mark = Properties.Resources.IO_ALLOCATION_ENABLE;  /* 可 */
                        break;
                }
                oData.InitInfoCell(str_mark, 0, i);

                // The allocation mode list is zero-based by axis: ExtAxis 2 reads IOAllocMode[1].
                // Rows with ExtAxis 0 use mode 0 and MDMode 0 instead of the real values.
                if (signalStatusInfo[i].ExtAxis > 0)
                {
                    oData.InitPinNoCell(signalStatusInfo[i], connectorList, CONNECT_COMM_NUM, i, IOAllocType, IOAllocMode[signalStatusInfo[i].ExtAxis - 1], MDMode);
                }
                else
                {
                    oData.InitPinNoCell(signalStatusInfo[i], connectorList, CONNECT_COMM_NUM, i, IOAllocType, 0, 0);
                }
                oData.InitPolarityCell(signalStatusInfo[i].PolarityStatus, 2, i, CONNECT_COMM_NUM);
                // The monitor cell starts with the signal name; RunMonitor updates its status
                // later.
                oData.InitMonitorCell(rowList[i].name, 3, i);
                ioGridData.Add(oData);
            }
            return ioGridData;
        }

        #region edit
        /// <summary>
        /// IO画面グリッドの編集不可部分の属性変更
        /// </summary>
        public void SetGridReadOnly()
        {
            C1FlexGrid gridItem = _GridView.IoGrid;
            // Works on the rows bound by Start, so it only has an effect after Start has run.
            ObservableCollection<IOGridData> gridDispData = DispData;
            /*********************割当状態***************************/
            for (int i = 0; i < gridDispData.Count; i++)
            {
                CellInfo cellInfo = gridDispData[i].IOdataItem[0];
                if (cellInfo != null)
                {
                    // A substring match on the status text marks the whole row read-only. Rows are
                    // only set to read-only here and never set back.
                    if (cellInfo.DispValue.Contains(Properties.Resources.IO_ALLOCATION_DISABLE))
                    {
                        gridItem.Rows[i].IsReadOnly = true;
                    }
                }
            }
        }
        #endregion edit

        #region ComboBoxedit

        /// <summary>
        /// Returns true only when the cell's displayed text equals str exactly. The drop-down
        /// builder uses it to find which entry matches the current value, and a null cell gives
        /// false.
        /// </summary>
        private bool GetCurrentIndex(int row, int col, string str)
        {
            bool retFlg = false;
            CellInfo cellInfo = DispData[row].IOdataItem[col];
            if (cellInfo != null)
            {
                if (cellInfo.DispValue == str)
                {
                    retFlg = true;
                }
            }
            return retFlg;
        }
        #endregion ComboBoxedit

        #region event
        /// <summary>
        /// IO出力割付ダブルクリック時イベント
        /// 編集禁止セルの場合はイベントをキャンセル
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void FlexGridItem_BeginningEdit(object sender, CellEditEventArgs e)
        {
            // Only non-negative rows index DispData; other rows pass through unchanged.
            if (e.Row >= 0)
            {
                // Cells showing "-" are not editable, so the edit is cancelled before any editor
                // opens.
                if (((IOGridDataRev2)DispData[e.Row]).IOdataItem[e.Column].DispValue.CompareTo("-") == 0)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// 編集セルがクリックされた時のイベント
        /// 編集セルをクリックした時に表示するコントロールの編集イベントを追加する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void FlexGridItem_PrepareCellForEdit(object sender, CellEditEventArgs e)
        {
            C1FlexComboBox cmb;
            C1FlexGrid fg;
            // フォーカスを移動するためにグリッドを取得しておく
            if (e.Row >= 0)
            {
                // Kept so the drop-down handlers below can end the edit and give focus back to the
                // grid.
                fg = _GridView.IoGrid;
                // エディットを取得
                Border rctControl = e.Editor as Border;
                // Only editors made of a Border wrapping a C1FlexComboBox are customised; any
                // other editor is left alone.
                if (rctControl != null)
                {
                    // コンボを取得
                    cmb = rctControl.Child as C1FlexComboBox;
                    if (cmb != null)
                    {
                        // Style out --->
                        cmb.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        cmb.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
                        // Together with the Loaded handler below, this opens the list as soon as
                        // editing starts.
                        cmb.IsDropDownEnabled = true;
                        cmb.Padding = new System.Windows.Thickness(3, 0, 0, 0);
                        // IME無しでセット
                        cmb.SetValue(InputMethod.IsInputMethodEnabledProperty, false);
                        // Style out <---

                        // コントロールにフォーカスを移す
                        cmb.Focusable = true;
                        // Makes the combo a focus scope so keyboard focus stays inside it while
                        // its list is open.
                        FocusManager.SetIsFocusScope(cmb, true);

                        // Openドロップダウンリスト状態の時にコンボボックスに何も選択されていなかった場合のためにInitialを挿入
                        int initial = -1;

                        // The row's ExtAxis is saved in a field because CellEditEnding runs later
                        // and needs the same value.
                        List<IOSignalInfo> dispIoInfo = outputSignalData.IOSignalInfoList;
                        extaxis = dispIoInfo[e.Row].ExtAxis;
                        // アイテム
                        List<string> items = new List<string>();
                        // 登録する項目
                        string title = string.Empty;
                        // 信号割付
                        if (e.Column == 1)
                        {
                            // 接続コネクタ情報リスト
                            List<EvlavanServoOUTPUTPHYSICALINFO> connectorList = outputSignalData.OutputPhysicalInfoList;
                            // 表示例を取得
                            title = Properties.Resources.IO_INVALID;
                            // The "invalid" entry is always item 0, so choosing it gives
                            // comboIndex 0. num counts the items added so far, and initial becomes
                            // the index of the item matching the cell's current text, or stays -1.
                            items.Add(title);

                            int num = 0;

                            if (GetCurrentIndex(e.Row, e.Column, title))
                            {
                                initial = num;
                            }
                            num += 1;

                            // Allocation type 2 filters connectors by the row's ExtAxis; the other
                            // branch lists every usable connector whatever its axis.
                            if (IOAllocType == 2)
                            {
                                // With MDMode 1, every connector on the row's axis is offered,
                                // with no read-only check.
                                if (MDMode == 1)
                                {
                                    for (int i = 0; i < connectorList.Count; i++)
                                    {
                                        if (connectorList[i].ExtAxis == extaxis)
                                        {
                                            title = connectorList[i].name;
                                            items.Add(title);
                                            if (GetCurrentIndex(e.Row, e.Column, title))
                                            {
                                                initial = num;
                                            }
                                            num += 1;
                                        }
                                    }
                                }
                                else
                                {
                                    // An ExtAxis of 0 is treated as allocation mode 0, as in
                                    // CreateGridDispData.
                                    if (extaxis > 0 && IOAllocMode[extaxis - 1] == 1) // 動的割付モードがWhole Allocation
                                    {
                                        for (int i = 0; i < connectorList.Count; i++)
                                        {
                                            if (connectorList[i].ExtAxis == extaxis)
                                            {
                                                bool flag = true;
                                                // pinNo is a comma-separated list of pins, and the
                                                // read-only keys are pin + 1. For example, "3,4"
                                                // checks keys 4 and 5, and one hit hides the
                                                // connector.
                                                string[] pinno = connectorList[i].pinNo.Split(new char[] { ',' });
                                                for (int j = 0; j < pinno.Length; j++)
                                                {
                                                    // int.Parse throws if an entry is not a plain
                                                    // integer.
                                                    int aggPinNo = int.Parse(pinno[j]);
                                                    if (dispIoInfo[e.Row].ReadOnlyList.ContainsKey(aggPinNo + 1))
                                                    {
                                                        flag = false;
                                                        break;
                                                    }
                                                }
                                                if (flag == true)
                                                {
                                                    title = connectorList[i].name;
                                                    items.Add(title);
                                                    if (GetCurrentIndex(e.Row, e.Column, title))
                                                    {
                                                        initial = num;
                                                    }
                                                    num += 1;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        for (int i = 0; i < connectorList.Count; i++)
                                        {
                                            // Here the read-only key is the connector's position +
                                            // 1, not its pin numbers: the first connector is
                                            // checked against key 1.
                                            if (!dispIoInfo[e.Row].ReadOnlyList.ContainsKey(i + 1))
                                            {
                                                if (connectorList[i].ExtAxis == extaxis)
                                                {
                                                    title = connectorList[i].name;
                                                    items.Add(title);
                                                    if (GetCurrentIndex(e.Row, e.Column, title))
                                                    {
                                                        initial = num;

                                                    }
                                                    num += 1;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else /* FUNCTION_V1 */
                            {
                                // Connectors with a read-only key and those named exactly
                                // "Reserve" are left out; ExtAxis is not checked.
                                for (int i = 0; i < connectorList.Count; i++)
                                {
                                    if (!dispIoInfo[e.Row].ReadOnlyList.ContainsKey(i + 1))
                                    {
                                        if (connectorList[i].name.CompareTo("Reserve") != 0)
                                        {
                                            title = connectorList[i].name;
                                            items.Add(title);
                                            if (GetCurrentIndex(e.Row, e.Column, title))
                                            {
                                                initial = num;
                                            }
                                            num += 1;
                                        }
                                    }
                                }
                            }
                        }
                        // 信号極性
                        else if (e.Column == 2)
                        {
                            // 表示例を取得
                            title = Properties.Resources.IO_POLARITY_NORMAL_OUT;
                            // Normal polarity is index 0 and reversal is index 1. CellEditEnding
                            // accepts only these two values for column 2.
                            items.Add(title);
                            if (GetCurrentIndex(e.Row, e.Column, title))
                            {
                                initial = 0;
                            }
                            title = Properties.Resources.IO_POLARITY_REVERSAL_OUT;
                            items.Add(title);
                            if (GetCurrentIndex(e.Row, e.Column, title))
                            {
                                initial = 1;
                            }
                        }
                        cmb.DropDownItems = items;
                        // -1 leaves nothing selected when the current text matches no item.
                        cmb.SelectedIndex = initial;
                        // Opens the drop-down once the combo is loaded, unless it is already open.
                        cmb.Loaded += (s, eu) =>
                        {
                            if (cmb.IsDroppedDown == false)
                            { // まだドロップダウンリストが開いていない状態だったら開く
                                cmb.IsDroppedDown = true;
                            }
                        };
                        // Closing the list with a choice is what commits the edit. Closing it with
                        // nothing selected leaves selectedRow unchanged, so CellEditEnding returns
                        // without any change.
                        cmb.IsDroppedDownChanged += (s, eu) =>
                        {
                            // 離れた時 ドロップが閉まった時になにかを選択している場合
                            if (cmb.IsDroppedDown == false && cmb.SelectedIndex != -1)
                            {
                                // ここで編集終了
                                selectedRow = e.Row;
                                // The index counts from the filtered list built above, including
                                // the leading "invalid" item.
                                comboIndex = cmb.SelectedIndex;
                                // Ending the edit here raises CellEditEnding, which reads
                                // selectedRow and comboIndex.
                                fg.FinishEditing();
                            }
                        };
                        // cmbをアンロードされた場合
                        cmb.Unloaded += (s, eu) =>
                        {
                            // Gives keyboard focus back to the grid once the combo editor is
                            // removed.
                            fg.Focus();
                        };
                    }
                }
            }
        }


        /// <summary>
        /// IOテーブルの編集を終了した時のイベント
        /// Col0番目の割付状態とCol3番目のモニタは変更できないため処理に変更が加えられない
        /// </summary>
        /// <param name="sender">イベントが発生したオブジェクト</param>
        /// <param name="e">イベント引数</param>
        void FlexGridItem_CellEditEnding(object sender, CellEditEventArgs e)
        {
            // selectedRow is -1 unless a combo box selection has just been made, and it is reset
            // after use, so ending an edit without a selection changes no data.
            if (selectedRow < 0)
            {
                // Leaves the data untouched when no combo selection was made.
                return;
            }
            /* 接続コネクタ情報リスト */
            List<EvlavanServoOUTPUTPHYSICALINFO> connectorList = outputSignalData.OutputPhysicalInfoList;

            // 信号割付
            if (e.Column == 1)
            {
                // The connector list holds at most connectorList.Count + 1 items (the "invalid"
                // entry plus each connector), so valid indices run from 0 to Count.
                if ((comboIndex >= 0) & (comboIndex < (connectorList.Count + 1)))
                {
                    // extaxis comes from the latest PrepareCellForEdit call, which prepared the
                    // drop-down for this same row.
                    UpdatePinNo(comboIndex, selectedRow, connectorList, CONNECT_COMM_NUM, IOAllocType, extaxis, MDMode);
                }
            }
            // 信号極性
            else if (e.Column == 2)
            {
                if ((comboIndex >= 0) & (comboIndex <= 1))
                {
                    // Index 0 applies normal polarity and 1 applies reversal, matching the
                    // drop-down order; 2 is the polarity column index.
                    UpdateOutputPolarity(comboIndex, selectedRow, 2, IOAllocType, extaxis, MDMode);
                }
            }
            // Resetting here makes any later edit without a selection do nothing.
            selectedRow = -1;
        }
        #endregion event

        #region コミット・キャンセル処理
        /// <summary>
        /// IO出力割付編集状態かチェック
        /// </summary>
        /// <returns>編集データあり:true 編集データなし:false</returns>
        public bool CheckEditOutputSignal()
        {
            // Returns true at the first parameter entry flagged as edited, in any component; false
            // means nothing is waiting to be committed.
            for (int i = 0; i < signalData.ComponentIdList.Count; i++)
            {
                for (int j = 0; j < signalData.ParamEditValueList[i].Count; j++)
                {
                    if (signalData.ParamEditValueList[i][j].EditFlg == true)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// IO出力割付の編集中のデータキャンセル
        /// </summary>
        public void CancelEditOutputSignalDisp()
        {
            // Defers fully to the base class's cancel logic.
            CancelEditSignalDisp();
        }
        /// <summary>
        /// Returns true when two different rows show the same connector in column 1. "Invalid" and
        /// "-" values never count as a clash; for example, two rows both showing the same connector
        /// name give true. Every pair of rows is compared.
        /// </summary>
        public bool CheckSignalOverlap()
        {
            List<EvlavanServoOUTPUTLIST> rowList = outputSignalData.OutputList;

            for (int i = 0; i < rowList.Count; i++)
            {
                // DispData must hold at least rowList.Count rows, which holds once Start has bound
                // rows built from the same list.
                IOGridDataRev2 curr = DispData[i] as IOGridDataRev2;
                for (int j = 0; j < rowList.Count; j++)
                {
                    if (i != j)
                    {
                        IOGridDataRev2 trg = DispData[j] as IOGridDataRev2;
                        if ((curr.IOdataItem[1].DispValue != Properties.Resources.IO_INVALID) &
                            (curr.IOdataItem[1].DispValue != "-"))
                        {
                            if (curr.IOdataItem[1].DispValue == trg.IOdataItem[1].DispValue)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }
        #endregion

        #region モード変更処理
        /// <summary>
        /// IO出力割付の通常モードに変更
        /// </summary>
        public void OutputSignalChangeMonitorMode()
        {
            // Only the display mode and column editability change here; the list mode is kept.
            DispMode = DispModeType.MONITOR;
            // 出力で決めてしまうと一覧から帰ってきたときおかしくなるので、モード切替では一覧モードを変更しない
            // 信号割付、信号極性は編集できるように設定
            _GridView.IoGrid.ColumnHeaders.Columns[1].IsReadOnly = false;
            _GridView.IoGrid.ColumnHeaders.Columns[2].IsReadOnly = false;
            // Re-applies the per-row read-only state after the columns become editable again.
            SetGridReadOnly();
        }

        /// <summary>
        /// IO出力割付の強制出力モードに変更
        /// </summary>
        public void OutputSignalChangeForcedOutMode()
        {
            // Only the two editable columns are locked; the per-row read-only flags are left as
            // they are.
            DispMode = DispModeType.FORCED_OUT;
            // 信号割付、信号極性は編集できないように設定
            _GridView.IoGrid.ColumnHeaders.Columns[1].IsReadOnly = true;
            _GridView.IoGrid.ColumnHeaders.Columns[2].IsReadOnly = true;
        }
        #endregion

        public void UpdateStartIOAllocation()
        {
            // Passes INFO_NUM (1) to StartMonitorDisp; the constructor passes 3 instead.
            StartMonitorDisp(INFO_NUM);
        }
        public void UpdateStopIOAllocation()
        {
            // Stops the same monitoring that UpdateStartIOAllocation or the constructor started.
            StopMonitorDisp();
        }

        /// <summary>
        /// Set on the first Dispose call so later calls, including the finalizer's, do nothing.
        /// </summary>
        private bool _disposed = false;

        /// <summary>
        /// オブジェクトが GC によって削除される前に、ネイティブ リソースを解放します。
        /// </summary>
        ~IOSignalOutputGridViewModel()
        {
            // The finalizer path only sets _disposed; the grid handlers are detached only by an
            // explicit Dispose.
            Dispose(false);
        }

        /// <summary>
        /// オブジェクトによって使用されているすべてのリソースを解放します。
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // The finalizer is skipped because Dispose(true) has already released everything this
            // class handles.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// オブジェクトによって使用されているリソースを解放します。
        /// </summary>
        /// <param name="disposing">マネージド リソースを解放する場合は <b>true</b>。マネージド リソースを解放しない場合は <b>false</b>。</param>
        protected virtual void Dispose(bool disposing)
        {
            // このメソッドから重複して呼び出された場合、何もせず抜ける
            if (_disposed) return;

            // 複数回解放するのを防ぐ
            _disposed = true;

            // disposing が true の場合、マネージド リソースとアンマネージ リソースの両方を解放
            if (disposing == true)
            {
                // Monitoring is stopped first so no further monitor update runs after disposal
                // begins; then the three edit handlers hooked in Start are detached from the grid.
                StopMonitorDisp();
                _GridView.IoGrid.PrepareCellForEdit -= FlexGridItem_PrepareCellForEdit;
                _GridView.IoGrid.BeginningEdit -= FlexGridItem_BeginningEdit;
                _GridView.IoGrid.CellEditEnding -= FlexGridItem_CellEditEnding;
            }
            // disposing が false の場合、アンマネージ リソースのみを解放
        }
    }
}
