/*
 * Mutable value, minimum and maximum triple in public fields. The constructor zeroes all three,
 * and no range is enforced.
 */
namespace NorroBex.Modules.SystemTuning.DataItem
{
    public class ItemLevelRangeValue
    {
        public uint lValue; //セグメントから下矢印を押して減らした値
        public uint lMin;   //取得可能最小値
        public uint lMax;   //取得可能最大値

        public ItemLevelRangeValue()
        {
            lValue = 0;
            lMin = 0;
            lMax = 0;
        }
    }
}
