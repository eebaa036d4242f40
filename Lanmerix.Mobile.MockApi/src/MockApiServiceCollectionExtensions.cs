using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.Common.Network.AddressLookup;
using Lanmerix.Mobile.Common.Network.PostLoginMessage;
using Lanmerix.Mobile.Common.Network.Security;
using Lanmerix.Mobile.Common.Network.Solretix;
using Lanmerix.Mobile.MockApi;
using Lanmerix.Mobile.MockApi.AddressLookup;
using Lanmerix.Mobile.MockApi.OpenBanking;
using Lanmerix.Mobile.MockApi.PostLoginMessage;
using Lanmerix.Mobile.MockApi.PushNotification;
using Lanmerix.Mobile.MockApi.Solretix;

// In the DI namespace: MauiProgram, which calls this, imports it and no MockApi namespace.
namespace Microsoft.Extensions.DependencyInjection;

public static class MockApiServiceCollectionExtensions
{
    /// <summary>
    /// The mock build: the mock APIs answer for the bank's servers, all sharing one scenario
    /// applier, and MockSecurityProvider is the security provider the app resolves. Common's
    /// registrations keep these.
    /// </summary>
    public static IServiceCollection AddMockDependencyService(this IServiceCollection services)
    {
        services.AddSingleton<IScenarioApplier, ScenarioApplier>();
        services.AddSingleton<IAddressLookupApi, MockAddressLookupApi>();
        services.AddSingleton<ILanmerixOpenBankingApi, MockLanmerixOpenBankingApi>();
        services.AddSingleton<IPostLoginMessageApi, MockPostLoginMessageApi>();
        services.AddSingleton<ISolretixApi, MockSolretixApi>();
        services.AddSingleton<ILanmerixPushNotificationApi, MockLanmerixPushNotificationApi>();
        // A mock API gets an account only from scenarios applied after it registered, so the other
        // five are built first and MockLanmerixApi's default scenario reaches them all.
        services.AddSingleton<ILanmerixApi>(c =>
        {
            foreach (var api in new[] { typeof(IAddressLookupApi), typeof(ILanmerixOpenBankingApi), typeof(IPostLoginMessageApi), typeof(ISolretixApi), typeof(ILanmerixPushNotificationApi) })
                c.GetRequiredService(api);
            return ActivatorUtilities.CreateInstance<MockLanmerixApi>(c);
        });
        services.AddSingleton<ISecurityProvider, MockSecurityProvider>();
        services.AddSingleton<PaymentApi, MockPaymentApi>();
        return services;
    }
}
