using Microsoft.Maui.ApplicationModel;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core.PostLoginMessage;

public partial class PostLoginMessageInfo: LanmerixContentPage
{
    private PostLoginMessageInfoViewModel? ViewModel => BindingContext as PostLoginMessageInfoViewModel;

    public PostLoginMessageInfo()
    {
        InitializeComponent();
        webView.Navigating += CustomNavigateToEvent;
    }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();

        // Sanitizing must run before LoadContent so the web view only ever receives the cleaned
        // Html. Any other binding context type makes ViewModel null and this throws.
        ViewModel!.SanitizeHtml();
        LoadContent();
    }

    private void LoadContent()
    {
        webView.Source = new HtmlWebViewSource
        {
            Html = ViewModel!.Html,
        };
    }

    /// <summary>
    /// Handles telephone links in the embedded html by dialling the number through the view model.
    /// </summary>
    private void CustomNavigateToEvent(object? sender, WebNavigatingEventArgs e)
    {

        if ((!string.IsNullOrEmpty(e.Url)) && e.Url.StartsWith("tel:"))
        {
            // Cancelling stops the web view from trying to load the tel: URL itself, so the only
            // effect of the tap is the dial below.
            e.Cancel = true;
            try
            {
                ViewModel!.DialNumber(e.Url);
                // As this is an embedded html, the analytics must be logged manually
                // no need for any user indicator so we can just do it and move on.
                Task.Run(() => ViewModel!.PostMIActivityAsync("TelephoneNumber", "click"));
            }
            catch (FeatureNotSupportedException ex)
            {
                // On devices that cannot dial, the tap is only logged and no analytics are posted.
                Logger.Exception(ex);
            }
        }
    }
}
