/*
 * Payload classes for the module's pub-sub events, with public fields and no logic. They carry
 * either an alarm status string, or an axis component ID, a page ID and the integer result of a
 * latest-detection or specimen request.
 */
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.AnomalyDetection.Events
{
    /// <summary>
    /// Y.Fnc F/W状態更新イベント引数
    /// </summary>
    public class StatusUpdatedEventArgs
    {
        public string AlarmStatus;
    }

    /// <summary>
    /// 最新異常検知完了の折り返し
    /// </summary>
    public class TranceEndLatestAnomalyDetectionEventArgs
    {
        public uint AxisCompID;
        public int Ret_GetLatestAnomalyDetection;
        public int PageID;
    }

    /// <summary>
    /// 試験体情報取得
    /// </summary>
    public class SpecimenInfoEventArgs
    {
        public uint AxisCompID;
        public ushort SpecimenNo;
        public int Ret_GetSpecimenInfo;
        public int PageID;
    }
}
