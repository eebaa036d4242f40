/*
 * Shows a web-hosted FAQ in a WebView, with a spinner covering it until the page looks ready. On
 * each binding-context change and each RedirectURI change, UpdateWebView loads the view model's
 * address. Only on the first load does it wait for either of two page elements or 3 seconds,
 * whichever comes first, before revealing the view. Links starting with "tel" or "mailto" are
 * handed to the system launcher instead.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Model.InteractiveFaq;
using Lanmerix.Mobile.UI.Model;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui;

namespace Lanmerix.Mobile.UI.Core;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class InteractiveFaqWebPage : LanmerixContentPage
{
    /// <summary>
    /// Null until a binding context is set; a context of another type throws InvalidCastException.
    /// </summary>
    private InteractiveFaqWebViewModel ViewModel => (InteractiveFaqWebViewModel)BindingContext;

    /// <summary>
    /// Stays true only until the first load wait ends, so later address changes swap the source
    /// without the wait.
    /// </summary>
    private bool isPageLoading = true;

    public InteractiveFaqWebPage()
	{
		InitializeComponent();

        ShowSpinner();

        if(ViewModel != null)
        {
            webView.Source = new Uri(ViewModel.RedirectURI);
        }

        webView.Navigating += async (s, e) =>
        {
            // Cancelling stops the WebView from navigating, so the system app handles these links.
            if (e.Url.StartsWith("tel") || e.Url.StartsWith("mailto"))
            {
                e.Cancel = true;
                await Launcher.OpenAsync(e.Url);
            }
        };
    }

    protected override async void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();

        // Subscribes so that later changes to RedirectURI reload the view, not just the first
        // binding.
        if (ViewModel != null)
        ViewModel.PropertyChanged += async (sender, e) =>
        {
            if (e.PropertyName == nameof(ViewModel.RedirectURI))
            {
                await UpdateWebView();
            }
        };

        await UpdateWebView();
    }

    private void ShowSpinner()
    {
        faqWebViewSpinner.IsVisible = true;
        faqWebViewSpinner.Opacity = 1;
        webView.Opacity = 0;
        webView.IsVisible = false;
    }

    private void HideSpinner()
    {
        faqWebViewSpinner.IsVisible = false;
        faqWebViewSpinner.Opacity = 0;
        webView.Opacity = 1;
        webView.IsVisible = true;
    }

    private async Task UpdateWebView()
    {
        try
        {
            if (ViewModel != null)
            {
                webView.Source = new UrlWebViewSource { Url = ViewModel.RedirectURI };

                // After the first load the spinner is already hidden, so the wait is skipped.
                if (isPageLoading)
                {
                    Task contentTask = WaitForElementsAsync("iframe.synthetix-launcher-frame.fadeIn", "onetrust-pc-btn-handler");

                    using (var timeoutCancellationTokenSource = new CancellationTokenSource())
                    {
                        // Races the element poll against a 3000 ms delay; either outcome reveals
                        // the view.
                        if (await Task.WhenAny(contentTask, Task.Delay(3000, timeoutCancellationTokenSource.Token)) == contentTask)
                        {
                            await Task.Delay(100);
                            // Forces a fresh reload once the watched elements exist.
                            await webView.EvaluateJavaScriptAsync("window.location.reload(true)");
                            // Cancels the pending 3000 ms delay so its task does not keep running.
                            timeoutCancellationTokenSource.Cancel();
                            await Task.Delay(100);
                            isPageLoading = false;
                            HideSpinner();
                        }
                        else
                        {
                            isPageLoading = false;
                            HideSpinner();
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Logger.Exception(ex);
            HideSpinner();
        }
    }

    public async Task WaitForElementsAsync(params string[] elementIds)
    {
        // Polls every 10 ms with no cap of its own; the caller's timeout bounds how long it is
        // awaited.
        while (true)
        {

            // The first id is used as a CSS selector and the second as an element id; each result
            // is compared with the text "true".
            var element1Exists = await webView.ExecuteJavaScriptWithResultAsync($"document.querySelector('{elementIds[0]}') !== null");

            if (element1Exists == "true")
            {
                break;
            }

            var element2Exists = await webView.ExecuteJavaScriptWithResultAsync($"document.getElementById('{elementIds[1]}') !== null");

            if (element2Exists == "true")
            {
                break;
            }

            await Task.Delay(10);
        }
    }
}
