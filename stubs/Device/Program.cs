// Stand-in for the phone: `dotnet run --project stubs/Device` starts the app on it; commands come from
// standard input (tap, type, hold, drag, go, open, push, touch, back, wait, quit), one a line. Part of the phone stand-in, nothing more.
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Runtime;
using DeviceStandIn;
using Lanmerix.Mobile.Platform.Droid;
using Mopups.Services;

// Another app opening a link before this app runs (`open <url>` as the first piped line): Android starts
// the app with that VIEW intent; any other first line waits for a start from the launcher.
var first = Console.IsInputRedirected ? Console.In.ReadLine() : null;
var launch = new Intent(Intent.ActionMain);
if (first?.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries) is ["open", var url])
{
    Console.WriteLine($"> {first.Trim()}");
    if (LinkIntent(url) is { } view)
        launch = view;
    else
        Console.WriteLine(NotTaken(url));
    first = null;
}
return Phone.RunConsole(() => StartApp(launch), first == null ? Console.In : new FirstLine(first, Console.In), Console.Out);

// Android creates the app's MainApplication and calls its OnCreate, then starts MainActivity with the intent.
static Phone StartApp(Intent intent)
{
    MainActivity activity = null;
    var phone = Phone.Start(
        onCreate: () => { var app = new MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer); app.OnCreate(); return app.Services; },
        activity: () => (activity = new MainActivity { Intent = intent }).PerformCreate(null),
        popups: () => MopupService.Instance.PopupStack,
        popPopup: () => MopupService.Instance.PopAsync());
    // The activities the app starts: their action, data and extras, as the opened app gets them.
    phone.Apps = () => activity.StartedActivities.Select(s => string.Join(" ", new[] { s.Intent.Action, s.Intent.Data?.ToString() }
        .Concat(s.Intent.Extras.Select(e => $"{e.Key}={e.Value}")).Where(p => !string.IsNullOrEmpty(p)))).ToList();
    // A link opened while the app runs goes to its running activity (single-top) as a new intent.
    phone.Open = url =>
    {
        if (LinkIntent(url) is not { } view)
            return NotTaken(url);
        activity.PerformNewIntent(view);
        return null;
    };
    return phone;
}

// Android's choice of app for a link: the VIEW intent goes to MainActivity if one of its intent filters takes it.
static Intent LinkIntent(string url) =>
    Uri.TryCreate(url, UriKind.Absolute, out var link) && typeof(MainActivity).GetCustomAttributes<IntentFilterAttribute>().Any(f =>
        f.Actions.Contains(Intent.ActionView) && f.DataScheme == link.Scheme && string.Equals(f.DataHost, link.Host, StringComparison.OrdinalIgnoreCase)
        && f.DataPaths?.Contains(link.AbsolutePath) == true)
        ? new Intent(Intent.ActionView, Android.Net.Uri.Parse(url)) : null;

static string NotTaken(string url) => $"open: the app takes no link {url} (Android would give it to the browser)";

/// <summary>Standard input with its first line, read before the app started, given back first.</summary>
sealed class FirstLine(string first, TextReader rest) : TextReader
{
    string line = first;

    public override string ReadLine()
    {
        var next = line ?? rest.ReadLine();
        line = null;
        return next;
    }
}
