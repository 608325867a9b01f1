/*
 * Wraps one servo axis, chosen by its component ID, over the IFunctionServo and
 * IProductInfoService services taken from the Unity container. StartSpecifiedMonitor must run
 * first. It reads the layout of a monitor group into meaningInfo and statusNum, notes in
 * DICT_MEANING which slot holds each displayed signal, and registers the monitor.
 * GetSpecifiedMonitorData then reads one sample with that same layout and reduces it to BitStatus
 * values. StopSpecifiedMonitor ends the monitor and records the last error if that fails. The
 * other methods look up names, image paths, alarm text and a control-type bit directly.
 */
using NorroBex.Infrastructure.Interfaces;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;

namespace NorroBex.Modules.Workspace.Models
{
    public class WorkspaceAxisModel
    {
        #region 定数

        /// <summary>
        /// These services are resolved once in the constructor, and every call in this class passes
        /// CompornentId (or compId) to them.
        /// </summary>
        private readonly IFunctionServo functionServo;
        private readonly IComponentService componentService;
        private readonly IProductInfoService productInfoService;
        private readonly IErrorService errorService;
        /// <summary>
        /// This value has two uses: it is the priority passed when the monitor starts, and it is
        /// the fallback slot count (6) when the group size can't be read.
        /// </summary>
        private const ushort MESPRO_PRIORITY_HIGHT = 0x06;
        /// <summary>
        /// The start, data and stop calls all pass this ID, so they all refer to the same
        /// registered monitor.
        /// </summary>
        private const ushort nFuncID = 0x8D7A;
        /// <summary>
        /// Holds the number of monitor slots. StartSpecifiedMonitor sets it, and both the start and
        /// the data read size their arrays from it.
        /// </summary>
        private ushort statusNum = 0;
        /// <summary>
        /// Every servo API result is compared with this success code.
        /// </summary>
        private const uint YE_OK = 0x01;

        //モニタ設定用変数
        private NorroBex.Infrastructure.Interfaces.EvlavanServoMEANINGMON_INFO[] meaningInfo;
        private uint compornentId = 0;
        /// <summary>
        /// These function IDs are matched against meaningInfo[i].func_id. Power and ServoOn are not
        /// put in DICT_MEANING, because GetSpecifiedMonitorData reads them from slots 0 and 1
        /// directly.
        /// </summary>
        private const ushort MEANING_FUNCID_Power = 0x003c;
        private const ushort MEANING_FUNCID_ServoOn = 0x003d;
        private const ushort MEANING_FUNCID_HBB = 0x003e;
        private const ushort MEANING_FUNCID_ESTP = 0x003f;
        private const ushort MEANING_FUNCID_POT = 0x0040;
        private const ushort MEANING_FUNCID_NOT = 0x0041;
        private const ushort MEANING_FUNCID_ALARM = 0x0042;//モニタ設定用変数

        #endregion 定数

        public uint CompornentId { get => compornentId; set => compornentId = value; }
        /// <summary>
        /// Maps each displayed signal to its slot index in meaningInfo and in the sampled data. It
        /// is rebuilt on each run of StartSpecifiedMonitor that gets past the info query.
        /// </summary>
        public Dictionary<DispStatusID, int> DICT_MEANING = new Dictionary<DispStatusID, int>();

        //コンストラクタ(引数：コンテナ、コンポーネントID)
        public WorkspaceAxisModel(IUnityContainer container, uint axisCompornentId)
        {
            this.functionServo = container.Resolve<IFunctionServo>();
            this.componentService = container.Resolve<IComponentService>();
            this.productInfoService = container.Resolve<IProductInfoService>();
            this.errorService = container.Resolve<IErrorService>();
            this.CompornentId = axisCompornentId;
        }

        //軸名取得
        public string GetAxisName(Status status)
        {
            string axisName = "";

            //オフラインの場合は軸名を付けない
            bool dspFlag = false;
            // For Offline, dspFlag stays false and the && below short-circuits. The service is
            // then not called at all and "" is returned. Every other status, Alarm included, asks
            // for a name.
            if (status != Status.Offline)
            {
                dspFlag = true;
            }
            else
            {
                dspFlag = false;
            }

            // A failed lookup also clears the name, so the caller gets "" rather than a partly
            // filled value.
            if (dspFlag && false == productInfoService.GetAxisName(this.CompornentId, dspFlag, ref axisName))
            {
                axisName = "";
            }

            return (axisName);
        }

