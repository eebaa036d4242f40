/*
 * Carries the event kind, source and URL of a link handed to the launcher.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace Lanmerix.Mobile.UI.Core.Controls;

public class WebNavigationOpenedExternalArgs : WebNavigationEventArgs
{
    public WebNavigationOpenedExternalArgs(WebNavigationEvent e, WebViewSource source, string url)
        : base(e, source, url)
    {

    }
}
