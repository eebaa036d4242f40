using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core;

public partial class ReferFriendWebPage : LanmerixContentPage
{
    public ReferFriendWebPage()
    {
        InitializeComponent();
        // The page's loading ends when the web page has loaded.
        webView.Navigated += (_, _) => ((PageViewModelBase)BindingContext).IsLoading = false;
    }
}
