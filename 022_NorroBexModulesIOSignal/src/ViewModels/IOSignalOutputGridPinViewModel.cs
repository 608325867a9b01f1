/*
 * Builds and refreshes the output-signal grid, which can show monitor values and, in forced-output
 * mode, a forced-output column. At construction SGF7_ON is queried for the first component, and it
 * changes every later step. When it is set, loading is skipped and a single synthetic "/BK"
 * connector row is added. That row gets a fixed forced-output ID, no monitor timer is started, and
 * the monitor column is hidden. Otherwise Start loads the output allocation and initialises each
 * row's forced-output cell from the timer view model's check list. RunMonitor and
 * UpdateConnectStatus refresh values as on the input side, but also track IsHi changes to repaint
 * the forced column. The two OutputSignalChange methods switch between monitoring and forced
 * output and show or hide that column.
 */
using C1.WPF.FlexGrid;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Events;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.IOSignal;
using NorroBex.Modules.IOSignal.DataItem;
using NorroBex.Modules.IOSignal.Views;
using NorroBex.Modules.Parameter.Interface;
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
    public class IOSignalOutputGridPinViewModel : IOSignalGridViewModel, IDisposable
    {
        private const int    CONNECT_COMM_NUM = 1;           // 通信下位下位コネクタ数 = BLKCON
        private const int    INFO_NUM         = 1;           // 通信下位下位面数       = LYR

        private readonly int                  servoIdNum;
        private IOOutputSignalData            outputSignalData = null;
        public IOSignalOutputTimerViewModel  _outputTimerViewModel;

        /// <summary>
        /// Written once in the constructor by ref from _functionServo for componentIdList[0]; it
        /// selects the synthetic single-row path in Start and CreateGridDispData.
        /// </summary>
        private bool SGF7_ON;
        /// <summary>
        /// Used as both the name and the pinNo of the synthetic connector entry, so it also becomes
        /// that row's header and data key.
        /// </summary>
        private string SGF7_BK_Name = "/BK";
        /// <summary>
        /// Forced-output ID given to the synthetic row's force cell via InitForceCellforSGF7.
        /// </summary>
        private uint   SGF7_BK_ForceID = 1012;

        private readonly IInterprocessComService _interprocComService;

        /// <summary>
        /// 出力信号コンストラクター
        /// </summary>
        public IOSignalOutputGridPinViewModel(IUnityContainer container, IOSignalGridView gridView, List<UInt32> servoIdList, List<UInt32> componentIdList, IObservableParameterModel _oparamModel, IParameterEditGridViewModel _pamEditGridViewModel, IOSignalOutputTimerViewModel outputTimerViewModel, uint allocationType, List<uint> allocationMode)
                                                      : base(container, gridView, servoIdList, componentIdList, _oparamModel, _pamEditGridViewModel, allocationType, allocationMode)
        {
            // データ管理生成
            outputSignalData = new IOOutputSignalData(_container, servoIdList, componentIdList, _oparamModel, _pamEditGridViewModel, 1);    // 出力：IO_DISPLAY_TYPE_OUT = 1
            base.signalData = outputSignalData;
            servoIdNum = servoIdList.Count;
            _outputTimerViewModel = outputTimerViewModel;

            // componentIdList must contain at least one element. The flag has to be known before
            // the monitoring decision below.
            _functionServo.YeIsIntegratedServomotorIF(componentIdList[0], ref SGF7_ON);

            // モニタリング
            if (!SGF7_ON && DispMode == DispModeType.MONITOR)
            {
                StartMonitorDisp(3);
            }

            _interprocComService = container.Resolve<IInterprocessComService>();
        }

        /// <summary>
        /// I/O信号表示スタート
        /// </summary>
        public bool Start(DispModeType mode)
        {
            // Set before either branch so CreateGridDispData and later monitor passes see the
            // requested mode.
            DispMode = mode;

            List<IOSignalInfo> signalInfo;
            List<EvlavanServoOUTPUTPHYSICALINFO> connectorList;
            List<EvlavanServoOUTPUTLIST> rowList;

            // In this branch nothing is loaded; the connector list is extended in place with one
            // synthetic entry.
            if (SGF7_ON)
            {
                EvlavanServoOUTPUTPHYSICALINFO[] outputphyinfo = new EvlavanServoOUTPUTPHYSICALINFO[1];
                outputphyinfo[0] = new EvlavanServoOUTPUTPHYSICALINFO();
                outputphyinfo[0].digit_place = 0;
                outputphyinfo[0].ExtAxis = 0;
                outputphyinfo[0].group = 0;
                outputphyinfo[0].id = 0;
                outputphyinfo[0].mode = 0;
                outputphyinfo[0].name = SGF7_BK_Name;
                outputphyinfo[0].pinNo = SGF7_BK_Name;

                // AddRange appends to the manager's existing list, so each call of Start adds
                // another entry.
                outputSignalData.OutputPhysicalInfoList.AddRange(outputphyinfo);

                // コネクタ割り当て情報取得
                signalInfo = outputSignalData.IOSignalInfoList;

                connectorList = outputSignalData.OutputPhysicalInfoList;
                rowList = outputSignalData.OutputList;
                if (connectorList.Count == 0)
                {
					System.Windows.Forms.MessageBox.Show(Properties.Resources.MSG_OUTPUT_NOT_GET_INFO, Properties.Resources.TITLE_IOSIGNAL_MSG, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return false;
                }
            }
            else
            {
                // 出力信号 I/F読込
                outputSignalData.LoadOutputSignalDatat(IOAllocType, IOAllocMode);

                // コネクタ割り当て情報取得
                signalInfo = outputSignalData.IOSignalInfoList;

                connectorList = outputSignalData.OutputPhysicalInfoList;
                rowList       = outputSignalData.OutputList;
                // Outside the synthetic path all three lists must be non-empty; otherwise a
                // warning is shown and false returned before the grid is built.
                if ((signalInfo.Count == 0) || (connectorList.Count == 0) || (rowList.Count == 0))
                {
					System.Windows.Forms.MessageBox.Show(Properties.Resources.MSG_OUTPUT_NOT_GET_INFO, Properties.Resources.TITLE_IOSIGNAL_MSG, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return false;
                }
            }

            // グリッド生成
            C1FlexGrid gridCtrl = _GridView.IoGrid;

            _GridView.Clm1.Width = new System.Windows.GridLength(0);
            _GridView.Clm1.MinWidth = 0;

            // カラム設定
            GridPanel columns = gridCtrl.ColumnHeaders;

            // モニタ項目(値)
            var column0 = new C1.WPF.FlexGrid.Column();
            // Same binding as the input grid: element 0 of IOdataItem, the cell
            // UpdateConnectStatus updates.
            column0.Binding = new Binding(string.Format("{0}[{1}]", "IOdataItem", 0));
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

            // 強制出力(値)
            var column1 = new C1.WPF.FlexGrid.Column();
            // The forced-output column binds to the same element 0; its force state is prepared by
            // InitForceCell or InitForceCellforSGF7 on index 0.
            column1.Binding = new Binding(string.Format("{0}[{1}]", "IOdataItem", 0));
            column1.ColumnName = "ForcedOutput";
            column1.HeaderBackground = headerBackgroundBrush;
            column1.HeaderForeground = System.Windows.Media.Brushes.White;
            column1.HeaderHorizontalAlignment = HorizontalAlignment.Center;
            column1.Header = Properties.Resources.IO_HEADER_FORCEDOUT;
            column1.Width = new GridLength(IOConst.COLUMN_WIDTH100, GridUnitType.Pixel);
            column1.Background = System.Windows.Media.Brushes.White;
            column1.Foreground = System.Windows.Media.Brushes.Black;
            column1.IsReadOnly = true;
            columns.Columns.Add(column1);

            // データ設定
            DispData = CreateGridDispData(signalInfo, connectorList, rowList);

            // Row idx corresponds to connectorList[idx], since CreateGridDispData adds one row per
            // connector in order.
            gridCtrl.ItemsSource = DispData;    // グリッドにデータバインド

            // 1列目の設定
            GridPanel rowHeaders = gridCtrl.RowHeaders;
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

                String name = "";
                foreach (var comp in outputSignalData.ComponentIdList)
                {
                    EvlavanServoAXIS_INFO axis = _componentService.GetComponentAxisInfo(comp);
                    ushort exaddr;
                    if (connectorList[idx].ExtAxis == 0)
                    {
                        exaddr = 0;
                    }
                    else
                    {
                        exaddr = (ushort)(connectorList[idx].ExtAxis - 1);
                    }

                    if (exaddr == axis.exaddr)
                    {
                        // FORCE mode labels the axis with the motor type name; otherwise the
                        // display extension address is written into name by ref.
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
            gridCtrl.TopLeftCells.Columns[0].AllowMerging = true;
            gridCtrl.TopLeftCells.Columns[1].AllowMerging = true;

            // セルの結合ON/OFF
            gridCtrl.AllowMerging = AllowMerging.RowHeaders;

            // Column indexes follow the order added: 0 is the monitor column, 1 the forced-output
            // column. The synthetic path hides monitoring entirely.
            if (SGF7_ON)
            {
                _GridView.IoGrid.ColumnHeaders.Columns[0].Visible = false;
            }
            // The forced-output column always starts hidden; only OutputSignalChangeForcedOutMode
            // shows it.
            _GridView.IoGrid.ColumnHeaders.Columns[1].Visible = false;

            return true;
        }

        /// <summary>
        /// 監視モニタ
        /// </summary>
        protected override void RunMonitor()
        {
            // Unlike the input side, the current DispMode is passed to the converter as a UInt16.
            List<EvlavanServoMONITOR_STATUS[]> status = null;
            List<List<IOSignaelMoniterData>> moniterList = null;
            List<IOSignaelMoniterData> connectStatusList = new List<IOSignaelMoniterData>();
            Dictionary<String, String> cnGroupDictionary = new Dictionary<String, String>();

            _outputTimerViewModel.GetOutputMonitorData(ref status);
            _outputTimerViewModel.GetOutputMonitorInfo(ref moniterList);

            // Only entry 0 of each list from the timer view model is read, so both getters must
            // return non-empty lists.
            outputSignalData.GetMonitorDispOutputList(moniterList[0], status[0], connectStatusList, cnGroupDictionary, (UInt16)DispMode);

            UpdateConnectStatus(connectStatusList);
        }
        /// <summary>
        /// モニタ結果をグリッドデータに反映
        /// </summary>
        /// <param name="connectStatusList"></param>
        private void UpdateConnectStatus(List<IOSignaelMoniterData> connectStatusList)
        {
            // Becomes true only when some row's IsHi flips while in FORCED_OUT mode; it decides
            // whether column 1 is repainted.
            bool IsChangeHi = false;

            // 信号なしの場合
            if ((DispData == null) || (DispData.Count() <= 0))
            {
                return;
            }

            // コネクタ一覧
            for (int idx = 0; idx < DispData.Count; idx++)
            {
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
                            // The comparison must run before IsHi is overwritten on the next line,
                            // or no change would ever be seen.
                            if (DispMode == DispModeType.FORCED_OUT && celinfo.IsHi != status.IsHi)
                            {
                                IsChangeHi = true;
                            }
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
                            if (DispMode == DispModeType.FORCED_OUT && celinfo.IsHi != status.IsHi)
                            {
                                IsChangeHi = true;
                            }
                            celinfo.IsHi = status.IsHi;
                            break;
                        }
                    }
                }
            }
            // Column 0 is always repainted. Column 1 is repainted only on an IsHi change, e.g. in
            // MONITOR mode never, in FORCED_OUT only when a level flipped.
            _GridView.IoGrid.Invalidate(new CellRange(0, 0, DispData.Count() - 1, 0));
            if (IsChangeHi)
            {
                _GridView.IoGrid.Invalidate(new CellRange(0, 0, DispData.Count() - 1, 1));
            }
        }

        /// <summary>
        /// グリッド表示データ生成
        /// </summary>
        /// <param name="signalInfo">出力信号名</param>
        /// <param name="connectorList">コネクタ情報</param>
        /// <param name="rowList">出力テーブル情報</param>
        public ObservableCollection<IOGridData> CreateGridDispData(List<IOSignalInfo> signalInfo, List<EvlavanServoOUTPUTPHYSICALINFO> connectorList, List<EvlavanServoOUTPUTLIST> rowList)
        {
            var dispData = new ObservableCollection<IOGridData>();

            // _cnt and _poutputchk stay 0 and null on the synthetic path, which uses
            // InitForceCellforSGF7 instead.
            UInt16 _cnt = 0;
            EvlavanServoIOCHKLIST[] _poutputchk = null;
            if (!SGF7_ON)
            {
                // 登録ありの数を使用
                _outputTimerViewModel.GetOutputMonitorInfoNum(ref _cnt);
                // 強制出力用情報を取得
                _outputTimerViewModel.GetOutputIOChkList(ref _poutputchk, _cnt);
            }

            // 行データ生成
            for (int rowIdx = 0; rowIdx < connectorList.Count; rowIdx++)
            {
                var gridData = new IOGridDataRev1(signalData, connectorList[rowIdx].name);

                if (SGF7_ON)
                {
                    gridData.InitForceCellforSGF7(0, SGF7_BK_ForceID);
                }
                else
                {
                    gridData.InitForceCell(0, _poutputchk, _cnt);
                }
                dispData.Add(gridData);
            }

            return dispData;
        }

        /// <summary>
        /// Acts only in FORCED_OUT. The synthetic path sets DispMode directly without starting
        /// monitoring, matching the constructor. The forced column is hidden in both cases.
        /// </summary>
        public void OutputSignalChangeMonitorMode()
        {
            if (DispMode == DispModeType.FORCED_OUT)
            {
                StopForcedOut();
                if (!SGF7_ON)
                {
                    StartMonitor(3);
                }
                else
                {
                    this.DispMode = DispModeType.MONITOR;
                }
                _GridView.IoGrid.ColumnHeaders.Columns[1].Visible = false;
            }
        }
        /// <summary>
        /// Acts only from MONITOR; starts forced output and reveals the forced-output column.
        /// </summary>
        public void OutputSignalChangeForcedOutMode()
        {
            if (DispMode == DispModeType.MONITOR)
            {
                StartForcedOut();
                _GridView.IoGrid.ColumnHeaders.Columns[1].Visible = true;
            }
        }

        /// <summary>
        /// 状態取得 （監視 or 強制出力）
        /// </summary>
        /// <returns>0:監視, 1:強制出力</returns>
        public Int16 GetDispMode()
        {
            // Any mode other than MONITOR is reported as 1.
            if (DispMode == DispModeType.MONITOR)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// Restarts timed monitor display with 1, not the 3 used at construction.
        /// </summary>
        public void UpdateStartIOAllocation()
        {
            StartMonitorDisp(1);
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
        ~IOSignalOutputGridPinViewModel()
        {
            Dispose(false);
        }
        #endregion // Dispose
    }
}
