/*
 * Gathers the state of one servo axis for the safety-related main menu. This covers its display
 * name, online state, administrator login, active alarms and mode status, and whether position
 * reset, a safety encoder and reading its firmware version are available. Servo reads and writes
 * go to the axis index of this component, while the name, online state and version checks use its
 * parent component. GetEncoderSafeMode links several members: it collects node addresses, samples
 * the MM mode status, asks GetSafeMode for each address until one reports a nonzero safe mode, and
 * then writes the mode flag if MM mode was set at entry.
 */
using Microsoft.Practices.Unity;
using NorroBex.Functions.Jaltavia;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces.ModelInterfaces;
using NorroBex.Modules.SafetyRelated.Models.EditParameterModels;
using NorroBex.Modules.SigmaLinkII.Models;
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace NorroBex.Modules.SafetyRelated.Models
{
    /// <summary>
    /// SafetyRelated Main Menu Model Class
    /// </summary>
    class SafetyRelatedMainMenuModel
    {
        //=============================================
        //Local Variable definition
        //=============================================
        #region *** Local Variable definition ***

        //NorroBex Function
        private readonly IComponentService _ComponentService;
        private readonly IFunctionServo _FunctionServo;
        private readonly IProductInfoService _ProductInfoService;
        private readonly IInterprocessComService _InterprocComService;
        private readonly SigmaLinkIIDataModel _SigmaLinkIIDataModel;

        /// <summary>
        /// Replaced with a new instance on every GetSafeMode call; no other method reads it.
        /// </summary>
        private WriteParameterModelSafetyEncoder _Model = null;

        //uint
        private const ushort PRIORITY = 8;
        //Servo object execution command parameter settings
        private const uint CYCLIC_MODE = 0x00000001;
        private const uint P0_MODE = 0x00000012;

        //Servo version that supports reading the safety encoder firmware version
        private const uint CAN_READ_SAFETY_ENCODER_FIRMVER_SERVO_VER = 0x18;

        //Reset Position Execution Version
        private const uint RESET_POSITION_SERVO_VER = 0x18;
        /// <summary>
        /// Position reset needs both limits: servo version at least RESET_POSITION_SERVO_VER and
        /// the low 12 bits of the safety option version at least RESET_POSITION_ASMX_VER.
        /// </summary>
        private const uint RESET_POSITION_ASMX_VER = 3;

        //COMPONENT ID
        private uint _ComponentId = 0;

        /// <summary>
        /// A safe-mode byte equal to this value makes GetSafeMode return false.
        /// </summary>
        private readonly byte ENCODER_NOT_SETTING = 0;
        #endregion

        //=============================================
        //Enum definition
        //=============================================
        #region *** Enum definition ***
        /// <summary>
        /// Address for Command Buffer
        /// </summary>
        enum AlarmAddress : uint
        {
            /// <summary>
            /// The alarm count sits at the first address, and the alarm codes start 2 bytes after
            /// it.
            /// </summary>
            ALARM_COUNT_ADDRESS = 0x8001_CAC0,
            ALARM_DATA_START_ADDRESS = 0x8001_CAC2,
        }
        /// <summary>
        /// Address Collection
        /// </summary>
        enum ServoAddress : uint
        {
            // Servo Mode Setting Address
            MODE = 0x1001_2000,
            // Direct Mode Control
            DIRECT_MODE_CONTROL = 0x1001_2004,
            // Node address
            NODE_ADDRESS = 0x1001_2030,
            // Command Buffer
            COMMAND_BUFFER = 0x1001_2200,
            // Response Buffer
            RESPONS_BUFFER = 0x1001_2400,
            // Node Status
            NODE_STATUS = 0x1001_2520,
            // Mode status
            MODE_STATUS = 0x1001_2800,
            // Node connection designation
            CONNECT_NODE = 0x1001_3010,
            // Safety Encoder version
            SAFETY_ENCODER_VERSION = 0x8001_924A,
        }

        /// <summary>
        /// nType value that identifies the safety option entry in the axis information.
        /// </summary>
        enum OptionType
        {
            // セイフ
            Safety = 2
        }

        #endregion

        //=============================================
        // Constructor
        //=============================================
        #region *** Constructor ***

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="container"></param>
        /// <param name="componentId"></param>
        public SafetyRelatedMainMenuModel(IUnityContainer container, uint componentId)
        {
            _ComponentId = componentId;
            _ComponentService = container.Resolve<IComponentService>();
            _FunctionServo = container.Resolve<IFunctionServo>();
            _ProductInfoService = container.Resolve<IProductInfoService>();
            _InterprocComService = container.Resolve<IInterprocessComService>();
            // The SigmaLinkII data model is built for the same component ID, alongside the
            // resolved services.
            _SigmaLinkIIDataModel = new SigmaLinkIIDataModel(container, componentId);
        }
        #endregion

        //=============================================
        // Public Method
        //=============================================
        #region *** Public Method ***
        /// <summary>
        /// サーボ名を取得する
        /// </summary>
        public string GetServoName()
        {
            // Both names are looked up on the parent component's ID.
            var servoName = "";
            var singleAxisname = "";
            var parentId = _ComponentService.GetComponentParentID(_ComponentId);
            // A failed axis-index lookup leaves an empty prefix, while a failed name lookup falls
            // back to a fixed placeholder, so servoName is never empty after the lookups unless
            // the lookup returned an empty name.
            if (!_ProductInfoService.GetDispServoIndex(parentId, ref singleAxisname, false))
            {
                singleAxisname = "";
            }
            if (!_ProductInfoService.GetServoName(parentId, ref servoName))
            {
                servoName = "Unknown servo name";
            }
            //以下サーボ名を「軸名-サーボ名」で呼び出すための処理

            //単軸モードの場合
            if (_InterprocComService.AppExecMode == AppExecMode.SINGLE)
            {
                // Only single-axis execution gets the prefix. For example, axis name "A1" and
                // servo name "X" give "A1-X", and an empty servo name gives just "A1".
                if (!string.IsNullOrEmpty(servoName))
                {
                    servoName = singleAxisname + "-" + servoName;
                }
                else
                {
                    servoName = singleAxisname;
                }
            }

            return servoName;
        }

        public bool GetOnlineStatus()
        {
            // Online state is taken from the parent component, not from this component.
            uint axisComponentIdx = _ComponentService.GetComponentParentID(_ComponentId);
            return _ComponentService.GetComponentIsOnline(axisComponentIdx);
        }

        /// <summary>
        /// Check if the user is a logged in administrator
        /// </summary>
        /// <returns>
        /// If true administrator
        /// </returns>
        public bool IsLoggedInAdministrator()
        {
            bool isAdmin = false;
            int ret = 0;

            // A nonzero return from the login query is treated as "not an administrator", whatever
            // isAdmin holds.
            ret = JaltaviaUserInfoManager.Instance.IsLoggedInAdministrator(ref isAdmin);
            if (ret != 0)
            {
                return false;
            }

            return isAdmin;
        }
        #region *** アラーム情報取得 ***
        /// <summary>
        /// アラーム情報取得
        /// </summary>
        /// <param name="alarmId">調査アラームＩＤ</param>
        /// <returns></returns>
        public bool GetServoPackAlarm(ushort alarmId)
        {
            bool result = false;

            // Alarm registers are read on this component's own axis index.
            ushort axis = (ushort)GetAxisByComponent(_ComponentId);

            byte[] alResCode = new byte[4];  // 検出アラーム数格納バッファ
            _FunctionServo.YeCommandGetDataIF(axis, (uint)AlarmAddress.ALARM_COUNT_ADDRESS, sizeof(UInt32), ref alResCode);

            // Only the first two bytes of the 4-byte count read are used as the number of alarms
            // to scan.
            ushort alarmCnt = BitConverter.ToUInt16(alResCode, 0);

            // 検出アラームデータアドレス設定
            uint alAddr = (uint)AlarmAddress.ALARM_DATA_START_ADDRESS;

            // アラーム検索=>アラーム番号格納
            for (ushort i = 0; i < alarmCnt; i++)
            {
                // Each pass reads 4 bytes but compares only the first two as the alarm code.
                byte[] alCode = new byte[4];  // アラームコード格納バッファ
                _FunctionServo.YeCommandGetDataIF(axis, alAddr, sizeof(UInt32), ref alCode);

                ushort alCodeTemp = BitConverter.ToUInt16(alCode, 0);
                if (alarmId == alCodeTemp)
                {
                    result = true;
                    break;
                }

                // Entries are 2 bytes apart; with a count of 3, the codes are read at 0x8001CAC2,
                // 0x8001CAC4 and 0x8001CAC6, and the scan stops at the first match.
                alAddr += sizeof(ushort);
            }
            return result;
        }
        #endregion

        /// <summary>
        /// 安全アドレスモード取得
        /// </summary>
        /// <param name="unsafeAddress"></param>
        /// <param name="safeMode"></param>
        /// <returns></returns>
        public bool GetSafeMode(uint unsafeAddress, out byte safeMode)
        {
            //戻り値
            bool ret = false;
            // safeMode is set to 0 first, so it stays 0 on any false return except a read that
            // yields the not-set value.
            safeMode = 0;

            WriteParameterModel.WriteParameterResult writeResult = WriteParameterModel.WriteParameterResult.OK;
            // Three bytes are read, and the safe mode is taken from the third (readData[2]).
            Int32 readSize = 3;
            byte[] readData = new byte[readSize];

            ushort axis = (ushort)GetAxisByComponent(_ComponentId);

            // A new safety-encoder parameter model is created per call and bound to this
            // component's axis index.
            _Model = new WriteParameterModelSafetyEncoder(_FunctionServo, axis);

            //安全機能パラメータ番号を元にアドレスを取得する
            writeResult = _Model.ReadNVSForGetSafeMode(unsafeAddress,
                                                       WriteParameterModelSafetyEncoder.Category.ApplicationParameter1,
                                                       readSize,
                                                       out readData);
            // A failed read returns false with safeMode still 0; on success the third byte becomes
            // safeMode, and a zero byte also returns false.
            if (writeResult != WriteParameterModel.WriteParameterResult.OK)
                return ret;

            //アドレスの取得に成功した場合
            //安全モードの内容を取得
            safeMode = readData[2];
            //コネクタ未設定の場合は処理を中断
            if (ENCODER_NOT_SETTING == safeMode)
                return ret;

            ret = true;
            return ret;
        }

        /// <summary>
        /// MMモード状態を取得する
        /// </summary>
        /// <returns>true：MMモード</returns>
        public bool GetMMmodeStatus()
        {
            //戻り値
            bool ret = false;
            ushort axis = (ushort)GetAxisByComponent(_ComponentId);

            // Two bytes are read from the mode status register. The result is true only when the
            // first byte is exactly 0x01, and the read's return code is not checked.
            byte[] resData = new byte[sizeof(byte) * 2];
            _FunctionServo.YeCommandGetDataIF(axis, (UInt32)ServoAddress.MODE_STATUS, sizeof(byte) * 2, ref resData);
            if (resData[0] == 0x01)
            {
                ret = true;
                return ret;
            }

            return ret;
        }

        public bool WriteToMMFlag()
        {
            //戻り値
            bool ret = false;
            ushort axis = (ushort)GetAxisByComponent(_ComponentId);
            byte[] resData = new byte[sizeof(byte) * 2];
            ushort modeData = 1;
            ushort priority = PRIORITY;

            // Writes the value 1, sized as a ushort, to the servo mode address, and returns true
            // only when the write call returns 0.
            var result = _FunctionServo.YeCommandSetDataIF(axis, (uint)ServoAddress.MODE, sizeof(ushort), modeData, priority);
            if (result != 0)
            {
                return ret;
            }
            ret = true;
            return ret;
        }

        /// <summary>
        /// 指定した安全モードパラメータが取得対象となっているか
        /// </summary>
        /// <returns></returns>
        public bool GetEncoderSafeMode(out uint unsafeAddress, out byte safeMode)
        {
            // Both out values are cleared first, so every false return leaves them at 0.
            unsafeAddress = 0;
            safeMode = 0;
            var axis = (ushort)GetAxisByComponent(_ComponentId);
            //戻り値
            bool returnValue = false;
            bool readSafeFnc = false;
            // The catch turns any exception into false. One source is the address table below,
            // which has 15 entries, so a node count above 15 throws IndexOutOfRangeException.
            try
            {
                byte[] readData = new byte[sizeof(byte) * 2];

                // Per-node status addresses, 0x100 apart; entry i is read to get the address of
                // node i.
                uint[] safetyEncoderStatus = new uint[]
                {
                0x10013100,
                0x10013200,
                0x10013300,
                0x10013400,
                0x10013500,
                0x10013600,
                0x10013700,
                0x10013800,
                0x10013900,
                0x10013A00,
                0x10013B00,
                0x10013C00,
                0x10013D00,
                0x10013E00,
                0x10013F00
                };


                //設定している接続ノード数の取得
                if (_FunctionServo.YeCommandGetDataIF(axis,
                    (UInt32)ServoAddress.CONNECT_NODE,
                    sizeof(byte) * 2,
                    ref readData) != 0)
                {
                    //失敗した場合はfalse
                    return false;
                }

                // Only the first byte of the read is used as the connected node count (0–255).
                int connectSlaveCnt = readData[0];

                byte[] addr;
                // With no nodes reported, a single fixed address is scanned instead of returning
                // early.
                if (connectSlaveCnt == 0)
                {
                    connectSlaveCnt = 1;
                    addr = new byte[connectSlaveCnt];
                    addr[0] = 0x10;
                }
                else
                {
                    //ノードアドレス取得
                    addr = new byte[connectSlaveCnt];
                    for (int i = 0; i < connectSlaveCnt; i++)
                    {
                        if (_FunctionServo.YeCommandGetDataIF(axis,
                        safetyEncoderStatus[i],
                        sizeof(byte) * 2,
                        ref readData) != 0)
                        {
                            //失敗した場合はfalse
                            return false;
                        }
                        // The node address is the first byte of that node's status read.
                        addr[i] = readData[0];
                    }
                }

                // The MM status is read before any GetSafeMode call, so it reflects the state at
                // entry to the scan.
                bool mmModeStatus = GetMMmodeStatus();
                // The first address with a nonzero safe mode wins, and later addresses are not
                // read. GetSafeMode's own return value is ignored here; only the byte it outputs
                // is tested.
                for (int i = 0; i < connectSlaveCnt; i++)
                {
                    byte safeModeTemp = 0;
                    GetSafeMode(addr[i], out safeModeTemp);

                    if (safeModeTemp != 0)
                    {
                        unsafeAddress = addr[i];
                        safeMode = safeModeTemp;
                        readSafeFnc = true;
                        break;
                    }
                }

                // If MM mode was set at entry, the mode flag is written after the scan whether or
                // not a safe mode was found; the write's result is ignored.
                if (mmModeStatus == true)
                {
                    WriteToMMFlag();
                }

                // True only when some node reported a nonzero safe mode, in which case the out
                // values hold that node's address and mode.
                if (readSafeFnc == true)
                {
                    returnValue = true;
                }
                return returnValue;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        //=============================================
        // Private Method
        //=============================================
        #region *** Private Mathod ***
        /// <summary>
        /// コンポーネントIDより、軸番号に変換します
        /// </summary>
        /// <param name="componentID"></param>
        /// <returns></returns>
        private uint GetAxisByComponent(uint componentID)
        {
            // Uses this component's own axis index; the version checks below use the parent
            // component instead.
            NorroBex.Infrastructure.Interfaces.IComponent component = _ComponentService.GetComponent(componentID);

            return component.GetAxisIndex();
        }
        /// <summary>
        /// Determine if position reset is available
        /// </summary>
        /// <returns></returns>
        public bool IsPositionResetEnabled()
        {
            //EvlavanServoAXIS_INFO取得
            EvlavanServoAXIS_INFO axisInfo = _ComponentService.GetComponent(_ComponentService.GetComponentParentID(_ComponentId)).GetAxisInfo();
            // Axis information comes from the parent component; without it, position reset is
            // reported as unavailable.
            if (axisInfo == null)
            {
                return false;
            }

            //セイフオプション種別を取得
            EvlavanServoOPTION_INFO option = axisInfo.clsOption.FirstOrDefault(x => x.nType == (int)NorroBex.Modules.SafetyRelated.Models.SafetyRelatedMainMenuModel.OptionType.Safety);
            //option情報が見つからない場合
            if (option == null)
            {
                return false;
            }

            //サーボのバージョンが「0x18」以上
            //オプションのバージョン下位12bitが「3」以上
            if (axisInfo.version >= NorroBex.Modules.SafetyRelated.Models.SafetyRelatedMainMenuModel.RESET_POSITION_SERVO_VER)
            {
                // Only the low 12 bits of the option version are compared. For example, op_version
                // 0x00012003 gives 0x003 = 3, which passes when the servo version is at least
                // 0x18.
                if ((option.op_version & 0x00000FFF) >= NorroBex.Modules.SafetyRelated.Models.SafetyRelatedMainMenuModel.RESET_POSITION_ASMX_VER)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines if a safety encoder is connected.
        /// </summary>
        /// <returns></returns>
        public bool IsSafetyEncoderConnected()
        {
            ushort axis = (ushort)GetAxisByComponent(_ComponentId);

            byte[] readData = new byte[4];
            // Reads 4 bytes from the safety encoder version register; the read's return code is
            // not checked.
            _FunctionServo.YeCommandGetDataIF(axis, (uint)ServoAddress.SAFETY_ENCODER_VERSION, (ushort)readData.Length, ref readData);

            // BitConverter uses host byte order, but the all-ones value tested next reads the same
            // in either order.
            var safetyEncoderVersion = BitConverter.ToUInt32(readData, 0);

            //if value is 0xFFFFFFFF, the safety encoder is not connected.
            return safetyEncoderVersion != 0xFFFFFFFF;
        }
        public bool IsSupportedReadSafetyEncoderFirmVersion()
        {
            //EvlavanServoAXIS_INFO取得
            EvlavanServoAXIS_INFO axisInfo = _ComponentService.GetComponent(_ComponentService.GetComponentParentID(_ComponentId)).GetAxisInfo();
            if (axisInfo == null)
            {
                return false;
            }

            // Firmware-version reading depends only on the parent axis servo version being at
            // least 0x18.
            if (axisInfo.version >= CAN_READ_SAFETY_ENCODER_FIRMVER_SERVO_VER)
            {
                return true;
            }

            return false;
        }
        #endregion
    }
}
