// Stand-in for Android.Webkit (Mono.Android): a web view that keeps its settings and clients, the
// page it was asked to load, and answers a script with null (this phone has no web engine).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Views;

namespace Android.Webkit;

public class WebView : View
{
	public WebView(Context context) : base(context)
	{
	}

	public WebSettings Settings { get; } = new();
	public WebViewClient? WebViewClient { get; private set; }
	public WebChromeClient? WebChromeClient { get; private set; }
	public string? Url { get; private set; }

	public void SetWebViewClient(WebViewClient client) => WebViewClient = client;
	public void SetWebChromeClient(WebChromeClient? client) => WebChromeClient = client;

	/// <summary>Loading starts and finishes at once: there is no page to fetch.</summary>
	public void LoadUrl(string url)
	{
		Url = url;
		WebViewClient?.OnPageStarted(this, url, null);
		WebViewClient?.OnPageFinished(this, url);
	}

	/// <summary>Without a web engine the script yields null, as a page without that function does.</summary>
	public void EvaluateJavascript(string script, IValueCallback? resultCallback) => resultCallback?.OnReceiveValue(new Java.Lang.String("null"));
}

public class WebSettings : Java.Lang.Object
{
	public bool JavaScriptEnabled { get; set; }
	public bool JavaScriptCanOpenWindowsAutomatically { get; set; }
	public bool SupportMultipleWindows { get; private set; }
	public void SetSupportMultipleWindows(bool support) => SupportMultipleWindows = support;
}

public class WebViewClient : Java.Lang.Object
{
	public virtual bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request) => false;
	public virtual void OnPageStarted(WebView view, string url, Bitmap? favicon) { }
	public virtual void OnPageFinished(WebView view, string url) { }
}

public class WebChromeClient : Java.Lang.Object
{
}

public interface IValueCallback
{
	void OnReceiveValue(Java.Lang.Object? value);
}

public interface IWebResourceRequest
{
	Android.Net.Uri Url { get; }
	string Method { get; }
	IDictionary<string, string>? RequestHeaders { get; }
}
