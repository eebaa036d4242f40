/*
 * In-process publish/subscribe keyed by the message's compile-time type T. Subscribe stores each
 * handler in a per-type list and returns a handle whose Dispose unsubscribes it. Broadcast calls
 * each handler without awaiting it, while BroadcastAsync waits for all of them. A message
 * broadcast as a base type reaches only that base type's subscribers.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lanmerix.Mobile.Common
{
    public class DefaultMessengerHub : IMessengerHub
    {
        /// <summary>
        /// Dispose runs the unsubscribe action once; later calls do nothing because the action is
        /// cleared.
        /// </summary>
        private class SubscriptionHandle : IDisposable
        {
            private Action unsubscribe;

            public SubscriptionHandle(Action unsubscribe)
            {
                this.unsubscribe = unsubscribe;
            }

            public void Dispose()
            {
                unsubscribe?.Invoke();
                unsubscribe = null;
            }
        }

        private Dictionary<Type, object> _subscriptions = new Dictionary<Type, object>();

        public void Broadcast<T>(T message)
        {
            var type = typeof(T);
            if (_subscriptions.ContainsKey(type))
            {
                // A copy of the handler list is walked, so a handler that subscribes or
                // unsubscribes the same type while a broadcast runs does not change this broadcast.
                var handlers = ((List<Func<T, Task>>) _subscriptions[type]).ToArray();

                // The Task each handler returns is dropped, so async handlers keep running and
                // their failures do not reach the caller. A synchronous throw stops the remaining
                // handlers.
                foreach (var handler in handlers)
                {
                    handler.Invoke(message);
                }
            }
        }

        public async Task BroadcastAsync<T>(T message)
        {
            var type = typeof(T);
            if (_subscriptions.ContainsKey(type))
            {
                var handlers = ((List<Func<T, Task>>)_subscriptions[type]).ToArray();

                await Task.WhenAll(BroadcastAsyncImpl(handlers, message));
            }
        }

        /// <summary>
        /// This sequence is lazy: each handler is invoked as Task.WhenAll enumerates it.
        /// </summary>
        private IEnumerable<Task> BroadcastAsyncImpl<T>(IEnumerable<Func<T, Task>> handlers, T message)
        {
            foreach (var handler in handlers)
            {
                yield return handler.Invoke(message);
            }
        }

        public IDisposable Subscribe<T>(Func<T, Task> callback)
        {
            var type = typeof(T);
            if (!_subscriptions.ContainsKey(type))
            {
                _subscriptions[type] = new List<Func<T, Task>>();
            }

            var handlers = (List<Func<T, Task>>) _subscriptions[type];
            handlers.Add(callback);

            return new SubscriptionHandle(() => this.Unsubscribe<T>(callback));
        }

        /// <summary>
        /// The action is wrapped in a new delegate, so only the returned handle can remove this
        /// subscription.
        /// </summary>
        public IDisposable Subscribe<T>(Action<T> callback)
        {
            return this.Subscribe<T>((x) => {
                callback(x);
                return Task.FromResult(0);
            });
        }

        public void Unsubscribe<T>(Func<T, Task> callback)
        {
            var type = typeof(T);
            if (_subscriptions.ContainsKey(type))
            {
                var handlers = (List<Func<T, Task>>)_subscriptions[type];
                handlers.Remove(callback);
            }
        }
    }
}