        //軸画像パス取得
        public string GetAxisImagePath()
        {
            string imagePath = "";

            // The lookup's result is ignored, so the caller gets whatever the service leaves in
            // imagePath, which stays "" if it writes nothing.
            productInfoService.GetAxisImagePath(this.CompornentId, ref imagePath);

            return (imagePath);
        }

        //軸ExAddress(ms.軸情報から取得)を取得
        public string GetExAddress()
        {
            string exAddress = "";

            // A failed lookup returns "".
            if (false == productInfoService.GetExAddress(this.CompornentId, ref exAddress))
            {
                exAddress = "";
            }

            return (exAddress);
        }

        //モニタスタート
        public bool StartSpecifiedMonitor()
        {
            uint ret;
            // This group ID is passed to both the count query and the info query, so both describe
            // the same group.
            ushort statusID = 0x0011;

            ret = functionServo.YeGetMeaningMonGrpNumIF(this.CompornentId, statusID, ref statusNum);
            // If the count query fails or reports zero, the slot count falls back to 6
            // (MESPRO_PRIORITY_HIGHT), so the arrays below are never empty. This also keeps slots
            // 0 and 1 in range for GetSpecifiedMonitorData.
            if (ret != YE_OK || statusNum == 0)
            {
                statusNum = MESPRO_PRIORITY_HIGHT;
            }

            // The elements are created ahead of time and passed by ref for the API to fill. The
            // length must equal statusNum.
            meaningInfo = new EvlavanServoMEANINGMON_INFO[statusNum];
            for (int i = 0; i < statusNum; i++)
            {
                meaningInfo[i] = new EvlavanServoMEANINGMON_INFO();
            }

            ret = functionServo.YeGetMeaningMonGrpInfoIF(this.CompornentId, statusID, ref(meaningInfo));
            // On failure statusNum has already changed, but DICT_MEANING still holds the mapping
            // from the previous run.
            if (ret != YE_OK)
            {
                return false;
            }

            // Add throws ArgumentException if the group reports the same mapped func_id twice.
            DICT_MEANING = new Dictionary<DispStatusID, int>();
            for (int i = 0; i < statusNum; i++)
            {
                switch (meaningInfo[i].func_id)
                {
                    case MEANING_FUNCID_Power:
                        break;
                    case MEANING_FUNCID_ServoOn:
                        break;
                    case MEANING_FUNCID_HBB:
                        DICT_MEANING.Add(DispStatusID.HBB, i);
                        break;
                    case MEANING_FUNCID_ESTP:
                        DICT_MEANING.Add(DispStatusID.ESTP, i);
                        break;
                    case MEANING_FUNCID_POT:
                        DICT_MEANING.Add(DispStatusID.POT, i);
                        break;
                    case MEANING_FUNCID_NOT:
                        DICT_MEANING.Add(DispStatusID.NOT, i);
                        break;
                    case MEANING_FUNCID_ALARM:
                        DICT_MEANING.Add(DispStatusID.ALARM, i);
                        break;
                    default:
                        break;
                }
            }

            // The mon_id of each slot is copied in slot order. GetSpecifiedMonitorData indexes the
            // sample data and meaningInfo with the same slot number, so this order must be kept.
            uint[] monIds = new uint[statusNum];
            for (int i = 0; i < statusNum; i++)
            {
                monIds[i] = 0;
                monIds[i] = meaningInfo[i].mon_id;
            }

            // Registers statusNum monitor items under nFuncID at the fixed priority. Nothing is
            // recorded in errorService if this fails.
            ret = functionServo.YeStartSpecifiedMonitorIF(this.CompornentId, nFuncID, MESPRO_PRIORITY_HIGHT, statusNum, ref(monIds));
            if (ret != YE_OK)
            {
                return (false);
            }

            return (true);
        }

