/*
 * Shows I/O signal assignments in a C1 FlexGrid through the DispData collection. It refreshes the
 * rows once a second while monitoring, and whenever the user edits a pin number or a polarity. The
 * constructor resolves services from the Unity container, copies the allocation mode list and
 * installs a cell factory. It also prepares a dispatcher timer whose tick calls the virtual
 * RunMonitor. The Start and Stop methods switch DispMode and drive the shared signalData object,
 * which must be assigned before they or any edit method run. Each edit writes the choice into the
 * selected IOGridDataRev2 row, records it in signalData's status list and parameter info, then
 * invalidates the affected cells so they redraw.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using C1.WPF.FlexGrid;

using NorroBex.Infrastructure.Interfaces;

using NorroBex.Modules.Parameter.Interface;
using NorroBex.Modules.IOSignal.DataItem;
using NorroBex.Modules.IOSignal.GridCellFactorys;
using NorroBex.Modules.IOSignal.Views;
namespace NorroBex.Modules.IOSignal.ViewModels
{
    /// <summary>
    /// View model behind IOSignalGridView. BindableBase supplies the change notification for
    /// DispData, and the class implements the module's IIOSignalGridViewModel interface.
    /// </summary>
    public class IOSignalGridViewModel : BindableBase, Interface.IIOSignalGridViewModel
    {
        /// <summary>
        /// Display state that gates the update methods. StartMonitor and StartMonitorDisp set
        /// MONITOR, and StartForcedOut sets FORCED_OUT. Each Stop method acts only while the mode
        /// is still the one its Start counterpart set.
        /// </summary>
        public enum DispModeType
        {
            MONITOR,
            EDIT,
            FORCED_OUT,
        };
        #region [クラス変数]                   
        /// <summary>
        /// Kept after construction. The constructor uses it to resolve the services and passes it
        /// on to the grid's cell factory.
        /// </summary>
        protected IUnityContainer _container;
        /// <summary>
        /// Resolved once in the constructor. Being readonly, it cannot be replaced afterwards.
        /// </summary>
        protected readonly IFunctionServo _functionServo = null;
        /// <summary>
        /// Resolved from the container in the constructor and readonly from then on.
        /// </summary>
        protected readonly IComponentService _componentService = null;

        /// <summary>
        /// Resolved from the container in the constructor and readonly from then on.
        /// </summary>
        protected readonly IResourceService _resourceService = null;

        /// <summary>
        ///   表示モード
        /// </summary>
        protected DispModeType DispMode
        {
            // Starts as MONITOR, set by the constructor. UpdateSignalStatus and
            // UpdateInputNoteValue write live values only in MONITOR and show "-" in any other
            // mode.
            get;
            set;
        }
        /// <summary>
        ///   アロケーションタイプ
        /// </summary>
        public uint IOAllocType
        {
            // Copied from the constructor's allocationType argument. SetPinNo always receives this
            // property, while the edit methods branch on their own alloctype argument instead.
            get;
            set;
        }
        /// <summary>
        ///   アロケーションモード
        /// </summary>
        public List<uint> IOAllocMode
        {
            // Indexed with extaxis - 1 throughout, so extaxis is 1-based and must not exceed
            // Count. An entry equal to 1 selects the UpdateIOSignalParamInfo7W paths.
            get;
            set;
        }

        /// <summary>
        /// Supplies IoGrid for the cell factory, hit testing, selection and every Invalidate call.
        /// It is set once in the constructor, before IoGrid is first used.
        /// </summary>
        protected readonly IOSignalGridView _GridView = null;
        /// <summary>
        /// Shared model of signal status and parameter info. It is null until assigned, and every
        /// method that touches it needs it set first, including StopMonitor right after
        /// construction.
        /// </summary>
        protected IOSignalData signalData = null;
        /// <summary>
        /// Resolved in the constructor and readonly from then on.
        /// </summary>
        protected readonly IProductInfoService _productService = null;

        #endregion
        /// <summary>
        /// タイマ
        /// </summary>
        private readonly System.Windows.Threading.DispatcherTimer monitorTimer;

        /// <summary>
        /// Backing field for DispData. Row i of the grid is read as DispData[i] everywhere, so grid
        /// rows and list items must stay in the same order.
        /// </summary>
        protected ObservableCollection<IOGridData> _dispData;
        /// <summary>
        /// データソース
        /// </summary>
        public ObservableCollection<IOGridData> DispData
        {
            get { return _dispData; }
            // SetProperty raises PropertyChanged only when a different collection is assigned.
            // Edits to existing rows do not pass through here, which is why the update methods
            // invalidate the grid themselves.
            set { this.SetProperty(ref _dispData, value); }
        }

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="servoIdList">入力信号情報</param>
        /// <param name="servoIdList">出力信号情報</param>
        public IOSignalGridViewModel(IUnityContainer container, IOSignalGridView gridView, List<uint> servoIdList,
            List<uint> componentIdList, Parameter.Interface.IObservableParameterModel _oparamModel,
             Parameter.Interface.IParameterEditGridViewModel _pamEditGridViewModel, uint allocationType, List<uint> allocationMode)
        {
            // Stored first because the cell factory assignment below reaches IoGrid through this
            // field.
            _GridView = gridView;
            _container = container;
            // Each Resolve throws if the container cannot supply the type, so the constructor
            // fails instead of leaving a null service.
            _functionServo = _container.Resolve<IFunctionServo>();
            _componentService = _container.Resolve<IComponentService>();
            _resourceService = _container.Resolve<IResourceService>();
            _productService = _container.Resolve<IProductInfoService>();

            // Copied as given. The methods that receive an alloctype argument compare that
            // argument to 2 themselves.
            IOAllocType = allocationType;
            // Builds a new list element by element, so later changes to the caller's
            // allocationMode list do not affect IOAllocMode. A null allocationMode throws at its
            // Count.
            IOAllocMode = new List<uint>();
            for (int i = 0; i < allocationMode.Count; i++)
            {
                IOAllocMode.Add(allocationMode[i]);
            }
            // モニタ、編集時とも同一
            this._GridView.IoGrid.CellFactory = new IOSignalCellFactory(_container);

            // The mode starts as MONITOR, so StopMonitor and StopMonitorDisp act even before any
            // Start call.
            DispMode = DispModeType.MONITOR;
            // A DispatcherTimer runs its Tick on the dispatcher of the thread that created it, so
            // RunMonitor can touch the grid. Send is the highest dispatcher priority.
            monitorTimer = new System.Windows.Threading.DispatcherTimer(System.Windows.Threading.DispatcherPriority.Send);
            // Polling period. With a 1 s interval, RunMonitor runs about once per second while the
            // timer is started.
            monitorTimer.Interval = TimeSpan.FromSeconds(1);
            // Only subscribes. Nothing ticks until StartMonitor or StartMonitorDisp calls Start.
            monitorTimer.Tick += new EventHandler(Timer_Tick);
        }
        #endregion

        /// <summary>
        /// Sets MONITOR, starts signalData's background monitoring for the given io_type, then
        /// starts the timer so RunMonitor polls the results each second.
        /// </summary>
        protected void StartMonitor(ushort io_type)
        {
            this.DispMode = DispModeType.MONITOR;
            // Runs before the timer starts, so the first tick already has a running monitor thread
            // behind it.
            signalData.StartFunctionServoMonitorThread(io_type);
            monitorTimer.Start();

        }
        /// <summary>
        /// Sets MONITOR and starts only the timer. Unlike StartMonitor, it does not start the
        /// signalData monitor thread.
        /// </summary>
        protected void StartMonitorDisp(ushort io_type)
        {
            this.DispMode = DispModeType.MONITOR;
            monitorTimer.Start();

        }

        /// <summary>
        /// Stops the timer and then signalData's monitor thread, but only in MONITOR mode. After
        /// StartForcedOut the mode is FORCED_OUT and this call does nothing, so it must run before
        /// StartForcedOut to stop the thread.
        /// </summary>
        protected void StopMonitor()
        {
            // DispMode is left unchanged, so a later StopMonitor call repeats both stops.
            if (this.DispMode == DispModeType.MONITOR)
            {
                monitorTimer.Stop();
                signalData.StopFunctionServoMonitorThread();
            }

        }
        /// <summary>
        /// Stops the timer only, leaving any signalData monitor thread running. Like StopMonitor,
        /// it acts only in MONITOR mode.
        /// </summary>
        protected void StopMonitorDisp()
        {
            if (this.DispMode == DispModeType.MONITOR)
            {
                monitorTimer.Stop();

            }

        }


        /// <summary>
        /// Switching to FORCED_OUT makes later UpdateSignalStatus calls write "-" into the monitor
        /// cells, and turns StopMonitor and StopMonitorDisp into no-ops.
        /// </summary>
        protected void StartForcedOut()
        {
            this.DispMode = DispModeType.FORCED_OUT;
            signalData.StartFunctionServoForcedMode();
        }

        /// <summary>
        /// Calls signalData only in FORCED_OUT mode. DispMode is not reset here and stays
        /// FORCED_OUT until a Start method sets MONITOR again.
        /// </summary>
        protected void StopForcedOut()
        {
            if (this.DispMode == DispModeType.FORCED_OUT)
            {
                signalData.StopFunctionServoForcedMode();
            }
        }
        /// <summary>
        /// Timer callback on the dispatcher thread. It forwards to RunMonitor, the hook a derived
        /// class can override.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            RunMonitor();
        }

        /// <summary>
        /// Empty here, so ticks have no effect unless an override fills it in.
        /// </summary>
        protected virtual void RunMonitor()
        {
        }

        /// <summary>
        /// クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grid_Click(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {


            // The hit test takes the mouse position relative to the whole view. Clicks on headers
            // or outside the data cells end here.
            if (_GridView.IoGrid.HitTest(e.GetPosition(_GridView)).CellType != CellType.Cell)
                return;
            if (_GridView.IoGrid.SelectedItem == null)
                return;
            // The selection's row index is used directly as an index into DispData, which relies
            // on the grid rows matching the list order.
            var row = _GridView.IoGrid.Selection.Row;
            var col = _GridView.IoGrid.Selection.Column;

            var v = (DispData[row]) as IOGridDataRev2;
            if (v != null)
            {
                if (col >= 1)
                {
                }
            }

            return;

        }

        /// <summary>
        /// Writes live signal values into the monitor cell, item 3 of each row. Example: a matched
        /// value "Hi:12" sets IoStatusHI true and shows "12", and "Lo:5" sets it false and shows
        /// "5". A value containing "Hi" without a colon still sets IoStatusHI true and is shown
        /// whole.
        /// </summary>
        protected void UpdateSignalStatus(List<IOSignaelMoniterData> connectStatusList, Dictionary<string, string> signalStatusList, uint alloctype, int Idx)
        {
            // A null or empty DispData leaves the grid untouched.
            if (DispData == null)
                return;
            if (DispData.Count() <= 0)
                return;
            // Only the first row's type is checked. If it is not IOGridDataRev2, neither branch
            // changes any row.
            IOGridDataRev2 rv2 = (DispData[0]) as IOGridDataRev2;
            // With alloctype 2, only rows whose ExtAxis equals Idx + 1 are touched. For example,
            // Idx 0 refreshes the rows of axis 1 and leaves the others as they were.
            // IOSignalInfoList must have at least as many entries as DispData.
            if (alloctype == 2)
            {
                if (rv2 != null)
                {
                    for (int row = 0; row < DispData.Count(); row++)
                    {
                        if (Idx + 1 == signalData.IOSignalInfoList[row].ExtAxis)
                        {
                            // The cast gives null when item 3 is not a CellMonitorInfo.
                            // GetSignalKeyName then returns an empty key, and the row falls to the
                            // "-" branch, which writes through the uncast item.
                            var dispData = DispData[row].IOdataItem[3] as CellMonitorInfo;

                            string signalKeyName = GetSignalKeyName(signalStatusList, dispData);

                            if (this.DispMode == DispModeType.MONITOR && !string.IsNullOrEmpty(signalKeyName))
                            {
                                // The key came from the dictionary's own Keys, so this lookup
                                // cannot miss.
                                dispData.DispValue = signalStatusList[signalKeyName];
                                if (dispData.DispValue.Contains("Hi"))
                                {
                                    dispData.IoStatusHI = true;
                                }
                                else
                                {
                                    dispData.IoStatusHI = false;
                                }
                                if ((dispData.DispValue.Contains("Hi:")) || (dispData.DispValue.Contains("Lo:")))
                                {
                                    // Strips the first three characters. For example, "Hi:12"
                                    // becomes "12".
                                    dispData.DispValue = dispData.DispValue.Remove(0, 3);
                                }

                            }
                            else
                            {
                                DispData[row].IOdataItem[3].DispValue = "-";
                            }
                        }
                    }
                    // Redraws the last grid column over every row so the new monitor values
                    // appear.
                    this._GridView.IoGrid.Invalidate(new C1.WPF.FlexGrid.CellRange(0, this._GridView.IoGrid.Columns.Count - 1, DispData.Count() - 1, this._GridView.IoGrid.Columns.Count - 1));

                }
                

            }
            else
            {
                // Without alloctype 2, every row is refreshed regardless of its axis, using the
                // same value rules as above.
                if (rv2 != null)
                {
                    for (int row = 0; row < DispData.Count(); row++)
                    {
                        var dispData = DispData[row].IOdataItem[3] as CellMonitorInfo;

                        string signalKeyName = GetSignalKeyName(signalStatusList, dispData);

                        if (this.DispMode == DispModeType.MONITOR && !string.IsNullOrEmpty(signalKeyName))
                        {
                            dispData.DispValue = signalStatusList[signalKeyName];
                            if (dispData.DispValue.Contains("Hi"))
                            {
                                dispData.IoStatusHI = true;
                            }
                            else
                            {
                                dispData.IoStatusHI = false;
                            }
                            if ((dispData.DispValue.Contains("Hi:")) || (dispData.DispValue.Contains("Lo:")))
                            {
                                dispData.DispValue = dispData.DispValue.Remove(0, 3);
                            }

                        }
                        else
                        {
                            DispData[row].IOdataItem[3].DispValue = "-";
                        }
                    }
                    // Redraws the last grid column over every row after the refresh.
                    this._GridView.IoGrid.Invalidate(new C1.WPF.FlexGrid.CellRange(0, this._GridView.IoGrid.Columns.Count - 1, DispData.Count() - 1, this._GridView.IoGrid.Columns.Count - 1));

                }

            }
            return;
        }

        /// <summary>
        /// Returns the first key, in dictionary enumeration order, that contains the cell's
        /// SignalName as a substring. When several keys contain the name, which one is returned is
        /// not defined. A null or empty SignalName matches the first key, because every string
        /// contains the empty string.
        /// </summary>
        private string GetSignalKeyName(Dictionary<string, string> signalStatusList, CellMonitorInfo info)
        {
            // Stays empty when info is null or no key contains the name. Callers treat empty as
            // "no value" and show "-".
            string keyName = string.Empty;
            if (info != null)
            {
                foreach (string key in signalStatusList.Keys)
                {
                    if (key.Contains(string.Format("{0}", info.SignalName)))
                    {
                        keyName = key;
                        break;
                    }
                    else if (key.Contains(string.Format("（{0}）", info.SignalName)))
                    {
                        keyName = key;
                        break;
                    }

                }
            }
            return keyName;
        }

        /// <summary>
        /// Fills item 1 of each note row from noteValueList by row index, so a non-empty list needs
        /// at least DispData.Count entries. An empty list turns every cell into "-". DispData must
        /// not be null here.
        /// </summary>
        protected void UpdateInputNoteValue(List<long> noteValueList)
        {
            if (DispData.Count() <= 0)
                return;
            // Runs only when the first row is an IOGridDataNote. Any other grid layout is left
            // unchanged.
            if ((DispData[0]) is IOGridDataNote)
            {
                for (int row = 0; row < DispData.Count(); row++)
                {
                    var dispData = DispData[row].IOdataItem[1] as CellConnectorNoteInfo;
                    if (this.DispMode == DispModeType.MONITOR && dispData != null && noteValueList.Count > 0)
                    {
                        // Writes the long's decimal text. For example, 1200 becomes "1200".
                        DispData[row].IOdataItem[1].DispValue = noteValueList[row].ToString();
                    }
                    else
                    {
                        DispData[row].IOdataItem[1].DispValue = "-";
                    }
                }
                // Redraws the last grid column for every row after the note values change.
                this._GridView.IoGrid.Invalidate(new C1.WPF.FlexGrid.CellRange(0, this._GridView.IoGrid.Columns.Count - 1, DispData.Count() - 1, this._GridView.IoGrid.Columns.Count - 1));
            }
        }

        /// <summary>
        /// Applies an input pin choice to row slectrow, acting only on an IOGridDataRev2 row with
        /// columnIndex 1. It then sets the row's polarity to match the choice and records both in
        /// signalData. The alloctype and mdmode arguments, or IOAllocMode, pick one of four paths,
        /// each ending in a different parameter update.
        /// </summary>
        public void UpdatePinNo(int signalindex, int slectrow, List<EvlavanServoINPUTPHYSICALINFO> connectorList, int columnIndex, uint alloctype, int extaxis, uint mdmode)
        {
            int PolStat;

            var v = (DispData[slectrow]) as IOGridDataRev2;

            // Returns for any column other than the pin column, and for rows of other types.
            if (v == null || columnIndex != 1)
                return;
            // alloctype 2 splits into the mdmode 1 path, the IOAllocMode 1 path and a third path.
            // Each path ends with its own UpdateIOSignalParamInfo variant.
            if (alloctype == 2)
            {
                if (mdmode == 1)
                {
                    // The mdmode path still reads IOAllocMode[extaxis - 1], so extaxis must be
                    // valid here even though the index checks below use list 0.
                    v.SetPinNo(signalindex, connectorList, columnIndex, this.IOAllocType, this.IOAllocMode[extaxis - 1], mdmode);
                    // Runs before the polarity checks below read IOSignalStatusList[slectrow].
                    signalData.UpdateIOSignalStatusInfo(slectrow, signalindex);
                    // Indices below SelectInPutSignal[0].Count are real input choices. Count
                    // itself means always enabled, and Count + 1 means always disabled. For
                    // example, with Count 5, index 2 is a pin, 5 is always enabled and 6 is always
                    // disabled.
                    if ((signalindex >= 0) & (signalindex < signalData.SelectInPutSignal[0].Count))
                    {
                        // When a real choice replaces an always-enabled or always-disabled
                        // setting, the polarity is reset to ON-enabled (code 1). A row that
                        // already had ON or OFF polarity keeps it.
                        if ((this.signalData.IOSignalStatusList[slectrow].PolarityStatus == SignalPolarityStatus.ID_IO_ALLWAYS_DISABLED) ||
                        (this.signalData.IOSignalStatusList[slectrow].PolarityStatus == SignalPolarityStatus.ID_IO_ALLWAYS_ENABLED))
                        {
                            // The 2 passed here matches the polarity column that
                            // UpdateInputPolarity requires.
                            v.SetPolarity(SignalPolarityStatus.ID_IO_ON_ENABLED, 2, 0);
                            PolStat = 1;
                            signalData.UpdateInputIOSignalPolarityInfo7W(slectrow, PolStat);
                        }
                    }
                    else if (signalindex == signalData.SelectInPutSignal[0].Count)
                    {
                        v.SetPolarity(SignalPolarityStatus.ID_IO_ALLWAYS_ENABLED, 2, 0);
                        PolStat = 3;
                        signalData.UpdateInputIOSignalPolarityInfo7W(slectrow, PolStat);
                    }
                    else if (signalindex == signalData.SelectInPutSignal[0].Count + 1)
                    {
                        v.SetPolarity(SignalPolarityStatus.ID_IO_ALLWAYS_DISABLED, 2, 0);
                        PolStat = 0;
                        signalData.UpdateInputIOSignalPolarityInfo7W(slectrow, PolStat);
                    }
                    // Re-applies polarity from every row sharing this row's IOSignalIndex and
                    // ExtAxis, the selected row included. Because the loop covers all rows, the
                    // last match sets the final value. Codes: always-disabled 0, ON 1, OFF 2,
                    // always-enabled 3, anything else -1.
                    for (int i = 0; i < signalData.IOSignalStatusList.Count; i++)
                    {
                        if (signalData.IOSignalStatusList[slectrow].IOSignalIndex == signalData.IOSignalStatusList[i].IOSignalIndex &&
                            signalData.IOSignalStatusList[slectrow].ExtAxis == signalData.IOSignalStatusList[i].ExtAxis)
                        {
                            switch (signalData.IOSignalStatusList[i].PolarityStatus)
                            {
                                case SignalPolarityStatus.ID_IO_ALLWAYS_DISABLED:
                                    v.SetPolarity(SignalPolarityStatus.ID_IO_ALLWAYS_DISABLED, 2, 0);
                                    PolStat = 0;
                                    break;
                                case SignalPolarityStatus.ID_IO_ON_ENABLED:
                                    v.SetPolarity(SignalPolarityStatus.ID_IO_ON_ENABLED, 2, 0);
                                    PolStat = 1;
                                    break;
                                case SignalPolarityStatus.ID_IO_OFF_ENABLED:
                                    v.SetPolarity(SignalPolarityStatus.ID_IO_OFF_ENABLED, 2, 0);
                                    PolStat = 2;
                                    break;
                                case SignalPolarityStatus.ID_IO_ALLWAYS_ENABLED:
                                    v.SetPolarity(SignalPolarityStatus.ID_IO_ALLWAYS_ENABLED, 2, 0);
                                    PolStat = 3;
                                    break;
                                default:
                                    v.SetPolarity(SignalPolarityStatus.ID_IO_ALLWAYS_DISABLED, 2, 1);
                                    PolStat = -1;
                                    break;
                            }
                            signalData.UpdateInputIOSignalPolarityInfo7W(slectrow, PolStat);
                        }
                    }
                    // Records the row's updated cells in signalData in the MD form.
                    signalData.UpdateIOSignalParamInfoMD(slectrow, DispData);
                }
                else if (this.IOAllocMode[extaxis - 1] == 1)
                {
                    v.SetPinNo(signalindex, connectorList, columnIndex, this.IOAllocType, this.IOAllocMode[extaxis - 1], 0);
                    signalData.UpdateIOSignalStatusInfo(slectrow, signalindex);
                    if ((signalindex >= 0) & (signalindex < signalData.SelectInPutSignal[extaxis - 1].Count))
                    {
                        if ((this.signalData.IOSignalStatusList[slectrow].PolarityStatus == SignalPolarityStatus.ID_IO_ALLWAYS_DISABLED) ||
                        (this.signalData.IOSignalStatusList[slectrow].PolarityStatus == SignalPolarityStatus.ID_IO_ALLWAYS_ENABLED))
                        {
                            v.SetPolarity(SignalPolarityStatus.ID_IO_ON_ENABLED, 2, 0);
                            PolStat = 1;
                            signalData.UpdateInputIOSignalPolarityInfo7W(slectrow, PolStat);
                        }
                    }
                    else if (signalindex == signalData.SelectInPutSignal[extaxis - 1].Count)
                    {
                        v.SetPolarity(SignalPolarityStatus.ID_IO_ALLWAYS_ENABLED, 2, 0);
                        PolStat = 3;
                        signalData.UpdateInputIOSignalPolarityInfo7W(slectrow, PolStat);
                    }
                    else if (signalindex == signalData.SelectInPutSignal[extaxis - 1].Count + 1)
                    {
                        v.SetPolarity(SignalPolarityStatus.ID_IO_ALLWAYS_DISABLED, 2, 0);
                        PolStat = 0;
                        signalData.UpdateInputIOSignalPolarityInfo7W(slectrow, PolStat);
                    }

                    // Same re-application as in the MD path: the last matching row's
                    // PolarityStatus wins.
                    for (int i = 0; i < signalData.IOSignalStatusList.Count; i++)
                    {
                        if (signalData.IOSignalStatusList[slectrow].IOSignalIndex == signalData.IOSignalStatusList[i].IOSignalIndex &&
                            signalData.IOSignalStatusList[slectrow].ExtAxis == signalData.IOSignalStatusList[i].ExtAxis)
                        {
                            switch (signalData.IOSignalStatusList[i].PolarityStatus)
                            {
                                case SignalPolarityStatus.ID_IO_ALLWAYS_DISABLED:
                                    v.SetPolarity(SignalPolarityStatus.ID_IO_ALLWAYS_DISABLED, 2, 0);
                                    PolStat = 0;
                                    break;
                                case SignalPolarityStatus.ID_IO_ON_ENABLED:
                                    v.SetPolarity(SignalPolarityStatus.ID_IO_ON_ENABLED, 2, 0);
                                    PolStat = 1;
                                    break;
                                case SignalPolarityStatus.ID_IO_OFF_ENABLED:
                                    v.SetPolarity(SignalPolarityStatus.ID_IO_OFF_ENABLED, 2, 0);
                                    PolStat = 2;
                                    break;
                                case SignalPolarityStatus.ID_IO_ALLWAYS_ENABLED:
                                    v.SetPolarity(SignalPolarityStatus.ID_IO_ALLWAYS_ENABLED, 2, 0);
                                    PolStat = 3;
                                    break;
                                default:
                                    v.SetPolarity(SignalPolarityStatus.ID_IO_ALLWAYS_DISABLED, 2, 1);
                                    PolStat = -1;
                                    break;
                            }
                            signalData.UpdateInputIOSignalPolarityInfo7W(slectrow, PolStat);
                        }
                    }
                    // Records the row's updated cells in the 7W form.
                    signalData.UpdateIOSignalParamInfo7W(slectrow, DispData);
                }
                else
                {
                    // This path counts real inputs from connectorList and uses fixed indices
                    // instead of Count-based ones.
                    v.SetPinNo(signalindex, connectorList, columnIndex, this.IOAllocType, this.IOAllocMode[extaxis - 1], 0);
                    signalData.UpdateIOSignalStatusInfo(slectrow, signalindex);
                    // Real inputs here are the connectorList entries whose ExtAxis is 1. For
                    // example, four such entries make indices 0 to 3 real pins.
                    int inputCnt = 0;
                    for (int i = 0; i < connectorList.Count; i++)
                    {
                        if (connectorList[i].ExtAxis == 1)
                            inputCnt++;
                    }
                    if ((signalindex >= 0) & (signalindex < inputCnt))
                    {
                        if ((this.signalData.IOSignalStatusList[slectrow].PolarityStatus == SignalPolarityStatus.ID_IO_ALLWAYS_DISABLED) ||
                        (this.signalData.IOSignalStatusList[slectrow].PolarityStatus == SignalPolarityStatus.ID_IO_ALLWAYS_ENABLED))
                        {
                            v.SetPolarity(SignalPolarityStatus.ID_IO_ON_ENABLED, 2, 0);
                            // This path stores ON-enabled as 0 and the always settings as -1,
                            // using the UpdateInputIOSignalPolarityInfo method rather than the 7W
                            // one.
                            PolStat = 0;
                            signalData.UpdateInputIOSignalPolarityInfo(slectrow, PolStat);
                        }
                    }
                    else if (signalindex == 7) //   OFFセット +7
                    {
                        v.SetPolarity(SignalPolarityStatus.ID_IO_ALLWAYS_ENABLED, 2, 0);
                        PolStat = -1;
                        signalData.UpdateInputIOSignalPolarityInfo(slectrow, PolStat);
                    }
                    else if (signalindex == 8) //   OFFセット +8
                    {
                        v.SetPolarity(SignalPolarityStatus.ID_IO_ALLWAYS_DISABLED, 2, 0);
                        PolStat = -1;
                        signalData.UpdateInputIOSignalPolarityInfo(slectrow, PolStat);
                    }
                    // Records the row's updated cells in the 7WSTD form, without the shared-row
                    // polarity loop used on the other alloctype 2 paths.
                    signalData.UpdateIOSignalParamInfo7WSTD(slectrow, DispData);
                }
            }
            else
            {
                // Without alloctype 2, the allocation mode passed is 0, and real pins are bounded
                // by connectorList.Count.
                v.SetPinNo(signalindex, connectorList, columnIndex, this.IOAllocType, 0, 0);
                signalData.UpdateIOSignalStatusInfo(slectrow, signalindex);
                // Indices 0 to connectorList.Count - 1 are pins. Indices 7 and 8 select
                // always-enabled and always-disabled, both stored as code -1.
                if ((signalindex >= 0) & (signalindex < connectorList.Count))
                {
                    if ((this.signalData.IOSignalStatusList[slectrow].PolarityStatus == SignalPolarityStatus.ID_IO_ALLWAYS_DISABLED) ||
                    (this.signalData.IOSignalStatusList[slectrow].PolarityStatus == SignalPolarityStatus.ID_IO_ALLWAYS_ENABLED))
                    {
                        v.SetPolarity(SignalPolarityStatus.ID_IO_ON_ENABLED, 2, 0);
                        PolStat = 0;
                        signalData.UpdateInputIOSignalPolarityInfo(slectrow, PolStat);
                    }
                }
                else if (signalindex == 7) //   OFFセット +7
                {
                    v.SetPolarity(SignalPolarityStatus.ID_IO_ALLWAYS_ENABLED, 2, 0);
                    PolStat = -1;
                    signalData.UpdateInputIOSignalPolarityInfo(slectrow, PolStat);
                }
                else if (signalindex == 8) //   OFFセット +8
                {
                    v.SetPolarity(SignalPolarityStatus.ID_IO_ALLWAYS_DISABLED, 2, 0);
                    PolStat = -1;
                    signalData.UpdateInputIOSignalPolarityInfo(slectrow, PolStat);
                }

                // Records the row's updated cells in the plain parameter form.
                signalData.UpdateIOSignalParamInfo(slectrow, DispData);
            }

            // Redraws only the selected row's pin column and the polarity column next to it.
            _GridView.IoGrid.Invalidate(new C1.WPF.FlexGrid.CellRange(slectrow, columnIndex, slectrow, columnIndex + 1));

        }

        /// <summary>
        /// Applies an output pin choice to row slectrow. Index 0 means no output, and indices 1 to
        /// Count are real outputs. Mirrored rows get their polarity from shared status, as in the
        /// input overload.
        /// </summary>
        public void UpdatePinNo(int signalindex, int slectrow, List<EvlavanServoOUTPUTPHYSICALINFO> connectorList, int columnIndex, uint alloctype, int extaxis, uint mdmode)
        {

            int polStat;

            var v = (DispData[slectrow]) as IOGridDataRev2;
            // Returns unless the row is an IOGridDataRev2 and columnIndex is 1.
            if (v == null || columnIndex != 1)
                return;

            // The allocation mode passed to SetPinNo depends on extaxis being positive, not on
            // alloctype. Axis 0 always passes 0.
            if (extaxis > 0)
            {
                if (mdmode == 1)
                {
                    v.SetPinNo(signalindex, connectorList, columnIndex, this.IOAllocType, this.IOAllocMode[extaxis - 1], mdmode);
                }
                else
                {
                    v.SetPinNo(signalindex, connectorList, columnIndex, this.IOAllocType, this.IOAllocMode[extaxis - 1], 0);
                }
            }
            else
            {
                v.SetPinNo(signalindex, connectorList, columnIndex, this.IOAllocType, 0, 0);
            }

            // Runs after SetPinNo and before any polarity check reads
            // IOSignalStatusList[slectrow].
            signalData.UpdateIOSignalStatusInfo(slectrow, signalindex);
            if (alloctype == 2)
            {
                if (mdmode == 1)
                {
                    // A real output chosen for a row whose polarity is INVALID gets ON-enabled
                    // (code 1). Choosing index 0 sets INVALID (code 0).
                    if ((signalindex > 0) & (signalindex <= connectorList.Count))
                    {
                        if (this.signalData.IOSignalStatusList[slectrow].PolarityStatus == SignalPolarityStatus.ID_IO_INVALID)
                        {
                            v.SetPolarity(SignalPolarityStatus.ID_IO_ON_ENABLED, 2, 1);
                            polStat = 1;
                            signalData.UpdateOutputIOSignalPolarityInfo7W(slectrow, polStat);
                        }
                    }
                    else if (signalindex == 0)
                    {
                        v.SetPolarity(SignalPolarityStatus.ID_IO_INVALID, 2, 1);
                        polStat = 0;
                        signalData.UpdateOutputIOSignalPolarityInfo7W(slectrow, polStat);
                    }
                    // Copies polarity from every row with the same IOSignalIndex and ExtAxis,
                    // where the last match wins. Codes: INVALID 0, ON 1, OFF 2, and anything else
                    // falls back to INVALID 0.
                    for (int i = 0; i < signalData.IOSignalStatusList.Count; i++)
                    {
                        if (signalData.IOSignalStatusList[slectrow].IOSignalIndex == signalData.IOSignalStatusList[i].IOSignalIndex &&
                            signalData.IOSignalStatusList[slectrow].ExtAxis == signalData.IOSignalStatusList[i].ExtAxis)
                        {
                            switch (signalData.IOSignalStatusList[i].PolarityStatus)
                            {
                                case SignalPolarityStatus.ID_IO_INVALID:
                                    v.SetPolarity(SignalPolarityStatus.ID_IO_INVALID, 2, 1);
                                    polStat = 0;
                                    break;
                                case SignalPolarityStatus.ID_IO_ON_ENABLED:
                                    v.SetPolarity(SignalPolarityStatus.ID_IO_ON_ENABLED, 2, 1);
                                    polStat = 1;
                                    break;
                                case SignalPolarityStatus.ID_IO_OFF_ENABLED:
                                    v.SetPolarity(SignalPolarityStatus.ID_IO_OFF_ENABLED, 2, 1);
                                    polStat = 2;
                                    break;
                                default:
                                    v.SetPolarity(SignalPolarityStatus.ID_IO_INVALID, 2, 1);
                                    polStat = 0;
                                    break;
                            }
                            signalData.UpdateOutputIOSignalPolarityInfo7W(slectrow, polStat);
                        }
                    }
                    // Records the row in the MD form after the polarity settles.
                    signalData.UpdateIOSignalParamInfoMD(slectrow, DispData);
                }
                else if (this.IOAllocMode[extaxis - 1] == 1)
                {
                    // Same rule as the MD path, but bounded by SelectOutPutSignal for this axis.
                    // For example, with Count 3, indices 1 to 3 are outputs.
                    if ((signalindex > 0) & (signalindex <= signalData.SelectOutPutSignal[extaxis - 1].Count))
                    {
                        if (this.signalData.IOSignalStatusList[slectrow].PolarityStatus == SignalPolarityStatus.ID_IO_INVALID)
                        {
                            v.SetPolarity(SignalPolarityStatus.ID_IO_ON_ENABLED, 2, 1);
                            polStat = 1;
                            signalData.UpdateOutputIOSignalPolarityInfo7W(slectrow, polStat);
                        }
                    }
                    else if (signalindex == 0)
                    {
                        v.SetPolarity(SignalPolarityStatus.ID_IO_INVALID, 2, 1);
                        polStat = 0;
                        signalData.UpdateOutputIOSignalPolarityInfo7W(slectrow, polStat);
                    }
                    for (int i = 0; i < signalData.IOSignalStatusList.Count; i++)
                    {
                        if (signalData.IOSignalStatusList[slectrow].IOSignalIndex == signalData.IOSignalStatusList[i].IOSignalIndex &&
                            signalData.IOSignalStatusList[slectrow].ExtAxis == signalData.IOSignalStatusList[i].ExtAxis)
                        {
                            switch (signalData.IOSignalStatusList[i].PolarityStatus)
                            {
                                case SignalPolarityStatus.ID_IO_INVALID:
                                    v.SetPolarity(SignalPolarityStatus.ID_IO_INVALID, 2, 1);
                                    polStat = 0;
                                    break;
                                case SignalPolarityStatus.ID_IO_ON_ENABLED:
                                    v.SetPolarity(SignalPolarityStatus.ID_IO_ON_ENABLED, 2, 1);
                                    polStat = 1;
                                    break;
                                case SignalPolarityStatus.ID_IO_OFF_ENABLED:
                                    v.SetPolarity(SignalPolarityStatus.ID_IO_OFF_ENABLED, 2, 1);
                                    polStat = 2;
                                    break;
                                default:
                                    v.SetPolarity(SignalPolarityStatus.ID_IO_INVALID, 2, 1);
                                    polStat = 0;
                                    break;
                            }
                            signalData.UpdateOutputIOSignalPolarityInfo7W(slectrow, polStat);
                        }
                    }
                    // Records the row in the 7W form.
                    signalData.UpdateIOSignalParamInfo7W(slectrow, DispData);

                }
                else
                {
                    // This path has no separate case for index 0, and it stores codes ON 0, OFF 1
                    // and anything else -1 through the plain output polarity method.
                    if ((signalindex > 0) & (signalindex <= signalData.SelectOutPutSignal[extaxis - 1].Count))
                    {
                        if (this.signalData.IOSignalStatusList[slectrow].PolarityStatus == SignalPolarityStatus.ID_IO_INVALID)
                        {
                            v.SetPolarity(SignalPolarityStatus.ID_IO_ON_ENABLED, 2, 1);
                            polStat = 1;
                            signalData.UpdateOutputIOSignalPolarityInfo7W(slectrow, polStat);
                        }
                    }
                    for (int i = 0; i < signalData.IOSignalStatusList.Count; i++)
                    {
                        if (signalData.IOSignalStatusList[slectrow].IOSignalIndex == signalData.IOSignalStatusList[i].IOSignalIndex &&
                            signalData.IOSignalStatusList[slectrow].ExtAxis == signalData.IOSignalStatusList[i].ExtAxis)
                        {
                            switch (signalData.IOSignalStatusList[i].PolarityStatus)
                            {
                                case SignalPolarityStatus.ID_IO_ON_ENABLED:
                                    v.SetPolarity(SignalPolarityStatus.ID_IO_ON_ENABLED, 2, 1);
                                    polStat = 0;
                                    break;
                                case SignalPolarityStatus.ID_IO_OFF_ENABLED:
                                    v.SetPolarity(SignalPolarityStatus.ID_IO_OFF_ENABLED, 2, 1);
                                    polStat = 1;
                                    break;
                                default:
                                    v.SetPolarity(SignalPolarityStatus.ID_IO_INVALID, 2, 1);
                                    polStat = -1;
                                    break;
                            }
                            signalData.UpdateOutputIOSignalPolarityInfo(slectrow, polStat);
                        }
                    }
                    // Records the row in the 7WSTD form.
                    signalData.UpdateIOSignalParamInfo7WSTD(slectrow, DispData);
                }
            }
            else
            {
                // Without alloctype 2, rows are matched on IOSignalIndex alone, so every axis
                // sharing the signal contributes its polarity.
                if ((signalindex > 0))
                {
                    if (this.signalData.IOSignalStatusList[slectrow].PolarityStatus == SignalPolarityStatus.ID_IO_INVALID)
                    {
                        v.SetPolarity(SignalPolarityStatus.ID_IO_ON_ENABLED, 2, 1);
                        polStat = 0;
                        signalData.UpdateOutputIOSignalPolarityInfo(slectrow, polStat);
                    }
                    for (int i = 0; i < signalData.IOSignalStatusList.Count; i++)
                    {
                        if (signalData.IOSignalStatusList[slectrow].IOSignalIndex == signalData.IOSignalStatusList[i].IOSignalIndex)
                        {
                            switch (signalData.IOSignalStatusList[i].PolarityStatus)
                            {
                                case SignalPolarityStatus.ID_IO_ON_ENABLED:
                                    v.SetPolarity(SignalPolarityStatus.ID_IO_ON_ENABLED, 2, 1);
                                    polStat = 0;
                                    break;
                                case SignalPolarityStatus.ID_IO_OFF_ENABLED:
                                    v.SetPolarity(SignalPolarityStatus.ID_IO_OFF_ENABLED, 2, 1);
                                    polStat = 1;
                                    break;
                                default:
                                    v.SetPolarity(SignalPolarityStatus.ID_IO_INVALID, 2, 1);
                                    polStat = -1;
                                    break;
                            }
                            signalData.UpdateOutputIOSignalPolarityInfo(slectrow, polStat);
                        }
                    }
                }
                else if (signalindex == 0)
                {
                    // Clearing the pin sets INVALID and stores code -1.
                    v.SetPolarity(SignalPolarityStatus.ID_IO_INVALID, 2, 1);
                    polStat = -1;
                    signalData.UpdateOutputIOSignalPolarityInfo(slectrow, polStat);
                }
                // Records the row in the plain parameter form.
                signalData.UpdateIOSignalParamInfo(slectrow, DispData);
            }


            // Redraws the pin and polarity columns for every row, because the shared-polarity
            // loops may have read other rows.
            _GridView.IoGrid.Invalidate(new C1.WPF.FlexGrid.CellRange(0, 1, this.signalData.IOSignalStatusList.Count - 1, 2));

        }


        /// <summary>
        /// Sets an input row's polarity from the polarity column: 0 is ON, 1 is OFF, and any other
        /// value is always-disabled. The raw index is passed to signalData unchanged.
        /// </summary>
        public void UpdateInputPolarity(int polarityindex, int slectrow, int columnIndex, uint alloctype, int extaxis, uint mdmode)
        {
            var v = (DispData[slectrow]) as IOGridDataRev2;
            if (v == null || columnIndex != 2)
                return;
            switch (polarityindex)
            {
                case 0:
                    v.SetPolarity(SignalPolarityStatus.ID_IO_ON_ENABLED, 2, 0);
                    break;
                case 1:
                    v.SetPolarity(SignalPolarityStatus.ID_IO_OFF_ENABLED, 2, 0);
                    break;
                default:
                    v.SetPolarity(SignalPolarityStatus.ID_IO_ALLWAYS_DISABLED, 2, 0);
                    break;
            }
            // Stores polarityindex itself, not a mapped code. For example, 1 is stored as 1.
            signalData.UpdateInputIOSignalPolarityInfo(slectrow, polarityindex);
            if (alloctype == 2)
            {
                // The || evaluates IOAllocMode[extaxis - 1] first, so extaxis must be valid even
                // when mdmode is 1. Only the 7W and MD layouts copy the choice to rows sharing the
                // signal and axis.
                if ((this.IOAllocMode[extaxis - 1] == 1) || (mdmode == 1))
                {
                    for (int i = 0; i < signalData.IOSignalStatusList.Count; i++)
                    {
                        if (signalData.IOSignalStatusList[slectrow].IOSignalIndex == signalData.IOSignalStatusList[i].IOSignalIndex &&
                            signalData.IOSignalStatusList[slectrow].ExtAxis == signalData.IOSignalStatusList[i].ExtAxis)
                        {
                            // The selected row matches itself. With polarityindex 2 it first
                            // becomes always-disabled above, then INVALID from this loop's default
                            // case.
                            IOGridDataRev2 v2 = (DispData[i]) as IOGridDataRev2;
                            if (v != null)
                            {
                                switch (polarityindex)
                                {
                                    case 0:
                                        v2.SetPolarity(SignalPolarityStatus.ID_IO_ON_ENABLED, 2, 0);
                                        break;
                                    case 1:
                                        v2.SetPolarity(SignalPolarityStatus.ID_IO_OFF_ENABLED, 2, 0);
                                        break;
                                    default:
                                        v2.SetPolarity(SignalPolarityStatus.ID_IO_INVALID, 2, 0);
                                        break;
                                }
                                // Every matching row records the same raw index and refreshes its
                                // parameter info in the current form.
                                signalData.UpdateInputIOSignalPolarityInfo(i, polarityindex);
                                if (mdmode == 1)
                                {
                                    signalData.UpdateIOSignalParamInfoMD(i, DispData);
                                }
                                else if (this.IOAllocMode[extaxis - 1] == 1)
                                {
                                    signalData.UpdateIOSignalParamInfo7W(i, DispData);
                                }
                            }
                        }

                    }
                }
            }

            // After any copying, the selected row's parameter info is refreshed in the form
            // matching alloctype, mdmode and IOAllocMode.
            if (alloctype == 2)
            {
                if (mdmode == 1)
                {
                    signalData.UpdateIOSignalParamInfoMD(slectrow, DispData);
                }
                else if (this.IOAllocMode[extaxis - 1] == 1)
                {
                    signalData.UpdateIOSignalParamInfo7W(slectrow, DispData);
                }
                else
                {
                    signalData.UpdateIOSignalParamInfo7WSTD(slectrow, DispData);
                }
            }
            else
            {
                signalData.UpdateIOSignalParamInfo(slectrow, DispData);
            }

            // Redraws the polarity column over every row, since copies may land on any row.
            _GridView.IoGrid.Invalidate(new C1.WPF.FlexGrid.CellRange(0, columnIndex, this.signalData.IOSignalStatusList.Count - 1, columnIndex));

        }
        /// <summary>
        /// Sets an output row's polarity: 0 is ON, 1 is OFF, and any other value is INVALID. The
        /// choice is then copied to rows sharing the signal in every layout, not only in 7W or MD.
        /// </summary>
        public void UpdateOutputPolarity(int polarityindex, int slectrow, int columnIndex, uint alloctype, int extaxis, uint mdmode)
        {
            var v = (DispData[slectrow]) as IOGridDataRev2;
            if (v == null || columnIndex != 2)
                return;
            switch (polarityindex)
            {
                case 0:
                    v.SetPolarity(SignalPolarityStatus.ID_IO_ON_ENABLED, 2, 1);
                    break;
                case 1:
                    v.SetPolarity(SignalPolarityStatus.ID_IO_OFF_ENABLED, 2, 1);
                    break;
                default:
                    v.SetPolarity(SignalPolarityStatus.ID_IO_INVALID, 2, 1);
                    break;
            }
            // Stores the raw polarityindex for the selected row before the copy loop runs.
            signalData.UpdateOutputIOSignalPolarityInfo(slectrow, polarityindex);
            for (int i = 0; i < signalData.IOSignalStatusList.Count; i++)
            {
                // With alloctype 2, matches need the same IOSignalIndex and ExtAxis. Each match
                // refreshes its parameter info in the MD, 7W or 7WSTD form. The IOAllocMode index
                // comes from the selected row's ExtAxis, not from the extaxis argument.
                if (alloctype == 2)
                {
                    if (signalData.IOSignalStatusList[slectrow].IOSignalIndex == signalData.IOSignalStatusList[i].IOSignalIndex &&
                        signalData.IOSignalStatusList[slectrow].ExtAxis == signalData.IOSignalStatusList[i].ExtAxis)
                    {
                        IOGridDataRev2 v2 = (DispData[i]) as IOGridDataRev2;
                        if (v != null)
                        {
                            switch (polarityindex)
                            {
                                case 0:
                                    v2.SetPolarity(SignalPolarityStatus.ID_IO_ON_ENABLED, 2, 1);
                                    break;
                                case 1:
                                    v2.SetPolarity(SignalPolarityStatus.ID_IO_OFF_ENABLED, 2, 1);
                                    break;
                                default:
                                    v2.SetPolarity(SignalPolarityStatus.ID_IO_INVALID, 2, 1);
                                    break;
                            }
                            signalData.UpdateOutputIOSignalPolarityInfo(i, polarityindex);
                            if (mdmode == 1)
                            {
                                signalData.UpdateIOSignalParamInfoMD(i, DispData);
                            }
                            else if (this.IOAllocMode[signalData.IOSignalStatusList[slectrow].ExtAxis - 1] == 1)
                            {
                                signalData.UpdateIOSignalParamInfo7W(i, DispData);
                            }
                            else
                            {
                                signalData.UpdateIOSignalParamInfo7WSTD(i, DispData);
                            }
                        }
                    }

                }
                else
                {
                    // Without alloctype 2, matches use IOSignalIndex alone and update only the
                    // polarity info. Parameter info is refreshed afterwards for the selected row
                    // only.
                    if (signalData.IOSignalStatusList[slectrow].IOSignalIndex == signalData.IOSignalStatusList[i].IOSignalIndex)
                    {
                        IOGridDataRev2 v2 = (DispData[i]) as IOGridDataRev2;
                        if (v != null)
                        {
                            switch (polarityindex)
                            {
                                case 0:
                                    v2.SetPolarity(SignalPolarityStatus.ID_IO_ON_ENABLED, 2, 1);
                                    break;
                                case 1:
                                    v2.SetPolarity(SignalPolarityStatus.ID_IO_OFF_ENABLED, 2, 1);
                                    break;
                                default:
                                    v2.SetPolarity(SignalPolarityStatus.ID_IO_INVALID, 2, 1);
                                    break;
                            }
                            signalData.UpdateOutputIOSignalPolarityInfo(i, polarityindex);
                        }
                    }

                }
            }


            // Refreshes the selected row's parameter info once more in the form matching the
            // current layout.
            if (alloctype == 2)
            {
                if (mdmode == 1)
                {
                    signalData.UpdateIOSignalParamInfoMD(slectrow, DispData);
                }
                else if (this.IOAllocMode[signalData.IOSignalStatusList[slectrow].ExtAxis - 1] == 1)
                {
                    signalData.UpdateIOSignalParamInfo7W(slectrow, DispData);
                }
                else
                {
                    signalData.UpdateIOSignalParamInfo7WSTD(slectrow, DispData);
                }
            }
            else
            {
                signalData.UpdateIOSignalParamInfo(slectrow, DispData);
            }
            // Redraws the polarity column over all rows.
            _GridView.IoGrid.Invalidate(new C1.WPF.FlexGrid.CellRange(0, columnIndex, this.signalData.IOSignalStatusList.Count - 1, columnIndex));

        }

        /// <summary>
        /// Reverts the pin column (1) and the polarity column (2) of each row, walking as many rows
        /// as IOSignalStatusList holds. DispData therefore needs at least that many rows.
        /// </summary>
        public void CancelEditSignalDisp()
        {
            for (int i = 0; i < signalData.IOSignalStatusList.Count; i++)
            {
                var v = (DispData[i]) as IOGridDataRev2;
                // The first row that is not an IOGridDataRev2 ends the method. Later rows keep
                // their edits, and the invalidate below is skipped.
                if (v == null)
                    return;
                v.CancelEditPinNo(1);
                v.CancelEditPolarity(2);

            }
            // Redraws the pin and polarity columns for all rows once every row has been reverted.
            _GridView.IoGrid.Invalidate(new C1.WPF.FlexGrid.CellRange(0, 1, this.signalData.IOSignalStatusList.Count - 1, 2));

        }
    }
}
