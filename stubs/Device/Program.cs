// Stand-in for the phone: `dotnet run --project stubs/Device` starts the app on it; commands come from
// standard input (tap, type, back, wait, quit), one a line. Part of the phone stand-in, nothing more.
using Android.Runtime;
using DeviceStandIn;
using Lanmerix.Mobile.Platform.Droid;
using Mopups.Services;

return Phone.RunConsole(StartApp, Console.In, Console.Out);

// Android creates the app's MainApplication and calls its OnCreate, then starts MainActivity.
static Phone StartApp()
{
    MainActivity activity = null;
    var phone = Phone.Start(
        onCreate: () => { var app = new MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer); app.OnCreate(); return app.Services; },
        activity: () => (activity = new MainActivity()).PerformCreate(null),
        popups: () => MopupService.Instance.PopupStack,
        popPopup: () => MopupService.Instance.PopAsync());
    // The activities the app starts: their action, data and extras, as the opened app gets them.
    phone.Apps = () => activity.StartedActivities.Select(s => string.Join(" ", new[] { s.Intent.Action, s.Intent.Data?.ToString() }
        .Concat(s.Intent.Extras.Select(e => $"{e.Key}={e.Value}")).Where(p => !string.IsNullOrEmpty(p)))).ToList();
    return phone;
}