        /// <summary>
        /// Call only after StartSpecifiedMonitor has succeeded, because meaningInfo and statusNum
        /// come from it. arrayStatus is filled with Add, so it must not already hold these keys.
        /// alarm is written only when the group has an ALARM slot, while statusPower is always
        /// written from slot 0.
        /// </summary>
        public bool GetSpecifiedMonitorData(ref Dictionary<DispStatusID, BitStatus> arrayStatus, ref uint alarm,ref uint statusPower)
        {
            uint ret;

            // The buffer has statusNum entries, which must match the count registered at start.
            EvlavanServoMONITOR_STATUS[] monstatus = new EvlavanServoMONITOR_STATUS[statusNum];
            for (int i = 0; i < statusNum; i++)
            {
                monstatus[i] = new EvlavanServoMONITOR_STATUS();
            }

            ret = functionServo.YeGetSpecifiedMonitorDataIF(this.CompornentId, nFuncID, ref monstatus);
            if (ret != YE_OK)
            {
                return (false);
            }

            BitStatus status = BitStatus.Off;
            // Slot 0 is read as power and slot 1 as servo-on, each by testing the bit numbered by
            // its figure.
            BitStatus statusPowerServo = ConvertBitStatus(monstatus[0], meaningInfo[0].figure);
            BitStatus statusServoOn = ConvertBitStatus(monstatus[1], meaningInfo[1].figure);
            // Precedence is Err, then servo-on, then power, then Off. For example, power On with
            // servo Off gives On, and both On gives ServoOn.
            if (statusPowerServo == BitStatus.Err || statusServoOn == BitStatus.Err)
            {
                status = BitStatus.Err;
            }
            else if (statusServoOn == BitStatus.On)
            {
                status = BitStatus.ServoOn;
            }
            else if (statusPowerServo == BitStatus.On)
            {
                status = BitStatus.On;
            }
            else
            {
                status = BitStatus.Off;
            }
            arrayStatus.Add(DispStatusID.PowerServoOn, status);

            if (DICT_MEANING.ContainsKey(DispStatusID.HBB) == true)
            {
                // HBB is the only signal tested with ConvertStatus: its data must equal the slot's
                // value field, instead of having a single bit set.
                arrayStatus.Add(DispStatusID.HBB, ConvertStatus(monstatus[DICT_MEANING[DispStatusID.HBB]], meaningInfo[DICT_MEANING[DispStatusID.HBB]].value));
            }

            if (DICT_MEANING.ContainsKey(DispStatusID.ESTP) == true)
            {
                arrayStatus.Add(DispStatusID.ESTP, ConvertBitStatus(monstatus[DICT_MEANING[DispStatusID.ESTP]], meaningInfo[DICT_MEANING[DispStatusID.ESTP]].figure));
            }
            if (DICT_MEANING.ContainsKey(DispStatusID.POT) == true)
            {
                arrayStatus.Add(DispStatusID.POT, ConvertBitStatus(monstatus[DICT_MEANING[DispStatusID.POT]], meaningInfo[DICT_MEANING[DispStatusID.POT]].figure));
            }
            if (DICT_MEANING.ContainsKey(DispStatusID.NOT) == true)
            {
                arrayStatus.Add(DispStatusID.NOT, ConvertBitStatus(monstatus[DICT_MEANING[DispStatusID.NOT]], meaningInfo[DICT_MEANING[DispStatusID.NOT]].figure));
            }
            if (DICT_MEANING.ContainsKey(DispStatusID.ALARM) == true)
            {
                // The alarm value is the raw data of the ALARM slot, with no check of its error or
                // execute_status.
                alarm = monstatus[DICT_MEANING[DispStatusID.ALARM]].data;
            }
            // statusPower receives slot 0's execute_status, not a bit of its data.
            statusPower = monstatus[0].execute_status;

            return (true);
        }

        public enum MonitorStatusID
        {
            Power,
            ServoOn,
            HBB,
            ESTP,
            POT,
            NOT,
            ALARM,
        }

        /// <summary>
        /// Keys for DICT_MEANING and arrayStatus. PowerServoOn is the combined result of slots 0
        /// and 1.
        /// </summary>
        public enum DispStatusID
        {
            PowerServoOn,
            HBB,
            ESTP,
            POT,
            NOT,
            ALARM,
        }

        /// <summary>
        /// Among these values, only Offline changes anything in this class: it makes GetAxisName
        /// skip the lookup.
        /// </summary>
        public enum Status
        {
            Online,
            Offline,
            Alarm,
            Err,
            Warning,
        }

        /// <summary>
        /// ServoOn comes only from the power and servo-on combination in GetSpecifiedMonitorData.
        /// ConvertBitStatus and ConvertStatus never return it.
        /// </summary>
        public enum BitStatus
        {
            On,
            ServoOn,
            Off,
            Err,
        }

