/*
 * Changes the safety encoder's password for one component's axis through a
 * WriteParameterModelSafetyEncoder bound to that axis. WritePasswordRAM writes the new password
 * plus a privileged-mode permit bit to RAM. It records the write and read-back CRCs in the
 * bindable _crcSetting and rebuilds the read-back password into readValue. WritePasswordNVS and
 * CancelWritePassword pass only the current encoder password to the model's NVS write or cancel.
 */
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SafetyRelated.Models.EditParameterModels;
using static NorroBex.Modules.SafetyRelated.Models.EditParameterModels.WriteParameterModel;

namespace NorroBex.Modules.SafetyRelated.Models
{
    public class EncoderSetPasswordWindowModel
    {
        private readonly IComponentService _ComponentService;
        private readonly IFunctionServo _FunctionServo;
        private readonly IResourceService _ResourceService;
        private WriteParameterModelSafetyEncoder _Model;
        /// <summary>
        /// Shift of one byte, used both to split the 16-bit password into bytes and to join the
        /// read-back bytes again.
        /// </summary>
        private const byte BIT_SHIFT = 8;
        private uint _ComponentId;
        private ushort _AxisNumber;

        public uint readValue { get; set; }

        public EncoderSetPasswordWindowModel(IUnityContainer container, uint componentId)
        {
            _ComponentId = componentId;
            _ComponentService = container.Resolve<IComponentService>();
            _FunctionServo = container.Resolve<IFunctionServo>();
            _ResourceService = container.Resolve<IResourceService>();
            var axisIndex = _ComponentService.GetComponent(_ComponentId).GetAxisIndex();
            _AxisNumber = (ushort)axisIndex;
            _Model = new WriteParameterModelSafetyEncoder(_FunctionServo, _AxisNumber);
        }

        //crc設定情報
        public PasswordCrcSetting _crcSetting = new PasswordCrcSetting();
        /// <summary>
        /// Both CRC strings show "-" until a RAM write succeeds; SetProperty notifies bindings only
        /// when the text changes.
        /// </summary>
        public class PasswordCrcSetting : BindableBase
        {
            //書き込みの情報
            private string _writeCrc = "-";
            public string writeCrc
            {
                get
                {
                    return _writeCrc;
                }
                set
                {
                    SetProperty(ref _writeCrc, value);
                }
            }

            //読み込みの情報
            private string _readCrc = "-";
            public string readCrc
            {
                get
                {
                    return _readCrc;
                }
                set
                {
                    SetProperty(ref _readCrc, value);
                }
            }
        }

        /// <summary>
        /// RAMのパスワード変更
        /// </summary>
        /// <param name="settingPassword">設定値</param>            
        /// <param name="encoderPassword">エンコーダパスワード</param>            
        /// <param name="unsafeAddress">UnSafeアドレス</param>            
        /// <returns></returns>
        public WriteParameterResult WritePasswordRAM(ushort settingPassword, ushort encoderPassword, uint unsafeAddress)
        {
            var ret = WriteParameterResult.OK;
            WriteParameterModelSafetyEncoder.WriteRamData writeRamData = null;

            byte write_Data3 = (byte)PortA2.PrivilegedModePermit;
            // Low byte first, then high byte, then the permit bit; for example, a new password of
            // 0x1234 is sent as 0x34, 0x12, permit.
            byte[] writeBytes = new byte[]{
                (byte)(settingPassword & 0xFF),
                (byte)((settingPassword >> BIT_SHIFT) & 0xFF),
                write_Data3
            };

            // settingPassword is the new value, while encoderPassword is passed as the encoder
            // password; on error the CRC strings and readValue are left untouched.
            ret = _Model.WriteRAM(unsafeAddress, encoderPassword, WriteParameterModelSafetyEncoder.Category.ApplicationParameter1, writeBytes, out writeRamData);
            if (ret != WriteParameterResult.OK)
            {
                //エラーコードが設定されているのでここでは何もしない
                return ret;
            }

            _crcSetting.writeCrc = writeRamData.WriteCRC.ToString();
            _crcSetting.readCrc = writeRamData.ReadCRC.ToString();

            // Reverses the split: read-back bytes 0x34 and 0x12 give (0x12 << 8) + 0x34 = 0x1234.
            readValue = ((uint)writeRamData.ReadBytes[1] << BIT_SHIFT) + writeRamData.ReadBytes[0];

            return WriteParameterResult.OK;
        }

        /// <summary>
        /// 書き込んだパスワードを不揮発性メモリに書く
        /// </summary>
        /// <param name="encoderPassword">エンコーダパスワード</param>            
        /// <returns></returns>
        public WriteParameterResult WritePasswordNVS(ushort encoderPassword)
        {
            var ret = WriteParameterResult.OK;
            // Any result other than OK from the model is returned unchanged.
            ret = _Model.WriteNVS(encoderPassword);
            if (ret != WriteParameterResult.OK)
            {
                //エラーコードが設定されているのでここでは何もしない
                return ret;
            }
            return WriteParameterResult.OK;
        }

        /// <summary>
        /// パスワード変更のキャンセル
        /// </summary>
        /// <param name="encoderPassword">エンコーダパスワード</param>
        /// <returns></returns>
        public WriteParameterResult CancelWritePassword(ushort encoderPassword)
        {
            var ret = WriteParameterResult.OK;

            ret = _Model.WriteCancel(encoderPassword);
            if (ret != WriteParameterResult.OK)
            {
                //処理が合否に関わらず通信シーケンスのバッファ領域はクリアされているため終了する。
                return ret;
            }
            return WriteParameterResult.OK;
        }
    }
}
