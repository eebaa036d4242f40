/*
 * A WebView whose callers can run JavaScript and await a string result once a platform-side
 * function is supplied. That function is held in a TaskCompletionSource, so earlier calls wait
 * until it arrives.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;

namespace Lanmerix.Mobile.UI.Core.Controls
{
    public class InteractiveFaqWebView : WebView
    {
		public async Task<string> ExecuteJavaScriptWithResultAsync(string script)
        {
            var func = await executeJavaScriptFuncTcs.Task;
            return await func(script);
        }

		[EditorBrowsable(EditorBrowsableState.Never)]
        public void SetExecuteJavaScriptFunc(Func<string, Task<string>> func)
        {
            // TrySetResult keeps only the first function; later calls leave it unchanged.
            executeJavaScriptFuncTcs.TrySetResult(func);
        }

		TaskCompletionSource<Func<string, Task<string>>> executeJavaScriptFuncTcs = new TaskCompletionSource<Func<string, Task<string>>>();
	}
}
