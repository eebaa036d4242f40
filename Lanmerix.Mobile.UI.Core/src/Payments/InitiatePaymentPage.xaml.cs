/*
 * Hosts a payment web view that renders HTML from the view model and hands navigation back to it.
 * The spinner shows from construction until a navigation completes, new HTML arrives or the view
 * model starts processing. Each navigation first checks the payment start time for expiry, then
 * intercepts result URLs.
 */
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Model;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Core.Payments;

public partial class InitiatePaymentPage : LanmerixContentPage
{
    /// <summary>
    /// A null BindingContext yields null, which the check below handles; a different type throws.
    /// </summary>
    private InitiatePaymentViewModel ViewModel => (InitiatePaymentViewModel)BindingContext;

    public InitiatePaymentPage()
    {
        InitializeComponent();
        ShowSpinner();
    }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        if (ViewModel == null)
            return;
        ViewModel.PropertyChanged += (sender, e) =>
        {
            if (e.PropertyName == nameof(ViewModel.WebViewSource))
                UpdateWebView();

            if (e.PropertyName == nameof(ViewModel.PaymentProcessing) && ViewModel.PaymentProcessing)
                HideSpinner();
        };

        // Removing before adding keeps a single subscription per handler across repeated binding
        // context changes.
        webView.Navigated -= Handle_Navigated;
        webView.Navigating -= Handle_Navigating;
        webView.Navigated += Handle_Navigated;
        webView.Navigating += Handle_Navigating;
    }

    private void Handle_Navigating(object? sender, WebNavigatingEventArgs e)
    {
        // Expiry is checked first, so after timeout even result URLs are not forwarded; the error
        // task is not awaited.
        if (PaymentConstants.TimeExpired(ViewModel.PaymentStartTime))
        {
            HideSpinner();
            ViewModel.RaiseError().LogIfFaulted();
            return;
        }

        if (ViewModel.IsLanmerixResult(e.Url))
        {
            // if it's a "lanmerix" URL block it from rendering
            e.Cancel = true;

            // pass it to the view model
            ViewModel.OnUrlChanged(e.Url);
        }
    }

    private void Handle_Navigated(object? sender, WebNavigatedEventArgs e)
    {
        HideSpinner();
    }

    private void UpdateWebView()
    {
        // The string is rendered as markup, not loaded as a URL.
        webView.Source = new HtmlWebViewSource { Html = ViewModel.WebViewSource };
        HideSpinner();
    }

    private void ShowSpinner()
    {
        frameWebViewSpinner.IsVisible = true;
        frameWebViewSpinner.Opacity = 1;
        webView.Opacity = 0;
        webView.IsVisible = false;
    }

    private void HideSpinner()
    {
        frameWebViewSpinner.IsVisible = false;
        frameWebViewSpinner.Opacity = 0;
        webView.Opacity = 1;
        webView.IsVisible = true;
    }
}
