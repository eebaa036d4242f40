using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Maui.Storage;
using Lanmerix.Mobile.Common.Domain.ECommerce;
using Lanmerix.Mobile.Common.Domain.ViewPin;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.Common.Network.Security;

namespace Lanmerix.Mobile.Common;

/// <summary>
/// Common's services. MauiProgram calls these after the platform and mock registrations, so each
/// one is a TryAdd: a service already registered there (the mock build's APIs) stays.
/// </summary>
public static class ServiceCollectionExtensions
{
    /// <summary>
    /// Loads the build constants first: the API clients, analytics and features read them.
    /// </summary>
    public static IServiceCollection AddCommonDependencyService(this IServiceCollection services)
    {
        BuildData.Load<LanmerixBuildDataJson, LanmerixBuildConstants>();

        services.TryAddSingleton<IMessengerHub, DefaultMessengerHub>();
        services.TryAddSingleton<ISessionService, DefaultSessionService>();
        services.TryAddSingleton<IPasscodeService, PasscodeService>();
        services.TryAddSingleton<IBearerTokenStorage, BearerTokenStorage>();
        services.TryAddSingleton<IWritableStaticDataService, StaticDataService>();
        services.TryAddSingleton(_ => Preferences.Default);
        services.TryAddSingleton<IPreferencesDataService, PreferencesDataService>();
        services.TryAddSingleton<IPostLoginMessageService, PostLoginMessageService>();
        services.TryAddSingleton<IAnalyticsService, DefaultAnalyticsService>();
        services.TryAddSingleton<FirebaseAnalyticsService>();
        services.TryAddSingleton<ILanmerixApi, LanmerixApi>();
        services.TryAddSingleton<ILanmerixOpenBankingApi, LanmerixOpenBankingApi>();
        services.TryAddSingleton<ILanmerixPushNotificationApi, LanmerixPushNotificationApi>();
        services.TryAddSingleton<ILanmerixSecurityApi, LanmerixSecurityApi>();
        return services;
    }

    /// <summary>
    /// Point-to-point encryption: the card's PIN, number and CVV come from the server encrypted to
    /// this device's RSA key and are decrypted only here.
    /// </summary>
    public static IServiceCollection AddP2P2eDependencyServices(this IServiceCollection services)
    {
        services.TryAddSingleton<IRSACryptoService, RSACryptoService>();
        return services;
    }

    /// <summary>
    /// Online (e-commerce) card payments: the merchants' payment requests the customer approves in
    /// the app, and which of them this device has already shown.
    /// </summary>
    public static IServiceCollection AddOptanixHppDependencyServices(this IServiceCollection services)
    {
        services.TryAddSingleton<IStepUpViewingStorage, StepUpViewingStorage>();
        services.TryAddSingleton<IECommerceService, ECommerceService>();
        return services;
    }
}
