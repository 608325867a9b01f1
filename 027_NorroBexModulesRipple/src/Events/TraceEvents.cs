/*
 * Declares Prism PubSubEvent types for trace and ripple table updates, together with the payload
 * classes they carry. Publishers and subscribers find each other through the event aggregator by
 * these nested types, for example GetEvent<TraceEvents.SetTraceStatusEvent>(). Every payload class
 * carries an AxisCompID field, while TraceEndEvents carries a bare uint.
 */
using Microsoft.Practices.Prism.PubSubEvents;
using NorroBex.Modules.Ripple.DataItem;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.Ripple.Events
{
    // トレース
    public class TraceEvents
    {
        // トレース終了イベント
        public class TraceEndEvents : PubSubEvent<uint> { }

        // トレース状態設定イベント
        public class SetTraceStatusEvent : PubSubEvent<SetTraceStatusArgs> { }

        // トレースデータ設定イベント
        public class SetTraceDataEvent : PubSubEvent<SetTraceDataArgs> { }

        // トレースLED設定イベント
        public class SetOnProgressLEDEvent : PubSubEvent<SetOnProgressLEDArgs> { }

    }

    // リップル
    public class RippleEvents
    {
        // テーブル運転状態設定イベント
        public class SetTableRunStatusEvent : PubSubEvent<SetTableRunStatusArgs> { }

    }

    /// <summary>
    /// Payloads are plain public fields with no defaults, so an unset AxisCompID reads 0.
    /// </summary>
    public class SetTraceStatusArgs
    {
        public uint AxisCompID;
        public TraceStatus status;
    }

    public class SetTraceDataArgs
    {
        public uint AxisCompID;
        public ItemAxisInfo AxisInfo;
    }

    public class SetOnProgressLEDArgs
    {
        public uint AxisCompID;
        public int status;
    }

    public class SetTableRunStatusArgs
    {
        public uint AxisCompID;
        public TableRunStatus status;           // 各ボタン状態
        public ExcutiveStatus subStatus;        // グレー制御
    }

}
