/*
 * Describes one servo by name and component ID together with the list of axes it owns. It starts
 * with an empty name, uint.MaxValue as the unset component ID and an empty axis list.
 */
using System.Collections.Generic;

namespace NorroBex.Modules.Tuning.DataItem
{
    /// <summary>
    /// サーボデータアイテム型
    /// </summary>
    public class ItemServo
    {
        public string ServoNm { get; set; }                                 //サーボ名称
        public uint ServoComponentID { get; set; }                      //OpenCTRLLコンポーネントID
        public List<ItemAxis> ReserveAxesInfo { get; set; }         //サーボに所属する軸数

        public ItemServo()
        {
            this.ServoNm = string.Empty;
            this.ServoComponentID = uint.MaxValue;
            this.ReserveAxesInfo = new List<ItemAxis>();
        }
    }
}
