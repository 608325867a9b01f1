/*
 * Builds and refreshes a read-only grid of input-signal connectors with their live monitor values.
 * The constructor creates the input data manager, hands it to the base class as signalData, and
 * starts timed monitor display if the base-assigned DispMode is MONITOR. Start loads the input
 * allocation, checks that three lists are non-empty, and builds one value column plus two
 * row-header columns: connector name and axis name. The overridden RunMonitor pulls data from the
 * shared input timer view model and converts it to status entries. UpdateConnectStatus then
 * matches those entries to rows by name and repaints. Dispose stops the monitor display once.
 */
using C1.WPF.FlexGrid;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Events;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.IOSignal;
using NorroBex.Modules.IOSignal.DataItem;
using NorroBex.Modules.IOSignal.Views;
using NorroBex.Modules.Parameter.Interface;
using NorroBex.Modules.Monitor.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Controls;

namespace NorroBex.Modules.IOSignal.ViewModels
{
    public class IOSignalInputGridPinViewModel : IOSignalGridViewModel, IDisposable
    {
        /// <summary>
        /// Holds the same object later assigned to base.signalData, typed as the input manager so
        /// input-only loaders and monitor converters can be called.
        /// </summary>
        private IOInputSignalData inputSignalData = null;
        private readonly int     servoIdNum;

        /// <summary>
        /// Shared source of raw monitor data and monitor info that RunMonitor reads on every
        /// refresh.
        /// </summary>
        public IOSignalInputTimerViewModel _inputTimerViewModel;

        private readonly IInterprocessComService _interprocComService;

        /// <summary>
        /// IOSignalInputGridViewModel
        /// </summary>
        /// <param name="container"></param>
        /// <param name="gridView"></param>
        /// <param name="servoIdList"></param>
        public IOSignalInputGridPinViewModel(IUnityContainer container, IOSignalGridView gridView, List<UInt32> servoIdList, List<UInt32> componentIdList, IObservableParameterModel _oparamModel, IParameterEditGridViewModel _pamEditGridViewModel, MonStatusGridViewModel _monstGridViewModel, MonIOGridViewModel _monioGridViewModel, IOSignalInputTimerViewModel inputTimerViewModel, uint allocationType, List<uint> allocationMode)
                                                      : base(container, gridView, servoIdList, componentIdList, _oparamModel, _pamEditGridViewModel, allocationType, allocationMode)
        {
            // データ管理生成
            inputSignalData = new IOInputSignalData(_container, servoIdList, componentIdList, _oparamModel, _pamEditGridViewModel, _monstGridViewModel, _monioGridViewModel, 0);    // 入力：IO_DISPLAY_TYPE_IN=0
            // Must point at the input manager before Start, because CreateGridDispData builds each
            // IOGridDataRev1 row from signalData.
            base.signalData = inputSignalData;
            servoIdNum = servoIdList.Count;
            _inputTimerViewModel = inputTimerViewModel;
            // Start reads AppExecMode from this service to decide how each axis label is produced.
            _interprocComService = container.Resolve<IInterprocessComService>();

            // DispMode here is whatever the base constructor left; Start later overwrites it with
            // the caller's mode.
            if (DispMode == DispModeType.MONITOR)
            {
                StartMonitorDisp(IOConst.IO_DISPLAY_TIMER_INPUT);  // IO_DISPLAY_TIMER_INPUT=1
            }
        }

