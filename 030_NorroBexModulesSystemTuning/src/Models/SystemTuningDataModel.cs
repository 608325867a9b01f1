/*
 * Wraps the servo function library (_functionServo) for the system tuning screens. It reads servo
 * parameters, or single four-bit digits of them, into an ItemSystemTuningAxis, writes digits back
 * with a read-modify-write, runs the one-parameter tuning sequence and passes failure codes to the
 * error service. Most readers turn a fixed ID into a parameter ID and digit position and store
 * both on the axis object, and the matching write methods reuse that stored prm_id and digit. A
 * tuning run follows a set order: begin, read the backups (tuning mode, filter type, one-parameter
 * values), start, change levels, then stop or save, which writes the backups back. Library calls
 * signal success with YE_OK and expose the failure code through YeGetLastErrorIF, which many
 * methods forward to the error service, often only when setError is true.
 */
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SystemTuning.Interfaces;
using System.Collections.Generic;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using System;
using NorroBex.Modules.SystemTuning.DataItem;

namespace NorroBex.Modules.SystemTuning.Models
{
    /// <summary>
    /// Holds no mutable state besides the resolved services and constants. Each axis's state lives
    /// in the ItemSystemTuningAxis objects that callers pass in, and on the servo itself.
    /// </summary>
    public class SystemTuningDataModel : ISystemTuningDataModel
    {
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Gateway to the servo library, used by every read, write, tuning and reset method here.
        /// Its calls return YE_OK on success, except the MP write and reset calls, which return 0.
        /// </summary>
        private readonly IFunctionServo _functionServo;
        /// <summary>
        /// Maps component IDs to parents, children, axis info and device types. It is used to find
        /// the servo of an axis and the first axis of a servo.
        /// </summary>
        private readonly IComponentService _componentService;

        /// <summary>
        /// Supplies the cause text in GetSettingTuningress, looked up under _resxName.
        /// </summary>
        private readonly IResourceService _resourceService;
        private readonly IUsrsFileService _fileService;
        private readonly IApplicationInfoService _appService;
        private readonly IFunctionProject _functionProject;
        /// <summary>
        /// Provides servo names, motor type names and axis display names, either directly or
        /// through the private name helpers.
        /// </summary>
        private readonly IProductInfoService _productInfoService;
        private readonly IProgressWindowService _pwService;
        private readonly IMessageBoxService _msgboxService;
        /// <summary>
        /// Receives failure codes keyed by component ID. Callers usually pass them only when
        /// setError is true.
        /// </summary>
        private readonly IErrorService _errorService;
        /// <summary>
        /// Its AppExecMode decides which name lookups GetSystemTuningAxis and GetServoName use.
        /// </summary>
        private readonly IInterprocessComService _interprocComService;
        /// <summary>
        /// Answers whether an axis index supports a function ID. It is queried here only with
        /// MPMLINKRESET.
        /// </summary>
        private readonly IFunctionCompatible _functionCompatible;

        /// <summary>
        /// Success code compared against the result of most _functionServo calls in this class.
        /// MPWriteAutoParam and MPMechatroLinkReset instead treat 0 as success.
        /// </summary>
        private const uint YE_OK = 1;

        private const ushort m_usAccessLevel = 1;
        /// <summary>
        /// Gain type passed unchanged to the mode-list, level and level-range calls of
        /// one-parameter tuning.
        /// </summary>
        private const ushort m_nGainType = 1;
        /// <summary>
        /// Fixed IDs like this one are resolved per axis by YeGetNibbleSwitchInfoIF into a
        /// parameter ID and a digit position. The read methods then extract that single four-bit
        /// digit from the parameter value.
        /// </summary>
        private const ushort FixedID_NctV = 41;
        private const ushort FixedID_Dmp1PrmOFF = 102;
        private const ushort FixedID_ModelFollow = 191;

        // Friction
        private const ushort FixedID_Friction = 401;
        private const ushort FixedID_Friction_Non = 402;

        // Speed Control Method
        private const ushort FixedID_SpeedControlPI = 543;
        private const ushort FixedID_SpeedControlIP = 544;

        // Position Control Setup
        private const ushort FixedID_FFGain = 602;
        /// <summary>
        /// FixedID_FFGain and this ID are not nibble-switch IDs. YeGetUParaIDforFixedIDIF maps them
        /// to user parameter IDs, and the level-range methods read those as whole values.
        /// </summary>
        private const ushort FixedID_FBGain = 70;

        /// <summary>
        /// Nibble-switch ID read by GetTuningRessNibbleSwitchInfo. The NibbleInfo.value it yields
        /// is later written back by SetTuningRessSetting.
        /// </summary>
        private const ushort NibbleSwID_TuningRess = 442;
        /// <summary>
        /// Setting-status kinds passed to YeSettingStatCheckIF. The dynamic auto-tuning kind is
        /// also passed to YeSettingStatGetInfoIF to find the blocking parameter.
        /// </summary>
        private const ushort SETSTAT_TRQ_CTRL = 1;
        private const ushort SETSTAT_POSI_CTRL = 8;
        private const ushort SETSTAT_AUTO_GAIN_CHANGE = 10;
        private const ushort SETSTAT_TRQ_CTRL_ONLY = 13;
        private const ushort SETSTAT_DYNAMIC_AUTO_TUNING = 14;
        private const ushort SETSTAT_NODYNAMIC_AUTO_TUNING = 15;

        // System Setup Guide
        private const ushort FixedID_DeviationLess_OFF = 545;
        /// <summary>
        /// Nibble-switch IDs used by the Get...Info methods below. Their Set counterparts write a
        /// fixed digit value back into the digit those methods resolve.
        /// </summary>
        private const ushort FixedID_Compensation_Switch = 542;
        private const ushort FixedID_AUTO_GAIN_CHANGE = 301;

        // ONE-PA
        private const ushort IDM_SIGMA_ONE_PARA = 36197;

        // Parameter Setting
        private const ushort IDM_SIGMA_USERCONST = 36151;

        /// <summary>
        /// Resource base name used to look up the cause text in GetSettingTuningress.
        /// </summary>
        readonly string _resxName = "NorroBex.Modules.SystemTuning.Properties.Resources";

        /// <summary>
        /// Resolves every service up front, so a missing registration makes Unity's Resolve throw
        /// here rather than on first use.
        /// </summary>
        public SystemTuningDataModel(IUnityContainer container)
        {
            _eventAggregator = container.Resolve<IEventAggregator>();
            _functionServo = container.Resolve<IFunctionServo>();
            _componentService = container.Resolve<IComponentService>();
            _resourceService = container.Resolve<IResourceService>();
            _fileService = container.Resolve<IUsrsFileService>();
            _appService = container.Resolve<IApplicationInfoService>();
            _functionProject = container.Resolve<IFunctionProject>();
            _productInfoService = container.Resolve<IProductInfoService>();
            _pwService = container.Resolve<IProgressWindowService>();
            _msgboxService = container.Resolve<IMessageBoxService>();
            _errorService = container.Resolve<IErrorService>();
            _interprocComService = container.Resolve<IInterprocessComService>();
            _functionCompatible = container.Resolve<IFunctionCompatible>();
        }

        /// <summary>
        /// Builds a new axis description from an axis component ID. The parent ID becomes ServoId
        /// and the series comes from the axis info. Each name is filled only when its lookup
        /// succeeds; otherwise it keeps the new object's initial value.
        /// </summary>
        public ItemSystemTuningAxis GetSystemTuningAxis(uint compId)
        {
            ItemSystemTuningAxis model = new ItemSystemTuningAxis();

            model.CompornentId = compId;
            // The parent of the axis component is its servo, so the servo and motor names are
            // looked up by servoId, not compId.
            uint servoId = _componentService.GetComponentParentID(compId);
            model.ServoId = servoId;

            EvlavanServoAXIS_INFO axisInfo = _componentService.GetComponentAxisInfo(compId);
            model.SeriesID = axisInfo.lSeriesID;

            // Servo Pack name
            string servoName = string.Empty;
            // A failed servo-name lookup is not an error here; ServoNm is simply left unset.
            if (GetServoName(servoId, ref servoName))
            {
                model.ServoNm = servoName;
            }

            // Motor name
            string motorName = string.Empty;
            if (GetMotorName(servoId, ref motorName))
            {
                model.MotorNm = motorName;
            }

            IComponent com = _componentService.GetComponent(compId);
            // AccessId is the component's axis index, the same index the function-support checks
            // use.
            model.AccessId = com.GetAxisIndex();

            string dispName = string.Empty;
            // In CE mode the axis label is the motor type name. In other modes it is the display
            // address from GetAxisName, which always returns true, so AxisNm is always assigned in
            // that branch.
            if (_interprocComService.AppExecMode == AppExecMode.CE)
            {
                model.AxisNm = _productInfoService.GetMotorTypeName(_interprocComService.AppExecMode, compId);
            }
            else
            {
                if (GetAxisName(compId, ref dispName))
                {
                    model.AxisNm = dispName;
                }
            }

            return model;
        }

