namespace Lanmerix.Mobile.UI.Core.Messages;

/// <summary>
/// Asks for the given address to be opened in the phone's browser.
/// </summary>
public class LaunchBrowserMessage
{
    public LaunchBrowserMessage(string uri)
    {
        Uri = uri;
    }

    public string Uri { get; }
}
