using NorroBex.Modules.Tuning.DataItem;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NorroBex.Infrastructure.Interfaces;
using System.Threading;
using System.Windows.Forms;

namespace NorroBex.Modules.Tuning.Models.AutoAdjust
{
    /// <summary>
    /// Wraps the servo function layer for the auto-adjust wizard. Each call reports failure by
    /// passing the last error code to the error service and returning false, an empty list, or 2.
    /// </summary>
    public class AutoAdjustWizardModel
    {
        #region Memebers
        private readonly IUnityContainer _container;
        //Service
        private readonly IResourceService _resourceService;
        private readonly IFunctionServo _functionServo;
        private readonly IMessageBoxService _msgboxService;
        private readonly IErrorService _errorService;
        private readonly IFunctionService _funcCallService;

        private uint m_AxisCompID;

        /// <summary>
        /// These flags are public and also reachable through the private properties. Writing them
        /// from outside changes whether the End methods call the drive at all.
        /// </summary>
        public bool m_BeginAdv2Flg;
        public bool m_BeginAatexFlg;
        public bool m_BeginPrgJogFlg;

        private bool disposedValue;
        #endregion
        #region Properties
        private bool beginAdv2Flg
        {
            get { return m_BeginAdv2Flg; }
            set { m_BeginAdv2Flg = value; }
        }

        private bool beginAatexFlg
        {
            get { return m_BeginAatexFlg; }
            set { m_BeginAatexFlg = value; }
        }
        private bool BeginPrgJogFlg
        {
            get { return m_BeginPrgJogFlg; }
            set { m_BeginPrgJogFlg = value; }
        }
        #endregion
        #region Fields
        private readonly string _resxName = "NorroBex.Modules.Tuning.Properties.Resources";

