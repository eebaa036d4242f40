namespace Lanmerix.Mobile.UI.Core;

/// <summary>
/// Names of the app's own analytics events.
/// </summary>
public enum AppEvents
{
    UnusualPaRes,
    TDSNavigationError
}
