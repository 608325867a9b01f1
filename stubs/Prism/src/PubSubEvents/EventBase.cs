// Stand-in for Prism 5 (Microsoft.Practices.Prism.PubSubEvents): EventBase, SubscriptionToken and
// ThreadOption.
using System.Threading;

namespace Microsoft.Practices.Prism.PubSubEvents
{
    public enum ThreadOption
    {
        /// <summary>The subscriber runs on the thread that publishes.</summary>
        PublisherThread,
        /// <summary>The subscriber runs through the aggregator's synchronization context (inline when it has none).</summary>
        UIThread,
        /// <summary>The subscriber runs on a thread-pool thread.</summary>
        BackgroundThread
    }

    /// <summary>Names one subscription, for Unsubscribe.</summary>
    public sealed class SubscriptionToken
    {
    }

    public abstract class EventBase
    {
        public SynchronizationContext SynchronizationContext { get; set; }

        public abstract void Unsubscribe(SubscriptionToken token);
    }
}