        /// <summary>
        /// 入力信号表示スタート
        /// </summary>
        public bool Start(DispModeType mode)
        {
            // Set before loading so the rest of Start and later monitor passes see the requested
            // mode.
            DispMode = mode;
            // 入力信号 I/F読込
            inputSignalData.LoadInputSignalDatat(IOAllocType, IOAllocMode);

            // コネクタ割り当て情報取得
            List<IOSignalInfo> signalInfo = inputSignalData.IOSignalInfoList;

            // The connector list drives both the row count and the row headers; rowList is only
            // checked for emptiness.
            List<EvlavanServoINPUTPHYSICALINFO> connectorList = inputSignalData.InputPhysicalInfoList;
            List<EvlavanServoINPUTLIST> rowList = inputSignalData.InputList;
            // If any of the three lists is empty, a warning box is shown and false is returned
            // before the grid is touched.
            if ((signalInfo.Count == 0) || (connectorList.Count == 0) || (rowList.Count == 0))
            {
				System.Windows.Forms.MessageBox.Show(Properties.Resources.MSG_INPUT_NOT_GET_INFO, Properties.Resources.TITLE_IOSIGNAL_MSG, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }

            // グリッド生成
            C1FlexGrid gridCtrl = _GridView.IoGrid;

            // Collapses Clm1 to zero width.
            _GridView.Clm1.Width = new System.Windows.GridLength(0.0);
            _GridView.Clm1.MinWidth = 0.0;

            // カラム設定
            GridPanel columns = gridCtrl.ColumnHeaders;

            // モニタ項目(値)
            var column0 = new C1.WPF.FlexGrid.Column();
            // Binds to element 0 of each row's IOdataItem, the same element UpdateConnectStatus
            // casts to CellConnectorStatusInfo and updates.
            column0.Binding = new Binding(string.Format("{0}[{1}]", "IOdataItem", 0));
            // One opaque brush is reused for this header and for the axis row-header column below.
            var headerBackgroundBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0x00, 0x59, 0x99));
            column0.HeaderBackground = headerBackgroundBrush;
            column0.HeaderForeground = System.Windows.Media.Brushes.White;
            column0.HeaderHorizontalAlignment = HorizontalAlignment.Center;
            column0.Header = " ";
            column0.Width = new GridLength(IOConst.COLUMN_WIDTH60, GridUnitType.Pixel);
            column0.Background = System.Windows.Media.Brushes.White;
            column0.Foreground = System.Windows.Media.Brushes.Black;
            column0.IsReadOnly = true;
            columns.Columns.Add(column0);

            // ヘッダに文字表示
            columns[0, 0] = Properties.Resources.IO_HEADER_MONITOR;

            // データ設定
            DispData = CreateGridDispData(signalInfo, connectorList);

            // Row idx of the grid corresponds to connectorList[idx], because CreateGridDispData
            // adds exactly one row per connector in list order.
            gridCtrl.ItemsSource = DispData;    // グリッドにデータバインド

            // 1列目の設定
            GridPanel rowHeaders = gridCtrl.RowHeaders;
            // Row-header column 0 holds the connector name; column 1, added next, holds the axis
            // label.
            rowHeaders.Columns[0].Width = new GridLength(IOConst.COLUMN_WIDTH80, GridUnitType.Pixel);

            // 軸情報
            rowHeaders.Columns.Add(new C1.WPF.FlexGrid.Column());

            rowHeaders.Columns[1].Width = new GridLength(IOConst.COLUMN_WIDTH50, GridUnitType.Pixel);
            rowHeaders.Columns[1].HeaderBackground = headerBackgroundBrush;
            rowHeaders.Columns[1].HeaderForeground = System.Windows.Media.Brushes.White;
            rowHeaders.Columns[1].HeaderHorizontalAlignment = HorizontalAlignment.Center;

            // 行の設定
            for (int idx = 0; idx < connectorList.Count; idx++)
            {
                rowHeaders[idx, 0] = connectorList[idx].name;

                // Reset per connector; if no component matches the connector's axis, row-header
                // column 1 is left unset.
                String name = "";
                foreach (var comp in inputSignalData.ComponentIdList)
                {
                    EvlavanServoAXIS_INFO axis = _componentService.GetComponentAxisInfo(comp);
                    ushort exaddr;
                    // ExtAxis values 0 and 1 both map to exaddr 0; above that it is shifted down
                    // by one, e.g. ExtAxis 3 gives exaddr 2, compared against the component's axis
                    // exaddr.
                    if (connectorList[idx].ExtAxis == 0)
                    {
                        exaddr = 0;
                    }
                    else
                    {
                        exaddr = (ushort)(connectorList[idx].ExtAxis - 1);
                    }

                    // If several components share the same exaddr, the last one in ComponentIdList
                    // overwrites the label.
                    if (exaddr == axis.exaddr)
                    {
                        // In FORCE mode the label is the motor type name; otherwise
                        // GetDispExAddress writes the display extension address into name by ref.
                        if (_interprocComService.AppExecMode == AppExecMode.FORCE)
                        {
                            name = _productService.GetMotorTypeName(_interprocComService.AppExecMode, comp);
                        }
                        else
                        {
                            _productService.GetDispExAddress(comp, ref name);
                        }

                        rowHeaders[idx, 1] = name;
                    }
                }
            }

            // 左上
            gridCtrl.TopLeftCells[0, 1] = Properties.Resources.IO_HEADER_AXIS;
            // Together with AllowMerging.RowHeaders below, this lets equal adjacent header cells
            // merge.
            gridCtrl.TopLeftCells.Columns[0].AllowMerging = true;
            gridCtrl.TopLeftCells.Columns[1].AllowMerging = true;

            // セルの結合ON/OFF
            gridCtrl.AllowMerging = AllowMerging.RowHeaders;

