/*
 * Holds trace sampling and trigger conditions: sample time, cycle and its allowed range, data size
 * and length, pretrigger position, and the trigger condition in both numeric and text form.
 */
using System;
using System.Collections.Generic;

namespace NorroBex.Modules.Ripple.DataItem
{
    public class ItemTraceConData
    {
        public Int64 lSampTime { get; set; }                             //【サンプリング時間】(At that time [usMinCycle] is based on one.)
        public UInt16 usSampCycle { get; set; }                            //【サンプリング周期】
        public UInt16 usMinCycle { get; set; }                             //【サンプリング周期範囲(最小)】
        public UInt16 usMaxCycle { get; set; }                             //【サンプリング周期範囲(最大)】
        public UInt16 usDataSize { get; set; }                             //【データサイズ】
        public UInt16 usDataLength { get; set; }                           //【データ長】
        public UInt16 usPretrig { get; set; }                              //【プリトリガ位置】
        public UInt16 usTrigCond { get; set; }                             //【トリガ条件】
        public String szTrigCond { get; set; }
        /// <summary>
        /// TraceTrg starts as an empty list, so trigger entries can be added without a null check;
        /// the scalars start at zero and szTrigCond starts null.
        /// </summary>
        public List<ItemTraceTrgData> TraceTrg { get; set; } = new List<ItemTraceTrgData>();   //【トレース種別設定用トリガデータ】
    }

}
