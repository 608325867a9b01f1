using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.IOSignal.DataItem
{
    /// <summary>
    /// モニタの値データ
    /// </summary>
    public class IOSignaelMoniterData : EvlavanServoMONINFO
    {
        /// <summary>
        /// モニタの種別
        /// </summary>
        public MonitorType Type { get; private set; }

        /// <summary>
        /// 信号名
        /// </summary>
        public string SignalName { get; private set; }

        /// <summary>
        /// 状態
        /// </summary>
        public string Status
        {
            get;
            set;
        }

        /// <summary>
        /// 状態がHiの場合は true、Loの場合はfalse
        /// </summary>
        public bool IsHi
        {
            get;
            set;
        }

        /// <summary>
        /// 強制出力の種類
        /// </summary>
        public ushort ForceType
        {
            get;
            set;
        }

        public IOSignaelMoniterData( EvlavanServoMONINFO info, MonitorType Type )
        {
            // The definition is copied first, then the signal name, status, level and force type
            // are set to empty or zero until a monitor read fills them.
            CopyInfo( info );
            this.Type = Type;
            SignalName = string.Empty;
            Status = string.Empty;
            IsHi = false;
            ForceType = 0;
        }

        /// <summary>
        /// This overload leaves IsHi and ForceType at their type defaults, false and 0, the same
        /// values the other constructor sets explicitly.
        /// </summary>
        public IOSignaelMoniterData( EvlavanServoMONINFO info, MonitorType Type, string name )
        {
            CopyInfo( info );
            this.Type = Type;
            SignalName = name;
            Status = string.Empty;
        }

        /// <summary>
        /// Copies every monitor definition field one by one, so a field added to
        /// EvlavanServoMONINFO is not carried over until it is listed here.
        /// </summary>
        private void CopyInfo( EvlavanServoMONINFO info )
        {
            id = info.id;
            mon_number = info.mon_number;
            category = info.category;
            mon_name = info.mon_name;
            disp_type = info.disp_type;
            on_content = info.on_content;
            off_content = info.off_content;
            size = info.size;
            unit = info.unit;
            unit_multiplier = info.unit_multiplier;
            unit_name = info.unit_name;
            bit_position = info.bit_position;
            address = info.address;
            access_level = info.access_level;
            sv_control_type = info.sv_control_type;
            help_id = info.help_id;
            decdata_id = info.decdata_id;
            decdata_num = info.decdata_num;
        }

        /// <summary>
        /// モニタの種別
        /// </summary>
        public enum MonitorType : int
        {
            /// <summary>
            /// コネクター
            /// </summary>
            CONNECTOR = 0,

            /// <summary>
            /// 入出力信号
            /// </summary>
            SIGANL,

            /// <summary>
            /// 動作状態
            /// </summary>
            ACT,

            /// <summary>
            /// CN1の入力（外部I/Oチェックのio_type）
            /// </summary>
            CN1
        }

    }
}
