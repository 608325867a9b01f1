/*
 * Pairs an other-station number with a bit position for one servo area; both start at -1 when
 * constructed.
 */
namespace NorroBex.Modules.IOSignal.DataItem
{
    //******************************************************
    // サーボ軸監視情報
    //******************************************************
    public class IOServoAreaInfo
    {
        /// <summary>
        /// 上位局番号
        /// </summary>
        public int OtherStationNo { get; set; }

        /// <summary>
        /// ビット位置
        /// </summary>
        public int BitPosition { get; set; }

        public IOServoAreaInfo()
        {
            OtherStationNo = -1;
            BitPosition    = -1;
        }
    }
}
