// Stand-in for the phone: a push message that Firebase delivers to the app (`push <title> | <body> [| key=value ...]`)
// and the notifications the app posts, as the phone shows them. Part of the phone stand-in (stubs/Device), nothing more.
using Android.App;
using Android.Content;
using Firebase.Messaging;

namespace DeviceStandIn;

static class Push
{
    /// <summary>Firebase delivers a message with that notification and data to the app; what went wrong, or "".</summary>
    public static string Deliver(string line)
    {
        var parts = line.Split('|').Select(p => p.Trim()).ToArray();
        if (parts.Length < 2 || parts.Skip(2).Any(p => !p.Contains('=')))
            return "push: give <title> | <body> [| key=value ...]\n";
        var data = new Dictionary<string, string>();
        foreach (var pair in parts.Skip(2).Select(p => p.Split('=', 2)))
            data[pair[0].Trim()] = pair[1].Trim();
        FirebaseMessagingService.Deliver(new RemoteMessage(new RemoteMessage.Notification(parts[0], parts[1]), data));
        return "";
    }

    /// <summary>The notifications the app has posted, in order, each as "title | text".</summary>
    public static IReadOnlyList<string> Notifications()
    {
        var manager = (NotificationManager)Android.App.Application.Context.GetSystemService(Context.NotificationService);
        lock (manager.Active)
            return manager.Posted.Select(n => $"{n.Title} | {n.Text}").ToList();
    }
}
