// Stand-in for Prism 5 (Microsoft.Practices.Prism.PubSubEvents): IEventAggregator and EventAggregator,
// one event object per event type.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Microsoft.Practices.Prism.PubSubEvents
{
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> _events = new Dictionary<Type, EventBase>();

        // Subscriptions with ThreadOption.UIThread are posted to the context of the creating thread.
        private readonly SynchronizationContext _syncContext = SynchronizationContext.Current;

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (this._events)
            {
                EventBase existing;
                if (!this._events.TryGetValue(typeof(TEventType), out existing))
                {
                    existing = new TEventType { SynchronizationContext = this._syncContext };
                    this._events[typeof(TEventType)] = existing;
                }
                return (TEventType)existing;
            }
        }
    }
}