        /// <summary>
        /// Separator used in combo item names, for example value 3 with name "X" becomes "3" +
        /// colon + "X".
        /// </summary>
        private string m_strColon = string.Empty;
        #endregion
        #region Constructors
        public AutoAdjustWizardModel(IUnityContainer container)
        {
            _container = container;
            _resourceService = _container.Resolve<IResourceService>();
            _functionServo = _container.Resolve<IFunctionServo>();
            _msgboxService = _container.Resolve<IMessageBoxService>();
            _errorService = _container.Resolve<IErrorService>();
            _funcCallService = _container.Resolve<IFunctionService>();
            // Get resource string.
            m_strColon = this._resourceService.GetResourceString(_resxName, "LABEL_COLON");
        }
        #endregion
        #region Public Mothods
        /// <summary>
        /// Most methods use the axis stored here, not their axisCompID argument. It must be set
        /// before any call that relies on it, and errors are reported against this ID.
        /// </summary>
        public void SetAxisCompID(uint axisCompID)
        {
            m_AxisCompID = axisCompID;
        }
        /// <summary>
        /// Was write the parameters to the motor.
        /// </summary>
        /// <param name="prmInfo">Struct of parameter information</param>
        /// <param name="value">value</param>
        /// <returns>true : OK, false : NG</returns>
        public bool ChangeParamValue(EvlavanServoPRMINFO prmInfo, uint value)
        {
            uint status = 0;
            // A failed write leaves the drive value as it was, and false is returned after the
            // error is recorded.
            if (this._functionServo.YeSetPrmValueIF(this.m_AxisCompID, 0, prmInfo.id, value) != (int)ForEngineAPI.YE_FN_SUCCESS)
            { 
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Was write the parameters to the motor.
        /// </summary>
        /// <param name="prmInfo">Struct of parameter information</param>
        /// <param name="nibbleSwInfo">Nibble switch information</param>
        /// <returns>true : OK, false : NG</returns>
        public bool ChangeParamValue(EvlavanServoPRMINFO prmInfo, EvlavanServoNIBBLEPRM_INFO nibbleSwInfo)
        {
            bool blRtn = false;
            int chgVal = 0;
            uint status = 0;
            uint getVal = 0;
            // This is a read-modify-write of a single hex digit. The read uses prmInfo.id, while
            // the write goes to nibbleSwInfo.prm_id.
            if( this._functionServo.YeGetPrmValueIF(this.m_AxisCompID, 0, prmInfo.id, ref getVal) == (int)ForEngineAPI.YE_FN_SUCCESS )
            {
                chgVal = (int)getVal;
                // The mask clears only the chosen digit within the low 16 bits. Any bits above bit
                // 15 are also cleared. For example, with digit 2 the mask is 0xFFFF ^ 0x0F00 =
                // 0xF0FF.
                chgVal &= 0xFFFF ^ (0x000F << nibbleSwInfo.digit * 4);
                // Places the new digit. For example, 0x1234 with digit 2 and value 3 gives 0x1034
                // | 0x0300 = 0x1334. The value is expected to fit in 0..15, because higher bits
                // would spill into the next digit.
                chgVal |= (nibbleSwInfo.value << nibbleSwInfo.digit * 4);

                if (this._functionServo.YeSetPrmValueIF(this.m_AxisCompID, 0, nibbleSwInfo.prm_id, (uint)chgVal) != (int)ForEngineAPI.YE_FN_SUCCESS)
                {
                    _functionServo.YeGetLastErrorIF(ref status);
                    this._errorService.SetError(this.m_AxisCompID, status);
                    return blRtn;
                }
            }
            else
            {
                // A failed read writes nothing; the error is recorded and false is returned.
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
                return blRtn;
            }
            blRtn = true;
            return blRtn;
        }

        /// <summary>
        /// Was obtains the parameter information of the moment of inertia.
        /// </summary>
        /// <param name="info">Struct of parameter information</param>
        /// <returns>true : OK, false : NG</returns>
        public bool GetInertiaPrmInfo(ref EvlavanServoPRMINFO info)
        {
            uint pTuningPrmId = 0;
            if( this._functionServo.YeGetMormentOfInertiaIDIF(m_AxisCompID, ref pTuningPrmId)== ForEngineAPI.YE_FN_SUCCESS)
            {
                this._functionServo.YeGetPrmInfoIF(m_AxisCompID, pTuningPrmId, ref info);
            }
            return true;
        }
        /// <summary>
        /// Was checked to which the exclamation mark is displayed to the value of the moment of inertia.
        /// </summary>
        /// <param name="info">Struct of parameter information</param>
        /// <returns>true : OK, false : NG</returns>
        public bool CheckShipmentInertia(EvlavanServoPRMINFO info)
        {
            bool blRtn = false;
            uint nowVal = 0;
            if (null == info)
            {
                return blRtn;
            }
            if (this._functionServo.YeGetPrmValueIF(m_AxisCompID, 0, info.id, ref nowVal)== (int)ForEngineAPI.YE_FN_SUCCESS)
            {
                if (info.initial_value != nowVal)
                {
                    // There is a change in the value of the moment of inertia.
                    blRtn = true;
                }
            }
            return blRtn;
        }
        /// <summary>
        /// Checking Advanced Autotuning Usage Restrictions
        /// </summary>
        /// <param name="axisCompID">Axis component ID</param>
        /// <returns>true : OK, false : NG</returns>
        public bool CheckAdvTuneUsageRestrictions(uint axisCompID)
        {
            bool bRtn = false;
            bool blRestricted = false;
            bool blCheckErr = false;
            EvlavanServoSETTING_STAT checkResult;
            EvlavanServoSETTING_STAT_INFO[] prmInfoList;
            EvlavanServoPRMINFO prmInfo;
            StringBuilder sbPrmList = null;
            StringBuilder sbMsg = null;
            string strProcName = String.Empty;
            string strPrm = String.Empty;
            string strUsageNum = String.Empty;

            int idx = 1;
            // The order of this list decides the numbering in the message. idx grows only for
            // restricted functions, so the numbers stay 1, 2, … with no gaps.
            List<uint> settingFuncIdList = new List<uint>(){ 1, 10 };

            sbMsg = new StringBuilder();
            sbMsg.AppendLine(_resourceService.GetResourceString(_resxName, "MSG_USAGE_ERR") + Environment.NewLine);
            foreach (var pgId in settingFuncIdList)
            {
                checkResult = new EvlavanServoSETTING_STAT();

                //Check whether the function is in use
                if (this._functionServo.YeSettingStatCheckIF(axisCompID, pgId, ref checkResult) != ForEngineAPI.YE_FN_SUCCESS)
                {
                    uint status = 0;
                    _functionServo.YeGetLastErrorIF(ref status);
                    this._errorService.SetError(axisCompID, status);
                    // A failed check stops the scan of the remaining functions. Restrictions found
                    // before the failure are still shown, and the result is false.
                    blCheckErr = true;
                    break;
                }
                //Used function exists
                if (checkResult.stat == (int)EvlavanOpeStat.YEFNCECO_STAT_RESTRICED && checkResult.num > 0)
                {
                    //The restricted parameters
                    prmInfoList = new EvlavanServoSETTING_STAT_INFO[checkResult.num];
                    // The entries are created before the call so the interface can fill each
                    // element in place.
                    for (int i = 0; i < checkResult.num; i++)
                    {
                        prmInfoList[i] = new EvlavanServoSETTING_STAT_INFO();
                    }
                    //Get list of restriction information
                    if (this._functionServo.YeSettingStatGetInfoIF(axisCompID, pgId, checkResult.num, ref prmInfoList) != ForEngineAPI.YE_FN_SUCCESS
                        || this._functionServo.YeSettingStatGetMessageIF(axisCompID, 50, pgId, ref strProcName) != ForEngineAPI.YE_FN_SUCCESS)
                    {
                        prmInfoList = null;
                        uint status = 0;
                        _functionServo.YeGetLastErrorIF(ref status);
                        this._errorService.SetError(axisCompID, status);
                        // A failure while fetching the details drops this function and stops the
                        // scan, without adding a message line.
                        break;
                    }
                    sbPrmList = new StringBuilder();
                    for (int i = 0; i < checkResult.num; i++)
                    {
                        prmInfo = new EvlavanServoPRMINFO();
                        //When obtaining the PRM information Functionid
                        if (this._functionServo.YeGetPrmInfoIF(axisCompID, prmInfoList[i].prm_id, ref prmInfo) != ForEngineAPI.YE_FN_SUCCESS)
                        {
                            uint status = 0;
                            _functionServo.YeGetLastErrorIF(ref status);
                            this._errorService.SetError(axisCompID, status);
                            // This break leaves only the parameter loop. The function's message
                            // line is still added, with whatever parameters were collected so far.
                            break;
                        }
                        strPrm = string.Format( _resourceService.GetResourceString(_resxName, "MSG_USAGE_PRM_FORMAT"), prmInfo.prm_number, prmInfoList[i].digit);
                        // Several restrictions can point to the same parameter and digit. The
                        // substring test adds each formatted entry only once, and entries are
                        // joined with ", ".
                        if (sbPrmList.ToString().IndexOf(strPrm) == -1)
                        {
                            if (sbPrmList.Length > 0)
                            {
                                strPrm = ", " + strPrm;
                            }
                            sbPrmList.Append(strPrm);
                        }
                    }
                    //Defines an error message
                    strUsageNum = idx.ToString() + ".";
                    sbMsg.AppendLine(string.Format(_resourceService.GetResourceString(_resxName, "MSG_USAGE_ERR_FORMAT"), strUsageNum, strProcName, sbPrmList.ToString()));
                    idx++;
                    blRestricted = true;
                }
            }
            //Was displayed if a function restrictions using No.
            if (blRestricted)
            {
                // The restrictions are shown here as an informational message, and the caller
                // receives false.
                _msgboxService.ShowMsg(sbMsg.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            else if (!blCheckErr)
            {
                bRtn = true;
            }
            return bRtn;
        }

        #region Adjustment
        /// <summary>
        /// Begin the AATEX.
        /// </summary>
        /// <returns>true : OK, false : NG</returns>
        public bool BeginAatex()
        {
            bool blRtn = false;
            // The lock is taken before Begin and is released only by a successful EndAatex. If
            // Begin fails, the lock stays taken.
            this._funcCallService.FunctionLock(SigmaFuncExecuteID.SwAATEX, this.m_AxisCompID);
            if ( this._functionServo.YeAATExBeginIF(this.m_AxisCompID) != ForEngineAPI.YE_FN_SUCCESS)
            {
                uint status = 0;
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
            }
            else
            {
                blRtn = true;
            }
            // The flag is set even when Begin fails, so EndAatex will still try to end the session
            // and release the lock.
            beginAatexFlg = true;
            return blRtn;
        }

        /// <summary>
        /// END the AATEX.
        /// </summary>
        /// <returns>true : OK, false : NG</returns>
        public bool EndAatex()
        {
            bool blRtn = false;
            // Without a prior BeginAatex there is nothing to end, so false is returned and the
            // drive is not called.
            if (!beginAatexFlg)
            {
                return blRtn;
            }

            if (this._functionServo.YeAATExEndIF(this.m_AxisCompID ) != ForEngineAPI.YE_FN_SUCCESS)
            {
                uint status = 0;
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
            }
            else
            {
                // The unlock and the flag reset happen only on success. After a failed End, the
                // lock is still held and EndAatex can be called again.
                this._funcCallService.FunctionUnlock(SigmaFuncExecuteID.SwAATEX, this.m_AxisCompID);
                beginAatexFlg = false;
                blRtn = true;
            }
            return blRtn;
        }
        /// <summary>
        /// Was acquired from while connecting JOG control from local motion control not JOG axis mode AATEX the mode list switch mode.
        /// </summary>
        /// <param name="bNctV"></param>
        /// <returns>List of the mode</returns>
        public List<ItemCondCommComboInfo> GetModeListAATEX(bool bNctV)
        {
            List<ItemCondCommComboInfo> retList = new List<ItemCondCommComboInfo>();
            uint status = 0;
            ushort listNum = 0;
            EvlavanServoAATEX_GAINLEVELLIST[] list = null;

            // NctV devices use their own gain-level list calls. bNctV is expected to come from
            // SetVariousCondition.
            if (bNctV)
            {
                if (this._functionServo.YeAATExGetGainLevelListNumNctVIF(this.m_AxisCompID, ref listNum)
                    != ForEngineAPI.YE_FN_SUCCESS)
                {
                    _functionServo.YeGetLastErrorIF(ref status);
                    this._errorService.SetError(this.m_AxisCompID, status);
                    return retList;
                }
                else
                {
                    // The array is sized by the reported count, and its elements are created so
                    // the interface can fill them. A count of zero gives an empty result.
                    list = new EvlavanServoAATEX_GAINLEVELLIST[listNum];
                    for (int i = 0; i < listNum; i++)
                    {
                        list[i] = new EvlavanServoAATEX_GAINLEVELLIST();
                    }
                    if (this._functionServo.YeAATExGetGainLevelListNctVIF(this.m_AxisCompID, ref list)
                        != ForEngineAPI.YE_FN_SUCCESS)
                    {
                        // If fetching the list fails, the error is not recorded and an empty list
                        // is returned.
                        return retList;
                    }
                }
            }
            else
            {
                if (this._functionServo.YeAATExGetGainLevelListNumberIF(this.m_AxisCompID, ref listNum)
                    != ForEngineAPI.YE_FN_SUCCESS)
                {
                    _functionServo.YeGetLastErrorIF(ref status);
                    this._errorService.SetError(this.m_AxisCompID, status);
                    return retList;
                }
                else
                {
                    list = new EvlavanServoAATEX_GAINLEVELLIST[listNum];
                    for (int i = 0; i < listNum; i++)
                    {
                        list[i] = new EvlavanServoAATEX_GAINLEVELLIST();
                    }
                    if (this._functionServo.YeAATExGetGainLevelListIF(this.m_AxisCompID, ref list)
                        != ForEngineAPI.YE_FN_SUCCESS)
                    {
                        return retList;
                    }
                }
            }
            // listNum is a ushort, so at most 65535 items are returned. Each Name reads value,
            // then colon, then name.
            for (int i = 0; i < listNum; i++)
            {
                retList.Add(new ItemCondCommComboInfo
                {
                    Id = list[i].value,
                    Name = list[i].value.ToString() + m_strColon + list[i].name,
                    Comment = list[i].comment,
                });
            }
            return retList;
        }
        /// <summary>
        /// Obtain an AATEX mechanism list.
        /// </summary>
        /// <returns>List of Mechanism</returns>
        public List<ItemCondCommComboInfo> GetMechanismListAATEX()
        {
            List<ItemCondCommComboInfo> retList = new List<ItemCondCommComboInfo>();
            uint status = 0;
            ushort listNum = 0;
            EvlavanServoAATEX_GAINLEVELLIST[] list = null;

            if (this._functionServo.YeAATExGetFilterTypeListNumberIF(this.m_AxisCompID, ref listNum) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
                return retList;
            }
            else
            {
                list = new EvlavanServoAATEX_GAINLEVELLIST[listNum];
                for (int i = 0; i < listNum; i++)
                {
                    list[i] = new EvlavanServoAATEX_GAINLEVELLIST();
                }
                // If the count succeeds but the list call fails, an empty list is returned and no
                // error is recorded.
                if (this._functionServo.YeAATExGetFilterTypeListIF(this.m_AxisCompID, ref list) == ForEngineAPI.YE_FN_SUCCESS)
                {
                    for (int i = 0; i < listNum; i++)
                    {
                        retList.Add(new ItemCondCommComboInfo
                        {
                            Id = list[i].value,
                            Name = list[i].value.ToString() + m_strColon + list[i].name,
                            Comment = list[i].comment,
                        });
                    }
                }
            }
            return retList;
        }
        /// <summary>
        /// Get to AATEX condition setting.
        /// </summary>
        /// <param name="Condition">AATEX Condition</param>
        /// <returns>true : OK, false : NG</returns>
        public bool GetAdvTuneConditionAatex(ref EvlavanServoAATEX_CONDITION Condition)
        {
            uint status = 0;

            if (this._functionServo.YeAATExGetConditionIF(this.m_AxisCompID, ref Condition) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
            }
            // Always returns true. Only the error service shows whether Condition was actually
            // filled.
            return true;
        }
        /// <summary>
        /// Was write to the servo drive to select the adjusting conditions.
        /// </summary>
        /// <param name="Condition">AATEX Condition</param>
        /// <returns>true : OK, false : NG</returns>
        public bool WriteSvSelectDataAATEX(EvlavanServoAATEX_CONDITION Condition)
        {
            bool blRtn = false;
            if ( this._functionServo.YeAATExSetConditionIF(this.m_AxisCompID, Condition) != ForEngineAPI.YE_FN_SUCCESS)
            {
                uint status = 0;
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
            }
            else
            {
                blRtn = true;
            }
            return blRtn;
        }

        /// <summary>
        /// Begin the Advanced autotuning.
        /// </summary>
        /// <returns>true : OK, false : NG</returns>
        public bool BeginAdvTune()
        {
            bool blRtn = false;
            // As with AATEX, the lock is released only by a successful EndAdvTune, and the flag is
            // set even when Begin fails.
            this._funcCallService.FunctionLock(SigmaFuncExecuteID.SwAdvTune2, this.m_AxisCompID);
            if ( this._functionServo.YeAdvTune2BeginIF(this.m_AxisCompID) != ForEngineAPI.YE_FN_SUCCESS)
            {
                uint status = 0;
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
            }
            else
            {
                blRtn = true;
            }
            beginAdv2Flg = true;
            return blRtn;
        }
        /// <summary>
        /// END the Advanced autotuning.
        /// </summary>
        /// <returns>true : OK, false : NG</returns>
        public bool EndAdvTune()
        {
            bool blRtn = false;
            if (!beginAdv2Flg)
            {
                return blRtn;
            }

            if (this._functionServo.YeAdvTune2EndIF(this.m_AxisCompID ) != ForEngineAPI.YE_FN_SUCCESS)
            {
                uint status = 0;
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
            }
            else
            {
                // After a failed End, the lock and the flag both remain set, so EndAdvTune can be
                // called again.
                this._funcCallService.FunctionUnlock(SigmaFuncExecuteID.SwAdvTune2, this.m_AxisCompID);
                beginAdv2Flg = false;
                blRtn = true;
            }
            return blRtn;
        }
        /// <summary>
        /// The various conditions of the motor be acquired.
        /// </summary>
        public void SetVariousCondition(ref ushort iMotorType, ref uint iInertiaId, ref bool bNctV)
        {
            EvlavanServoNIBBLEPRM_INFO prmInfo = null;
            EvlavanServoPRMINFO paramInfo = null;
            uint nowVal = 0;
            uint status = 0;

            // Motor category
            if (this._functionServo.YeGetMotorCategoryIF(this.m_AxisCompID, ref iMotorType) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
                // A failure here returns before the inertia ID and the NctV check run.
                return;
            }
            // Parameter information of the moment of inertia
            if (this._functionServo.YeGetMormentOfInertiaIDIF(this.m_AxisCompID, ref iInertiaId) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
                return;
            }
            prmInfo = new EvlavanServoNIBBLEPRM_INFO();
            paramInfo = new EvlavanServoPRMINFO();

            // Nibble switch function 41 tells whether the device is NctV. Its digit is compared
            // with the expected value in prmInfo.value.
            if (this._functionServo.YeGetNibbleSwitchInfoIF(this.m_AxisCompID, 41, ref prmInfo) == ForEngineAPI.YE_FN_SUCCESS)
            {
                if (this._functionServo.YeGetPrmValueIF(this.m_AxisCompID, 0, prmInfo.prm_id, ref nowVal) != ForEngineAPI.YE_FN_SUCCESS)
                {
                    // Read failures here return without recording an error, and bNctV stays
                    // unchanged.
                    return;
                }
                if (this._functionServo.YeGetPrmInfoIF(this.m_AxisCompID, prmInfo.prm_id, ref paramInfo) != ForEngineAPI.YE_FN_SUCCESS)
                {
                    return;
                }
                int shift = 0;
                int val = 0x000F;
                // Each digit is 4 bits wide. For example, with digit 1 and nowVal 0x0120, the
                // shift is 4, the mask is 0x00F0, and val = 0x20 >> 4 = 2.
                shift = prmInfo.digit * 0x0004;
                val = (int)(nowVal & (val << shift));
                val = val >> shift;

                if (val == prmInfo.value)
                {
                    bNctV = true;	// NctV device
                }
            }
        }
        /// <summary>
        /// Get Advanced Autotuning setting value.
        /// </summary>
        /// <param name="Condition">Advanced autotuning condition</param>
        /// <returns>true : OK, false : NG</returns>
        public bool GetAdvTuneCondition(ref EvlavanServoADVTUNE2_CONDITION Condition)
        {
            uint status = 0;
            if (this._functionServo.YeAdvTune2GetConditionIF(this.m_AxisCompID, ref Condition) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
            }
            // Always returns true, even when the condition could not be read. Failures appear only
            // through the error service.
            return true;
        }
        /// <summary>
        /// Was acquired while connecting JOG control from local motion control not JOG axis mode of Advanced autotuning moment of inertia estimation mode.
        /// </summary>
        /// <param name="blINertiaEstimat"></param>
        /// <returns>List of the mode</returns>
        public List<ItemCondCommComboInfo> GetInertiaList(ref bool blINertiaEstimat)
        {
            List<ItemCondCommComboInfo> retList = new List<ItemCondCommComboInfo>();
            uint status = 0;
            ushort listNum = 0;
            EvlavanServoADVTUNE2_MODELIST[] list = null;
            if ( this._functionServo.YeAdvTune2GetModeListNumberIF(this.m_AxisCompID, ref listNum)
                != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
            }
            else
            {
                list = new EvlavanServoADVTUNE2_MODELIST[listNum];
                for (int i = 0; i < listNum; i++)
                {
                    list[i] = new EvlavanServoADVTUNE2_MODELIST();
                }
                if ( this._functionServo.YeAdvTune2GetModeListIF(this.m_AxisCompID, ref list)
                    == ForEngineAPI.YE_FN_SUCCESS)
                {
                    for (int i = 0; i < listNum; i++)
                    {
                        retList.Add(new ItemCondCommComboInfo
                        {
                            Id = list[i].value,
                            Name = list[i].value.ToString() + m_strColon + list[i].name,
                        });
                    }
                    // Inertia estimation is offered only when the drive lists the
                    // PROCID_ADVANCED_TUNE2_MEIST_1 mode.
                    if (retList.Exists(x => x.Id == (int)ForEngProcId.PROCID_ADVANCED_TUNE2_MEIST_1) == true)
                    {
                        blINertiaEstimat = true;	// Estimate inertia.
                    }
                }
            }
            return retList;
        }
        /// <summary>
        /// Obtain an Advanced autotuning gainn levellist.
        /// </summary>
        /// <param name="bNctV"></param>
        /// <returns>List of Mode</returns>
        public List<ItemCondCommComboInfo> GetModeList(bool bNctV)
        {
            List<ItemCondCommComboInfo> retList = new List<ItemCondCommComboInfo>();
            uint status = 0;
            ushort listNum = 0;
            EvlavanServoADVTUNE2_GAINLEVELLIST[] list = null;
            //In the case of NctV device different list
            if (bNctV)
            {
                if (this._functionServo.YeAdvTune2GetGainLevelListNumNctVIF(this.m_AxisCompID, ref listNum)
                    != ForEngineAPI.YE_FN_SUCCESS)
                {
                    _functionServo.YeGetLastErrorIF(ref status);
                    this._errorService.SetError(this.m_AxisCompID, status);
                    return retList;
                }
                else
                {
                    list = new EvlavanServoADVTUNE2_GAINLEVELLIST[listNum];
                    for (int i = 0; i < listNum; i++)
                    {
                        list[i] = new EvlavanServoADVTUNE2_GAINLEVELLIST();
                    }
                    if (this._functionServo.YeAdvTune2GetGainLevelListNctVIF(this.m_AxisCompID, ref list)
                        != ForEngineAPI.YE_FN_SUCCESS)
                    {
                        // A failed list fetch returns an empty list without recording an error.
                        // Only a failed count is reported.
                        return retList;
                    }
                }
            }
            else
            {
                if (this._functionServo.YeAdvTune2GetGainLevelListNumberIF(this.m_AxisCompID, ref listNum)
                    != ForEngineAPI.YE_FN_SUCCESS)
                {
                    _functionServo.YeGetLastErrorIF(ref status);
                    this._errorService.SetError(this.m_AxisCompID, status);
                    return retList;
                }
                else
                {
                    list = new EvlavanServoADVTUNE2_GAINLEVELLIST[listNum];
                    for (int i = 0; i < listNum; i++)
                    {
                        list[i] = new EvlavanServoADVTUNE2_GAINLEVELLIST();
                    }
                    if (this._functionServo.YeAdvTune2GetGainLevelListIF(this.m_AxisCompID, ref list)
                        != ForEngineAPI.YE_FN_SUCCESS)
                    {
                        return retList;
                    }
                }
            }
            for (int i = 0; i < listNum; i++)
            {
                retList.Add(new ItemCondCommComboInfo
                {
                    Id = list[i].value,
                    Name = list[i].value.ToString() + m_strColon + list[i].name,
                    Comment = list[i].comment,
                });
            }
            return retList;
        }
        /// <summary>
        /// Obtain an Advanced autotuning mechanism list.
        /// </summary>
        /// <returns>List of Mechanism</returns>
        public List<ItemCondCommComboInfo> GetMechanismList()
        {
            List<ItemCondCommComboInfo> retList = new List<ItemCondCommComboInfo>();
            uint status = 0;
            ushort listNum = 0;
            EvlavanServoADVTUNE2_GAINLEVELLIST[] list = null;

            if (this._functionServo.YeAdvTune2GetFilterTypeListNumberIF(this.m_AxisCompID, ref listNum) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
                return retList;
            }
            else
            {
                list = new EvlavanServoADVTUNE2_GAINLEVELLIST[listNum];
                for (int i = 0; i < listNum; i++)
                {
                    list[i] = new EvlavanServoADVTUNE2_GAINLEVELLIST();
                }
                if (this._functionServo.YeAdvTune2GetFilterTypeListIF(this.m_AxisCompID, ref list) == ForEngineAPI.YE_FN_SUCCESS)
                {
                    for (int i = 0; i < listNum; i++)
                    {
                        retList.Add(new ItemCondCommComboInfo
                        {
                            Id = list[i].value,
                            Name = list[i].value.ToString() + m_strColon + list[i].name,
                            Comment = list[i].comment,
                        });
                    }
                }
            }
            return retList;
        }
        /// <summary>
        /// Was acquired the adjusting conditions during the inching operation.
        /// </summary>
        /// <param name="iMoveDistance">Required movement distance</param>
        /// <param name="MoveInfo">Movement information</param>
        /// <param name="iRangeMax">Maximum value of error range</param>
        /// <param name="iRangeMin">Minimum value of error range</param>
        /// <param name="dRotationNum">Number of rotations</param>
        /// <returns>true : OK, false : NG</returns>
        public bool GetAdjustCondMove(int iMoveDistance, ref EvlavanServoADVTUNE2_MOVEINFO MoveInfo,
                                      ref int iRangeMax, ref int iRangeMin, ref double dRotationNum)
        {
            bool blRtn = false;
            uint status = 0;
            double dMoveLength = 0;

            if (this._functionServo.YeAdvTune2GetMoveSettingInfoIF(this.m_AxisCompID, ref MoveInfo) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
                return blRtn;
            }
            // The out values are filled one step at a time. After a failure, the values from
            // earlier steps remain set.
            if (this._functionServo.YeAdvTune2GetErrRangeIF(this.m_AxisCompID, ref iRangeMax, ref iRangeMin) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
                return blRtn;
            }
            // The distance is scaled by the drive's unit multiplier before the rotation count is
            // calculated. For example, 100 × 10 = 1000.
            dMoveLength = (double)iMoveDistance * MoveInfo.unit_multiplex;
            if (this._functionServo.YeAdvTune2GetRotationIF(this.m_AxisCompID, dMoveLength, ref dRotationNum) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
                return blRtn;
            }
            blRtn = true;
            return blRtn;
        }
        /// <summary>
        /// Was acquired the movement distance and the relation of the number of rotations.
        /// </summary>
        /// <param name="iMoveDistance">Required movement distance</param>
        /// <param name="iUnitMultiplex">Unit Multiplex</param>
        /// <param name="iMotorType">Motor type</param>
        /// <param name="strMoveLengthCalc">After unit conversion distance</param>
        /// <param name="strRotationCount">Number of rotations</param>
        /// <returns>true : OK, false : NG</returns>
        public bool MoveDistanceRelationCalc(int iMoveDistance, uint iUnitMultiplex, int iMotorType, ref string strMoveLengthCalc, ref string strRotationCount)
        {
            uint status = 0;
            double dMoveLength = 0;
            double dRotationCount = 0;
            bool blRtns = false;

            // Example: with a distance of 50 and a multiplier of 10, the distance sent for
            // conversion is 500.
            dMoveLength = iMoveDistance * (double)iUnitMultiplex;
            if (this._functionServo.YeAdvTune2GetRotationIF(this.m_AxisCompID, dMoveLength, ref dRotationCount) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
                return blRtns;
            }
            // The "0.#" format keeps at most one decimal and drops a trailing zero. For example,
            // 500.0 becomes "500" and 12.45 becomes "12.5".
            strMoveLengthCalc = dMoveLength.ToString("0.#");
            // Linear
            if (iMotorType == (int)MOTORTYPE.LINEAR)
            {
                strRotationCount = dRotationCount.ToString("0.00");
            }
            else
            {
                strRotationCount = dRotationCount.ToString("0.0");
            }
            blRtns = true;
            return blRtns;
        }
        /// <summary>
        /// Was write to the servo drive to select the adjusting conditions.
        /// </summary>
        /// <param name="Condition">Advanced autotuning condition</param>
        /// <returns>true : OK, false : NG</returns>
        public bool WriteSvSelectData(EvlavanServoADVTUNE2_CONDITION Condition)
        {
            bool blRtns = false;
            if (this._functionServo.YeAdvTune2SetConditionIF(this.m_AxisCompID, Condition) != ForEngineAPI.YE_FN_SUCCESS)
            {
                uint status = 0;

                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
            }
            else
            {
                blRtns = true;
            }
            return blRtns;
        }
        /// <summary>
        /// Was write to the servo drive to select the adjusting conditions.
        /// </summary>
        /// <param name="Condition">Advanced autotuning condition</param>
        /// <param name="WritePattern">Multitune write pattern</param>
        /// <returns>true : OK, false : NG</returns>
        public bool WriteSvSelectData(EvlavanServoADVTUNE2_CONDITION Condition, EvlavanServoADVTUNE2_CONDITION_WRITE_PATTERN WritePattern)
        {
            bool blRtns = false;
            // The write pattern chooses which parts of the condition the multi-tuning write
            // applies.
            if (this._functionServo.YeAdvTune2SetConditionMultiTuningIF(this.m_AxisCompID, Condition, (uint)WritePattern) != ForEngineAPI.YE_FN_SUCCESS)
            {
                uint status = 0;

                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
            }
            else
            {
                blRtns = true;
            }
            return blRtns;
        }
        /// <summary>
        /// Get the readjustment level start ID.
        /// </summary>
        /// <param name="axisCompID">Axis component ID</param>
        /// <param name="prmId">The readjustment level start ID</param>
        /// <returns>true : OK, false : NG</returns>
        public bool GetPrmInertiaLevelId(uint axisCompID, ref uint prmId)
        {
            bool bRtn = false;
            uint status = 0;
            if (this._functionServo.YeGetPrmInertiaBeginningLevelIDIF(axisCompID, ref prmId) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref status);
                // The lookup uses axisCompID, but the error is recorded against the stored
                // m_AxisCompID.
                this._errorService.SetError(this.m_AxisCompID, status);
                return bRtn;
            }
            bRtn = true;

            return bRtn;
        }
        /// <summary>
        /// Parameter information to acquire the nibble switch.
        /// </summary>
        /// <param name="axisCompID">Axis component ID</param>
        /// <param name="nbswFuncId">Nibble switch functional ID</param>
        /// <param name="nblInfo">parameter information</param>
        /// <returns>true : OK, false : NG</returns>
        public bool GetNibbleSwitchInfo(uint axisCompID, ushort nbswFuncId, ref EvlavanServoNIBBLEPRM_INFO nblInfo)
        {
            bool bRtn = false;
            uint status = 0;
            if (this._functionServo.YeGetNibbleSwitchInfoIF(axisCompID, nbswFuncId, ref nblInfo) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
                return bRtn;
            }
            bRtn = true;
            return bRtn;
        }
        /// <summary>
        /// Get PRM ID number in the adjustment level.
        /// </summary>
        /// <param name="axisCompID">Axis component ID</param>
        /// <param name="tuneLv">Autotuning Level</param>
        /// <param name="num">PRM ID</param>
        /// <returns>true : OK, false : NG</returns>
        public bool GetAdvTunePrmIDNumber(uint axisCompID, uint tuneLv, ref ushort num)
        {
            bool bRtn = false;
            uint status = 0;
            if (this._functionServo.YeAdvTune2GetPrmIDNumberIF(axisCompID, tuneLv, ref num) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
                return bRtn;
            }
            bRtn = true;
            return bRtn;
        }
        /// <summary>
        /// Get PRM ID list in the adjustment level.
        /// </summary>
        /// <param name="axisCompID">Axis component ID</param>
        /// <param name="num">Number of PRM IDs</param>
        /// <param name="list">PRM ID List</param>
        /// <returns>true : OK, false : NG</returns>
        public bool GetAdvTunePrmIDList(uint axisCompID, uint num, ref uint[] list)
        {
            bool bRtn = false;
            uint status = 0;
            if (this._functionServo.YeAdvTune2GetPrmIDListIF(axisCompID, num, ref list) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
                return bRtn;
            }
            bRtn = true;
            return bRtn;
        }
        /// <summary>
        /// Get PRM ID number in the adjustment level.
        /// </summary>
        /// <param name="axisCompID">Axis component ID</param>
        /// <param name="tuneLv">AATEX Level</param>
        /// <param name="num">PRM ID</param>
        /// <returns>true : OK, false : NG</returns>
        public bool GetAATEXPrmIDNumber(uint axisCompID, uint tuneLv, ref ushort num)
        {
            bool bRtn = false;
            uint status = 0;
            if (this._functionServo.YeAATExGetPrmIDNumberIF(axisCompID, tuneLv, ref num) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
                return bRtn;
            }
            bRtn = true;
            return bRtn;
        }
        /// <summary>
        /// Get PRM ID list in the adjustment level.
        /// </summary>
        /// <param name="axisCompID">Axis component ID</param>
        /// <param name="num">Number of PRM IDs</param>
        /// <param name="list">PRM ID List</param>
        /// <returns>true : OK, false : NG</returns>
        public bool GetAATEXPrmIDList(uint axisCompID, uint num, ref uint[] list)
        {
            bool bRtn = false;
            uint status = 0;
            if (this._functionServo.YeAATExGetPrmIDListIF(axisCompID, num, ref list) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
                return bRtn;
            }
            bRtn = true;
            return bRtn;
        }

        /// <summary>
        /// Begin the batch acquisition parameter value.
        /// </summary>
        /// <param name="axisCompID">Axis component ID</param>
        /// <param name="funcid">Function ID of acquisition source</param>
        /// <param name="target">Parameter setting destination</param>
        /// <param name="mode">Parameter acquisition mode</param>
        /// <param name="num">Number of parameters</param>
        /// <param name="idList">Array of Parameter ID</param>
        /// <param name="ptrParamIDList">Parameter ID list pointer of pointer</param>
        /// <param name="ptrValueList">Parameter value list pointer of pointer</param>
        /// <returns>true : OK, false : NG</returns>
        public bool GetPrmValueBatch(uint axisCompID, ushort funcid, ushort target, ushort mode, ushort num, ref uint[] idList, ref System.IntPtr ptrParamIDList, ref System.IntPtr ptrValueList)
        {
            bool bRtn = false;
            uint status = 0;
            if (this._functionServo.YeGetPrmValueBatchIF(axisCompID, funcid, target, mode, num, ref idList, ref ptrParamIDList, ref ptrValueList) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
                return bRtn;
            }
            bRtn = true;
            return bRtn;
        }
        /// <summary>
        ///Complete readout of the parameter value lot.
        /// </summary>
        /// <param name="accessId">Access ID</param>
        /// <param name="funcid">Function ID of acquisition source</param>
        /// <param name="status">The state of the motor response</param>
        /// <param name="totalnum">Total number</param>
        /// <returns>1 : success, 2 : failure</returns>
        public long GetPrmValueBatchComplete(uint accessId, ushort funcid, ref EvlavanServoMONITOR_STATUS status, ref ushort totalnum)
        {
            long rtnVal = 1;
            uint errStatus = 0;

            if (this._functionServo.YeGetPrmValueBatchCompleteIF(accessId, funcid, ref status, ref totalnum ) != ForEngineAPI.YE_FN_SUCCESS)
            {
                rtnVal = 2;
                _functionServo.YeGetLastErrorIF(ref errStatus);
                this._errorService.SetError(accessId, errStatus);
                return rtnVal;
            }
            return rtnVal;
        }
        /// <summary>
        /// Copy the parameter value of the lot was obtained.
        /// </summary>
        /// <param name="ptrParamIDList">Parameter ID list pointer of pointer</param>
        /// <param name="ptrValueList">Parameter value list pointer of pointer</param>
        /// <param name="valueList">Parameter Value List</param>
        /// <returns>true : OK, false : NG</returns>
        public bool GetPrmValueBatchCopy(IntPtr ptrParamIDList, IntPtr ptrValueList, ref EvlavanServoPRMVALUEINFO[] valueList)
        {
            bool bRtn = false;
            uint status = 0;
            // Success here is compared against YE_OK, not YE_FN_SUCCESS.
            if (this._functionServo.YeGetPrmValueBatchCopyIF(ptrParamIDList, ptrValueList, ref valueList) != ForEngineAPI.YE_OK)
            {
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
                return bRtn;
            }
            bRtn = true;
            return bRtn;
        }
        /// <summary>
        /// Was to turn the Servo of motor in Advanced autotuning execution.
        /// </summary>
        /// <param name="axisCompID">Axis component ID</param>
        /// <param name="Monitor">The status value of the servo</param>
        /// <returns>true : OK, false : NG</returns>
        public bool AdvTuneServoOn(uint axisCompID, ref uint Monitor)
        {
            bool bRtn = false;
            if (this._functionServo.YeAdvTune2ServoOnIF(axisCompID, ref Monitor) != ForEngineAPI.YE_FN_SUCCESS)
            {
                // On failure, Monitor is overwritten with the last error code, so the caller gets
                // the error code, not the servo state.
                _functionServo.YeGetLastErrorIF(ref Monitor);
                this._errorService.SetError(this.m_AxisCompID, Monitor);
                return bRtn;
            }
            bRtn = true;
            return bRtn;
        }
        /// <summary>
        /// Was to turn the Servo of motor in Advanced autotuning of moment of inertia estimation.
        /// </summary>
        /// <param name="axisCompID">Axis component ID</param>
        /// <param name="Monitor">The status value of the servo</param>
        /// <returns>true : OK, false : NG</returns>
        public bool AdvTune2ServoOff(uint axisCompID, ref uint Monitor)
        {
            bool bRtn = false;
            if (this._functionServo.YeAdvTune2ServoOffIF(axisCompID, ref Monitor) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref Monitor);
                this._errorService.SetError(this.m_AxisCompID, Monitor);
                return bRtn;
            }
            bRtn = true;
            return bRtn;
        }
        /// <summary>
        /// Function type to obtain the specified Function ID.
        /// </summary>
        /// <param name="axisCompID">Axis component ID</param>
        /// <param name="funcID">Function ID</param>
        /// <param name="type">Functions type</param>
        /// <returns>true : OK, false : NG</returns>
        public bool GetFuncType(uint axisCompID, uint funcID, ref ushort type)
        {
            bool bRtn = false;
            uint status = 0;
            if (this._functionServo.YeGetFuncTypeIF(axisCompID, funcID, ref type) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
                return bRtn;
            }
            bRtn = true;
            return bRtn;
        }

        /// <summary>
        /// The axis component in the shared automatic adjustment, Was start the Advanced autotuning or estimation of moment of inertia in the CPI Manager.
        /// </summary>
        /// <param name="axisCompID">Axis component ID</param>
        /// <param name="move_setting">Movement information</param>
        /// <returns>true : OK, false : NG</returns>
        public bool AdvTune2Execute(uint axisCompID, uint move_setting)
        {
            bool bRtn = false;
            uint status = 0;
            if (this._functionServo.YeAdvTune2ExecuteIF(axisCompID, move_setting) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
                return bRtn;
            }
            bRtn = true;
            return bRtn;
        }
        /// <summary>
        /// The axis component in the shared automatic adjustment, Was obtains the Advanced autotuning or the processing state of estimation of moment of inertia in the CPI Manager.
        /// </summary>
        /// <param name="axisCompID">Axis component ID</param>
        /// <param name="status">The status value of the execution of function</param>
        /// <param name="notch_status">The status value of the notch of Advanced autotuning</param>
        /// <returns>true : OK, false : NG</returns>
        public bool AdvTune2ExecuteComplete(uint axisCompID, ref EvlavanServoMONITOR_STATUS status, ref ushort[] notch_status)
        {
            bool bRtn = false;
            uint ErrStatus = 0;
            if (this._functionServo.YeAdvTune2ExecuteCompleteIF(axisCompID, ref status, ref notch_status) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref ErrStatus);
                this._errorService.SetError(this.m_AxisCompID, ErrStatus);
                return bRtn;
            }
            bRtn = true;
            return bRtn;
        }
        /// <summary>
        /// The axis component in the shared automatic adjustment, Was interrupted the Advanced autotuning or estimation of moment of inertia.
        /// </summary>
        /// <param name="axisCompID">Axis component ID</param>
        /// <returns>true : OK, false : NG</returns>
        public bool AdvTune2Abort(uint axisCompID)
        {
            bool bRtn = false;
            uint status = 0;
            if (this._functionServo.YeAdvTune2AbortIF(axisCompID) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
                return bRtn;
            }
            bRtn = true;
            return bRtn;
        }
        /// <summary>
        /// Was rewrite the value of specific parameters to the value at the start of the motor in the MP2000 connection mode.
        /// </summary>
        /// <param name="axisCompID">Axis component ID</param>
        /// <returns>true : OK, false : NG</returns>
        public bool ConnectMPWriteAutoParam(uint axisCompID)
        {
            bool bRtn = false;
            uint status = 0;
            if (this._functionServo.YeConnectMPWriteAutoParamIF(axisCompID) != ForEngineAPI.YE_OK)
            {
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
                return bRtn;
            }
            bRtn = true;
            return bRtn;
        }
        /// <summary>
        /// Was re-read the parameter of moment of inertia values that are used in the servo drive and peripheral modules.
        /// </summary>
        /// <param name="axisCompID">Axis component ID</param>
        /// <returns>true : OK, false : NG</returns>
        public bool SwResetStart(uint axisCompID)
        {
            bool blRtn = false;
            bool blErrFlg = false;
            uint status = 0;

            if (this._functionServo.YeSResetBeginIF(axisCompID) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
                return blRtn;
            }

            try
            {
                if (this._functionServo.YeSResetExecuteIF(axisCompID) != ForEngineAPI.YE_FN_SUCCESS)
                {
                    _functionServo.YeGetLastErrorIF(ref status);
                    this._errorService.SetError(this.m_AxisCompID, status);
                    return blRtn;
                }
                EvlavanServoMONITOR_STATUS prmRtn = new EvlavanServoMONITOR_STATUS();
                do
                {
                    // The wait comes before each status query, so the first check happens 200 ms
                    // after Execute.
                    Thread.Sleep(200);

                    if (this._functionServo.YeSResetExecuteCompleteIF(axisCompID, ref prmRtn) != ForEngineAPI.YE_FN_SUCCESS)
                    {
                        _functionServo.YeGetLastErrorIF(ref status);
                        this._errorService.SetError(this.m_AxisCompID, status);
                        return blRtn;
                    }
                    switch (prmRtn.execute_status)
                    {
                        // The loop ends only at status 2, which is success, or at status 3, 4, 5
                        // or any unknown status, which counts as failure. Statuses 0 and 1 keep
                        // the loop polling with no limit.
                        case 2: // Execution completion
                            blRtn = true;
                            break;
                        case 0: // Initialization
                        case 1: // Executing
                            break;
                        // A warning counts as failure here, the same as an error or an
                        // interruption.
                        case 3:// Error
                        case 4:// Interruption
                        case 5:// Warning
                        default:
                            blErrFlg = true;
                            break;
                    }

                } while (!(blRtn | blErrFlg));
            }
            finally
            {
                if (this._functionServo.YeSResetEndIF(axisCompID) != ForEngineAPI.YE_FN_SUCCESS)
                {
                    _functionServo.YeGetLastErrorIF(ref status);
                    this._errorService.SetError(this.m_AxisCompID, status);
                }
            }
            return blRtn;
        }
        /// <summary>
        /// Was checked the parameter of moment of inertia values that are used in the servo drive and switch the mechatro link.
        /// </summary>
        /// <param name="axisCompID">Axis component ID</param>
        /// <returns>true : OK, false : NG</returns>
        public bool MPLinkReset(uint axisCompID)
        {
            bool blRtn = false;
            uint status =0;
            try
            {
                // Engine of the obey in multi-axis simultaneous.
                if (this._functionServo.YeSResetBeginIF(axisCompID) != ForEngineAPI.YE_FN_SUCCESS)
                {
                    _functionServo.YeGetLastErrorIF(ref status);
                    this._errorService.SetError(this.m_AxisCompID, status);
                    return blRtn;
                }
                if (this._functionServo.YeConnectMPWriteAutoParamIF(axisCompID) != ForEngineAPI.YE_OK)
                {
                    _functionServo.YeGetLastErrorIF(ref status);
                    this._errorService.SetError(this.m_AxisCompID, status);
                    return blRtn;
                }

                if (this._functionServo.YeConnectMPMechatroLinkResetIF(axisCompID) != ForEngineAPI.YE_OK)
                {
                    _functionServo.YeGetLastErrorIF(ref status);
                    this._errorService.SetError(this.m_AxisCompID, status);
                    return blRtn;
                }
            }
            finally
            {
                if (this._functionServo.YeSResetEndIF(axisCompID) != ForEngineAPI.YE_FN_SUCCESS)
                {
                    _functionServo.YeGetLastErrorIF(ref status);
                    this._errorService.SetError(this.m_AxisCompID, status);
                }
            }

            // This is reached only when all three steps succeed. Each failure has already returned
            // false.
            blRtn = true;
            return blRtn;
        }
        /// <summary>
        /// Moment of inertia estimation software reset process completion
        /// </summary>
        /// <param name="axisCompID">Axis component ID</param>
        /// <param name="save">Save Flag</param>
        /// <returns>true : OK, false : NG</returns>
        public bool AdvTune2SaveAndCompleteIF(uint axisCompID, ushort save = 1)
        {
            // The axisCompID argument is ignored, and the stored axis is used. The default save of
            // 1 keeps the results, while 0 is passed when the parameters are being restored.
            bool blRtn = false;
            uint status = 0;
            if( this._functionServo.YeAdvTune2SaveAndCompleteIF(this.m_AxisCompID, save) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
                return blRtn;
            }
            blRtn = true;
            return blRtn;
        }
        /// <summary>
        /// PRM value of specified batch return.
        /// </summary>
        /// <param name="paramInfo">PRM value of the lot return</param>
        /// <param name="PrmNum">Number</param>
        /// <param name="PrmIdList">PRM ID list</param>
        /// <param name="funcId">Function ID</param>
        /// <param name="blReturnPrmType">PRM reversion classification</param>
        /// <returns>true : OK, false : NG</returns>
        public bool ReturnParamValue(EvlavanServoPRMVALUEINFO[] paramInfo,
                                     ushort PrmNum,
                                     uint[] PrmIdList,
                                     ushort funcId,
                                     Boolean blReturnPrmType)
        {
            bool bRtn = false;
            uint status = 0;

            // When the flag is false, the tuning session for funcId is first closed without
            // saving: 36205 for advanced autotuning and 36212 for AATEX. Only after that is the
            // restore written, so the session cannot overwrite it. Other IDs skip this step.
            if (!blReturnPrmType)
            {
                if (funcId == 36205)
                {
                    // Completion of Advanced autotuning
                    if (!AdvTune2SaveAndCompleteIF(this.m_AxisCompID, 0))
                    {
                        // The inner call has already recorded its error, so the last error is read
                        // and recorded a second time here.
                        _functionServo.YeGetLastErrorIF(ref status);
                        this._errorService.SetError(this.m_AxisCompID, status);
                        return bRtn;
                    }
                }
                else if (funcId == 36212)
                {
                    // Completion of AATEX
                    if (!AATExSaveAndCompleteIF(this.m_AxisCompID, 0))
                    {
                        _functionServo.YeGetLastErrorIF(ref status);
                        this._errorService.SetError(this.m_AxisCompID, status);
                        return bRtn;
                    }
                }
            }

            // Initialize the PRM value
            IntPtr ptrParamIDList = new IntPtr();
            IntPtr ptrValueList = new IntPtr();
            if (this._functionServo.YeSetPrmValueBatchIF(this.m_AxisCompID, funcId, 0, 0, PrmNum, ref PrmIdList, ref paramInfo, ref ptrParamIDList, ref ptrValueList) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
                return bRtn;
            }

            int loopFlg = 1;
            ushort dummyNum = 0;
            ushort dummyNum2 = 0;
            EvlavanServoMONITOR_STATUS chkSts = new EvlavanServoMONITOR_STATUS();
            Boolean blErrFlg = false;
            // The status is polled with no delay and no limit. Statuses 0 and 1 repeat the poll,
            // and status 2 ends it.
            while (loopFlg != 0)
            {
                // A fresh status object is used for each poll, so no field from the previous poll
                // carries over.
                chkSts = null;
                chkSts = new EvlavanServoMONITOR_STATUS();

                if (this._functionServo.YeSetPrmValueBatchCompleteIF(this.m_AxisCompID, funcId, ref chkSts, ref dummyNum, ref dummyNum2) != ForEngineAPI.YE_FN_SUCCESS)
                {
                    // If the completion query itself fails, polling stops and blErrFlg is set.
                    _functionServo.YeGetLastErrorIF(ref status);
                    this._errorService.SetError(this.m_AxisCompID, status);
                    blErrFlg = true;
                    loopFlg = 0;
                    break;
                }

                switch (chkSts.execute_status)
                {
                    case 0: // Initialization
                    case 1: // Executing
                        loopFlg = 1;
                        break;
                    case 2: // Execution completion
                        loopFlg = 0;
                        break;
                    case 5: // Warning
                    default:// Interrupted, Error
                        blErrFlg = true;
                        loopFlg = 0;
                        // The executive status is reported through the communication-error path,
                        // not through the last-error code.
                        this._errorService.SetCommStatusError(this.m_AxisCompID, (ExcutiveStatus)chkSts.execute_status);
                        break;
                }
            }

            if (blErrFlg == true)
            {
                return bRtn;
            }

            bRtn = true;
            return bRtn;
        }
        /// <summary>
        /// Was specifies the PRM value that the lot to restore the parameter.
        /// </summary>
        /// <param name="PrmNum">Number</param>
        /// <param name="PrmIdList">PRM ID list</param>
        /// <param name="PrmInitValue">PRM value list</param>
        /// <param name="funId">Function ID</param>
        /// <returns>true : OK, false : NG</returns>
        public bool SetInitialParamValue(ushort PrmNum, uint[] PrmIdList, uint[] PrmInitValue, ushort funId)
        {
            bool bRtn = false;
            uint status = 0;

            // Initialize the PRM value
            IntPtr ptrParamIDList = new IntPtr();
            IntPtr ptrValueList = new IntPtr();
            EvlavanServoPRMVALUEINFO[] PrmValueList = null;
            PrmValueList = new EvlavanServoPRMVALUEINFO[PrmNum];
            // Configure the parameter value to be restored.
            for (int i = 0; i < PrmNum; i++)
            {
                PrmValueList[i] = new EvlavanServoPRMVALUEINFO();
                // Only lValue is set, and the other fields keep their constructor defaults.
                PrmValueList[i].lValue = PrmInitValue[i];
            }

            if ( this._functionServo.YeSetPrmValueBatchIF(this.m_AxisCompID, funId, 0, 0, PrmNum, ref PrmIdList, ref PrmValueList, ref ptrParamIDList, ref ptrValueList) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
                return bRtn;
            }

            int loopFlg = 1;
            ushort dummyNum = 0;
            ushort dummyNum2 = 0;
            EvlavanServoMONITOR_STATUS chkSts = new EvlavanServoMONITOR_STATUS();
            Boolean blErrFlg = false;
            while (loopFlg != 0)
            {
                chkSts = null;
                chkSts = new EvlavanServoMONITOR_STATUS();

                if ( this._functionServo.YeSetPrmValueBatchCompleteIF(this.m_AxisCompID, funId, ref chkSts, ref dummyNum, ref dummyNum2 ) != ForEngineAPI.YE_FN_SUCCESS)
                {
                    _functionServo.YeGetLastErrorIF(ref status);
                    this._errorService.SetError(this.m_AxisCompID, status);
                    blErrFlg = true;
                    loopFlg = 0;
                    break;
                }
                // The statuses are handled the same way as in ReturnParamValue: 0 and 1 poll
                // again, 2 finishes, and anything else is a failure reported through the
                // communication-error path.
                switch (chkSts.execute_status)
                {
                    case 0: // Initialization
                    case 1: // Executing
                        loopFlg = 1;
                        break;
                    case 2: // Execution completion
                        loopFlg = 0;
                        break;
                    case 5: // Warning
                    default:// Interrupted, Error
                        blErrFlg = true;
                        loopFlg = 0;
                        this._errorService.SetCommStatusError(this.m_AxisCompID, (ExcutiveStatus)chkSts.execute_status);
                        break;

                }
            }
            if (blErrFlg == true)
            {
                return bRtn;
            }
            bRtn = true;

            return bRtn;
        }

        /// <summary>
        /// The value of the moment of inertia in the parameter to obtain.
        /// </summary>
        /// <param name="info">parameter information</param>
        /// <param name="inertiaVal">Value of moment of inertia</param>
        /// <returns>true : OK, false : NG</returns>
        public bool GetInertiaPrmInfo(ref EvlavanServoPRMINFO info, ref uint inertiaVal)
        {
            bool bRtn = false;
            uint pTuningPrmId = 0;
            if (this._functionServo.YeGetMormentOfInertiaIDIF(m_AxisCompID, ref pTuningPrmId) == ForEngineAPI.YE_FN_SUCCESS)
            {
                if (this._functionServo.YeGetPrmInfoIF(this.m_AxisCompID, pTuningPrmId, ref info) == ForEngineAPI.YE_FN_SUCCESS)
                {
                    if (this._functionServo.YeGetPrmValueIF(this.m_AxisCompID, 0, info.id, ref inertiaVal) == ForEngineAPI.YE_FN_SUCCESS)
                    {
                        bRtn = true;
                    }
                }
            }
            return bRtn;
        }
        /// <summary>
        /// For Multitune to obtain the value of moment of inertia in the parameter.
        /// </summary>
        /// <param name="info">parameter information</param>
        /// <param name="inertiaVal">Value of moment of inertia</param>
        /// <returns>true : OK, false : NG</returns>
        public bool GetInertiaPrmInfoForMultiTuning(ref EvlavanServoPRMINFO info, ref uint inertiaVal)
        {
            bool bRtn = false;
            uint pTuningPrmId = 0;
            uint status = 0;

            if (this._functionServo.YeGetMormentOfInertiaIDIF(m_AxisCompID, ref pTuningPrmId) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
            }
            else if (this._functionServo.YeGetPrmInfoIF(this.m_AxisCompID, pTuningPrmId, ref info) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
            }
            else if (this._functionServo.YeGetPrmValueIF(this.m_AxisCompID, 0, info.id, ref inertiaVal) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
            }
            else
            {
                bRtn = true;
            }
            return bRtn;
        }
        /// <summary>
        /// Set the value of the moment of inertia in the parameters.
        /// </summary>
        /// <param name="info">parameter information</param>
        /// <param name="inertiaVal">Value of moment of inertia</param>
        /// <returns>true : OK, false : NG</returns>
        public bool SetInertiaValue(EvlavanServoPRMINFO info, uint inertiaVal)
        {
            bool bRtn = false;
            if (this._functionServo.YeSetPrmValueIF(this.m_AxisCompID, 0, info.id, inertiaVal) == ForEngineAPI.YE_FN_SUCCESS)
            {
                bRtn = true;
            }

            return bRtn;
        }
        /// <summary>
        /// Was started the PRM adjustment of Jog.
        /// </summary>
        /// <returns>true : OK, false : NG</returns>
        public bool BeginPrgJog()
        {
            bool bRtn = false;
            uint status = 0;
            if (this._functionServo.YePrgJogBeginIF(this.m_AxisCompID) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
            }
            else
            {
                // Unlike the tuning Begin methods, the flag is set only when Begin succeeds, so
                // EndPrgJog never calls the drive after a failed Begin.
                BeginPrgJogFlg = true;
                bRtn = true;
            }
            return bRtn;
        }
        /// <summary>
        /// Was ended the PRM adjustment of Jog.
        /// </summary>
        /// <returns>true : OK, false : NG</returns>
        public bool EndPrgJog()
        {
            bool bRtn = false;
            uint status = 0;
            if (!BeginPrgJogFlg)
            {
                return bRtn;
            }

            if (this._functionServo.YePrgJogEndIF(this.m_AxisCompID) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
            }
            else
            {
                // The flag is cleared only on success, so a failed End can be retried.
                BeginPrgJogFlg = false;
                bRtn = true;
            }
            return bRtn;
        }

        /// <summary>
        /// Processing of the servo drive motor on.
        /// </summary>
        /// <returns>true : OK, false : NG</returns>
        public bool PrgJogServoOn(uint axisCompID, ref uint Monitor)
        {
            bool bRtn = false;
            if (this._functionServo.YePrgJogServoOnIF(axisCompID, ref Monitor) != ForEngineAPI.YE_FN_SUCCESS)
            {
                // On failure, Monitor carries the last error code instead of the servo state.
                _functionServo.YeGetLastErrorIF(ref Monitor);
                this._errorService.SetError(this.m_AxisCompID, Monitor);
                return bRtn;
            }
            bRtn = true;
            return bRtn;
        }
        /// <summary>
        /// Processing of the servo drive motor off.
        /// </summary>
        /// <returns>true : OK, false : NG</returns>
        public bool PrgJogServoOff(uint axisCompID, ref uint Monitor)
        {
            bool bRtn = false;
            if (this._functionServo.YePrgJogServoOffIF(axisCompID, ref Monitor) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref Monitor);
                this._errorService.SetError(this.m_AxisCompID, Monitor);
                return bRtn;
            }
            bRtn = true;
            return bRtn;
        }
        /// <summary>
        /// Processing start the drive motor.
        /// </summary>
        /// <param name="dir">Directional instructions</param>
        /// <returns>true : OK, false : NG</returns>
        public bool PrgJogStartDrive(uint axisCompID, uint dir)
        {
            bool bRtn = false;
            if (this._functionServo.YePrgJogStartDriveIF(axisCompID, dir) != ForEngineAPI.YE_FN_SUCCESS)
            {
                uint status = 0;
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
                return bRtn;
            }
            bRtn = true;
            return bRtn;
        }
        /// <summary>
        /// Prog Jog Halt Drive.
        /// </summary>
        /// <returns>true : OK, false : NG</returns>
        public bool PrgJogHaltDrive(uint axisCompID)
        {
            bool bRtn = false;
            if (this._functionServo.YePrgJogHaltDriveIF(axisCompID) != ForEngineAPI.YE_FN_SUCCESS)
            {
                uint status = 0;
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
                return bRtn;
            }
            bRtn = true;
            return bRtn;
        }
        /// <summary>
        /// Axis component , Was obtains the servo processing state.
        /// </summary>
        /// <param name="compId">Axis Component ID</param>
        /// <param name="setError">Manage whether to call the error alert on or off.</param>
        /// <returns>true : OK, false : NG</returns>
        public bool GetServoOn(uint compId, bool setError = true)
        {
            bool bRtn = false;
            uint servoON = 0;
            uint status = 0;
            if (this._functionServo.YeGetServoOnIF(compId, ref servoON) != ForEngineAPI.YE_FN_SUCCESS)
            {
                if (setError)
                {
                    _functionServo.YeGetLastErrorIF(ref status);
                    this._errorService.SetError(compId, status);
                }
            }
            else
            {
                if (servoON == 1)
                {
                    bRtn = true;
                }
            }
            return bRtn;
        }
        #endregion
        #region Operation monitor
        /// <summary>
        /// The axis component in the shared automatic adjustment, Was execution AATEX in CPI manager.
        /// </summary>
        /// <param name="axisCompID">Axis component ID</param>
        /// <param name="status">The status value of the execution of function</param>
        /// <returns>true : OK, false : NG</returns>
        public bool AATExExecute(uint axisCompID, ref uint status)
        {
            bool blRtn = false;
            uint ErrorCode = 0;

            // The status is filled directly by the execute call and is meaningful only when true
            // is returned.
            if (this._functionServo.YeAATExExecuteIF(axisCompID, ref status) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref ErrorCode);
                this._errorService.SetError(this.m_AxisCompID, ErrorCode);
                return blRtn;
            }
            blRtn = true;
            return blRtn;
        }
        /// <summary>
        /// The axis component in the shared automatic adjustment, Was interrupted the AATEX.
        /// </summary>
        /// <param name="axisCompID">Axis component ID</param>
        /// <returns>true : OK, false : NG</returns>
        public bool AATExAbort(uint axisCompID)
        {
            bool blRtn = false;
            uint status = 0;

            if ( this._functionServo.YeAATExAbortIF(axisCompID) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
                return blRtn;
            }
            blRtn = true;
            return blRtn;
        }
        /// <summary>
        /// Was obtains the DLL machining state of the processing completion and notch status AATEX.
        /// </summary>
        /// <param name="axisCompID">Axis component ID</param>
        /// <param name="status">The status value of the execution of function</param>
        /// <param name="notch_status">The status value of the notch filter</param>
        /// <returns>true : OK, false : NG</returns>
        public bool AATExExecuteCompleteIF(uint axisCompID, ref EvlavanServoMONITOR_STATUS status, ref ushort[] notch_status)
        {
            bool blRtn = false;
            uint ErrorCode = 0;
            if (this._functionServo.YeAATExExecuteCompleteIF(axisCompID, ref status, ref notch_status) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref ErrorCode);
                this._errorService.SetError(this.m_AxisCompID, ErrorCode);
                return blRtn;
            }
            blRtn = true;
            return blRtn;
        }
        /// <summary>
        /// AATEX software reset process completion.
        /// </summary>
        /// <param name="save">Save Flag</param>
        /// <returns>true : OK, false : NG</returns>
        public bool AATExSaveAndCompleteIF(uint axisCompID, ushort save = 1)
        {
            // The axisCompID argument is ignored, and the stored axis is used. Save 0 closes the
            // session without keeping results, as ReturnParamValue does.
            bool blRtn = false;
            uint status = 0;

            if ( this._functionServo.YeAATExSaveAndCompleteIF(this.m_AxisCompID, save) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref status);
                this._errorService.SetError(this.m_AxisCompID, status);
                return blRtn;
            }
            blRtn = true;
            return blRtn;
        }

        /// <summary>
        /// Was obtains the number of the parameters in the readjusted Jog.                
        /// </summary>
        /// <param name="axisCompID">Axis component ID</param>
        /// <param name="num">The PRM number</param>
        /// <returns>true : OK, false : NG</returns>
        public bool GetPrgJogGetPrmListNumber(uint axisCompID, ref ushort num)
        {
            bool bRtn = false;
            uint ErrStatus = 0;
            if ( this._functionServo.YePrgJogGetPrmListNumIF(axisCompID, ref num) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref ErrStatus);
                this._errorService.SetError(this.m_AxisCompID, ErrStatus);
                return bRtn;
            }
            bRtn = true;
            return bRtn;
        }
        /// <summary>
        /// Was obtains list of parameters in the readjusted Jog.
        /// </summary>
        /// <param name="axisCompID">Axis component ID</param>
        /// <param name="num">The PRM number</param>
        /// <param name="list">List of parameter</param>
        /// <returns>true : OK, false : NG</returns>
        public bool GetPrgJogGetPrmList(uint axisCompID, ushort num, ref EvlavanServoPJOGPARAM[] list)
        {
            bool bRtn = false;
            uint ErrStatus = 0;

            if ( this._functionServo.YePrgJogGetPrmListIF(axisCompID, num, ref list) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref ErrStatus);
                this._errorService.SetError(this.m_AxisCompID, ErrStatus);
                return bRtn;
            }
            bRtn = true;
            return bRtn;
        }
        /// <summary>
        /// Obtains the attribute information of specified PRMID.
        /// </summary>
        /// <param name="axisCompID">Axis component ID</param>
        /// <param name="prmId">PRM ID</param>
        /// <param name="prmInfo">Parameter attribute information</param>
        /// <returns>true : OK, false : NG</returns>
        public bool GetPrmInfo(uint axisCompID, uint prmId, ref EvlavanServoPRMINFO prmInfo)
        {
            uint Status = 0;
            if (this._functionServo.YeGetPrmInfoIF(axisCompID, prmId, ref prmInfo) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref Status);
                this._errorService.SetError(this.m_AxisCompID, Status);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Parameter information to acquire the nibble switch.
        /// </summary>
        /// <param name="axisCompID">Axis component ID</param>
        /// <param name="nbswFuncId">Nibble switch functional ID</param>
        /// <param name="paramInfo">parameter information</param>
        /// <param name="nibbleInfo">nibbleInfo switch information</param>
        /// <returns>true : OK, false : NG</returns>
        public bool GetNibbleInfo(uint axisCompID, ushort nbswFuncId, ref EvlavanServoPRMINFO paramInfo, ref EvlavanServoNIBBLEPRM_INFO nibbleInfo)
        {
            uint Status = 0;
            if (this._functionServo.YeGetNibbleSwitchInfoIF(axisCompID, nbswFuncId, ref nibbleInfo) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref Status);
                this._errorService.SetError(this.m_AxisCompID, Status);
                return false;
            }
            if (this._functionServo.YeGetPrmInfoIF(axisCompID, nibbleInfo.prm_id, ref paramInfo) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref Status);
                this._errorService.SetError(this.m_AxisCompID, Status);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Acquires the attribute information of specified PRMID
        /// and digit Nibbleswitch.
        /// </summary>
        /// <param name="axisCompID">Axis component ID</param>
        /// <param name="paramInfo">parameter information</param>
        /// <param name="digit">The digit position of nibble switch(0x00, 0x10, 0x20 )</param>
        /// <param name="nibbleEXInfo">NIBBLE_EX_INFO switch information</param>
        /// <returns>true : OK, false : NG</returns>
        public bool GetNibbleEXInfo(uint axisCompID, EvlavanServoPRMINFO paramInfo, uint digit, ref EvlavanServoNIBBLE_EX_INFO nibbleEXInfo)
        {
            bool bRtn = false;
            uint Status = 0;

            ushort num = 0;

            // A count of zero leads to false, because no entry can match the digit.
            if (this._functionServo.YeGetPrmNibbleInfoNumIF(axisCompID, (uint)paramInfo.nibble_id, ref num) != ForEngineAPI.YE_FN_SUCCESS)
            {
                _functionServo.YeGetLastErrorIF(ref Status);
                this._errorService.SetError(this.m_AxisCompID, Status);
                return false;
            }
            else
            {
                // Initialize the structure
                EvlavanServoNIBBLE_EX_INFO[] exInfo = new EvlavanServoNIBBLE_EX_INFO[num];
                for (int i = 0; i < num; i++)
                {
                    exInfo[i] = new EvlavanServoNIBBLE_EX_INFO();
                }

                // Information nibbleswitch acquisition switch
                if (this._functionServo.YeGetPrmNibbleInfoBaseIF(axisCompID, (uint)paramInfo.nibble_id, ref exInfo) != ForEngineAPI.YE_FN_SUCCESS)
                {
                    _functionServo.YeGetLastErrorIF(ref Status);
                    this._errorService.SetError(this.m_AxisCompID, Status);
                    return false;
                }

                // NIBBLE_ELEM Structure of initializing
                for (int i = 0; i < num; i++)
                {
                    exInfo[i].nibble = new EvlavanServoNIBBLE_ELEM[exInfo[i].num];
                    for (int j = 0; j < exInfo[i].num; j++)
                    {
                        exInfo[i].nibble[j] = new EvlavanServoNIBBLE_ELEM();
                    }
                }

                // Information nibbleswitch acquisition switch
                if (this._functionServo.YeGetPrmNibbleInfoIF(axisCompID, (uint)paramInfo.nibble_id, ref exInfo) != ForEngineAPI.YE_FN_SUCCESS)
                {
                    _functionServo.YeGetLastErrorIF(ref Status);
                    this._errorService.SetError(this.m_AxisCompID, Status);
                    return false;
                }

                // Information of Nibble switch information specified digit NIBBLE_EX_INFO.
                for (int i = 0; i < num; i++)
                {
                    // pos is compared with digit in the same units the caller passes, such as
                    // 0x00, 0x10 or 0x20. When nothing matches, nibbleEXInfo is left unchanged.
                    if (exInfo[i].pos == digit)
                    {
                        nibbleEXInfo = exInfo[i];
                        bRtn = true;
                        break;
                    }
                }
            }
            return bRtn;
        }
        /// <summary>
        /// Was obtained a parameter value specified parameter ID.
        /// </summary>
        /// <param name="prmId">Parameter ID</param>
        /// <param name="prmVal">Parameter value</param>
        /// <returns>true : OK, false : NG</returns>
        public bool GetPrmInfoValue(uint prmId, ref uint prmVal)
        {
            bool bRtn = false;
            if (this._functionServo.YeGetPrmValueIF(this.m_AxisCompID, 0, prmId, ref prmVal) == ForEngineAPI.YE_FN_SUCCESS)
            {
                bRtn = true;
            }
            return bRtn;
        }
        /// <summary>
        /// Moment of inertia estimation processing completion.
        /// </summary>
        /// <param name="compId">Axis component ID</param>
        /// <param name="bDispErr">Manage whether or not display the alert.</param>
        /// <returns>true : OK, false : NG</returns>
        public bool SetInertiaEndIF(uint compId, bool bDispErr = true)
        {
            bool bRtn = false;
            if (this._functionServo.YeInertiaEndIF(compId) != ForEngineAPI.YE_FN_SUCCESS)
            {
                // Was displayed if an error is generated.
                if (bDispErr)
                {
                    uint Status = 0;
                    _functionServo.YeGetLastErrorIF(ref Status);
                    this._errorService.SetError(compId, Status);
                }
            }
            else
            {
                bRtn = true;
            }
            return bRtn;
        }
        /// <summary>
        /// Moment of inertia estimation processing start.
        /// </summary>
        /// <param name="compId">Axis component ID</param>
        /// <param name="bDispErr">Manage whether or not display the alert.</param>
        /// <returns>true : OK, false : NG</returns>
        public bool SetInertiaBeginIF(uint compId, bool bDispErr = true)
        {
            bool bRtn = false;
            if (this._functionServo.YeInertiaBeginIF(compId) != ForEngineAPI.YE_FN_SUCCESS)
            {
                // Was displayed if an error is generated.
                if (bDispErr)
                {
                    uint Status = 0;
                    _functionServo.YeGetLastErrorIF(ref Status);
                    this._errorService.SetError(compId, Status);
                }
            }
            else
            {
                bRtn = true;
            }
            return bRtn;
        }
        /// <summary>
        /// Was obtains the estimated results of moment of inertia estimation processing.
        /// </summary>
        /// <param name="compId">Axis component ID</param>
        /// <param name="inertiaVal">Value of moment of inertia</param>
        /// <param name="bDispErr">Manage whether or not display the alert.</param>
        /// <returns>true : OK, false : NG</returns>
        public bool GetInertiaIdentifiedInertiaIF(uint compId, ref uint inertiaVal, bool bDispErr = true)
        {
            bool bRtn = false;
            if (this._functionServo.YeInertiaBeginIF(compId) == ForEngineAPI.YE_FN_SUCCESS)
            {
                if (this._functionServo.YeInertiaIdentifiedInertiaIF(compId, ref inertiaVal) != ForEngineAPI.YE_FN_SUCCESS)
                {
                    // Was displayed if an error is generated.
                    if (bDispErr)
                    {
                        uint Status = 0;
                        _functionServo.YeGetLastErrorIF(ref Status);
                        this._errorService.SetError(compId, Status);
                    }
                    return bRtn;
                }
                if (this._functionServo.YeInertiaEndIF(compId) != ForEngineAPI.YE_FN_SUCCESS)
                {
                    // A failed End gives false even though inertiaVal has already been filled.
                    return bRtn;
                }
            }
            else
            {
                // Was displayed if an error is generated.
                if (bDispErr)
                {
                    uint Status = 0;
                    _functionServo.YeGetLastErrorIF(ref Status);
                    this._errorService.SetError(compId, Status);
                }
                return bRtn;
            }
            bRtn = true;
            return bRtn;
        }
        #endregion
        #endregion
        #region Dispose
        /// <summary>
        /// Only marks the instance as disposed. No services or drive sessions are released here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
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
