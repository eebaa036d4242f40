namespace Lanmerix.Mobile.UI.Core.Routing;

/// <summary>
/// Used to configure various aspects of the <see cref="RoutingService"/>.
/// </summary>
public interface IRouteConfigurator
{
    /// <summary>
    /// Implementations add their routes through the supplied builder when routing is configured.
    /// </summary>
    void Configure(RouteConfigBuilder builder);
}
