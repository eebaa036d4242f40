using Lanmerix.Mobile.Common.Domain.OpenBanking;

namespace Lanmerix.Mobile.Common.Network;

using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Delegating handler that sends stored cookies itself and turns consent redirects into either a
/// followed GET or a RedirectResponse body.
/// </summary>
public class OpenBankingConsentsHttpMessageHandler : DelegatingHandler
{
    private readonly CookieContainer _cookieContainer;
    private readonly Uri _apiUri;
    private readonly Func<object, Task<HttpContent>> _contentSerializer;

    public OpenBankingConsentsHttpMessageHandler(HttpMessageHandler innerHandler, CookieContainer cookieContainer, Func<object, Task<HttpContent>> contentSerializer) : base(innerHandler)
    {
        _cookieContainer = cookieContainer;
        _apiUri = new Uri(BuildData.Instance.Constants.ApiOpenBanking);
        _contentSerializer = contentSerializer;
    }

    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        // Set request cookies from the cookie container
        var cookieHeader = _cookieContainer.GetCookieHeader(request.RequestUri);
        if (!string.IsNullOrWhiteSpace(cookieHeader))
        {
            request.Headers.Add("Cookie", cookieHeader);
        }
        // Done after reading cookies, so the cookie lookup uses the URI as the caller gave it.
        request.RequestUri = FixUri(request.RequestUri);

        // Send the request
        var response = await base.SendAsync(request, cancellationToken);

        // Store any response cookies
        if (response.Headers.TryGetValues("Set-Cookie", out var cookies))
        {
            // Uses the URI actually sent, which FixUri may have changed, so cookies are stored
            // against that form.
            var cookieUri = response.RequestMessage.RequestUri;
            foreach (var c in cookies)
            {
                try
                {
                    // A malformed Set-Cookie value throws CookieException; skipping it keeps the
                    // remaining cookies and the response.
                    _cookieContainer.SetCookies(cookieUri, c);
                }
                catch (CookieException)
                {
                }
            }
        }

        // Redirect is expected as a result of a consent POST
        if (response.StatusCode == HttpStatusCode.Found && response.Headers.Location != null)
        {
            // If a redirect to the open banking API is requested, carry out the GET request immediately
            if (_apiUri.IsBaseOf(response.Headers.Location))
            {
                // Follows the redirect through this same handler, so stored cookies are sent again
                // and a further 302 is handled the same way.
                var req = new HttpRequestMessage(HttpMethod.Get, response.Headers.Location);
                req.Headers.Accept.ParseAdd("application/json");
                // The caller's token is not passed on, so this follow-up GET cannot be cancelled
                // by it.
                response = await SendAsync(req, CancellationToken.None);
            }
            // Otherwise, we need to let the caller know about it by returning a RedirectResponse
            else
            {
                // The 302 status is kept; only the body is replaced so the caller can read the
                // target address.
                var content = await _contentSerializer(new RedirectResponse { RedirectUrl = response.Headers.Location.ToString() });
                response.Content = content;
            }
        }

        return response;
    }

    /// <summary>
    /// Escapes square brackets in a URI that is not well formed.
    /// </summary>
    public static Uri FixUri(Uri inputUri)
    {
        // Well-formed URIs are returned unchanged, so escaping only happens when brackets or
        // similar characters made the check fail.
        if (Uri.IsWellFormedUriString(inputUri.AbsoluteUri, UriKind.Absolute))
        {
            return inputUri;
        }

        // Not well formed, fix it
        return new Uri(inputUri.AbsoluteUri.Replace("[", Uri.EscapeDataString("[")).Replace("]", Uri.EscapeDataString("]")));
    }
}
