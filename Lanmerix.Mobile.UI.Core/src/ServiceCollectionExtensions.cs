using Microsoft.Extensions.DependencyInjection;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network.Security;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core;

public static class ServiceCollectionExtensions
{
    /// <summary>
    /// The app on top of Common: the security provider resolver, the app controller and the view
    /// models. The router asks for a new view model by type for every page it opens
    /// (Func&lt;Type, IPageViewModel&gt;), so view models are transient. Left out are those their
    /// callers build with values of their own: a statement (its balance) and the pay-by-bank
    /// results (their payment's view model).
    /// </summary>
    public static IServiceCollection AddDefaultMobilityServices(this IServiceCollection services)
    {
        services.AddSingleton<ISecurityProviderResolver, SecurityProviderResolver>();
        services.AddSingleton<IAppController, AppController>();
        foreach (var viewModel in typeof(IPageViewModel).Assembly.GetTypes().Where(t => typeof(IPageViewModel).IsAssignableFrom(t) && !t.IsAbstract))
        {
            if (viewModel.GetConstructors().Any(c => c.GetParameters().All(p => !p.ParameterType.IsValueType && p.ParameterType != typeof(string)
                && !(p.ParameterType.IsAbstract && typeof(IPageViewModel).IsAssignableFrom(p.ParameterType)))))
                services.AddTransient(viewModel);
        }
        return services;
    }
}
