/*
 * Carries the event kind, source and URL of an intercepted app-link navigation.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace Lanmerix.Mobile.UI.Core.Controls;

public class WebNavigationDorrezoAppLinkArgs : WebNavigationEventArgs
{
    public WebNavigationDorrezoAppLinkArgs(WebNavigationEvent e, WebViewSource source, string url)
        : base(e, source, url)
    {
    }
}
