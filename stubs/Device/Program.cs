// Stand-in for the phone: `dotnet run --project stubs/Device` starts the app on it; commands come from
// standard input (tap, type, back, wait, quit), one a line. Part of the phone stand-in, nothing more.
using Android.Runtime;
using DeviceStandIn;
using Lanmerix.Mobile.Platform.Droid;
using Mopups.Services;

return Phone.RunConsole(StartApp, Console.In, Console.Out);

// Android creates the app's MainApplication and calls its OnCreate, then starts MainActivity.
static Phone StartApp() => Phone.Start(
    onCreate: () => { var app = new MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer); app.OnCreate(); return app.Services; },
    activity: () => new MainActivity().PerformCreate(null),
    popups: () => MopupService.Instance.PopupStack,
    popPopup: () => MopupService.Instance.PopAsync());
