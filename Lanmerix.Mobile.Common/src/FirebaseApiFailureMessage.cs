/*
 * Builds an "ApiError" FirebaseMessage from a decoded API response. The request URL, method and
 * headers and the response status, headers, MIME type and body are added as properties.
 */
using System.Net.Http;

namespace Lanmerix.Mobile.Common
{
    public static class FirebaseApiFailureMessage
    {
        /// <summary>
        /// A null response, or one without an original request, still yields a message; the missing
        /// parts just add no properties.
        /// </summary>
        public static FirebaseMessage Create(Network.DecodedResponse response)
        {
            var message = new FirebaseMessage() {EventName = "ApiError"};
            LogRequest(message, response?.OriginalResponse?.RequestMessage);
            LogResponse(message, response);

            return message;
        }

        private static void LogRequest(FirebaseMessage message, HttpRequestMessage request)
        {
            if (request == null) return;
            message.Properties.Add("RequestUrl", request.RequestUri.AbsoluteUri);
            message.Properties.Add("RequestMethod", request.Method.ToString());
            message.Properties.Add("RequestHeaders", request.AllHeadersToString());
        }

        private static void LogResponse(FirebaseMessage message, Network.DecodedResponse response)
        {
            if (response == null) return;
            // The numeric status is formatted as a plain integer, so NotFound is stored as "404".
            message.Properties.Add("ResponseStatusCode", ((int)response.StatusCode).ToString("d"));
            message.Properties.Add("ResponseHeaders", response.OriginalResponse?.AllHeadersToString());
            message.Properties.Add("ResponseMimeType", response.MimeType);
            message.Properties.Add("ResponseContent", response.Content);
        }
    }
}
