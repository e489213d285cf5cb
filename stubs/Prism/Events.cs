// Stand-in for Prism's event aggregator (Microsoft.Practices.Prism.Events), which no registry here
// serves: only the members this back end calls, written from its callers.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.Prism.Events
{
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : new();
    }

    /// <summary>
    /// Hands out one event instance per event type, so publishers and subscribers meet on it.
    /// </summary>
    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, object> events = new Dictionary<Type, object>();

        public TEventType GetEvent<TEventType>() where TEventType : new()
        {
            object found;
            if (!events.TryGetValue(typeof(TEventType), out found))
            {
                found = new TEventType();
                events.Add(typeof(TEventType), found);
            }
            return (TEventType)found;
        }
    }

    public class CompositePresentationEvent<TPayload>
    {
        private readonly List<Action<TPayload>> subscribers = new List<Action<TPayload>>();

        public void Subscribe(Action<TPayload> action)
        {
            subscribers.Add(action);
        }

        public void Publish(TPayload payload)
        {
            foreach (Action<TPayload> subscriber in subscribers.ToArray())
            {
                subscriber(payload);
            }
        }
    }
}
