/*
 * Event bus keyed by the event type T given to Post<T>. Handlers (Func<T, bool>) are asked first,
 * and one that returns true has handled the event, so the listeners (Action<T>) do not get it.
 * Delivery runs on the posting thread, before Post returns.
 */
using System;
using System.Collections.Generic;

namespace Jalrinor.Events
{
    public class EventManager : Cs.Singleton<EventManager>
    {
        private Dictionary<Type, Delegate> listeners = new Dictionary<Type, Delegate>();

        private Dictionary<Type, Delegate> handlers = new Dictionary<Type, Delegate>();

        public void Post<T>(T theEvent)
        {
            Func<T, bool> handler;
            Action<T> listener;
            // Copies are taken under the lock, so listeners may register or unregister while the
            // event is delivered.
            lock (listeners)
            {
                handler = Get(handlers, typeof(T)) as Func<T, bool>;
                listener = Get(listeners, typeof(T)) as Action<T>;
            }
            if (handler != null)
            {
                foreach (Func<T, bool> h in handler.GetInvocationList())
                {
                    if (h(theEvent))
                    {
                        return;
                    }
                }
            }
            if (listener != null)
            {
                listener(theEvent);
            }
        }

        public void Register<T>(Action<T> eventListener)
        {
            Add(listeners, typeof(T), eventListener);
        }

        public void RegisterHandler<T>(Func<T, bool> handler)
        {
            Add(handlers, typeof(T), handler);
        }

        public void Unregister<T>(Action<T> eventListener)
        {
            Remove(listeners, typeof(T), eventListener);
        }

        public void UnregisterHandler<T>(Func<T, bool> handler)
        {
            Remove(handlers, typeof(T), handler);
        }

        private void Add(Dictionary<Type, Delegate> delegates, Type type, Delegate d)
        {
            lock (listeners)
            {
                delegates[type] = Delegate.Combine(Get(delegates, type), d);
            }
        }

        private void Remove(Dictionary<Type, Delegate> delegates, Type type, Delegate d)
        {
            lock (listeners)
            {
                Delegate rest = Delegate.Remove(Get(delegates, type), d);
                if (rest == null)
                {
                    delegates.Remove(type);
                }
                else
                {
                    delegates[type] = rest;
                }
            }
        }

        private static Delegate Get(Dictionary<Type, Delegate> delegates, Type type)
        {
            Delegate d;
            delegates.TryGetValue(type, out d);
            return d;
        }
    }
}
