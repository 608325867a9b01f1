using NorroBex.Infrastructure.Interfaces;
namespace NorroBex.Modules.Connect.Interfaces
{
    /// <summary>
    /// シリアル接続探索結果
    /// </summary>
    public class DetectCMAxisInfo
    {
        /// <summary>
        /// MP_OPEN_INFO
        /// </summary>
        public EvlavanServoMP_OPEN_INFO[] MPOpenInfo = null;
        /// <summary>
        /// MP_AXIS_INFO
        /// </summary>
        public EvlavanServoAXIS_INFO[] MpAxisinfo = null;
        /// <summary>
        /// MP_AXIS_NAME
        /// </summary>
        public EvlavanServoAXIS_NAME[] MpAxisName = null;

        /// <summary>
        /// ステーション備考
        /// </summary>
        public string[] StationComment = null;

        /// <summary>
        /// MP状態
        /// </summary>
        public ushort[] MPSerchStatus = null;
    }
}
