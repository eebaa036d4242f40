/*
 * Turns WebView.EvaluateJavascript's callback into an awaitable Task. Each call gets its own
 * callback object, whose TaskCompletionSource completes when the WebView delivers the script's
 * result.
 */
using Android.Webkit;
using Java.Lang;
using System.Threading.Tasks;
using Object = Java.Lang.Object;
using WebView = Android.Webkit.WebView;

namespace Lanmerix.Mobile.Platform.Droid.Renderers
{
    //https://stackoverflow.com/questions/36713484/how-to-use-the-evaluatejavascript-method-added-in-api-19-for-android-webview
    internal static class ScriptableWebViewExtension
    {
        public static Task<string> EvaluateJavascriptAsync(this WebView webView, string script)
        {
            JavascriptCallback result = new JavascriptCallback();
            webView.EvaluateJavascript(script, result);
            return result.Result;
        }

        private class JavascriptCallback : Object, IValueCallback
        {
            public Task<string> Result => tcs.Task;

            private TaskCompletionSource<string> tcs = new TaskCompletionSource<string>();

            public void OnReceiveValue(Object value)
            {
                // String results arrive JSON-quoted, so the outer quotes are trimmed; a null value
                // becomes an empty string. TrySetResult ignores any further calls.
                string resultStr = System.Convert.ToString(value).Trim('"');
                tcs.TrySetResult(resultStr);
            }
        }
    }
}
