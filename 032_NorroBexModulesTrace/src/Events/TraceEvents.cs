/*
 * Declares the Prism pub-sub events the trace module uses and their payload classes; each payload
 * class carries ServoCompID naming the servo component the message concerns.
 */
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.Trace.Events
{
    public class TraceEvents
    {
        public class TraceEndEvents : Microsoft.Practices.Prism.PubSubEvents.PubSubEvent<uint> { }

        /// <summary>
        /// Nested inside TraceEvents, so subscribers refer to them as
        /// TraceEvents.SetTraceStatusEvent and so on.
        /// </summary>
        public class SetTraceStatusEvent : Microsoft.Practices.Prism.PubSubEvents.PubSubEvent<SetTraceStatusArgs> { }
        public class SetTraceDataEvent : Microsoft.Practices.Prism.PubSubEvents.PubSubEvent<SetTraceDataArgs> { }
        public class SetOnProgressLEDEvent : Microsoft.Practices.Prism.PubSubEvents.PubSubEvent<SetOnProgressLEDArgs> { }
    }
    public class SetTraceStatusArgs
    {
        public uint ServoCompID;
        public NorroBex.Modules.Trace.MaServiceRef.MaTraceStatus status;
    }
    public class SetTraceDataArgs
    {
        public uint ServoCompID;
        public NorroBex.Modules.Trace.DataItem.MaTraceFileData data;
        /// <summary>
        /// 波形描画を同期にするかどうかのフラグ(連続トレース中の途中結果)
        /// </summary>
        public bool WithoutAWavesheet;
    }
    public class SetOnProgressLEDArgs
    {
        public uint ServoCompID;
        public int status;
    }
}
