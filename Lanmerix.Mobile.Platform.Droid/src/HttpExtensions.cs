/*
 * Converts an Android WebView resource request into a System.Net.Http request message with the
 * same URL, method and headers, and no body.
 */
using Android.Webkit;
using System.Net.Http.Headers;

namespace Lanmerix.Mobile.Platform.Droid
{
    public static class HttpExtensions
    {

        public static System.Net.Http.HttpRequestMessage ToHttpRequestMessage(this IWebResourceRequest request)
        {
            var message = new System.Net.Http.HttpRequestMessage();
            message.RequestUri = new Uri(request.Url.ToString());
            message.Method = Lanmerix.Mobile.Common.HttpExtensions.ToHttpMethod(request.Method);
            // Headers skip validation, but content headers such as Content-Type are not accepted
            // on request headers, so TryAddWithoutValidation returns false and they are dropped.
            if (request.RequestHeaders != null)
                foreach (KeyValuePair<string, string> header in request.RequestHeaders)
                    message.Headers.TryAddWithoutValidation(header.Key, header.Value);

            return message;
        }

    }
}
