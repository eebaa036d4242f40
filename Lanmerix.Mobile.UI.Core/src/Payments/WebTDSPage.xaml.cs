/*
 * Hosts a web view for the bound PaymentTDSViewModel and keeps the two in step. Once a binding
 * context is set, the page watches view model property changes: it reloads the web view when
 * WebPageUri or StartingPostHtml changes and copies DenyAllNavigation onto the web view. Web view
 * events push discovered form values into the view model, start an API submission once form fields
 * are found, and report when the flow cannot complete.
 */
using System.Web;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core.Payments;

public partial class WebTDSPage : LanmerixContentPage
{
    /// <summary>
    /// The cast throws if BindingContext is not a PaymentTDSViewModel.
    /// </summary>
    private PaymentTDSViewModel ViewModel => (PaymentTDSViewModel)BindingContext;

    /// <summary>
    /// Keeps the web view handlers from being attached more than once when the binding context
    /// changes repeatedly.
    /// </summary>
    private bool webViewHandlersAdded;

    public WebTDSPage()
    {
        InitializeComponent();
    }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();

        if (BindingContext == null)
        {
            return;
        }

        ViewModel.PropertyChanged += (sender, e) =>
        {
            if (e.PropertyName == nameof(ViewModel.WebPageUri) || e.PropertyName == nameof(ViewModel.StartingPostHtml))
            {
                UpdateWebView();
            }
            else if (e.PropertyName == nameof(ViewModel.DenyAllNavigation))
            {
                webView.DenyAllNavigation = ViewModel.DenyAllNavigation;
            }
        };

        if (!webViewHandlersAdded)
        {
            webViewHandlersAdded = true;
            webView.FormFieldDiscovered += (sender, e) => ViewModel.StoreFormValue(e.FormName, e.FormValue);
            webView.FormFieldsFound += WebView_FormFieldsFound;
            webView.UnableToCompleteTDS += WebView_TDS_UnableToComplete;
        }
        // Loads the current values right away instead of waiting for a property change.
        UpdateWebView();
    }

    private void UpdateWebView()
    {
        if (ViewModel.StartingPostHtml != null)
        {
            // The starting HTML needs navigation allowed, so this overrides any DenyAllNavigation
            // value already copied from the view model.
            webView.DenyAllNavigation = false;
            webView.IgnoreForm = true;
            webView.Source = new HtmlWebViewSource
            {
                Html = ViewModel.StartingPostHtml,
                BaseUrl = "https://pit.3dsecure.net/",
            };
        }

        // If both values are set, the URL source is assigned last and replaces the HTML.
        if (ViewModel.WebPageUri != null)
        {
            webView.Source = new UrlWebViewSource
            {
                Url = ViewModel.WebPageUri.ToString(),
            };
        }
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
    }

    private void WebView_FormFieldsFound(object sender, EventArgs e)
    {
        // The submission task is not awaited, and LogIfFaulted receives this handler's name.
        ViewModel.SubmitValuesToAPIAsync().LogIfFaulted(nameof(WebView_FormFieldsFound));
    }

    private void WebView_TDS_UnableToComplete(object sender, EventArgs e)
    {
        ViewModel.UnableToComplete();
    }
}
