using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core.Payments;

/// <summary>
/// The hosted card form: shows the form's address once the view model has it, and hands each
/// address the form goes to back to the view model, which reads the payment's result from it.
/// </summary>
public partial class WebEditCardPage : LanmerixContentPage
{
    private WebEditCardViewModel ViewModel => BindingContext as WebEditCardViewModel;

    public WebEditCardPage()
    {
        InitializeComponent();
        webView.Navigating += (_, e) => ViewModel?.OnUrlChanged(e.Url);
    }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        if (ViewModel == null)
            return;

        ViewModel.PropertyChanged += (_, e) =>
        {
            if (e.PropertyName == nameof(WebEditCardViewModel.WebPageUri))
                ShowForm();
        };
        ShowForm();
    }

    private void ShowForm()
    {
        if (ViewModel.WebPageUri != null)
            webView.Source = new UrlWebViewSource { Url = ViewModel.WebPageUri.ToString() };
    }
}
