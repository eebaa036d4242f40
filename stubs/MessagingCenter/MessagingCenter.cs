// Stand-in for Microsoft.Maui.Controls.MessagingCenter, which Microsoft.Maui.Controls 10 no longer
// makes public. Only the members the app calls: Subscribe and Send, keyed by message name and
// sender type.
using System.Reflection;

namespace Microsoft.Maui.Controls;

public static class MessagingCenter
{
    private static readonly List<Subscription> subscriptions = new();

    /// <summary>
    /// The subscriber is held weakly, as the view models subscribe once and never unsubscribe: a
    /// callback on the subscriber itself ends with it.
    /// </summary>
    public static void Subscribe<TSender>(object subscriber, string message, Action<TSender> callback) where TSender : class
    {
        lock (subscriptions)
        {
            subscriptions.Add(new Subscription(subscriber, message, typeof(TSender), callback));
        }
    }

    /// <summary>
    /// Calls, in order of subscription, every live callback subscribed to this message from this
    /// sender type.
    /// </summary>
    public static void Send<TSender>(TSender sender, string message) where TSender : class
    {
        Subscription[] matching;
        lock (subscriptions)
        {
            subscriptions.RemoveAll(s => !s.IsAlive);
            matching = subscriptions.Where(s => s.Message == message && s.SenderType == typeof(TSender)).ToArray();
        }

        foreach (var subscription in matching)
        {
            subscription.Invoke(sender);
        }
    }

    private sealed class Subscription
    {
        private readonly WeakReference subscriber;
        private readonly WeakReference target;
        private readonly MethodInfo method;
        private readonly Delegate callback;

        public Subscription(object subscriber, string message, Type senderType, Delegate callback)
        {
            this.subscriber = new WeakReference(subscriber);
            Message = message;
            SenderType = senderType;
            if (callback.Target == subscriber)
            {
                target = new WeakReference(callback.Target);
                method = callback.Method;
            }
            else
            {
                this.callback = callback;
            }
        }

        public string Message { get; }

        public Type SenderType { get; }

        public bool IsAlive => subscriber.IsAlive;

        public void Invoke(object sender)
        {
            if (callback != null)
            {
                callback.DynamicInvoke(sender);
            }
            else if (target.Target is { } instance)
            {
                method.Invoke(instance, [sender]);
            }
        }
    }
}
