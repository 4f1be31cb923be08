// Stand-in for Prism 5's event aggregator (Microsoft.Practices.Prism.PubSubEvents).
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.Prism.PubSubEvents
{
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    /// <summary>
    /// Holds one instance of each event type.
    /// </summary>
    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> _events = new Dictionary<Type, EventBase>();

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (_events)
            {
                if (!_events.TryGetValue(typeof(TEventType), out var evt))
                    _events[typeof(TEventType)] = evt = new TEventType();
                return (TEventType)evt;
            }
        }
    }

    public abstract class EventBase
    {
    }

    /// <summary>
    /// Returned by Subscribe; identifies the subscription.
    /// </summary>
    public class SubscriptionToken
    {
    }

    /// <summary>
    /// Event with a payload of type TPayload; subscribers are called on the publisher's thread.
    /// </summary>
    public class PubSubEvent<TPayload> : EventBase
    {
        private readonly List<KeyValuePair<SubscriptionToken, Action<TPayload>>> _subscribers =
            new List<KeyValuePair<SubscriptionToken, Action<TPayload>>>();

        /// <summary>
        /// This stub holds the action strongly; Prism's Subscribe(action) keeps only a weak
        /// reference by default.
        /// </summary>
        public SubscriptionToken Subscribe(Action<TPayload> action)
        {
            var token = new SubscriptionToken();
            lock (_subscribers)
                _subscribers.Add(new KeyValuePair<SubscriptionToken, Action<TPayload>>(token, action));
            return token;
        }

        public void Unsubscribe(Action<TPayload> subscriber)
        {
            lock (_subscribers)
                _subscribers.RemoveAll(s => s.Value == subscriber);
        }

        public void Publish(TPayload payload)
        {
            KeyValuePair<SubscriptionToken, Action<TPayload>>[] subscribers;
            lock (_subscribers)
                subscribers = _subscribers.ToArray();
            foreach (var subscriber in subscribers)
                subscriber.Value(payload);
        }
    }
}
