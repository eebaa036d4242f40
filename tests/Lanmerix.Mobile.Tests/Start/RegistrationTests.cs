using System.Net.Http;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Storage;
using Plugin.GoogleAnalytics;
using Plugin.GoogleAnalytics.Abstractions;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Domain.Wallet;
using Lanmerix.Mobile.Common.FirebaseLytics;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.Common.Network.Security;
using Lanmerix.Mobile.Common.Network.Solretix;
using Lanmerix.Mobile.Common.ThreatMetrix;
using Lanmerix.Mobile.MockApi;
using Lanmerix.Mobile.UI.Core;
using Lanmerix.Mobile.UI.Core.Backdoors;
using Lanmerix.Mobile.UI.Model;
using Lanmerix.Mobile.Tests.UIModel;

namespace Lanmerix.Mobile.Tests.Start;

/// <summary>
/// MauiProgram's registrations, in its order, over stubs of the services the Android head registers itself.
/// </summary>
public class RegistrationTests
{
    internal static ServiceCollection MockBuild()
    {
        var services = new ServiceCollection();
        var analytics = new GoogleAnalytics();
        foreach (var platform in new[] { typeof(IPlatformService), typeof(IPermissionsService), typeof(IPersistentStorage), typeof(IBiometricService),
            typeof(IWalletExtensionsService), typeof(IWalletService), typeof(IToastMessage), typeof(ICalendar), typeof(IFirebaseCrashlyticsService),
            typeof(ICertificateService), typeof(IThreatMetrixService), typeof(IPreferences) })
            services.AddSingleton(platform, typeof(Stub).GetMethod(nameof(Stub.Of)).MakeGenericMethod(platform).Invoke(null, [null]));
        services.AddSingleton(Stub.Of<IAnalyticsProvider>((name, _) => name == "get_Current" ? analytics : null));
        services.AddSingleton<HttpMessageHandler, HttpClientHandler>();
        services.AddSingleton<UniversalLinkService>();
        services.AddSingleton<PaymentApi, FormPaymentApi>();

        services.AddP2P2eDependencyServices();
        services.AddDefaultMobilityServices();
        services.AddMockDependencyService();
        services.AddCommonDependencyService();
        services.AddOptanixHppDependencyServices();
        return services;
    }

    class FormPaymentApi(IMessengerHub messenger) : PaymentApi(messenger)
    {
        protected override Task<Uri> GetUri(PaymentFormRequest request) => Task.FromResult(new Uri(request.Uri));
    }

    /// <summary>
    /// The view models ExistingCustomerServicingRouteConfigurator maps, read from the Map and With
    /// calls in its source file.
    /// </summary>
    static IEnumerable<Type> RoutedViewModels([CallerFilePath] string here = "")
    {
        var source = File.ReadAllText(Path.Combine(Path.GetDirectoryName(here), "../../../Lanmerix.Mobile.UI.Core/src/Routing/ExistingCustomerServicingRouteConfigurator.cs"));
        var viewModels = typeof(IPageViewModel).Assembly.GetTypes().ToLookup(t => t.Name);
        return Regex.Matches(source, @"(?:Map(?:SinglePage|Modal)|With(?:Optional)?)<(\w+)").Select(m => viewModels[m.Groups[1].Value].Single()).Distinct();
    }

    /// <summary>
    /// ValidateOnBuild checks that every registration can be built from the others; a view model's
    /// constructor may need the main thread, so view models are checked registered, services built.
    /// </summary>
    [Fact]
    public void Every_service_and_every_routed_view_model_is_registered()
    {
        var services = MockBuild();
        using var provider = services.BuildServiceProvider(new ServiceProviderOptions { ValidateOnBuild = true });
        var registered = provider.GetRequiredService<IServiceProviderIsService>();
        var routed = RoutedViewModels().ToList();

        Assert.NotEmpty(routed);
        Assert.All(routed, viewModel => Assert.True(registered.IsService(viewModel), viewModel.Name));
        foreach (var service in services.Select(s => s.ServiceType).Where(t => !typeof(IPageViewModel).IsAssignableFrom(t)))
            Assert.NotNull(provider.GetRequiredService(service));
    }

    /// <summary>
    /// The app asks for ILanmerixApi at its start and for the other mock APIs only on later screens;
    /// those must have the same account too.
    /// </summary>
    [Fact]
    public async Task The_other_mock_apis_have_the_account_of_the_mock_api_the_start_asked_for()
    {
        using var provider = MockBuild().BuildServiceProvider();

        Assert.IsType<MockLanmerixApi>(provider.GetRequiredService<ILanmerixApi>());

        Assert.Equal(29.9, (await provider.GetRequiredService<ISolretixApi>().GetAPR()).Response);
    }

    /// <summary>
    /// A switch is on when the build lists it (under the name BuildData reads back) and the login's
    /// session does not turn it off.
    /// </summary>
    [Theory]
    [InlineData(Feature.StepUpAuthentication)]
    [InlineData(Feature.OneClickRedirect_108701)]
    public async Task A_switch_a_job_needs_is_on_after_the_mock_login(Feature feature)
    {
        using var provider = MockBuild().BuildServiceProvider();

        await provider.GetRequiredService<ISessionService>().DevLoginAsync(provider.GetRequiredService<ILanmerixApi>(), "1");

        Assert.True(feature.IsEnabled());
    }
}

/// <summary>
/// The mock build as the app's services (App.Services, static: in the App collection, and given back
/// after each test).
/// </summary>
[Collection("App")]
public class MockBuildTests : IDisposable
{
    static readonly PropertyInfo appServices = typeof(App).GetProperty(nameof(App.Services));
    readonly object appProvider = appServices.GetValue(null);
    readonly ServiceProvider provider = RegistrationTests.MockBuild().BuildServiceProvider();

    public MockBuildTests() => appServices.SetValue(null, provider);

    public void Dispose()
    {
        appServices.SetValue(null, appProvider);
        provider.Dispose();
    }

    [Fact]
    public void The_app_registers_and_logs_in_through_the_mock_security_provider()
    {
        Assert.IsType<MockSecurityProvider>(provider.GetRequiredService<ISecurityProviderResolver>().Resolve());
    }

    [Fact]
    public async Task A_scenario_the_backdoor_names_reaches_the_mock_apis()
    {
        var api = provider.GetRequiredService<ILanmerixApi>();

        Assert.Equal(Backdoor.OK, Backdoor.ExecuteFromJson("{\"Scenario\":\"UnderMaintenance\"}"));

        Assert.Equal(ResultStatus.Maintenance, (await api.GetProducts()).Status);
    }
}
