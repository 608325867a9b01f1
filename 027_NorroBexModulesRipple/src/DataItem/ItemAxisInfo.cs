/*
 * Holds per-axis trace state: the servo component id, reserved axis info, access level, the trace
 * setting to run, its result, and the cancel and run flags. There is no constructor and every
 * member is an auto-property, so ReserveAxesInfo and TraceSetting stay null until assigned.
 * ItemPrmInfo declares no members.
 */
using NorroBex.Infrastructure.Interfaces;
using System;

namespace NorroBex.Modules.Ripple.DataItem
{
    // パラメータ情報
    public class ItemAxisInfo
    {
        public uint ServoComponentID { get; set; }                              // 軸コンポID
        public TraceAxisInfo ReserveAxesInfo { get; set; }                      // 予約軸情報
        public UInt16 AccessLevel { get; set; }                                 // アクセスレベル
        public ItemTraceSetting TraceSetting { get; set; }                      // トレース情報
        public Int64 TraceResult { get; set; }                                  // トレース結果
        public int TraceCancel { get; set; }                                    // トレース要求キャンセルフラグ
        public bool RunTrace { get; set; }                                      // テーブル画面制御用にトレースを開始したかを保持
        public bool IsTrigger { get; set; }                                     // An area for temporary storage when executing at high speed.
    }

    internal class ItemPrmInfo
    {
    }
}
