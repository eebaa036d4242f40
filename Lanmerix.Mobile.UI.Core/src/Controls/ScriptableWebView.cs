/*
 * Extends WebView so callers can run JavaScript and get its result back, and so it can steer
 * navigations away from the page. Script calls wait on a task that completes once
 * SetExecuteJavaScriptFunc supplies the runner, so they may be issued before the runner exists.
 * The Navigating handler, attached in the constructor, cancels app-link navigations and, when
 * enabled, hands outbound http links to the system launcher, raising the matching events.
 * initialUrl keeps the starting page from being sent out.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Core.Controls;

public class ScriptableWebView : WebView
{
    private string initialUrl;
    /// <summary>
    /// Only the first runner passed in is kept, because TrySetResult ignores later calls; every
    /// ExecuteJavaScriptWithResultAsync call awaits this same task.
    /// </summary>
    private TaskCompletionSource<Func<string, Task<string>>> executeJavaScriptFuncTcs = new TaskCompletionSource<Func<string, Task<string>>>();

    public static readonly BindableProperty OpenLinksInExternalBrowserProperty =
        BindableProperty.Create(
        nameof(OpenLinksInExternalBrowser),
        typeof(bool),
        typeof(ScriptableWebView),
        false,
        BindingMode.TwoWay);

    public static readonly BindableProperty OpenAppLinksProperty =
        BindableProperty.Create(
        nameof(OpenAppLinks),
        typeof(bool),
        typeof(ScriptableWebView),
        false,
        BindingMode.TwoWay);

    public static BindableProperty UserAgentProperty = BindableProperty.Create(
        nameof(UserAgent),
        typeof(string),
        typeof(ScriptableWebView),
        string.Empty,
        BindingMode.TwoWay);

    public ScriptableWebView()
    {
        Navigating += OnNavigating;
    }

    public async Task<string> ExecuteJavaScriptWithResultAsync(string script)
    {
        var func = await executeJavaScriptFuncTcs.Task;
        return await func(script);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void SetExecuteJavaScriptFunc(Func<string, Task<string>> func)
    {
        executeJavaScriptFuncTcs.TrySetResult(func);
    }

    public Func<Uri, bool> ShouldStartLoad
    {
        get; set;
    }

    public bool OpenLinksInExternalBrowser
    {
        get => (bool)GetValue(OpenLinksInExternalBrowserProperty);
        set => SetValue(OpenLinksInExternalBrowserProperty, value);
    }

    public bool OpenAppLinks
    {
        get => (bool)GetValue(OpenAppLinksProperty);
        set => SetValue(OpenAppLinksProperty, value);
    }

    public string UserAgent
    {
        get => (string)GetValue(UserAgentProperty);
        set => SetValue(UserAgentProperty, value);
    }

    protected override void OnPropertyChanged(string propertyName)
    {
        base.OnPropertyChanged(propertyName);

        // Captured only once, so later Source changes leave initialUrl unchanged. A source that is
        // neither URL nor HTML leaves it null, so the next assignment can still set it.
        if (propertyName == WebView.SourceProperty.PropertyName && initialUrl == null)
        {
            if (Source is UrlWebViewSource urlSource)
            {
                this.initialUrl = urlSource.Url;
            }

            if (Source is HtmlWebViewSource)
            {
                this.initialUrl = "localwebview";
            }
        }
    }

    public event EventHandler<WebNavigationCanceledEventArgs> NavigationCanceled;
    public event EventHandler<WebNavigationOpenedExternalArgs> NavigationOpenedExternal;
    public event EventHandler<WebNavigationDorrezoAppLinkArgs> NavigationDorrezoAppLink;

    protected void OnNavigating(Object sender, WebNavigatingEventArgs args)
    {
        // Checked before OpenLinksInExternalBrowser, so app links are intercepted even when
        // external opening is off; the prefix match ignores case.
        if (this.OpenAppLinks && args.Url != null && args.Url.StartsWith("vblapp://", StringComparison.OrdinalIgnoreCase))
        {
            RaiseNavigationDorrezoAppLink(args);

            args.Cancel = true;
            RaiseNavigationCanceled(args);
            return;
        }

        if (false == this.OpenLinksInExternalBrowser)
        {
            return;
        }

        // Only new-page loads are sent out, and the "http" prefix also matches https. A URL equal
        // to initialUrl stays in the view, while any other http or https URL goes to the launcher.
        if (args.NavigationEvent == WebNavigationEvent.NewPage &&
            args.Url != null &&
            args.Url != initialUrl &&
            (args.Url.StartsWith("http", StringComparison.OrdinalIgnoreCase)))
        {
            // A malformed URL makes the Uri constructor throw; the error is logged, the opened
            // event is skipped, and the finally block still cancels the navigation.
            try
            {
                Launcher.OpenAsync(new Uri(args.Url));

                RaiseNavigationOpenedExternal(args);
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
            }
            finally
            {
                args.Cancel = true;
                RaiseNavigationCanceled(args);
            }
        }
    }

    private void RaiseNavigationCanceled(WebNavigationEventArgs args)
    {
        this.NavigationCanceled?.Invoke(this, new WebNavigationCanceledEventArgs(args.NavigationEvent, args.Source, args.Url));
    }

    private void RaiseNavigationOpenedExternal(WebNavigationEventArgs args)
    {
        this.NavigationOpenedExternal?.Invoke(this, new WebNavigationOpenedExternalArgs(args.NavigationEvent, args.Source, args.Url));
    }

    private void RaiseNavigationDorrezoAppLink(WebNavigationEventArgs args)
    {
        this.NavigationDorrezoAppLink?.Invoke(this, new WebNavigationDorrezoAppLinkArgs(args.NavigationEvent, args.Source, args.Url));
    }

    public async Task WaitForElementAsync(string elementId)
    {
        // Backslashes are escaped before quotes so the backslashes added for quotes are not
        // doubled again; an id a'b becomes a\'b inside the single-quoted script string.
        var escapedId = elementId?.Replace("\\", "\\\\").Replace("'", "\\'");

        // Polls every 10 milliseconds, with no time limit, until the script reports that the
        // element exists.
        while (true)
        {
            var elementFound = await ExecuteJavaScriptWithResultAsync($"document.getElementById('{escapedId}') !== null");

            if (elementFound == "true")
            {
                break;
            }

            await Task.Delay(10);
        }
    }
}
