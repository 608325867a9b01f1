/*
 * Drives a pair of Hi/Lo radio buttons in an I/O signal header and forces a servo I/O signal high
 * or low on request. The constructor passes the row's first component ID to the servo function
 * service to ask whether the servo is integrated. If it is, it reads the first I/O cell's current
 * forced level to pick the initial state; otherwise it starts on Hi. The Hi and Lo commands write
 * the forced level through the same service and report failures to the error service. Each
 * check-state setter calls a helper that swaps the two visibility strings, so the visibility
 * always follows the most recent setter call.
 */
using Microsoft.Practices.Prism.Mvvm;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.IOSignal.DataItem;
using NorroBex.Modules.IOSignal.Interface;
using Microsoft.Practices.Unity;

namespace NorroBex.Modules.IOSignal.ViewModels
{
    public class IOSignalHeaderHILoViewModel : BindableBase, IIOSignalHeaderHILoViewModel
    {
        private IUnityContainer _container;
        private DelegateCommand _hiRadioButtonCommand;

        #region "Private variable"
        private string _hiButtonVisibility;
        private string _loButtonVisibility;
        /// <summary>
        /// In the shown code the two visibility properties only ever take these two values.
        /// </summary>
        private const string _HIDDEN = "Hidden";
        private const string _VISIBLE = "Visible";
        private bool _hiButtonIsChecked;
        private bool _LoButtonIsChecked;
        private DelegateCommand _loRadioButtonCommand;
        #endregion "private variable"

        #region "Public Property"
        public string HiButtonVisibility
        {
            get { return _hiButtonVisibility; }
            set
            {
                SetProperty(ref _hiButtonVisibility, value);
            }
        }

        public string LoButtonVisibility
        {
            get { return _loButtonVisibility; }
            set
            {
                SetProperty(ref _loButtonVisibility, value);
            }
        }

        /// <summary>
        /// Setting true runs hiButtonOnChecked and setting false runs loButtonOnChecked. Both run
        /// even when the value is unchanged, because the result of SetProperty is not checked. This
        /// setter does not touch the Lo flag, so after CheckedLo then CheckedHi both flags read
        /// true.
        /// </summary>
        public bool HiButtonIsChecked
        {
            get { return _hiButtonIsChecked; }
            set
            {
                SetProperty(ref _hiButtonIsChecked, value);

                if (value)
                {
                    hiButtonOnChecked();
                }
                else
                {
                    loButtonOnChecked();
                }
            }
        }

        /// <summary>
        /// Mirrors HiButtonIsChecked: true hides Lo and shows Hi, and false does the reverse.
        /// </summary>
        public bool LoButtonIsChecked
        {
            get { return _LoButtonIsChecked; }
            set
            {
                SetProperty(ref _LoButtonIsChecked, value);

                if (value)
                {
                    loButtonOnChecked();
                }
                else
                {
                    hiButtonOnChecked();
                }
            }
        }
        #endregion "Public Property"

        #region "commandProperty"
        /// <summary>
        /// Created once on first read; each execution runs CheckedHi.
        /// </summary>
        public ICommand HiRadioButtonCommand
        {
            get
            {
                if (_hiRadioButtonCommand == null)
                {
                    this._hiRadioButtonCommand = new DelegateCommand(this.CheckedHi);
                }
                return _hiRadioButtonCommand;
            }
        }

        public ICommand LoRadioButtonCommand
        {
            get
            {
                if (_loRadioButtonCommand == null)
                {
                    this._loRadioButtonCommand = new DelegateCommand(this.CheckedLo);
                }
                return _loRadioButtonCommand;
            }
        }
        #endregion

        #region "instance variable"
        /// <summary>
        /// Both commands cast this to CellConnectorStatusInfo, but the constructor assigns a plain
        /// CellInfo. A caller must assign a CellConnectorStatusInfo before either command runs.
        /// </summary>
        public CellInfo MonitorCellInfo { get; set; }
        public IOGridData IoGridRowData { get; private set; }
        #endregion

        #region "constructer"

