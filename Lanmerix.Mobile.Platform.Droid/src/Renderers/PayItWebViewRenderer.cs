/*
 * Attaches a custom WebViewClient to the Android web view behind a PayItWebView. URLs that meet
 * the PayIt criteria are loaded inside the web view. Any other URL goes to the system launcher,
 * and the client then raises OpenedInExternalBrowser, which the renderer forwards to the element's
 * DidOpenInExternalBrowser. The client also reports page start and finish to the element as
 * Navigating and Navigated events. For other element types, the base renderer's client is left in
 * place.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Webkit;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Compatibility.Platform.Android;
using Microsoft.Maui.Controls.Platform;
using Microsoft.Maui.Devices;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain.PayIt;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.Platform.Droid.Renderers
{
    public class PayItWebViewRenderer : WebViewRenderer
    {
        private PayItWebViewClient client;
        
        public PayItWebViewRenderer(Context context) : base(context)
        {
            
        }
        
        protected override void OnElementChanged(ElementChangedEventArgs<Microsoft.Maui.Controls.WebView> e)
        {
            base.OnElementChanged(e);

            // Unsubscribing from the previous client keeps it from calling back into this renderer
            // for an element that has been replaced.
            if (e.OldElement != null && client != null && e.OldElement is PayItWebView)
            {
                client.OpenedInExternalBrowser -= OpenedInExternalBrowser;
            }

            if (e.NewElement != null && e.NewElement is PayItWebView)
            {
                // A fresh client is made for each new PayItWebView, and SetWebViewClient replaces
                // whatever client the base renderer set.
                client = new PayItWebViewClient(this);
                client.OpenedInExternalBrowser += OpenedInExternalBrowser;
                Control.SetWebViewClient(client);
            }
        }

        protected void OpenedInExternalBrowser()
        {
            ((PayItWebView)Element)?.DidOpenInExternalBrowser();
        }
    }

    public class PayItWebViewClient : WebViewClient
    {
        private readonly PayItWebViewRenderer renderer;

        public event OpenedInExternalBrowser OpenedInExternalBrowser;
        
        public PayItWebViewClient(PayItWebViewRenderer renderer)
        {
            this.renderer = renderer;
        }

        protected virtual void OnOpenedInExternalBrowser() 
        {
            OpenedInExternalBrowser?.Invoke();
        }
         
        public override bool ShouldOverrideUrlLoading(Android.Webkit.WebView view, IWebResourceRequest request)
        {
            // Only the criteria check uses the lower-cased URL; the original URL is what gets
            // loaded or launched.
            if (request.Url.ToString().ToLower().MeetsPayItUrlCriteria())
            {
                view.LoadUrl(request.Url.ToString());
            }
            else
            {
                // ShouldOverrideUrlLoading must return its answer synchronously, so the async
                // launcher calls run on a task that is then waited on. This blocks the callback
                // until the launch attempt finishes.
                var task = Task.Run(async () =>
                {
                    // On Android the URL is opened even when CanOpenAsync reports false, so the
                    // warning branch is reached only on other platforms.
                    if (await Launcher.CanOpenAsync(request.Url.ToString()) || DeviceInfo.Platform == DevicePlatform.Android)
                    {
                        await Launcher.OpenAsync(request.Url.ToString());
                    }
                    else
                    {
                        Logger.Warn(
                            $"failed to open URI provided by Payit: {request.Url}");
                    }
                });
                try
                {
                    task.Wait();
                }
                catch (AggregateException ae)
                {
                    // Each inner exception is logged separately. Even after a failure, execution
                    // still raises OpenedInExternalBrowser and returns true, so the web view does
                    // not load the URL itself.
                    foreach (var e in ae.InnerExceptions)
                    {
                        Logger.Crit(
                            $"An exception occured when trying to open URI provided by Payit: {request.Url}");
                        Logger.Exception(e);
                    }
                }
                this.OnOpenedInExternalBrowser();
                return true;
            }
            return false;
        }

        public override void OnPageStarted(Android.Webkit.WebView view, string url, Bitmap favicon)
        {
            base.OnPageStarted(view, url, favicon);
            // Both navigation events use NewPage with the page URL as the source. OnPageFinished
            // always reports Success, whatever the outcome of the load.
            var args = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = url }, url);
            // The cast yields null when the renderer has no element, or an element that is not an
            // IWebViewController, and the event is then dropped.
            var controller = renderer.Element as IWebViewController;
            controller?.SendNavigating(args);
        }

        public override void OnPageFinished(Android.Webkit.WebView view, string url)
        {
            base.OnPageFinished(view, url);
            var args = new WebNavigatedEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = url }, url,
                WebNavigationResult.Success);
            var controller = renderer.Element as IWebViewController;
            controller?.SendNavigated(args);
        }
    }
}