        /// <summary>
        /// Returns Err when the error field is set, and On when bit figure of data is 1 (for
        /// example data 0b0100 with figure 2). Otherwise it returns Off only for execute_status 0,
        /// 1 or 2, and Err for any other status.
        /// </summary>
        private BitStatus ConvertBitStatus(EvlavanServoMONITOR_STATUS status, ushort figure)
        {
            if (status.error != 0)
            {
                return (BitStatus.Err);
            }
            else if (((status.data >> figure) & 0x01) != 0)
            {
                return (BitStatus.On);
            }
            else
            {
                switch (status.execute_status)
                {
                    case 0:
                    case 1:
                    case 2:
                        return (BitStatus.Off);
                }
            }

            return (BitStatus.Err);
        }

        /// <summary>
        /// Same rules as ConvertBitStatus, except that data must equal figure exactly. For example,
        /// data 3 and figure 3 give On, while data 7 gives Off if execute_status is at most 2.
        /// </summary>
        private BitStatus ConvertStatus(EvlavanServoMONITOR_STATUS status, ushort figure)
        {
             if (status.error != 0)
            {
                return (BitStatus.Err);
            }
            else if (status.data == figure)
            {
                return (BitStatus.On);
            }
            else
            {
                switch (status.execute_status)
                {
                    case 0:
                    case 1:
                    case 2:
                        return (BitStatus.Off);
                }
            }

            return (BitStatus.Err);
        }

        public bool StopSpecifiedMonitor()
        {
            uint  ret;
            uint  errorCode = 0;

            // Only this method records a failure. It reads the API's last error code and stores it
            // in errorService under this component before returning false.
            ret = functionServo.YeStopSpecifiedMonitorIF(this.CompornentId, nFuncID);
            if (ret != YE_OK)
            {
                functionServo.YeGetLastErrorIF(ref errorCode);
                this.errorService.SetError(this.CompornentId, errorCode);
                return (false);
            }

            return (true);
        }

        public bool GetAlarm(ref uint alarm)
        {
            EvlavanServoMONITOR_STATUS monitorStatus = new EvlavanServoMONITOR_STATUS();

            // Convert.ToBoolean treats any nonzero result as success, not just YE_OK.
            if (Convert.ToBoolean(functionServo.YeGetAlarmMonitorIF(this.CompornentId, ref monitorStatus)) == false)
            {
                return false;
            }

            uint execute_status = monitorStatus.execute_status;
            // alarm is set only when execute_status is 1 or 2. Any other status returns false and
            // leaves alarm as it was.
            if ((execute_status == 1) || (execute_status == 2))
            {
                alarm = monitorStatus.data;
            }
            else
            {
                return (false);
            }

            return (true);
        }

        public bool GetAlarmName(uint alarm, ref string alarmStr, ref ushort alarmlevel)
        {
            EvlavanServoALARMINFO alarmInfo = new EvlavanServoALARMINFO();

            // The name is cleared before the lookup, so a failure returns "" while alarmlevel
            // keeps its old value.
            alarmStr = "";

            // 指定されたCompornent IDのAlarmCodeの名称を取得する。
            if (Convert.ToBoolean(functionServo.YeGetAlarmInfoIF(this.CompornentId, alarm, ref alarmInfo)) == false)
            {
                return (false);
            }

            alarmStr = alarmInfo.codename;

            alarmlevel = alarmInfo.alarm_level;

            return (true);
        }

        public string GetMotorTypeNM(AppExecMode appExecMode)
        {
            return this.productInfoService.GetMotorTypeName(appExecMode, this.CompornentId);
        }

        /// <summary>
        /// 冗長設定のチェック
        /// </summary>
        public bool CheckSettingMotorress(uint compId)
        {
            bool ret = false;
            uint svControlTypeCode = 0;

            // The result of the read is ignored. If the call leaves the code at 0, the method
            // returns false. It uses the compId argument, not this model's CompornentId.
            functionServo.YeGetSvControlTypeForceReadIF(compId, ref svControlTypeCode);
            // Only bit 0x8000 decides the result. For example, 0x8003 gives true and 0x0003 gives
            // false.
            if (Convert.ToBoolean(svControlTypeCode & 0x8000))
            {
                ret = true;
            }
            return ret;
        }


    }
}
