using NorroBex.Modules.AnomalyDetection;
using Microsoft.Practices.Prism.PubSubEvents;
using NorroBex.Infrastructure;

namespace NorroBex.Modules.AnomalyDetection.Events
{
    // Y.Fnc F/W状態更新イベント
    internal class StatusUpdatedEvent : PubSubEvent<StatusUpdatedEventArgs> { };

    // 最新異常検知完了の折り返し
    internal class TranceEndLatestAnomalyDetectionEvent : PubSubEvent<TranceEndLatestAnomalyDetectionEventArgs> { };

    // 試験体情報取得
    internal class SpecimenInfoEvent : PubSubEvent<SpecimenInfoEventArgs> { };

    // 蓄積運転時間の取得
    internal class AccumulationOpeTimeUpdatedEvent : PubSubEvent<string> { };
}
