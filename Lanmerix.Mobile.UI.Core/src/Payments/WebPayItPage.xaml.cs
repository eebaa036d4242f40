/*
 * Shows the view model's RedirectURI in the web view, reloading whenever the binding context or
 * that property changes.
 */
using Microsoft.Extensions.DependencyInjection;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core.Payments;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class WebPayItPage
    : ContentPage
{
    /// <summary>
    /// BindingContext must be a PayitWebViewViewModel or null; any other type makes this cast
    /// throw.
    /// </summary>
    PayitWebViewViewModel ViewModel => (PayitWebViewViewModel)BindingContext;

    public WebPayItPage()
    {
        InitializeComponent();

        // A view model is usually not yet bound here, so loading waits for
        // OnBindingContextChanged.
        if (ViewModel is {})
        {
            webView.Source = new System.Uri(ViewModel.RedirectURI);
        }
    }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        if (ViewModel is null)
        {
            return;
        }

        // Later changes to RedirectURI reload the page without rebinding.
        ViewModel.PropertyChanged += (sender, e) =>
        {
            if (e.PropertyName == nameof(PayitWebViewViewModel.RedirectURI))
            {
                UpdateWebView();
            }
        };

        UpdateWebView();
    }

    void UpdateWebView()
    {
        webView.Source = new UrlWebViewSource(){Url = ViewModel.RedirectURI};
    }
}
