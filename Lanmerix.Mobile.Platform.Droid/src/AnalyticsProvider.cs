using Lanmerix.Mobile.Common;
using Plugin.GoogleAnalytics.Abstractions;

namespace Lanmerix.Mobile.Platform.Droid;

/// <summary>
/// The app's one Google Analytics instance, whichever scope asks for it.
/// </summary>
public class AnalyticsProvider : IAnalyticsProvider
{
    private static readonly IGoogleAnalytics current = new GoogleAnalyticsService();

    public IGoogleAnalytics Current => current;
}

/// <summary>
/// Google Analytics on Android: the Plugin.GoogleAnalytics implementation.
/// </summary>
public class GoogleAnalyticsService : Plugin.GoogleAnalytics.GoogleAnalytics
{
}