            return true;
        }

        /// <summary>
        /// Only entry 0 of each list returned by the timer view model is used, so both getters must
        /// fill non-empty lists before this runs.
        /// </summary>
        protected override void RunMonitor()
        {
            List<EvlavanServoMONITOR_STATUS[]> status = null;
            List<List<IOSignaelMoniterData>> moniterList = null;
            List<IOSignaelMoniterData> connectStatusList = new List<IOSignaelMoniterData>();
            Dictionary<String, String> cnGroupDictionary = new Dictionary<String, String>();

            _inputTimerViewModel.GetInputMonitorData(ref status);
            _inputTimerViewModel.GetInputMonitorInfo(ref moniterList);

            // Converts raw monitor data into connectStatusList, which is the only output used
            // here.
            inputSignalData.GetMonitorDispInputList(moniterList[0], status[0], connectStatusList, cnGroupDictionary);

            UpdateConnectStatus(connectStatusList);
        }

        /// <summary>
        /// モニタ結果をグリッドデータに反映
        /// </summary>
        /// <param name="connectStatusList"></param>
        private void UpdateConnectStatus(List<IOSignaelMoniterData> connectStatusList)
        {
            // 信号なしの場合
            if ((DispData == null) || (DispData.Count() <= 0))
            {
                // No rows means nothing to update or repaint.
                return;
            }

            // コネクタ一覧
            for (int idx = 0; idx < DispData.Count; idx++)
            {
                // Element 0 of IOdataItem is the value cell bound to the grid's first column.
                CellConnectorStatusInfo celinfo = DispData[idx].IOdataItem[0] as CellConnectorStatusInfo;

                // モニタ情報一覧
                foreach (var status in connectStatusList)
                {
                    // 調査したいポートが、モニタ結果の信号名より長い場合はコチラに来るはず
                    if (celinfo.ConnectorName.Length >= status.mon_name.Length)
                    {
                        if (celinfo.ConnectorName.Contains(status.mon_name))
                        {
                            celinfo.DispValue = status.Status;
                            celinfo.MoniterName = status.mon_name;
                            celinfo.IsHi = status.IsHi;
                            break;
                        }
                    }
                    else
                    {
                        // 調査したいポートが、モニタ結果の信号名より短い場合はコチラに来るはず
                        if (status.mon_name.Contains(celinfo.ConnectorName))
                        {
                            celinfo.DispValue = status.Status;
                            celinfo.MoniterName = status.mon_name;
                            celinfo.IsHi = status.IsHi;
                            break;
                        }
                    }
                }
            }

            // Values were changed on cell objects rather than on the collection, so every row and
            // column is invalidated to force a repaint.
            _GridView.IoGrid.Invalidate(new CellRange(0, 0, DispData.Count() - 1, _GridView.IoGrid.Columns.Count - 1));
        }

        /// <summary>
        /// グリッド表示データ生成
        /// </summary>
        /// <param name="signalInfo">入力信号名</param>
        /// <param name="connectorList">コネクタ情報</param>
        public ObservableCollection<IOGridData> CreateGridDispData(List<IOSignalInfo> signalInfo, List<EvlavanServoINPUTPHYSICALINFO> connectorList)
        {
            // Each row wraps signalData and the connector name; signalInfo is not consulted here.
            var dispData = new ObservableCollection<IOGridData>();

            // 行データ生成
            for (int rowIdx = 0; rowIdx < connectorList.Count; rowIdx++)
            {
                var gridData = new IOGridDataRev1(signalData, connectorList[rowIdx].name);
                dispData.Add(gridData);
            }

            return dispData;
        }

        /// <summary>
        /// Restarts timed monitor display with the same input timer ID the constructor uses.
        /// </summary>
        public void UpdateStartIOAllocation()
        {
            StartMonitorDisp(IOConst.IO_DISPLAY_TIMER_INPUT);
        }
        /// <summary>
        /// Stops timed monitor display, as Dispose does.
        /// </summary>
        public void UpdateStopIOAllocation()
        {
            StopMonitorDisp();
        }

        #region Dispose
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool _disposed = false;
        /// <summary>
        /// The _disposed flag makes repeated calls no-ops; StopMonitorDisp runs only on explicit
        /// Dispose.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            _disposed = true;

            if (disposing)
            {
                StopMonitorDisp();
            }
        }

        /// <summary>
        /// Passes false so StopMonitorDisp is never called from the finalizer thread.
        /// </summary>
        ~IOSignalInputGridPinViewModel()
        {
            Dispose(false);
        }
        #endregion // Dispose
    }
}
