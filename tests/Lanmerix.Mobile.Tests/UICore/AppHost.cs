using System.Reflection;
using DeviceStandIn;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Tests.UIModel;
using Lanmerix.Mobile.UI.Core;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Animations;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Dispatching;

namespace Lanmerix.Mobile.Tests.UICore;

/// <summary>
/// The app (its resources and services) on the phone's main thread, as the UI.Core tests need it:
/// the build's constants and features loaded, the compatibility layouts enabled (as the app's start
/// does with UseMauiCompatibility), MainThread on that thread and Android reported as the platform.
/// The app has its platform context, as the phone gives it, with the animations ticking on that
/// thread. Tests that touch App, Application.Current or the dispatcher join the "App" collection, so
/// they never run side by side.
/// </summary>
public sealed class AppHost : IDisposable
{
    // An async leftover of a page built without its view model (a popup's auto-close) is not a test's concern.
    public UiThread Ui { get; } = new(_ => { });
    public App App { get; }
    /// <summary>The addresses the app asked the phone to open in its browser.</summary>
    public List<Uri> Opened { get; } = new();

    public AppHost()
    {
        DispatcherProvider.SetCurrent(Ui);
        typeof(MainThread).GetMethod("SetCustomImplementation", BindingFlags.Static | BindingFlags.NonPublic)!
            .Invoke(null, [new Func<bool>(() => !Ui.IsDispatchRequired), new Action<Action>(action => Ui.Post(action))]);
        BuildData.Load<Json, Constants>();
        typeof(Grid).Assembly.GetType("Microsoft.Maui.Controls.Hosting.CompatibilityCheck")!.GetMethod("UseCompatibility", BindingFlags.Static | BindingFlags.NonPublic)!.Invoke(null, null);
        typeof(DeviceInfo).GetMethod("SetCurrent", BindingFlags.Static | BindingFlags.NonPublic)!.Invoke(null, [new Android()]);
        var services = new ServiceCollection()
            .AddSingleton(Stub.Of<IPlatformService>((name, args) => { if (name == nameof(IPlatformService.OpenUri)) Opened.Add((Uri)args[0]); return null; }))
            .AddSingleton<IMessengerHub, DefaultMessengerHub>()
            .AddSingleton<IAnimationManager>(new AnimationManager(new UiTicker(Ui)))
            .BuildServiceProvider();
        App = Ui.Invoke(() => new App(services) { Handler = new PlatformContext(new MauiContext(services)) });
    }

    public void Dispose() => Ui.Dispose();

    class Constants : BuildConstantsData { public override string ClientId => null; }
    class Json : BuildDataJson<Constants> { }

    sealed class PlatformContext(IMauiContext context) : IElementHandler
    {
        public IMauiContext MauiContext => context;
        public object PlatformView => null;
        public IElement VirtualView { get; private set; }
        public void SetMauiContext(IMauiContext mauiContext) { }
        public void SetVirtualView(IElement view) => VirtualView = view;
        public void UpdateValue(string property) { }
        public void Invoke(string command, object args = null) { }
        public void DisconnectHandler() => VirtualView = null;
    }

    sealed class Android : IDeviceInfo
    {
        public string Model => "Phone";
        public string Manufacturer => "Phone";
        public string Name => "Phone";
        public string VersionString => "14";
        public Version Version => new(14, 0);
        public DevicePlatform Platform => DevicePlatform.Android;
        public DeviceIdiom Idiom => DeviceIdiom.Phone;
        public DeviceType DeviceType => DeviceType.Virtual;
    }
}

[CollectionDefinition("App")]
public class AppCollection : ICollectionFixture<AppHost> { }
