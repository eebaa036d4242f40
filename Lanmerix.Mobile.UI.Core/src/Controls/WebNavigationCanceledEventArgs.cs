/*
 * Carries the event kind, source and URL of a navigation the web view cancelled.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace Lanmerix.Mobile.UI.Core.Controls;

public class WebNavigationCanceledEventArgs : WebNavigationEventArgs
{
    public WebNavigationCanceledEventArgs(WebNavigationEvent e, WebViewSource source, string url)
        : base(e, source, url)
    {

    }
}
