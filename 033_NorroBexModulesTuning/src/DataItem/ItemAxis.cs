/*
 * Identifies one servo axis by component ID, object ID, extended communication address and full
 * name, and carries its axis info structure. A new instance uses uint.MaxValue as the unset
 * component ID, which is the same default ItemServo uses. The other numbers start at 0 and the
 * name starts empty.
 */
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.Tuning.DataItem
{
    /// <summary>
    /// 軸データアイテム型
    /// </summary>
    public class ItemAxis
    {
        public uint AxisComponentId { get; set; }                               //軸ID
        public uint AxisId { get; set; }                                        //軸オブジェクトID
        public ushort AxisExAddr { get; set; }                                  //通信上の軸拡張アドレス
        public string AxisNm { get; set; }                                      //正式名称
        public EvlavanServoAXIS_INFO AxisInfo { get; set; }                       //軸情報

        public ItemAxis()
        {
            this.AxisComponentId = uint.MaxValue;
            this.AxisId = 0;
            this.AxisExAddr = 0;
            this.AxisNm = string.Empty;
            // AxisInfo gets a new instance here instead of being left at its default value.
            this.AxisInfo = new EvlavanServoAXIS_INFO();
        }
    }
}
