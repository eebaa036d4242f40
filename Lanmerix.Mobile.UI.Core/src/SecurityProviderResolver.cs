using System;
using Microsoft.Extensions.DependencyInjection;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain.Wallet;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.Common.Network.Security;
using Lanmerix.Mobile.Common.ThreatMetrix;

namespace Lanmerix.Mobile.UI.Core;

public class SecurityProviderResolver : ISecurityProviderResolver
{
    /// <summary>
    /// ExecutionAndPublication runs BuildProvider at most once even under concurrent first calls,
    /// so every caller shares one SecurityProvider; if it throws, Lazy caches that exception and
    /// later Resolve calls rethrow it.
    /// </summary>
    private static readonly Lazy<ISecurityProvider> provider = new Lazy<ISecurityProvider>(BuildProvider, System.Threading.LazyThreadSafetyMode.ExecutionAndPublication);

    public ISecurityProvider Resolve() => provider.Value;

    /// <summary>
    /// The mock build registers its provider (MockSecurityProvider); without one, the real
    /// provider is built from the app's services.
    /// </summary>
    private static ISecurityProvider BuildProvider() => App.Services.GetService<ISecurityProvider>() ?? new SecurityProvider(
        Resolve<IPlatformService>(),
        Resolve<ILanmerixSecurityApi>(),
        Resolve<ILanmerixApi>(),
        Resolve<IPersistentStorage>(),
        Resolve<IPasscodeService>(),
        Resolve<IBearerTokenStorage>(),
        Resolve<IBiometricService>(),
        Resolve<IMessengerHub>(),
        Resolve<IWalletExtensionsService>(),
        Resolve<IThreatMetrixService>());

    private static T Resolve<T>()
    {
        try
        {
            // GetService returns null for an unregistered service rather than throwing, so the
            // catch only sees failures raised while constructing a registered service.
            return App.Services.GetService<T>();
        }
        catch (Exception ex)
        {
            Logger.Crit($"{nameof(SecurityProviderResolver)}: Failed to resolve {typeof(T).Name}");
            Logger.Exception(ex);

            LogNativeExceptionToFirebase("SecureException", ex.Source, ex.StackTrace?.ToString(), ex.Message, ex.InnerException?.ToString());
            // Bare throw keeps the original stack trace after logging and reporting.
            throw;
        }
    }

    /// <summary>
    /// Builds a <see cref="FirebaseMessage"/> object and broadcasts it via the <see cref="IMessengerHub"/>
    /// </summary>
    /// <param name="eventName">The event</param>
    /// <param name="errorSource">Where the error was thrown</param>
    /// <param name="stackTrace">Stack Trace, if applicable</param>
    /// <param name="description">The exception message</param>
    /// <param name="innerException">InnerException, if applicable</param>
    public static void LogNativeExceptionToFirebase(string eventName, string errorSource, string stackTrace, string description, string innerException)
    {
        var message = new FirebaseMessage()
        {
            EventName = eventName
        };

        // Null values are replaced with empty strings so each of the four keys is always present
        // in the analytics event.
        message.Properties.Add("Source", errorSource ?? string.Empty);
        message.Properties.Add("StackTrace", stackTrace ?? string.Empty);
        message.Properties.Add("Description", description ?? string.Empty);
        message.Properties.Add("InnerException", innerException ?? string.Empty);

        // Resolving the hub here, not through Resolve<T>, avoids re-entering the failure path if
        // this lookup fails.
        App.Services.GetService<IMessengerHub>().Broadcast(message);
    }
}
