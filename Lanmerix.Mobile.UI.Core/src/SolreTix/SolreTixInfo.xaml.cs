using Microsoft.Maui.Controls;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.SolreTix;

/// <summary>
/// Solretix page display dialog which opens up a webview to
/// let the user apply for the application.
/// </summary>
public partial class SolreTixInfo
{
    /// <summary>
    /// Initialises an instance of <see cref="SolreTixInfo"/>.
    /// </summary>
    public SolreTixInfo()
    {
        // Builds the page from XAML. RadioLineHeight isn't defined in this page's resources, so it
        // must resolve from elsewhere or loading fails.
        InitializeComponent();
    }
}
