namespace Lanmerix.Mobile.UI.Core.Routing;

/// <summary>
/// Represents the possible ways to configure a modal route.
/// </summary>
public interface IModalRouteConfiguration
{
    /// <summary>
    /// Only show this modal if it hasn't already been displayed before.
    /// Useful for situations where a modal needs to be shown unexpectedly, but only once
    /// e.g. a new feature announcement modal.
    /// </summary>
    IModalRouteConfiguration OnlyShowOnce();
}
