// Stand-in for Microsoft.Maui.Controls.MessagingCenter, which Microsoft.Maui.Controls 10 no longer
// makes public. Only the members the app calls: Subscribe and Send, keyed by message name and
// sender type.
namespace Microsoft.Maui.Controls;

public static class MessagingCenter
{
    private static readonly List<(object Subscriber, string Message, Type SenderType, Action<object> Callback)> subscriptions = new();

    public static void Subscribe<TSender>(object subscriber, string message, Action<TSender> callback) where TSender : class
    {
        lock (subscriptions)
        {
            subscriptions.Add((subscriber, message, typeof(TSender), sender => callback((TSender)sender)));
        }
    }

    /// <summary>
    /// Calls, in order of subscription, every callback subscribed to this message from this
    /// sender type.
    /// </summary>
    public static void Send<TSender>(TSender sender, string message) where TSender : class
    {
        Action<object>[] callbacks;
        lock (subscriptions)
        {
            callbacks = subscriptions.Where(s => s.Message == message && s.SenderType == typeof(TSender))
                .Select(s => s.Callback).ToArray();
        }

        foreach (var callback in callbacks)
        {
            callback(sender);
        }
    }
}
