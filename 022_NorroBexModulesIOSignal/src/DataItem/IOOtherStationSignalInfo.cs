/*
 * Carries a servo area number and a polarity status for one other-station signal; the constructor
 * starts them at -1 and ID_IO_INVALID.
 */
namespace NorroBex.Modules.IOSignal.DataItem
{
    //******************************************************
    // 上位局監視信号情報
    //******************************************************
    public class IOOtherStationSignalInfo
    {
        /// <summary>
        /// サーボエリア番号
        /// </summary>
        public int ServoAreaNo { get; set; }

        /// <summary>
        /// 極性状態
        /// </summary>
        public SignalPolarityStatus PolarityStatus { get; set; }

        public IOOtherStationSignalInfo()
        {
            ServoAreaNo    = -1;
            PolarityStatus = SignalPolarityStatus.ID_IO_INVALID;
        }
    }
}
