/*
 * Serializable description of one servo axis: axis, servo, motor and encoder identifiers, names,
 * version numbers, a serial number and a set of option slots. The constructor fills every member,
 * so a new instance has no null strings and no null option array or entries. Several version
 * fields start at 65535 instead of 0.
 */
using System.Runtime.Serialization;

namespace NorroBex.Modules.Trace.DataItem
{
    #region サーボ情報
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/MAServiceLib.Data")]
    public class MaTraceServoInfo
    {
        /// <summary>
        /// 軸ID
        /// </summary>
        [DataMember]
        public ushort axis { get; set; }

        /// <summary>
        /// 軸番号
        /// </summary>
        [DataMember]
        public ushort axis_no { get; set; }

        /// <summary>
        /// 軸名称
        /// </summary>
        [DataMember]
        public string axis_str { get; set; }

        /// <summary>
        /// サーボID
        /// </summary>
        [DataMember]
        public uint servo { get; set; }

        /// <summary>
        /// サーボ名称
        /// </summary>
        [DataMember]
        public string servo_str { get; set; }

        [DataMember]
        public string servo_str_file { get; set; }

        /// <summary>
        /// サーボ番号
        /// </summary>
        [DataMember]
        public uint servo_no { get; set; }

        /// <summary>
        /// サーボソフトバージョン
        /// </summary>
        [DataMember]
        public uint y_mod { get; set; }

        /// <summary>
        /// サーボソフトバージョン種別
        /// </summary>
        [DataMember]
        public uint y_mod_type { get; set; }

        /// <summary>
        /// サーボソフトバージョン
        /// </summary>
        [DataMember]
        public uint version { get; set; }

        /// <summary>
        /// 容量
        /// </summary>
        [DataMember]
        public uint capacity { get; set; }

        /// <summary>
        /// オプションID
        /// </summary>
        [DataMember]
        public uint option { get; set; }

        /// <summary>
        /// オプション名称
        /// </summary>
        [DataMember]
        public string option_str { get; set; }

        /// <summary>
        /// オプションソフトバージョン
        /// </summary>
        [DataMember]
        public uint op_y_mod { get; set; }

        /// <summary>
        /// オプションソフトバージョン
        /// </summary>
        [DataMember]
        public uint op_version { get; set; }

        /// <summary>
        /// モータID
        /// </summary>
        [DataMember]
        public uint motor { get; set; }

        /// <summary>
        /// モータ名称
        /// </summary>
        [DataMember]
        public string motor_str { get; set; }

        /// <summary>
        /// エンコーダID
        /// </summary>
        [DataMember]
        public uint encoder { get; set; }

        /// <summary>
        /// エンコーダソフトバージョン
        /// </summary>
        [DataMember]
        public uint en_version { get; set; }

        /// <summary>
        /// サーボソフトバージョン
        /// </summary>
        [DataMember]
        public ushort spec_ver { get; set; }

        /// <summary>
        /// ソフトウェア機能
        /// </summary>
        [DataMember]
        public uint sv_control_type { get; set; }

        /// <summary>
        /// シリアルNo.
        /// </summary>
        [DataMember]
        public string cSerialNo { get; set; }

        /// <summary>
        /// オプションバージョン種別
        /// </summary>
        [DataMember]
        public MaServoOptionInfo[] clsOption { get; set; }

        /// <summary>
        /// クラスコンストラクタ
        /// </summary>
        public MaTraceServoInfo()
        {
            axis = 0;
            axis_no = 0;
            axis_str = string.Empty;
            servo = 0;
            servo_str = string.Empty;
            servo_no = 0;
            servo_str_file = string.Empty;
            y_mod = 0;
            // y_mod_type is the only servo-level field that starts at 65535 instead of 0; it is a
            // uint, so 65535 is not its maximum.
            y_mod_type = 65535;
            version = 0;
            capacity = 0;
            option = 0;
            option_str = string.Empty;
            op_y_mod = 0;
            op_version = 0;
            motor = 0;
            motor_str = string.Empty;
            encoder = 0;
            en_version = 0;
            spec_ver = 0;
            sv_control_type = 0;
            cSerialNo = string.Empty;

            // After construction clsOption holds exactly three slots, each with its own
            // MaServoOptionInfo, so indexes 0 to 2 can be read without null checks;
            // deserialization can replace the array with one of another length.
            clsOption = new MaServoOptionInfo[3];
            for (int i = 0; i < clsOption.Length; i++)
            {
                // A separate instance per slot, so changing one slot's fields never affects
                // another.
                clsOption[i] = new MaServoOptionInfo();
                clsOption[i].nType = 0;
                clsOption[i].option = 0;
                // The three option version fields of each slot go from the MaServoOptionInfo
                // default of 0 to 65535, while nType and option stay at 0, as that class's
                // constructor already set them.
                clsOption[i].op_y_mod = 65535;
                clsOption[i].op_ymod_type = 65535;
                clsOption[i].op_ymod_version = 65535;
            }
        }
    }
    #endregion
}
