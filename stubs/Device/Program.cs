// Stand-in for the phone: `dotnet run --project stubs/Device` starts the app on it; commands come from
// standard input (tap, type, back, wait, quit), one a line. Part of the phone stand-in, nothing more.
using DeviceStandIn;

return Phone.RunConsole(StartApp, Console.In, Console.Out);

// Android creates the app's MainApplication and calls its OnCreate, then starts MainActivity.
static Phone StartApp() => throw new InvalidOperationException("No app is wired to the phone yet (MainApplication, issue 8).");