        /// <summary>
        /// Starts one-parameter tuning for the axis; the mode, value and level calls of a tuning
        /// run follow it. Returns true only when the library returns YE_OK.
        /// </summary>
        public bool OneParaBegin(uint compId, bool setError = true)
        {
            bool ret = false;
            uint lastErrId = 0;

            if (_functionServo.YeOneParaBeginIF(compId) != YE_OK)
            {
                if (setError)
                {
                    _functionServo.YeGetLastErrorIF(ref lastErrId);
                    // The two listed error IDs are dropped silently, so the caller sees false with
                    // no error recorded. Any other ID goes to the error service.
                    switch (lastErrId)
                    {
                        #region Error check of the target communication  
                        case 553648133:
                        case 587202593:
                            break;
                        #endregion

                        default:
                            _errorService.SetError(compId, lastErrId);
                            break;
                    }
                }
            }
            else
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Ends one-parameter tuning. A failure shows only in the return value; nothing goes to the
        /// error service.
        /// </summary>
        public bool OneParaEnd(uint compId, bool setError = true)
        {
            bool ret = false;

            if (_functionServo.YeOneParaEndIF(compId) == YE_OK)
            {
                ret = true;
            }

            return ret;
        }

        #region Friction
        /// <summary>
        /// Three dependent steps: resolve the friction nibble switch into NibbleInfo, load that
        /// parameter's info into PrmInfo, then read the raw parameter value. Only a failed value
        /// read is reported, and only with setError; the first two failures return false silently.
        /// </summary>
        public bool GetFriction(ItemSystemTuningAxis axisInfo, bool setError = true)
        {
            bool ret = false;
            uint prmId = 0;
            uint status = 0;

            if (_functionServo.YeGetNibbleSwitchInfoIF(axisInfo.CompornentId, FixedID_Friction, ref axisInfo.Friction.NibbleInfo) == YE_OK)
            {
                // prm_id, stored in NibbleInfo, is the parameter that StartTuningSetting and
                // StopTuningSetting2 later write the friction digit into.
                prmId = axisInfo.Friction.NibbleInfo.prm_id;
                if (_functionServo.YeGetPrmInfoIF(axisInfo.CompornentId, prmId, ref axisInfo.Friction.PrmInfo) == YE_OK)
                {
                    status = 0;
                    if (_functionServo.YeGetPrmValueIF(axisInfo.CompornentId, 0, prmId, ref status) != YE_OK)
                    {
                        if (setError)
                        {
                            uint lastErrId = 0;
                            _functionServo.YeGetLastErrorIF(ref lastErrId);
                            _errorService.SetError(axisInfo.CompornentId, lastErrId);
                        }
                    }
                    else
                    {
                        // Shifts the wanted digit down and keeps its four bits. Example: status
                        // 0x1234 with digit 2 gives 0x1234 >> 8 = 0x12, and 0x12 & 0xF = 2.
                        axisInfo.Friction.ServoValue = (ushort)((0x000F & (status >> axisInfo.Friction.NibbleInfo.digit * 4)));
                        ret = true;
                    }
                }
            }
            return ret;
        }
        #endregion

        #region Speed Control Method
        /// <summary>
        /// Only series Sigma2 and Sigma3 read the speed-control digit. Any other series reports
        /// success with ServoValue 0, and NibbleInfo keeps whatever it held before.
        /// </summary>
        public bool GetSpeedControl(ItemSystemTuningAxis axisInfo, bool setError = true)
        {
            bool ret = false;
            uint prmId = 0;
            uint status = 0;

            // The series comes from the component service, not from axisInfo.SeriesID. A temporary
            // object with only CompornentId set is therefore enough, which StartTuningSetting
            // relies on.
            EvlavanServoAXIS_INFO axisInfo_mi = _componentService.GetComponentAxisInfo(axisInfo.CompornentId);

            //ΣII and ΣIIe
            //ΣIII
            if ((axisInfo_mi.lSeriesID != (uint)ProductSeriesType.Sigma2) &&
                (axisInfo_mi.lSeriesID != (uint)ProductSeriesType.Sigma3))
            {
                // Series ID is different, no need to check
                axisInfo.SpeedControl.ServoValue = 0;
                ret = true;
            }
            else
            {
                // Resolves FixedID_SpeedControlIP. The remaining steps and their error handling
                // match GetFriction.
                if (_functionServo.YeGetNibbleSwitchInfoIF(axisInfo.CompornentId, FixedID_SpeedControlIP, ref axisInfo.SpeedControl.NibbleInfo) == YE_OK)
                {
                    prmId = axisInfo.SpeedControl.NibbleInfo.prm_id;
                    if (_functionServo.YeGetPrmInfoIF(axisInfo.CompornentId, prmId, ref axisInfo.SpeedControl.PrmInfo) == YE_OK)
                    {
                        status = 0;
                        if (_functionServo.YeGetPrmValueIF(axisInfo.CompornentId, 0, prmId, ref status) != YE_OK)
                        {
                            if (setError)
                            {
                                uint lastErrId = 0;
                                _functionServo.YeGetLastErrorIF(ref lastErrId);
                                _errorService.SetError(axisInfo.CompornentId, lastErrId);
                            }
                        }
                        else
                        {
                            axisInfo.SpeedControl.ServoValue = (ushort)((0x000F & (status >> axisInfo.SpeedControl.NibbleInfo.digit * 4)));
                            ret = true;
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Writes value into the speed-control digit that GetSpeedControl resolved, so that call
        /// must fill NibbleInfo first. On failure the last error is always reported; setError is
        /// not checked.
        /// </summary>
        public bool WriteSpeedControl(ItemSystemTuningAxis axisInfo, uint value, bool setError = true)
        {
            bool ret = WriteDigitValue(axisInfo.CompornentId, axisInfo.SpeedControl.NibbleInfo.prm_id, axisInfo.SpeedControl.NibbleInfo.digit, value);
            if (!ret)
            {
                uint lastErrId = 0;
                _functionServo.YeGetLastErrorIF(ref lastErrId);
                _errorService.SetError(axisInfo.CompornentId, lastErrId);
            }
            return ret;
        }
        #endregion

        #region Inertia
        /// <summary>
        /// Unlike the nibble readers, this stores the whole parameter value in Inertia.ServoValue,
        /// with no digit extraction. The parameter ID comes from YeGetMormentOfInertiaIDIF.
        /// Failures return false without any report.
        /// </summary>
        public bool GetInertia(ItemSystemTuningAxis axisInfo)
        {
            bool ret = false;
            uint prmId = 0;

            if (_functionServo.YeGetMormentOfInertiaIDIF(axisInfo.CompornentId, ref prmId) == YE_OK)
            {
                if (_functionServo.YeGetPrmInfoIF(axisInfo.CompornentId, prmId, ref axisInfo.Inertia.PrmInfo) == YE_OK)
                {
                    if (_functionServo.YeGetPrmValueIF(axisInfo.CompornentId, 0, prmId, ref axisInfo.Inertia.ServoValue) == YE_OK)
                    {
                        ret = true;
                    }
                }
            }
            return ret;
        }
        #endregion

        #region Load Inertia
        /// <summary>
        /// Returns true when the nibble switch cannot be resolved, leaving NctV.ServoValue
        /// untouched. Returns false only when reading the parameter info or the value fails. An
        /// error is recorded only for the value read, and only with setError.
        /// </summary>
        public bool GetNctV(ItemSystemTuningAxis axisInfo, bool setError = true)
        {
            bool ret = false;
            uint prmId = 0;
            uint status = 0;

            if (_functionServo.YeGetNibbleSwitchInfoIF(axisInfo.CompornentId, FixedID_NctV, ref axisInfo.NctV.NibbleInfo) == YE_OK)
            {
                prmId = axisInfo.NctV.NibbleInfo.prm_id;
                // A parameter-info failure skips the error report and the value read, jumping
                // straight to COMPLETED with ret still false.
                if (_functionServo.YeGetPrmInfoIF(axisInfo.CompornentId, prmId, ref axisInfo.NctV.PrmInfo) != YE_OK)
                {
                    goto COMPLETED;
                }
                status = 0;
                if (_functionServo.YeGetPrmValueIF(axisInfo.CompornentId, 0, prmId, ref status) != YE_OK)
                {
                    if (!setError)
                    {
                        goto COMPLETED;
                    }
                    uint lastErrId = 0;
                    _functionServo.YeGetLastErrorIF(ref lastErrId);
                    _errorService.SetError(axisInfo.CompornentId, lastErrId);
                    goto COMPLETED;
                }
                // Same four-bit extraction as GetFriction. Example: status 0x0310 with digit 1
                // gives 0x31 & 0xF = 1.
                axisInfo.NctV.ServoValue = (ushort)((0x000F & (status >> axisInfo.NctV.NibbleInfo.digit * 4)));
            }
            ret = true;

        COMPLETED:
            return ret;
        }
        #endregion

        #region Tuning Ressuponce
        /// <summary>
        /// Follows the GetNctV pattern, including returning success when the switch is not
        /// resolved. SetTuningRessSetting later writes back the NibbleInfo filled here, including
        /// its value field.
        /// </summary>
        public bool GetTuningRessNibbleSwitchInfo(ItemSystemTuningAxis axisInfo, bool setError = true)
        {
            bool ret = false;
            uint prmId = 0;
            uint status = 0;

            if (_functionServo.YeGetNibbleSwitchInfoIF(axisInfo.CompornentId, NibbleSwID_TuningRess, ref axisInfo.TuningRess.NibbleInfo) == YE_OK)
            {
                prmId = axisInfo.TuningRess.NibbleInfo.prm_id;
                if (_functionServo.YeGetPrmInfoIF(axisInfo.CompornentId, prmId, ref axisInfo.TuningRess.PrmInfo) != YE_OK)
                {
                    goto COMPLETED;
                }
                status = 0;
                if (_functionServo.YeGetPrmValueIF(axisInfo.CompornentId, 0, prmId, ref status) != YE_OK)
                {
                    if (!setError)
                    {
                        goto COMPLETED;
                    }
                    uint lastErrId = 0;
                    _functionServo.YeGetLastErrorIF(ref lastErrId);
                    _errorService.SetError(axisInfo.CompornentId, lastErrId);
                    goto COMPLETED;
                }
                axisInfo.TuningRess.ServoValue = (ushort)((0x000F & (status >> axisInfo.TuningRess.NibbleInfo.digit * 4)));
            }
            ret = true;

        COMPLETED:
            return ret;
        }

        /// <summary>
        /// All-or-nothing read with no error reporting. StartTuningSetting and StopTuningSetting2
        /// write the ServoValue stored here back into the model-follow digit.
        /// </summary>
        public bool GetModelFollow(ItemSystemTuningAxis axisInfo, bool setError = true)
        {
            bool ret = false;
            uint prmId = 0;
            uint status = 0;

            if (_functionServo.YeGetNibbleSwitchInfoIF(axisInfo.CompornentId, FixedID_ModelFollow, ref axisInfo.ModelFollow.NibbleInfo) == YE_OK)
            {
                prmId = axisInfo.ModelFollow.NibbleInfo.prm_id;
                if (_functionServo.YeGetPrmInfoIF(axisInfo.CompornentId, prmId, ref axisInfo.ModelFollow.PrmInfo) == YE_OK)
                {
                    status = 0;
                    if (_functionServo.YeGetPrmValueIF(axisInfo.CompornentId, 0, prmId, ref status) == YE_OK)
                    {
                        axisInfo.ModelFollow.ServoValue = (ushort)((0x000F & (status >> axisInfo.ModelFollow.NibbleInfo.digit * 4)));
                        ret = true;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Only resolves the switch and its parameter info; no parameter value is read.
        /// OneParaDmp1PrmOFFCancel later writes NibbleInfo.value into the resolved digit.
        /// </summary>
        public bool GetDmp1PrmOFF(ItemSystemTuningAxis axisInfo)
        {
            bool ret = false;
            uint prmId = 0;

            if (_functionServo.YeGetNibbleSwitchInfoIF(axisInfo.CompornentId, FixedID_Dmp1PrmOFF, ref axisInfo.Dmp1PrmOFF.NibbleInfo) == YE_OK)
            {
                prmId = axisInfo.Dmp1PrmOFF.NibbleInfo.prm_id;
                if (_functionServo.YeGetPrmInfoIF(axisInfo.CompornentId, prmId, ref axisInfo.Dmp1PrmOFF.PrmInfo) == YE_OK)
                {
                    ret = true;
                }
            }
            return ret;
        }
        #endregion

        #region General
        /// <summary>
        /// Stores the mode read from the servo in BackupTuningMode. TuningMode, which the start and
        /// stop methods use, is not touched.
        /// </summary>
        public bool GetTuningMode(ItemSystemTuningAxis axisInfo, bool setError = true)
        {
            bool ret = false;
            uint tuningMode = 0;

            if (_functionServo.YeOneParaGetModeIF(axisInfo.CompornentId, ref tuningMode) != YE_OK)
            {
                if (setError)
                {
                    uint lastErrId = 0;
                    _functionServo.YeGetLastErrorIF(ref lastErrId);
                    _errorService.SetError(axisInfo.CompornentId, lastErrId);
                }
            }
            else
            {
                axisInfo.BackupTuningMode = tuningMode;
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Saves the current filter type in BackupFilterMode, which StopTuningSetting writes back.
        /// It must therefore run before StartTuningSetting changes the filter type.
        /// </summary>
        public bool GetFilterType(ItemSystemTuningAxis axisInfo, bool setError = true)
        {
            bool ret = false;
            uint filterMode = 0;

            if (_functionServo.YeOneParaGetFilterTypeIF(axisInfo.CompornentId, ref filterMode) != YE_OK)
            {
                if (setError)
                {
                    uint lastErrId = 0;
                    _functionServo.YeGetLastErrorIF(ref lastErrId);
                    _errorService.SetError(axisInfo.CompornentId, lastErrId);
                }
            }
            else
            {
                axisInfo.BackupFilterMode = filterMode;
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Returns true only when the count call succeeds and reports at least one parameter for
        /// that mode. A failed call and a count of zero both give false.
        /// </summary>
        public bool ExistTuningModeParam(uint compId, uint tuningMode)
        {
            bool ret = false;
            ushort paramNum = 0;

            if (_functionServo.YeOneParaGetPrmNumIF(compId, tuningMode, ref paramNum) == YE_OK)
            {
                if (paramNum != 0)
                {
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Reads every one-parameter tuning parameter of axisInfo.TuningMode in one batch: get the
        /// count, get the IDs, request the batch, poll until it ends, copy the results, then fill
        /// OneParaValueList in ID order. StopTuningSetting2 later writes this list back through
        /// SetOneParaValue.
        /// </summary>
        public bool GetOneParaValue(ItemSystemTuningAxis axisInfo, bool setError = true)
        {
            bool ret = false;
            bool bCheckError = false;
            ushort num = 0;
            ushort execute_status = 0;
            ushort num_of_PrmIDList = 0;
            ushort num_of_ReadList = 0;
            uint[] PrmIDList;
            IntPtr pExPrmIF = IntPtr.Zero;
            IntPtr prmIFList = IntPtr.Zero;
            EvlavanServoPRMVALUEINFO[] prmValueInfo;
            EvlavanServoMONITOR_STATUS mon_status = new EvlavanServoMONITOR_STATUS();

            // The list is replaced before any library call, so any failure leaves it empty rather
            // than holding values from an earlier read.
            axisInfo.OneParaValueList = new List<ItemOneParaValue>();

            if (_functionServo.YeOneParaGetPrmNumIF(axisInfo.CompornentId, axisInfo.TuningMode, ref num_of_PrmIDList) == YE_OK)
            {
                PrmIDList = new uint[num_of_PrmIDList];
                if (_functionServo.YeOneParaGetPrmIDIF(axisInfo.CompornentId, axisInfo.TuningMode, num_of_PrmIDList, ref PrmIDList) == YE_OK)
                {
                    // One result slot per requested ID. Slot i lines up with PrmIDList[i]
                    // throughout the copy and fill steps.
                    prmValueInfo = new EvlavanServoPRMVALUEINFO[num_of_PrmIDList];

                    for (int i = 0; i < num_of_PrmIDList; i++)
                    {
                        prmValueInfo[i] = new EvlavanServoPRMVALUEINFO();
                    }

                    // A failed batch request returns false without recording an error, even when
                    // setError is true.
                    if (_functionServo.YeGetPrmValueBatchIF(axisInfo.CompornentId, IDM_SIGMA_ONE_PARA, 0, 0, num_of_PrmIDList,
                        ref PrmIDList, ref pExPrmIF, ref prmIFList) != YE_OK)
                    {
                        return ret;
                    }

                    do
                    {
                        mon_status = null;
                        mon_status = new EvlavanServoMONITOR_STATUS();

                        if (_functionServo.YeGetPrmValueBatchCompleteIF(axisInfo.CompornentId, IDM_SIGMA_ONE_PARA, ref mon_status, ref num) != YE_OK)
                        {
                            bCheckError = true;
                            execute_status = (ushort)YeExecStat.NOTSTART;
                            break;
                        }

                        // execute_status is a loop flag, not the servo status: WORKING means poll
                        // again and NOTSTART means stop. The servo's NOTSTART and WORKING keep
                        // polling, COMPLETED stops cleanly, and CANCELED or any other value stops
                        // with an error.
                        switch (mon_status.execute_status)
                        {
                            case (ushort)YeExecStat.NOTSTART:
                            case (ushort)YeExecStat.WORKING:
                                execute_status = (ushort)YeExecStat.WORKING;
                                break;
                            case (ushort)YeExecStat.COMPLETED:
                                execute_status = (ushort)YeExecStat.NOTSTART;
                                break;
                            case (ushort)YeExecStat.CANCELED:
                            default:
                                bCheckError = true;
                                execute_status = (ushort)YeExecStat.NOTSTART;
                                if (setError)
                                {
                                    _errorService.SetCommStatusError(axisInfo.CompornentId, (ExcutiveStatus)mon_status.execute_status);
                                }
                                break;
                        }
                    } while (execute_status == (ushort)YeExecStat.WORKING);

                    if (bCheckError == false)
                    {
                        // Copies the results held behind pExPrmIF and prmIFList into prmValueInfo,
                        // index for index with PrmIDList.
                        _functionServo.YeGetPrmValueBatchCopyIF(pExPrmIF, prmIFList, ref prmValueInfo);

                        num_of_ReadList = 0;
                        // Decides how many entries to keep. On COMPLETED all are kept; otherwise
                        // only the entries before the first ID equal to mon_status.data. Example:
                        // IDs {10, 20, 30} with data 20 keeps one entry.
                        if (mon_status.execute_status == (ushort)YeExecStat.COMPLETED)
                        {
                            num_of_ReadList = num_of_PrmIDList;
                        }
                        else
                        {
                            for (int i = 0; i < num_of_PrmIDList; i++)
                            {
                                if (PrmIDList[i] == mon_status.data)
                                {
                                    break;
                                }
                                else
                                {
                                    num_of_ReadList++;
                                }
                            }
                        }

                        for (int i = 0; i < num_of_ReadList; i++)
                        {
                            // Each entry pairs an ID with its own success flag and value, so a
                            // single parameter's failure inside a completed batch stays visible to
                            // the caller.
                            axisInfo.OneParaValueList.Add(new ItemOneParaValue()
                            {
                                ParamID = PrmIDList[i],
                                Success = prmValueInfo[i].nSuccess,
                                Value = prmValueInfo[i].lValue
                            });
                        }
                        if (prmValueInfo != null)
                        {
                            prmValueInfo = null;
                        }
                        ret = true;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Writes OneParaValueList back as one batch, using the same request-and-poll pattern as
        /// GetOneParaValue. An empty list returns false without calling the library. Only ParamID
        /// and Value are sent; the per-entry Success flags are not used.
        /// </summary>
        private bool SetOneParaValue(ItemSystemTuningAxis axisInfo, bool setError = true)
        {
            bool ret = false;
            bool bCheckError = false;
            ushort num = 0;
            ushort execute_status = 0;
            ushort num_of_PrmIDList = 0;
            ushort num_of_ReadList = 0;
            uint[] PrmIDList;
            IntPtr pExPrmIF = IntPtr.Zero;
            IntPtr prmIFList = IntPtr.Zero;
            EvlavanServoPRMVALUEINFO[] prmValueInfo;
            EvlavanServoMONITOR_STATUS mon_status = new EvlavanServoMONITOR_STATUS();

            if (axisInfo.OneParaValueList.Count > 0)
            {
                // The list count is narrowed to ushort to match the count type of the batch API.
                num_of_PrmIDList = (ushort)axisInfo.OneParaValueList.Count;

                PrmIDList = new uint[num_of_PrmIDList];
                prmValueInfo = new EvlavanServoPRMVALUEINFO[num_of_PrmIDList];
                for (ushort i = 0; i < num_of_PrmIDList; i++)
                {
                    prmValueInfo[i] = new EvlavanServoPRMVALUEINFO();
                    PrmIDList[i] = axisInfo.OneParaValueList[i].ParamID;
                    prmValueInfo[i].lValue = axisInfo.OneParaValueList[i].Value;
                }

                // A failed write request returns false before any polling, without reporting an
                // error.
                if (_functionServo.YeSetPrmValueBatchIF(axisInfo.CompornentId, IDM_SIGMA_ONE_PARA, 0, 0,
                    num_of_PrmIDList, ref PrmIDList, ref prmValueInfo, ref pExPrmIF, ref prmIFList) != YE_OK)
                {
                    return ret;
                }

                do
                {
                    mon_status = null;
                    mon_status = new EvlavanServoMONITOR_STATUS();

                    if (_functionServo.YeSetPrmValueBatchCompleteIF(axisInfo.CompornentId, IDM_SIGMA_ONE_PARA, ref mon_status, ref num, ref num_of_ReadList) != YE_OK)
                    {
                        bCheckError = true;
                        execute_status = (ushort)YeExecStat.NOTSTART;
                        break;
                    }

                    // Same status handling as the read batch: NOTSTART and WORKING keep polling,
                    // COMPLETED ends cleanly, and anything else ends with an error that is
                    // reported when setError is true.
                    switch (mon_status.execute_status)
                    {
                        case (ushort)YeExecStat.NOTSTART:
                        case (ushort)YeExecStat.WORKING:
                            execute_status = (ushort)YeExecStat.WORKING;

                            break;
                        case (ushort)YeExecStat.COMPLETED:
                            execute_status = (ushort)YeExecStat.NOTSTART;
                            break;
                        case (ushort)YeExecStat.CANCELED:
                        default:
                            bCheckError = true;
                            execute_status = (ushort)YeExecStat.NOTSTART;
                            if (setError)
                            {
                                _errorService.SetCommStatusError(axisInfo.CompornentId, (ExcutiveStatus)mon_status.execute_status);
                            }
                            break;
                    }
                } while (execute_status == (ushort)YeExecStat.WORKING);

                if (bCheckError == false)
                {
                    if (prmValueInfo != null)
                    {
                        prmValueInfo = null;
                    }
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Builds the tuning-mode combo items from one of two library lists, chosen by
        /// NctV.IsSettingDigit(), so it relies on the NctV state stored by GetNctV. Any failure, or
        /// a list length of 0, returns an empty list.
        /// </summary>
        public List<ItemComboInfo> GetTuningModeItems(ItemSystemTuningAxis axisInfo)
        {
            List<ItemComboInfo> comboList = new List<ItemComboInfo>();
            ushort list_num = 0;
            EvlavanONEPARAMODEINFO[] mode = null;
            bool isGetSuccess = false;

            // Both branches run the same count, allocate and fetch steps; they differ only in
            // which pair of library calls they use.
            if (axisInfo.NctV.IsSettingDigit())
            {
                // Do not follow NctV
                if (_functionServo.YeOneParaGetModeListNumNctVIF(axisInfo.CompornentId, m_nGainType, ref list_num) != YE_OK
                    || list_num <= 0)
                {
                    goto EXIT;
                }
                mode = new EvlavanONEPARAMODEINFO[list_num];
                for (int i = 0; i < list_num; i++)
                {
                    mode[i] = new EvlavanONEPARAMODEINFO();
                }
                if (_functionServo.YeOneParaGetModeListNctVIF(axisInfo.CompornentId, m_nGainType, list_num, ref mode) != YE_OK)
                {
                    goto EXIT;
                }
                isGetSuccess = true;
            }
            else
            {
                // Follow NctV
                if (_functionServo.YeOneParaGetModeListNumIF(axisInfo.CompornentId, m_nGainType, ref list_num) != YE_OK
                    || list_num <= 0)
                {
                    goto EXIT;
                }
                mode = new EvlavanONEPARAMODEINFO[list_num];
                for (int i = 0; i < list_num; i++)
                {
                    mode[i] = new EvlavanONEPARAMODEINFO();
                }
                if (_functionServo.YeOneParaGetModeListIF(axisInfo.CompornentId, m_nGainType, list_num, ref mode) != YE_OK)
                {
                    goto EXIT;
                }
                isGetSuccess = true;
            }

            if (isGetSuccess)
            {
                for (int i = 0; i < list_num; i++)
                {
                    // Name joins mode_value and mode_string with a colon, so value 3 with text "A"
                    // gives "3:A". Comment repeats that text, then adds the mode comment and two
                    // line breaks.
                    comboList.Add(new ItemComboInfo()
                    {
                        TuningType = mode[i].type,
                        Id = mode[i].mode_value,
                        Name = mode[i].mode_value.ToString() + ":" + mode[i].mode_string,
                        Comment = mode[i].mode_value.ToString() + ":" + mode[i].mode_string + Environment.NewLine +
                                    mode[i].comment + Environment.NewLine + Environment.NewLine
                    });
                }
            }
        EXIT:
            return comboList;
        }

        /// <summary>
        /// Lists the filter types as combo items: count, allocate, fetch, convert. Name is
        /// value:name, and Comment is the library comment unchanged. Items are added only after
        /// both calls succeed, so any failure returns an empty list.
        /// </summary>
        public List<ItemComboInfo> GetMechanismSelectionItems(uint compId)
        {
            List<ItemComboInfo> comboList = new List<ItemComboInfo>();
            ushort num_of_FilterType = 0;
            EvlavanADVTUNE2_GAINLEVELLIST[] pFilterType = null;

            if (_functionServo.YeOneParaGetFilterTypeNumIF(compId, ref num_of_FilterType) == YE_OK)
            {
                // The fetch call takes no count; it fills the array allocated here from the
                // earlier count.
                pFilterType = new EvlavanADVTUNE2_GAINLEVELLIST[num_of_FilterType];
                for (int i = 0; i < num_of_FilterType; i++)
                {
                    pFilterType[i] = new EvlavanADVTUNE2_GAINLEVELLIST();
                }
                if (_functionServo.YeOneParaGetFilterTypeListIF(compId, ref pFilterType) == YE_OK)
                {
                    for (int i = 0; i < num_of_FilterType; i++)
                    {
                        comboList.Add(new ItemComboInfo()
                        {
                            Id = pFilterType[i].value,
                            Name = pFilterType[i].value.ToString() + ":" + pFilterType[i].name,
                            Comment = pFilterType[i].comment
                        });
                    }
                }
            }
            return comboList;
        }

        /// <summary>
        /// Determines whether support auto-gain change
        /// </summary>
        public bool CheckSettingAutoGain(uint compId, ref bool bDisp, bool setError = true)
        {
            bool ret = true;
            uint lastErrId = 0;
            bDisp = false;
            EvlavanServoSETTING_STAT status = new EvlavanServoSETTING_STAT();

            if (_functionServo.YeSettingStatCheckIF(compId, SETSTAT_AUTO_GAIN_CHANGE, ref status) != YE_OK)
            {
                if (setError)
                {
                    _functionServo.YeGetLastErrorIF(ref lastErrId);
                    _errorService.SetError(compId, lastErrId);
                }
                ret = false;
            }
            else
            {
                // Only a stat of exactly 1 turns bDisp on. The return value reports only whether
                // the status call itself worked.
                if (status.stat == 1)
                {
                    bDisp = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// Same pattern as CheckSettingAutoGain, applied to the dynamic auto-tuning status.
        /// </summary>
        public bool CheckSettingTuningress(uint compId, ref bool bDisp, bool setError = true)
        {
            bool ret = true;
            uint lastErrId = 0;
            bDisp = false;
            EvlavanServoSETTING_STAT status = new EvlavanServoSETTING_STAT();

            if (_functionServo.YeSettingStatCheckIF(compId, SETSTAT_DYNAMIC_AUTO_TUNING, ref status) != YE_OK)
            {
                if (setError)
                {
                    _functionServo.YeGetLastErrorIF(ref lastErrId);
                    _errorService.SetError(compId, lastErrId);
                }
                ret = false;
            }
            else
            {
                if (status.stat == 1)
                {
                    bDisp = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Fills icaw with the parameter that blocks dynamic auto-tuning. The status info gives a
        /// parameter ID and digit, the parameter info gives its number, and either the matching
        /// nibble entry or the parameter name gives the label. Any library failure returns false
        /// and leaves icaw unchanged.
        /// </summary>
        public bool GetSettingTuningress(uint compId, ItemCauseAndWorkaround icaw, bool setError = true)
        {
            bool ret = true;
            string txt = string.Empty;
            string paramNum = string.Empty;
            string NibbleID = string.Empty;
            string nibbleName = string.Empty;
            string resStringCause = "{0}{1}: {2}";

            // Room for exactly one status-info entry, matching the count of 1 passed to the call.
            EvlavanServoSETTING_STAT_INFO[] deviceStatInfo = new EvlavanServoSETTING_STAT_INFO[1];
            deviceStatInfo[0] = new EvlavanServoSETTING_STAT_INFO();

            if (_functionServo.YeSettingStatGetInfoIF(compId, SETSTAT_DYNAMIC_AUTO_TUNING, 1, ref deviceStatInfo) != YE_OK)
            {
                ret = false;
                goto Complete;
            }
            EvlavanServoPRMINFO prmInfo = new EvlavanServoPRMINFO();
            if (_functionServo.YeGetPrmInfoIF(compId, deviceStatInfo[0].prm_id, ref prmInfo) != YE_OK)
            {
                ret = false;
                goto Complete;
            }

            // Setting Content
            paramNum = prmInfo.prm_number;
            // A non-zero nibble_id means the parameter is split into digits, so the label comes
            // from the nibble table rather than from the parameter name.
            if (prmInfo.nibble_id > 0)
            {
                // PrmInfo Nibble ID
                ushort nibbleNum = 0;
                if (_functionServo.YeGetPrmNibbleInfoNumIF(compId, (uint)prmInfo.nibble_id, ref nibbleNum) != YE_OK)
                {
                    ret = false;
                    goto Complete;
                }

                EvlavanServoNIBBLE_EX_INFO[] nibbleInfo = new EvlavanServoNIBBLE_EX_INFO[nibbleNum];
                for (int i = 0; i < nibbleNum; i++)
                {
                    nibbleInfo[i] = new EvlavanServoNIBBLE_EX_INFO();
                }
                if (_functionServo.YeGetPrmNibbleInfoBaseIF(compId, (uint)prmInfo.nibble_id, ref nibbleInfo) != YE_OK)
                {
                    ret = false;
                    goto Complete;
                }

                // Get Nibble Number
                for (int i = 0; i < nibbleNum; i++)
                {
                    // Picks the nibble entry whose position equals the digit from the status info.
                    // If none matches, NibbleID and nibbleName stay empty.
                    if (nibbleInfo[i].pos != deviceStatInfo[0].digit)
                        continue;

                    NibbleID = "." + nibbleInfo[i].pos.ToString();
                    nibbleName = nibbleInfo[i].nibble_name;
                    break;
                }
            }
            else
            {
                nibbleName = prmInfo.prm_name;
            }

            // Example: number "A", digit 2 and name "B" give "A.2: B". Without a nibble table
            // there is no digit part, giving "A: B".
            txt = string.Format(resStringCause, paramNum, NibbleID, nibbleName);
            icaw.ParamNm = txt;
            icaw.Cause = _resourceService.GetResourceString(_resxName, "TROUBLESHOOT_EMS_TODISABLE");

        Complete:
            return ret;
        }

        /// <summary>
        /// ULVL_DeviationLess_OFF.
        /// </summary>
        public bool GetSettingDeviationLess(ItemSystemTuningAxis axisInfo, bool setError = true)
        {
            // Returns true without reading anything when the nibble switch is not resolved, so
            // ServoValue may keep an older value. Parameter-info and value failures return false,
            // and only the value failure is reported.
            uint prmId = 0;
            uint status = 0;

            if (_functionServo.YeGetNibbleSwitchInfoIF(axisInfo.CompornentId, FixedID_DeviationLess_OFF, ref axisInfo.DeviationLess.NibbleInfo) == YE_OK)
            {
                prmId = axisInfo.DeviationLess.NibbleInfo.prm_id;
                if (_functionServo.YeGetPrmInfoIF(axisInfo.CompornentId, prmId, ref axisInfo.DeviationLess.PrmInfo) != YE_OK)
                    return false;

                status = 0;
                if (_functionServo.YeGetPrmValueIF(axisInfo.CompornentId, 0, prmId, ref status) != YE_OK)
                {
                    if (setError)
                    {
                        uint lastErrId = 0;
                        _functionServo.YeGetLastErrorIF(ref lastErrId);
                        _errorService.SetError(axisInfo.CompornentId, lastErrId);
                    }
                    return false;
                }
                axisInfo.DeviationLess.ServoValue = (ushort)((0x000F & (status >> axisInfo.DeviationLess.NibbleInfo.digit * 4)));
            }
            return true;
        }
        /// <summary>
        /// ULVL_DeviationLess_OFF
        /// </summary>
        public bool SetSettingDeviationLessOFF(ItemSystemTuningAxis axisInfo, bool setError = true)
        {
            // Clears the deviation-less digit to 0 and keeps the other digits. It needs the
            // NibbleInfo filled by GetSettingDeviationLess, and it reports nothing to the error
            // service on failure.
            if (!WriteDigitValue(axisInfo.CompornentId, axisInfo.DeviationLess.NibbleInfo.prm_id, axisInfo.DeviationLess.NibbleInfo.digit, 0))
            {
                return false; // Exits If not successful
            }
            return true;
        }
        /// <summary>
        /// ULVL_DeviationLess_ON
        /// </summary>
        public bool SetSettingDeviationLessON(ItemSystemTuningAxis axisInfo, bool setError = true)
        {
            // Same write as SetSettingDeviationLessOFF, but with digit value 1.
            if (!WriteDigitValue(axisInfo.CompornentId, axisInfo.DeviationLess.NibbleInfo.prm_id, axisInfo.DeviationLess.NibbleInfo.digit, 1))
            {
                return false; // Exits If not successful
            }
            return true;
        }

        /// <summary>
        ///ULVL_Compensation_Switch
        /// </summary>
        public bool GetCompensationSwitchInfo(ItemSystemTuningAxis axisInfo, bool setError = true)
        {
            // Follows the GetSettingDeviationLess pattern for the compensation switch, including
            // success when the switch is not resolved.
            uint prmId = 0;
            uint status = 0;

            if (_functionServo.YeGetNibbleSwitchInfoIF(axisInfo.CompornentId, FixedID_Compensation_Switch, ref axisInfo.CompSwch.NibbleInfo) == YE_OK)
            {
                prmId = axisInfo.CompSwch.NibbleInfo.prm_id;
                if (_functionServo.YeGetPrmInfoIF(axisInfo.CompornentId, prmId, ref axisInfo.CompSwch.PrmInfo) != YE_OK)
                    return false;

                status = 0;
                if (_functionServo.YeGetPrmValueIF(axisInfo.CompornentId, 0, prmId, ref status) != YE_OK)
                {
                    if (setError)
                    {
                        uint lastErrId = 0;
                        _functionServo.YeGetLastErrorIF(ref lastErrId);
                        _errorService.SetError(axisInfo.CompornentId, lastErrId);
                    }
                    return false;
                }
                axisInfo.CompSwch.ServoValue = (ushort)((0x000F & (status >> axisInfo.CompSwch.NibbleInfo.digit * 4)));
            }
            return true;

        }
        /// <summary>
        /// Cut-off DOB (ULVL_Compensation_Switch)
        /// </summary>
        public bool SetCompensationSwitchSetting(ItemSystemTuningAxis axisInfo, bool setError = true)
        {
            // Writes 0 into the compensation-switch digit that GetCompensationSwitchInfo resolved.
            if (!WriteDigitValue(axisInfo.CompornentId, axisInfo.CompSwch.NibbleInfo.prm_id, axisInfo.CompSwch.NibbleInfo.digit, 0))
            {
                return false; // Exits If not successful
            }
            return true;
        }
        /// <summary>
        /// ULVL_AUTO_GAIN_CHANGE
        /// </summary>
        public bool GetAutoGainChangeInfo(ItemSystemTuningAxis axisInfo, bool setError = true)
        {
            // Same pattern for the auto gain change switch. SetAutoGainChangeSetting later writes
            // 0 into the digit resolved here.
            uint prmId = 0;
            uint status = 0;

            if (_functionServo.YeGetNibbleSwitchInfoIF(axisInfo.CompornentId, FixedID_AUTO_GAIN_CHANGE, ref axisInfo.AutoGain.NibbleInfo) == YE_OK)
            {
                prmId = axisInfo.AutoGain.NibbleInfo.prm_id;
                if (_functionServo.YeGetPrmInfoIF(axisInfo.CompornentId, prmId, ref axisInfo.AutoGain.PrmInfo) != YE_OK)
                    return false;

                status = 0;
                if (_functionServo.YeGetPrmValueIF(axisInfo.CompornentId, 0, prmId, ref status) != YE_OK)
                {
                    if (setError)
                    {
                        uint lastErrId = 0;
                        _functionServo.YeGetLastErrorIF(ref lastErrId);
                        _errorService.SetError(axisInfo.CompornentId, lastErrId);
                    }
                    return false;
                }
                axisInfo.AutoGain.ServoValue = (ushort)((0x000F & (status >> axisInfo.AutoGain.NibbleInfo.digit * 4)));
            }
            return true;
        }
        /// <summary>
        /// Manual Gain (ULVL_AUTO_GAIN_CHANGE)
        /// </summary>
        public bool SetAutoGainChangeSetting(ItemSystemTuningAxis axisInfo, bool setError = true)
        {
            if (!WriteDigitValue(axisInfo.CompornentId, axisInfo.AutoGain.NibbleInfo.prm_id, axisInfo.AutoGain.NibbleInfo.digit, 0))
            {
                return false; // Exits If not successful
            }
            return true;

        }
        /// <summary>
        /// Uses parameter ID 265 directly instead of resolving a fixed ID, and stores the whole
        /// value in FeedFoword.ServoValue. Failures return false without reporting.
        /// </summary>
        public bool GetFeedFowordInfo(ItemSystemTuningAxis axisInfo)
        {
            uint prmid = 265;

            if (_functionServo.YeGetPrmInfoIF(axisInfo.CompornentId, prmid, ref axisInfo.FeedFoword.PrmInfo) != YE_OK)
                return false;

            if (_functionServo.YeGetPrmValueIF(axisInfo.CompornentId, 0, prmid, ref axisInfo.FeedFoword.ServoValue) != YE_OK)
                return false;

            return true;
        }

        /// <summary>
        /// Writes 0 to the whole of parameter 265, not to one digit, so no prior read is needed.
        /// </summary>
        public bool SetFeedFowordSetting(ItemSystemTuningAxis axisInfo, bool setError = true)
        {
            uint prmid = 265;
            if (_functionServo.YeSetPrmValueIF(axisInfo.CompornentId, 0, prmid, 0) != YE_OK)
            {
                return false; // Exits If not successful
            }
            return true;
        }
        #endregion

        #region Start Setting
        /// <summary>
        /// Tests bit 0x8000 of the control type read by YeGetSvControlTypeForceReadIF: 0x8001 sets
        /// bDisp, while 0x0001 leaves it false. The read's return code is not checked, and the
        /// method returns true in every case.
        /// </summary>
        public bool CheckSettingMotorress(uint compId, ref bool bDisp)
        {
            bool ret = true;
            bDisp = false;
            uint svControlType = 0;

            _functionServo.YeGetSvControlTypeForceReadIF(compId, ref svControlType);
            if (Convert.ToBoolean(svControlType & 0x8000))
            {
                bDisp = true;
            }
            return ret;
        }
        /// <summary>
        /// bTrqCtrl is only ever set to true, when stat is non-zero. It keeps the caller's initial
        /// value when stat is 0 or the call fails.
        /// </summary>
        public bool CheckSettingTRQ(uint compId, ref bool bTrqCtrl, bool setError = true)
        {
            bool ret = false;
            uint lastErrId = 0;
            EvlavanServoSETTING_STAT trqStatus = new EvlavanServoSETTING_STAT();

            if (_functionServo.YeSettingStatCheckIF(compId, SETSTAT_TRQ_CTRL_ONLY, ref trqStatus) != YE_OK)
            {
                if (setError)
                {
                    _functionServo.YeGetLastErrorIF(ref lastErrId);
                    _errorService.SetError(compId, lastErrId);
                }
                ret = false;
            }
            else
            {
                if (trqStatus.stat != 0)
                {
                    bTrqCtrl = true;
                }
                ret = true;
            }

            return ret;
        }
        /// <summary>
        /// bPosiCtrl becomes true when stat is 1 or num is 0, and otherwise keeps the caller's
        /// value. A failed call returns false without reporting.
        /// </summary>
        public bool CheckSettingPOSI(uint compId, ref bool bPosiCtrl)
        {
            bool ret = false;
            EvlavanServoSETTING_STAT posiStatus = new EvlavanServoSETTING_STAT();

            if (_functionServo.YeSettingStatCheckIF(compId, SETSTAT_POSI_CTRL, ref posiStatus) == YE_OK)
            {
                if (posiStatus.stat == 1 || posiStatus.num == 0)
                {
                    bPosiCtrl = true;
                }
                ret = true;
            }
            return ret;
        }
        /// <summary>
        /// Writes NibbleInfo.value, not ServoValue, into the digit resolved by
        /// GetTuningRessNibbleSwitchInfo.
        /// </summary>
        public bool SetTuningRessSetting(ItemSystemTuningAxis axisInfo, bool setError = true)
        {
            bool ret = false;

            if (WriteDigitValue(axisInfo.CompornentId, axisInfo.TuningRess.NibbleInfo.prm_id,
                axisInfo.TuningRess.NibbleInfo.digit, axisInfo.TuningRess.NibbleInfo.value))
            {
                ret = true;
            }

            return ret;
        }

        #endregion

        #region StartTuning
        /// <summary>
        /// Applies the chosen settings in order and stops at the first failure. The order is:
        /// model-follow digit; friction digit (only for modes below GainAdj_AfterLoad);
        /// speed-control digit for Sigma3 and Sigma2 in those modes; then filter type and tuning
        /// mode. On failure, dataErr becomes 1 for two specific IDs, and the error is recorded even
        /// when setError is false.
        /// </summary>
        public bool StartTuningSetting(ItemSystemTuningAxis axisInfo, ref uint dataErr, bool setError = true)
        {
            bool ret = false;
            uint lastErrId = 0;

            //***Initialize
            dataErr = 0;
            //***

            if (WriteDigitValue(axisInfo.CompornentId, axisInfo.ModelFollow.NibbleInfo.prm_id, axisInfo.ModelFollow.NibbleInfo.digit, axisInfo.ModelFollow.ServoValue))
            {

                // The || short-circuits, so for modes at or above GainAdj_AfterLoad the friction
                // digit is not written.
                if(axisInfo.TuningMode >= (uint)ServerMotorTuningMode.GainAdj_AfterLoad ||
                    WriteDigitValue(axisInfo.CompornentId, axisInfo.Friction.NibbleInfo.prm_id, axisInfo.Friction.NibbleInfo.digit, axisInfo.Friction.ServoValue))
                {

                    if ((axisInfo.SeriesID == (uint)ProductSeriesType.Sigma3) && (axisInfo.TuningMode < (uint)ServerMotorTuningMode.GainAdj_AfterLoad))
                    {

                        // Reads the servo's current speed-control digit into a separate object, so
                        // the value chosen in axisInfo is not overwritten.
                        ItemSystemTuningAxis temp = new ItemSystemTuningAxis();
                        temp.CompornentId = axisInfo.CompornentId;
                        temp.SeriesID = axisInfo.SeriesID;

                        //Original
                        if (GetSpeedControl(temp, (true)) == false)
                        {
                            goto ERR;
                        }

                        // Writes only when the current and chosen states differ by
                        // IsSettingDigit(); equal states skip the write. The empty block means
                        // continue, and only a failed write reaches ERR.
                        if (temp.SpeedControl.IsSettingDigit() == axisInfo.SpeedControl.IsSettingDigit() ||
                            WriteDigitValue(axisInfo.CompornentId, axisInfo.SpeedControl.NibbleInfo.prm_id, axisInfo.SpeedControl.NibbleInfo.digit, axisInfo.SpeedControl.ServoValue))
                        {
                        }
                        else
                        {
                            goto ERR;
                        }
                    }
                    else if ((axisInfo.SeriesID == (uint)ProductSeriesType.Sigma2) &&
                       (axisInfo.TuningMode < (uint)ServerMotorTuningMode.GainAdj_AfterLoad))
                    {

                        ItemSystemTuningAxis temp = new ItemSystemTuningAxis();
                        temp.CompornentId = axisInfo.CompornentId;
                        temp.SeriesID = axisInfo.SeriesID;

                        // The same rule as the Sigma3 branch, written as one condition: a failed
                        // read, or a needed write that fails, jumps to ERR.
                        if (!GetSpeedControl(temp, true) ||
                            ((temp.SpeedControl.IsSettingDigit() != axisInfo.SpeedControl.IsSettingDigit()) &&
                             !WriteDigitValue(axisInfo.CompornentId, axisInfo.SpeedControl.NibbleInfo.prm_id, axisInfo.SpeedControl.NibbleInfo.digit, axisInfo.SpeedControl.ServoValue)))
                        {
                            goto ERR;
                        }
                    }

                    // The filter type is set before the mode. If the filter call fails,
                    // short-circuiting skips the mode call.
                    if ((_functionServo.YeOneParaSetFilterTypeIF(axisInfo.CompornentId, axisInfo.FilterMode) == YE_OK) &&
                        (_functionServo.YeOneParaSetModeIF(axisInfo.CompornentId, axisInfo.TuningMode) == YE_OK))
                    {
                        ret = true;
                    }
                }
            }

        // Reached both by the gotos and by falling through. The !ret test keeps a successful run
        // from touching the error state.
        ERR:
            if (!ret)
            {
                _functionServo.YeGetLastErrorIF(ref lastErrId);
                if ((lastErrId == 587202594) || (lastErrId == 587202593))
                {
                    dataErr = 1;
                }

                _errorService.SetError(axisInfo.CompornentId, lastErrId);
            }
            return ret;
        }

        /// <summary>
        /// Switches the axis into the tuning function mode. A failure is reported when setError is
        /// true.
        /// </summary>
        public bool StartTuningModeSetting(ItemSystemTuningAxis axisInfo, bool setError = true)
        {
            bool ret = false;
            uint lastErrId = 0;

            if (_functionServo.YeOneParaSetTuningFuncModeIF(axisInfo.CompornentId) == YE_OK)
            {
                ret = true;
            }

            if (!ret)
            {
                if (setError)
                {
                    _functionServo.YeGetLastErrorIF(ref lastErrId);
                    _errorService.SetError(axisInfo.CompornentId, lastErrId);
                }
            }
            return ret;
        }
        #endregion

        #region StopTuning
        /// <summary>
        /// Returns the axis to normal mode without restoring any values. StopTuningSetting2 makes
        /// the same call and then restores them.
        /// </summary>
        public bool ReSetOneParaMode(ItemSystemTuningAxis axisInfo, bool setError = true)
        {
            bool ret = false;

            if (_functionServo.YeOneParaSetNormalModeIF(axisInfo.CompornentId) == YE_OK)
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Writes back the filter type saved in BackupFilterMode by GetFilterType.
        /// </summary>
        public bool StopTuningSetting(ItemSystemTuningAxis axisInfo, bool setError = true)
        {
            bool ret = false;

            if (_functionServo.YeOneParaSetFilterTypeIF(axisInfo.CompornentId, axisInfo.BackupFilterMode) == YE_OK)
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Undoes a tuning run in order: normal mode, the one-parameter values from
        /// OneParaValueList, the model-follow digit, and, for modes below GainAdj_AfterLoad, the
        /// friction digit and the speed-control digit for Sigma3 or Sigma2. The first failure skips
        /// the rest and returns false. Unlike StartTuningSetting, the speed-control digit is
        /// written without comparing first.
        /// </summary>
        public bool StopTuningSetting2(ItemSystemTuningAxis axisInfo, bool setError = true)
        {
            bool ret = false;

            if (_functionServo.YeOneParaSetNormalModeIF(axisInfo.CompornentId) != YE_OK)
            {
                goto EXIT;
            }

            // Restore One-Para Parameters
            if (!SetOneParaValue(axisInfo, true))
                goto EXIT;

            if (!WriteDigitValue(axisInfo.CompornentId, axisInfo.ModelFollow.NibbleInfo.prm_id, axisInfo.ModelFollow.NibbleInfo.digit, axisInfo.ModelFollow.ServoValue))
                goto EXIT;

            if ((axisInfo.TuningMode < (uint)ServerMotorTuningMode.GainAdj_AfterLoad) && !WriteDigitValue(axisInfo.CompornentId, axisInfo.Friction.NibbleInfo.prm_id,
                        axisInfo.Friction.NibbleInfo.digit, axisInfo.Friction.ServoValue))
            {
                goto EXIT;
            }

            if ((axisInfo.SeriesID == (uint)ProductSeriesType.Sigma3) && (axisInfo.TuningMode < (uint)ServerMotorTuningMode.GainAdj_AfterLoad))
            {
                if (!WriteDigitValue(axisInfo.CompornentId, axisInfo.SpeedControl.NibbleInfo.prm_id, axisInfo.SpeedControl.NibbleInfo.digit, axisInfo.SpeedControl.ServoValue))
                {
                    goto EXIT;
                }
            }
            else if ((axisInfo.SeriesID == (uint)ProductSeriesType.Sigma2) && (axisInfo.TuningMode < (uint)ServerMotorTuningMode.GainAdj_AfterLoad))
            {

                if (!WriteDigitValue(axisInfo.CompornentId, axisInfo.SpeedControl.NibbleInfo.prm_id, axisInfo.SpeedControl.NibbleInfo.digit, axisInfo.SpeedControl.ServoValue))
                {
                    goto EXIT;
                }
            }
            ret = true;

        EXIT:
            return ret;
        }
        #endregion

        /// <summary>
        /// Sends separate feed-forward and feedback levels together with m_nGainType; usRedrawFlg
        /// passes through unchanged. Only the YE_OK result is checked, and nothing is reported.
        /// </summary>
        public bool SetLevelNctV(uint compId, uint ulLevel_FF, uint ulLevel_FB, ushort usRedrawFlg, bool setError = true)
        {
            bool ret = false;

            if (_functionServo.YeOneParaSetLevelNctVIF(compId, m_nGainType, ulLevel_FF, ulLevel_FB, usRedrawFlg) == YE_OK)
            {
                ret = true;
            }
            return ret;
        }
        /// <summary>
        /// Same as SetLevelNctV, but through the Level2 library call.
        /// </summary>
        public bool SetLevel2(uint compId, uint ulLevel_FF, uint ulLevel_FB, ushort usRedrawFlg, bool setError = true)
        {
            bool ret = false;

            if (_functionServo.YeOneParaSetLevel2IF(compId, m_nGainType, ulLevel_FF, ulLevel_FB, usRedrawFlg) == YE_OK)
            {
                ret = true;
            }
            return ret;
        }
        /// <summary>
        /// Single-level variant, with no gain type and no FF/FB split.
        /// </summary>
        public bool SetLevel(uint compId, uint ulLevel, ushort usRedrawFlg, bool setError = true)
        {
            bool ret = false;

            if (_functionServo.YeOneParaSetLevelIF(compId, ulLevel, usRedrawFlg) == YE_OK)
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Fills the FF and FB level ranges and current values. The ranges come from the NctV range
        /// call; the current gains come from reading the parameters mapped from FixedID_FFGain and
        /// FixedID_FBGain. Every value is rounded down to a multiple of ten. Any failure returns
        /// false and leaves levelFF and levelFB unchanged.
        /// </summary>
        public bool GetLevelRangeValueNctV(uint compId, ref ItemLevelRangeValue levelFF, ref ItemLevelRangeValue levelFB, bool setError = true)
        {
            bool ret = false;
            uint servoValueFF = 0;
            uint servoValueFB = 0;
            uint gainFF = 0;
            uint gainFB = 0;

            EvlavanLEVEL_RANGE EvlavanLevelFF = new EvlavanLEVEL_RANGE();
            EvlavanLEVEL_RANGE EvlavanLevelFB = new EvlavanLEVEL_RANGE();

            List<uint> readParamIDList = new List<uint>();
            List<uint> readServoValue = new List<uint>();

            if (_functionServo.YeOneParaGetLevelRangeNctVIF(compId, m_nGainType, ref EvlavanLevelFF, ref EvlavanLevelFB) != YE_OK)
            {
                goto COMPLETED;
            }
            // Despite its name, servoValueFF receives a parameter ID, which ReadServoValue then
            // reads.
            if (_functionServo.YeGetUParaIDforFixedIDIF(compId, FixedID_FFGain, ref servoValueFF) != YE_OK)
            {
                goto COMPLETED;
            }
            readParamIDList.Add(servoValueFF);

            if (_functionServo.YeGetUParaIDforFixedIDIF(compId, FixedID_FBGain, ref servoValueFB) != YE_OK)
            {
                goto COMPLETED;
            }
            readParamIDList.Add(servoValueFB);

            // Indexes 0 and 1 below are the FF and FB gains, in the order they were added to the
            // list.
            if (!ReadServoValue(compId, readParamIDList, ref readServoValue, true))
            {
                goto COMPLETED;
            }
            gainFF = readServoValue[0];
            gainFB = readServoValue[1];

            // Integer division drops the last digit: 1237 / 10 * 10 = 1230, and any value below 10
            // becomes 0.
            levelFF.lValue = gainFF / 10 * 10;
            levelFF.lMin = EvlavanLevelFF.lMin / 10 * 10;
            levelFF.lMax = EvlavanLevelFF.lMax / 10 * 10;

            levelFB.lValue = gainFB / 10 * 10;
            levelFB.lMin = EvlavanLevelFB.lMin / 10 * 10;
            levelFB.lMax = EvlavanLevelFB.lMax / 10 * 10;

            ret = true;

        COMPLETED:
            return ret;
        }

        /// <summary>
        /// Same as GetLevelRangeValueNctV, but the range comes from the Level2 call.
        /// </summary>
        public bool GetLevelRangeValue2(uint compId, ref ItemLevelRangeValue levelFF, ref ItemLevelRangeValue levelFB, bool setError = true)
        {
            bool ret = false;
            uint servoValueFF = 0;
            uint servoValueFB = 0;
            uint gainFF = 0;
            uint gainFB = 0;

            EvlavanLEVEL_RANGE EvlavanLevelFF = new EvlavanLEVEL_RANGE();
            EvlavanLEVEL_RANGE EvlavanLevelFB = new EvlavanLEVEL_RANGE();

            List<uint> readParamIDList = new List<uint>();
            List<uint> readServoValue = new List<uint>();

            if (_functionServo.YeOneParaGetLevelRange2IF(compId, m_nGainType, ref EvlavanLevelFF, ref EvlavanLevelFB) != YE_OK)
            {
                goto COMPLETED;
            }
            if (_functionServo.YeGetUParaIDforFixedIDIF(compId, FixedID_FFGain, ref servoValueFF) != YE_OK)
            {
                goto COMPLETED;
            }
            readParamIDList.Add(servoValueFF);

            if (_functionServo.YeGetUParaIDforFixedIDIF(compId, FixedID_FBGain, ref servoValueFB) != YE_OK)
            {
                goto COMPLETED;
            }
            readParamIDList.Add(servoValueFB);

            if (!ReadServoValue(compId, readParamIDList, ref readServoValue, true))
            {
                goto COMPLETED;
            }
            gainFF = readServoValue[0];
            gainFB = readServoValue[1];

            levelFF.lValue = gainFF / 10 * 10;
            levelFF.lMin = EvlavanLevelFF.lMin / 10 * 10;
            levelFF.lMax = EvlavanLevelFF.lMax / 10 * 10;

            levelFB.lValue = gainFB / 10 * 10;
            levelFB.lMin = EvlavanLevelFB.lMin / 10 * 10;
            levelFB.lMax = EvlavanLevelFB.lMax / 10 * 10;

            ret = true;

        COMPLETED:
            return ret;
        }

        /// <summary>
        /// Single-level variant: the range and the current level come straight from the library,
        /// with the same rounding down to a multiple of ten.
        /// </summary>
        public bool GetLevelRangeValue(uint compId, ref ItemLevelRangeValue levelItem, bool setError = true)
        {
            bool ret = false;
            uint ulLevel = 0;
            uint ulMin = 0;
            uint ulMax = 0;

            if (_functionServo.YeOneParaGetLevelRangeIF(compId, ref ulMin, ref ulMax) != YE_OK)
            {
                goto COMPLETED;
            }
            if (_functionServo.YeOneParaGetLevelIF(compId, ref ulLevel) != YE_OK)
            {
                goto COMPLETED;
            }

            levelItem.lValue = ulLevel / 10 * 10;
            levelItem.lMin = ulMin / 10 * 10;
            levelItem.lMax = ulMax / 10 * 10;

            ret = true;
        COMPLETED:
            return ret;
        }

        /// <summary>
        /// Returns the library's raw result code rather than a bool, so callers compare it with the
        /// success code themselves. The library writes status.
        /// </summary>
        public uint OneParaGetFFComplete(uint compId, ref uint status, bool setError = true)
        {
            return _functionServo.YeOneParaGetFFCompleteIF(compId, ref status);
        }

        /// <summary>
        /// Saves and completes the tuning, passing 0 as the second argument. The NeedParamSave and
        /// dataErr outputs are discarded.
        /// </summary>
        public bool OneParaSaveAndComplete(uint compId, bool setError = true)
        {
            bool ret = false;
            uint lastErrId = 0;
            uint NeedParamSave = 0;
            uint dataErr = 0;

            if (_functionServo.YeOneParaSaveAndCompleteIF(compId, 0, ref NeedParamSave, ref dataErr) != YE_OK)
            {
                if (setError)
                {
                    _functionServo.YeGetLastErrorIF(ref lastErrId);
                    _errorService.SetError(compId, lastErrId);
                }
            }
            else
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Cancels the notch setting. A failure shows only in the return value.
        /// </summary>
        public bool OneParaNotchCancel(uint compId, bool setError = true)
        {
            bool ret = false;

            if (_functionServo.YeOneParaNotchCancelIF(compId) == YE_OK)
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Writes the NibbleInfo.value recorded by GetDmp1PrmOFF into its digit.
        /// </summary>
        public bool OneParaDmp1PrmOFFCancel(ItemSystemTuningAxis axisInfo, bool setError = true)
        {
            bool ret = false;
            if (WriteDigitValue(axisInfo.CompornentId, axisInfo.Dmp1PrmOFF.NibbleInfo.prm_id, axisInfo.Dmp1PrmOFF.NibbleInfo.digit,
                    axisInfo.Dmp1PrmOFF.NibbleInfo.value))
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Fetches the notch frequency parameter IDs for steps 1 and 2, in that order. If step 2
        /// fails, NotchPrmID_Step1 is already set but the method returns false.
        /// </summary>
        public bool GetPrmNotchFrequencyID(ItemSystemTuningAxis axisInfo , bool setError = true)
        {
            bool ret = false;
            uint prmId = 0;

            if (_functionServo.YeGetPrmNotchFrequencyIDIF(axisInfo.CompornentId, 1 , ref prmId) == YE_OK)
            {
                axisInfo.NotchPrmID_Step1 = prmId;
                prmId = 0;
                if (_functionServo.YeGetPrmNotchFrequencyIDIF(axisInfo.CompornentId, 2, ref prmId) == YE_OK)
                {
                    axisInfo.NotchPrmID_Step2 = prmId;
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Starts the notch check, then reads its result into status. The second call runs only if
        /// the first succeeds.
        /// </summary>
        public bool OneParaCheckNotch(uint compId, ref ushort[] status, bool setError = true)
        {
            bool ret = false;

            if (_functionServo.YeOneParaCheckNotchIF(compId) == YE_OK)
            {
                if (_functionServo.YeOneParaGetNotchIF(compId, ref status) == YE_OK)
                {
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Passes the library call through; the library writes lFreqID.
        /// </summary>
        public bool GetResidualVibrationFrequencyMonId(uint compId, ref uint lFreqID, bool setError = true)
        {
            bool ret = false;

            if (_functionServo.YeGetResidualVibrationFrequencyMonIdIF(compId, ref lFreqID) == YE_OK)
            {
                ret = true;
            }
            return ret;
        }
        /// <summary>
        /// Copies the execute status and data of the notch completion into the ref parameters. On
        /// failure they keep the caller's values.
        /// </summary>
        public bool GetNotchCompleteStatus(uint compId, ref uint lstatus, ref uint ldata, bool setError = true)
        {
            bool ret = false;
            EvlavanMONITOR_STATUS YefnMonitorStatus = new EvlavanMONITOR_STATUS();

            if (_functionServo.YeOneParaGetNotchCompleteIF(compId, ref YefnMonitorStatus) == YE_OK)
            {
                lstatus = YefnMonitorStatus.execute_status;
                ldata = YefnMonitorStatus.data;
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Uses the axis index of the servo's first child component. The child list must not be
        /// empty, because indexing position 0 of an empty List throws. Returns true only when the
        /// function is supported and CheckMPWriteAutoParamNecessary also returns true.
        /// </summary>
        public bool CheckMpMlinkResetNecessary(uint ServoCompId)
        {
            bool bNecessary = false;

            List<uint> acomptIdList = _componentService.GetComponentList(ServoCompId);
            ushort axisInfo = (ushort)(_componentService.GetComponent(acomptIdList[0]).GetAxisIndex());

            if (_functionCompatible.IsFunctionSupportIF(axisInfo, SigmaFuncExecuteID.MPMLINKRESET) == true)
            {
                bNecessary = CheckMPWriteAutoParamNecessary(ServoCompId);
            }

            return bNecessary;

        }
        /// <summary>
        /// Returns true only for a DEVICE_MP component whose CM device type is one of the four
        /// listed kinds.
        /// </summary>
        public bool CheckMPWriteAutoParamNecessary(uint ServoCompId)
        {
            bool ret = false;
            if (_componentService.GetComponentDeviceType(ServoCompId) ==
                ComponentInfo.DeviceTypeNum.DEVICE_MP)
            {

                switch (_componentService.GetComponentCMDeviceType(ServoCompId))
                {
                    case ComponentInfo.CMDeviceTypeNum.DEVICE_MPCONTROLLER:
                    case ComponentInfo.CMDeviceTypeNum.DEVICE_PCI:
                    case ComponentInfo.CMDeviceTypeNum.DEVICE_ETHERDIRECT:
                    case ComponentInfo.CMDeviceTypeNum.DEVICE_PCI_EX:
                        ret = true;
                        break;
                    default:
                        break;
                }
            }
            return ret;
        }


        /// <summary>
        /// Begins a software reset. A failure is recorded when setError is true.
        /// </summary>
        public bool SResetBegin(uint compId, bool setError = true)
        {
            bool ret = false;
            uint lastErrId = 0;

            if (_functionServo.YeSResetBeginIF(compId) != YE_OK)
            {
                if (setError)
                {
                    _functionServo.YeGetLastErrorIF(ref lastErrId);
                    _errorService.SetError(compId, lastErrId);
                }
            }
            else
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Ends the software reset. A failure shows only in the return value.
        /// </summary>
        public bool SResetEnd(uint compId, bool setError = true)
        {
            bool ret = false;

            if (_functionServo.YeSResetEndIF(compId) == YE_OK)
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Runs the software reset. A failure is recorded when setError is true.
        /// </summary>
        public bool SResetExecute(uint compId, bool setError = true)
        {
            bool ret = false;
            uint lastErrId = 0;

            if (_functionServo.YeSResetExecuteIF(compId) != YE_OK)
            {
                if (setError)
                {
                    _functionServo.YeGetLastErrorIF(ref lastErrId);
                    _errorService.SetError(compId, lastErrId);
                }
            }
            else
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// On success, copies the execute status and data of the reset into lstatus and ldata; on
        /// failure they keep the caller's values.
        /// </summary>
        public bool SResetExecuteComplete(uint compId, ref uint lstatus, ref uint ldata, bool setError = true)
        {
            bool ret = false;
            EvlavanServoMONITOR_STATUS poServoMonStat = new EvlavanServoMONITOR_STATUS();
            if (_functionServo.YeSResetExecuteCompleteIF(compId, ref poServoMonStat) == YE_OK)
            {
                lstatus = poServoMonStat.execute_status;
                ldata = poServoMonStat.data;
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// This MP call reports success as 0, not YE_OK, so any non-zero result counts as a
        /// failure.
        /// </summary>
        public bool MPWriteAutoParam(uint compId, bool setError = true)
        {
            bool ret = false;
            uint lastErrId = 0;

            if (_functionServo.YeConnectMPWriteAutoParamIF(compId) != 0)
            {
                if (setError)
                {
                    _functionServo.YeGetLastErrorIF(ref lastErrId);
                    _errorService.SetError(compId, lastErrId);
                }
            }
            else
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Same result convention as MPWriteAutoParam: 0 is success.
        /// </summary>
        public bool MPMechatroLinkReset(uint compId, bool setError = true)
        {
            bool ret = false;
            uint lastErrId = 0;

            if (_functionServo.YeConnectMPMechatroLinkResetIF(compId) != 0)
            {
                if (setError)
                {
                    _functionServo.YeGetLastErrorIF(ref lastErrId);
                    _errorService.SetError(compId, lastErrId);
                }
            }
            else
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Returns true only when the call succeeds and reports servo-on status 1. A status of 0
        /// gives false without recording an error.
        /// </summary>
        public bool GetServoOn(uint compId, bool setError = true)
        {
            bool ret = false;
            uint lastErrId = 0;
            uint servonStatus = 0;

            if (_functionServo.YeGetServoOnIF(compId, ref servonStatus) != YE_OK)
            {
                if (setError)
                {
                    _functionServo.YeGetLastErrorIF(ref lastErrId);
                    _errorService.SetError(compId, lastErrId);
                }
            }
            else if (servonStatus == 1)
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Read-modify-write of one hex digit: read the parameter, clear bits digit*4 through
        /// digit*4+3, OR in value at that position, and write the whole parameter back. Example:
        /// status 0x1234, digit 1, value 7 gives 0x1204, then 0x1274. value is not masked, so it is
        /// expected to fit in four bits. No error is reported here.
        /// </summary>
        private bool WriteDigitValue(uint compId, uint prm_id, uint digit, uint value, bool setError = true)
        {
            bool ret = false;
            uint status = 0;

            if (_functionServo.YeGetPrmValueIF(compId, 0, prm_id, ref status) == YE_OK)
            {
                status &= ~(0x000Fu << (int)digit * 4);
                status |= (value << (int)digit * 4);
                if (_functionServo.YeSetPrmValueIF(compId, 0, prm_id, status) == YE_OK)
                {
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Reads a list of parameter values in one batch and appends them to valueInfo in the same
        /// order as paramIDList. The caller indexes the result by position, so the order must be
        /// kept. When the batch stops early or its status call fails, nothing is appended and
        /// false is returned.
        /// </summary>
        private bool ReadServoValue(uint compId, List<uint> paramIDList,
                                            ref List<uint> valueInfo, bool setError = true)
        {
            bool ret = false;
            bool bCheckError = false;       // Whether have error
            int ListCount = 0;
            int gainLevelCoount = 0;
            ushort iTime = 1;
            ushort num_of_ReadList = 0;
            uint[] PrmIDList;
            IntPtr pExPrmIF = IntPtr.Zero;
            IntPtr prmIFList = IntPtr.Zero;
            EvlavanServoPRMVALUEINFO[] prmValueInfo; // Initiated after check
            EvlavanServoMONITOR_STATUS mon_status = new EvlavanServoMONITOR_STATUS();

            ListCount = paramIDList.Count; // Parameter number
            PrmIDList = new uint[ListCount];
            prmValueInfo = new EvlavanServoPRMVALUEINFO[ListCount];
            for (int i = 0; i < ListCount; i++)
            {
                prmValueInfo[i] = new EvlavanServoPRMVALUEINFO();
                PrmIDList[i] = paramIDList[i];
            }
            // Request for parameter value
            if (_functionServo.YeGetPrmValueBatchIF(compId, IDM_SIGMA_ONE_PARA, 0, 0,
                (ushort)ListCount, ref PrmIDList, ref pExPrmIF, ref prmIFList) != YE_OK)
            { // Run parameter request
                return ret; // Quit If request fails
            }

            // Obtain running status**********************
            do
            {
                mon_status = null; // Initialized per poll
                mon_status = new EvlavanServoMONITOR_STATUS();
                if (_functionServo.YeGetPrmValueBatchCompleteIF(compId, IDM_SIGMA_ONE_PARA, ref mon_status, ref num_of_ReadList) != YE_OK)
                {
                    bCheckError = true;
                    iTime = (ushort)YeExecStat.NOTSTART; // End If check on status request failed
                    break;
                }

                // Running Status
                switch (mon_status.execute_status)
                {
                    case (ushort)YeExecStat.NOTSTART:
                    case (ushort)YeExecStat.WORKING:
                        iTime = (ushort)YeExecStat.WORKING; // Should continue process
                        break;
                    case (ushort)YeExecStat.COMPLETED:
                        iTime = (ushort)YeExecStat.NOTSTART; // Process ends as completed
                        break;
                    case (ushort)YeExecStat.CANCELED:
                    default:
                        bCheckError = true;
                        iTime = (ushort)YeExecStat.NOTSTART; // Quit process if accidental termination
                        if (setError)
                        {
                            _errorService.SetCommStatusError(compId, (ExcutiveStatus)mon_status.execute_status);
                        }
                        break;
                }
            } while (iTime == (ushort)YeExecStat.WORKING); //post-update process
            //*********************************************

            // Complete post-update process
            if (bCheckError == false)
            {
                // Copy structure array
                _functionServo.YeGetPrmValueBatchCopyIF(pExPrmIF, prmIFList, ref prmValueInfo);

                // Getting Gain Level Number (When update error, change to a number which loop until to prm read end)
                gainLevelCoount = 0;
                if (mon_status.execute_status == (ushort)YeExecStat.COMPLETED) // When update End（in advance the paramater error)
                {
                    gainLevelCoount = ListCount;
                }
                else
                {
                    // Counts the leading IDs that differ from mon_status.data, the same cut-off
                    // rule as GetOneParaValue.
                    for (int i = 0; i < ListCount; i++)
                    {
                        if (PrmIDList[i] == mon_status.data)
                        {
                            break;
                        }
                        else
                        {
                            gainLevelCoount++;
                        }
                    }
                }
                // Gain Level
                for (int i = 0; i < gainLevelCoount; i++)
                {
                    // Values are appended, not assigned, so entries already in the list passed in
                    // stay ahead of these and shift their positions.
                    valueInfo.Add(prmValueInfo[i].lValue);
                }
                // Release partial memory space
                if (prmValueInfo != null)
                {
                    prmValueInfo = null;
                }
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Non-CE modes use the display servo name, and CE mode uses the plain servo name. The
        /// lookup's result is returned as is.
        /// </summary>
        private bool GetServoName(uint servoId, ref string name)
        {
            bool ret = false;
            if (_interprocComService.AppExecMode != AppExecMode.CE)
            {
                ret = _productInfoService.GetDispServoName(servoId, ref name);
            }
            else
            {
                ret = _productInfoService.GetServoName(servoId, ref name);
            }
            return ret;
        }

        /// <summary>
        /// The lookup's own result is not used; this helper always returns true.
        /// </summary>
        private bool GetAxisName(uint compId, ref string name)
        {
            _productInfoService.GetDispExAddress(compId, ref name);
            return true;
        }

        /// <summary>
        /// The motor name comes from GetAxisName with the servo ID and true.
        /// </summary>
        private bool GetMotorName(uint servoId, ref string name)
        {
            return _productInfoService.GetAxisName(servoId, true, ref name);
        }

        /// <summary>
        /// Returns 0 when the connection is fine or when the check is skipped. Otherwise it returns
        /// the last error ID. MECHATROLINK-III (SIII) parents are not checked.
        /// </summary>
        public uint CheckConnectServo(uint compId)
        {
            uint lastErrId = 0;
            // CE make sure connecting the servo first
            uint servoId = _componentService.GetComponentParentID(compId);

            // for advanced use, no need to check
            if (_componentService.GetComponentDeviceType(servoId) != ComponentInfo.DeviceTypeNum.SIII)
            {
                // YeGetLastErrorIF is read only after a failed check, so lastErrId stays 0 on
                // success.
                if (_functionServo.YeCheckConnectServoIF(servoId) != YE_OK)
                {
                    _functionServo.YeGetLastErrorIF(ref lastErrId);
                }
            }
            return lastErrId;
        }

        /// <summary>
        /// Updates the USB device connection and checks communication again.
        /// </summary>
        public uint UpdateConnectUSBDevice()
        {
            // Passes 0 as the argument and returns the library's result code unchanged.
            return _functionServo.YeConnectUSBDeviceUpdateIF(0);
        }

        /// <summary>
        /// Same first-child axis lookup as CheckMpMlinkResetNecessary, so the same non-empty child
        /// list is needed. Returns the MPMLINKRESET support flag without the device-type check.
        /// </summary>
        public bool IsFunctionSupportSoftwareReset(uint servoCompId)
        {
            bool ret = false;

            List<uint> acomptIdList = _componentService.GetComponentList(servoCompId);
            ushort axisInfo = (ushort)(_componentService.GetComponent(acomptIdList[0]).GetAxisIndex());
            ret = _functionCompatible.IsFunctionSupportIF(axisInfo, SigmaFuncExecuteID.MPMLINKRESET);
            return ret;
        }

    }
}
