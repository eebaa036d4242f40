using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.DependencyInjection;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.FirebaseLytics;
using Lanmerix.Mobile.UI.Core.Routing;
using Lanmerix.Mobile.UI.Core.Messages;
using Lanmerix.Mobile.UI.Core.Styles;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core;

/// <summary>
/// The application: the app-wide resources, the app's services, and its window, which opens on
/// StartPage inside the root NavigationPage that the router pushes every page onto.
/// </summary>
public partial class App : Application
{
    /// <summary>
    /// MauiProgram's UseMauiApp&lt;App&gt; creates the app from the MAUI app's service provider, which
    /// becomes App.Services.
    /// </summary>
    public App(IServiceProvider services)
    {
        Services = services;
        InitializeComponent();

        // Colours first: the styles name them, and LanmerixButton reads PositiveGreen from here in
        // its static initializer.
        Resources.MergedDictionaries.Add(new AppColors());
        Resources.MergedDictionaries.Add(new AppResources());

        // Sent by the Payit result page: the loader over the page, then the bank's page in the browser.
        WeakReferenceMessenger.Default.Register<string>(this, (_, message) =>
        {
            if (message == "ShowLoader" && (MainPage as NavigationPage)?.CurrentPage?.BindingContext is PageViewModelBase viewModel)
                viewModel.IsLoading = true;
        });
        WeakReferenceMessenger.Default.Register<LaunchBrowserMessage>(this, (_, message) => PlatformService.OpenUri(new Uri(message.Uri)).LogIfFaulted());
    }

    public static new App Current => (App)Application.Current;

    public static IServiceProvider Services { get; private set; }

    /// <summary>True only in a XAML previewer, which shows page content without the loading spinner.</summary>
    public static bool IsPreview { get; set; }

    public IPlatformService PlatformService => Services.GetService<IPlatformService>();

    public Color ColorWhiteText => (Color)Resources["GlobalColorTextDefaultLight"];

    public Color ColorNormalText => (Color)Resources["GlobalColorTextDefault"];

    public Color ColorBlackText => (Color)Resources["GlobalColorTextBlack"];

    public Task RunLayoutCycleAsync() => Services.GetService<ILayoutCycleListener>().RunLayoutCycleAsync();

    protected override Window CreateWindow(IActivationState activationState)
    {
        var navigationPage = new NavigationPage(new StartPage());
        NavigationPage.SetHasNavigationBar(navigationPage.RootPage, false);

        // The routes, and a router on the root NavigationPage that takes its view models from Services
        // and follows the navigation messages.
        var routes = new RouteConfigBuilder();
        new ExistingCustomerServicingRouteConfigurator().Configure(routes);
        var messenger = Services.GetService<IMessengerHub>();
        var router = new DefaultRouter(routes.Build(), navigationPage, type => (IPageViewModel)Services.GetRequiredService(type), messenger);
        messenger.Subscribe<OpenViewMessage>(router.Goto);
        messenger.Subscribe<PopViewMessage>(m => router.PopAsync(m.ToRoot || m.OneOffRootPop));
        messenger.Subscribe<RemovePreviousPageMessage>(_ => router.RemovePreviousPageAsync());
        messenger.Subscribe<HistoryActionMessage>(m => HistoryHandler.Handle(m.HistoryAction, navigationPage.Navigation, navigationPage.Navigation.NavigationStack));

        // The analytics services listen for their messages once they exist.
        Services.GetService<IAnalyticsService>();
        Services.GetService<FirebaseAnalyticsService>();
        Services.GetService<IAppController>().StartAsync().LogIfFaulted();

        return new Window(navigationPage);
    }

    protected override void OnSleep()
    {
        Services.GetService<IMessengerHub>().Broadcast(AppStateMessage.ForState(AppStateMessage.AppState.Background));
        Services.GetService<IMessengerHub>().Broadcast(new AppEnteredBackgroundMessage());
    }

    protected override void OnResume()
    {
        Services.GetService<IMessengerHub>().Broadcast(AppStateMessage.ForState(AppStateMessage.AppState.Foreground));
        Services.GetService<IMessengerHub>().Broadcast(new AppBecameActiveMessage());
    }
}