        public IOSignalHeaderHILoViewModel(IUnityContainer container, IOGridData rowData)
        {
            _container = container;
            IoGridRowData = rowData;
            bool yobi = false;
            var functionServo = _container.Resolve<IFunctionServo>();

            // The ref call fills yobi for the first component in the row's signal data, so
            // ComponentIdList must have at least one entry.
            functionServo.YeIsIntegratedServomotorIF(IoGridRowData.SignalData.ComponentIdList[0],ref yobi);
            if (yobi)
            {
                #region "上位の方に値表示を変更 2020.5.23"
                // With no I/O items, the integrated path sets neither flag nor visibility, leaving
                // both flags false and both visibility strings null.
                if (IoGridRowData.IOdataItem.Count > 0)
                {
                    ushort setFunctionState = 0;
                    var monitorCellInfo = (CellConnectorStatusInfo)IoGridRowData.IOdataItem[0];
                    // ForceID is copied into a local that is passed by ref, so the read call can
                    // overwrite the copy while the cell keeps its own value.
                    ushort newForceID = (ushort)monitorCellInfo.ForceID;

                    // On failure the last error is fetched and filed against the component.
                    // setFunctionState is still used afterwards; if the call did not write it, it
                    // stays 0 and the Lo state is chosen.
                    if (functionServo.YeIOChkGetForcedIOIF(IoGridRowData.SignalData.ComponentIdList[0], (ushort)eYeIoChkType.IO_LVL, ref newForceID, ref setFunctionState) != (uint)eYeReturnType.YE_FNC_EXCUTE)
                    {
                        uint errorData = 0;
                        functionServo.YeGetLastErrorIF(ref errorData);
                        container.Resolve<IErrorService>().SetError(IoGridRowData.SignalData.ComponentIdList[0], errorData);

                    }
                    // A state of 1 selects Hi, so Hi is hidden and Lo shown; any other value, such
                    // as 0, selects Lo and shows Hi. The explicit visibility lines repeat what the
                    // setters have already done.
                    if (setFunctionState == 1)
                    {
                        HiButtonIsChecked = true;
                        LoButtonIsChecked = false;
                        HiButtonVisibility = _HIDDEN;
                        LoButtonVisibility = _VISIBLE;
                    }
                    else
                    {
                        HiButtonIsChecked = false;
                        LoButtonIsChecked = true;
                        HiButtonVisibility = _VISIBLE;
                        LoButtonVisibility = _HIDDEN;
                    }
                }
                #endregion
            }
            else
            {
                // A non-integrated servo always starts on Hi. Both setters here run
                // hiButtonOnChecked, leaving Hi hidden and Lo visible.
                HiButtonIsChecked = true;
                LoButtonIsChecked = false;

            }
            // Assigned last, after the initial state is chosen; that state comes from
            // IoGridRowData, not from this object.
            MonitorCellInfo = new CellInfo();
        }
        #endregion

        #region "commandExecuteMethod"
        private void CheckedHi()
        {
            CellConnectorStatusInfo info = (CellConnectorStatusInfo)MonitorCellInfo;
            // When the cell has no force output or no force ID, this returns without writing
            // anything or changing the buttons, so the displayed state stays as it was.
            if (info.ForceOut == 0 || info.ForceID == 0) return;

            var functionServo = _container.Resolve<IFunctionServo>();
            // Writes level 1 for Hi. On failure the error is reported, but the Hi state is still
            // set afterwards.
            if (functionServo.YeIOChkSetForcedIOIF((ushort)IoGridRowData.SignalData.ComponentIdList[0], (ushort)info.ForceID, 1) != (uint)eYeReturnType.YE_FNC_EXCUTE)
            {
                uint errorData = 0;
                functionServo.YeGetLastErrorIF(ref errorData);
                _container.Resolve<IErrorService>().SetError(IoGridRowData.SignalData.ComponentIdList[0], errorData);
            }
            HiButtonIsChecked = true;
        }

        private void CheckedLo()
        {
            CellConnectorStatusInfo info = (CellConnectorStatusInfo)MonitorCellInfo;
            if (info.ForceOut == 0 || info.ForceID == 0) return;
            
            var functionServo = _container.Resolve<IFunctionServo>();
            // Writes level 0 for Lo. Failures are reported the same way, and the Lo state is still
            // set.
            if (functionServo.YeIOChkSetForcedIOIF((ushort)IoGridRowData.SignalData.ComponentIdList[0], (ushort)info.ForceID, 0) != (uint)eYeReturnType.YE_FNC_EXCUTE)
            {
                uint errorData = 0;
                functionServo.YeGetLastErrorIF(ref errorData);
                _container.Resolve<IErrorService>().SetError(IoGridRowData.SignalData.ComponentIdList[0], errorData);
            }
            LoButtonIsChecked = true;
        }
        #endregion


        /// <summary>
        /// Shows the Lo button and hides Hi, so the visible button is the one that switches away
        /// from Hi.
        /// </summary>
        private void hiButtonOnChecked()
        {
            LoButtonVisibility = _VISIBLE;
            HiButtonVisibility = _HIDDEN;

        }

        private void loButtonOnChecked()
        {
            HiButtonVisibility = _VISIBLE;
            LoButtonVisibility = _HIDDEN;
        }

    }
}
