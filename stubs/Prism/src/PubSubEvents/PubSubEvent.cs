// Stand-in for Prism 5 (Microsoft.Practices.Prism.PubSubEvents.PubSubEvent<TPayload>): subscribe
// (thread option, strong or weak reference, filter), publish, unsubscribe.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;

namespace Microsoft.Practices.Prism.PubSubEvents
{
    public class PubSubEvent<TPayload> : EventBase
    {
        private readonly List<Subscription> _subscriptions = new List<Subscription>();

        public SubscriptionToken Subscribe(Action<TPayload> action)
        {
            return this.Subscribe(action, ThreadOption.PublisherThread, false, null);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption)
        {
            return this.Subscribe(action, threadOption, false, null);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, bool keepSubscriberReferenceAlive)
        {
            return this.Subscribe(action, ThreadOption.PublisherThread, keepSubscriberReferenceAlive, null);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive)
        {
            return this.Subscribe(action, threadOption, keepSubscriberReferenceAlive, null);
        }

        /// <summary>
        /// Without keepSubscriberReferenceAlive only a weak reference to the action's target is
        /// kept: the subscription ends by itself once the subscriber has been collected.
        /// </summary>
        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive, Predicate<TPayload> filter)
        {
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }
            var subscription = new Subscription(action, keepSubscriberReferenceAlive, threadOption, filter);
            lock (this._subscriptions)
            {
                this._subscriptions.Add(subscription);
            }
            return subscription.Token;
        }

        public void Publish(TPayload payload)
        {
            var calls = new List<KeyValuePair<Subscription, Action<TPayload>>>();
            lock (this._subscriptions)
            {
                for (int i = 0; i < this._subscriptions.Count;)
                {
                    Action<TPayload> action = this._subscriptions[i].GetAction();
                    if (action == null)
                    {
                        this._subscriptions.RemoveAt(i);
                    }
                    else
                    {
                        calls.Add(new KeyValuePair<Subscription, Action<TPayload>>(this._subscriptions[i++], action));
                    }
                }
            }
            foreach (var call in calls)
            {
                Subscription subscription = call.Key;
                Action<TPayload> action = call.Value;
                if (subscription.Filter != null && !subscription.Filter(payload))
                {
                    continue;
                }
                switch (subscription.ThreadOption)
                {
                    case ThreadOption.UIThread:
                        if (this.SynchronizationContext != null)
                        {
                            this.SynchronizationContext.Post(state => action((TPayload)state), payload);
                        }
                        else
                        {
                            // Prism's Subscribe throws InvalidOperationException for a UIThread
                            // subscription when there is no SynchronizationContext. This stub
                            // instead runs the action on the publisher thread.
                            action(payload);
                        }
                        break;
                    case ThreadOption.BackgroundThread:
                        Task.Run(() => action(payload));
                        break;
                    default:
                        action(payload);
                        break;
                }
            }
        }

        public void Unsubscribe(Action<TPayload> subscriber)
        {
            lock (this._subscriptions)
            {
                int index = this._subscriptions.FindIndex(s => s.Matches(subscriber));
                if (index >= 0)
                {
                    this._subscriptions.RemoveAt(index);
                }
            }
        }

        public override void Unsubscribe(SubscriptionToken token)
        {
            lock (this._subscriptions)
            {
                this._subscriptions.RemoveAll(s => s.Token == token);
            }
        }

        public bool Contains(Action<TPayload> subscriber)
        {
            lock (this._subscriptions)
            {
                return this._subscriptions.Exists(s => s.Matches(subscriber));
            }
        }

        private sealed class Subscription
        {
            private readonly Action<TPayload> _strongAction;
            private readonly WeakReference _target;
            private readonly MethodInfo _method;

            public Subscription(Action<TPayload> action, bool keepAlive, ThreadOption threadOption, Predicate<TPayload> filter)
            {
                // A static method has no target to lose, so it is kept as it is.
                if (keepAlive || action.Target == null)
                {
                    this._strongAction = action;
                }
                else
                {
                    this._target = new WeakReference(action.Target);
                    this._method = action.Method;
                }
                this.ThreadOption = threadOption;
                // Prism holds the filter weakly too, unless keepSubscriberReferenceAlive is set.
                // This stub keeps the filter strongly, so the filter's target stays alive.
                this.Filter = filter;
                this.Token = new SubscriptionToken();
            }

            public ThreadOption ThreadOption { get; private set; }

            public Predicate<TPayload> Filter { get; private set; }

            public SubscriptionToken Token { get; private set; }

            /// <summary>The action to call, or null when the weakly held subscriber is gone.</summary>
            public Action<TPayload> GetAction()
            {
                if (this._strongAction != null)
                {
                    return this._strongAction;
                }
                object target = this._target.Target;
                return target == null ? null : (Action<TPayload>)Delegate.CreateDelegate(typeof(Action<TPayload>), target, this._method);
            }

            public bool Matches(Action<TPayload> subscriber)
            {
                if (this._strongAction != null)
                {
                    return this._strongAction == subscriber;
                }
                return this._target.Target == subscriber.Target && this._method == subscriber.Method;
            }
        }
    }
}
