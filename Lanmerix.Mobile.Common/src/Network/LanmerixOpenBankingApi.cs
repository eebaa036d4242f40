/*
 * Client for the open-banking consent calls, built on MagicBoxBase. The constructor wraps the
 * supplied handler in an OpenBankingConsentsHttpMessageHandler that shares one cookie container
 * for the instance's lifetime. Every client this class creates goes through that wrapped handler,
 * carries the app's User-Agent, and gets a bearer token when the endpoint requires one. Each of
 * the three endpoint methods looks up its own APIEndpoint attribute and calls GetResultAsync. When
 * a response body is present, each method copies the HTTP status code onto it.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using Lanmerix.Mobile.Common.Network.Security;
using static Lanmerix.Mobile.Common.Network.ApiResultExtension;
using Lanmerix.Mobile.Common.Domain.OpenBanking;


namespace Lanmerix.Mobile.Common.Network
{
    public class LanmerixOpenBankingApi : MagicBoxBase, ILanmerixOpenBankingApi, INetworkDefinition
    {
        private IBearerTokenStorage tokenStorage;
        private HttpMessageHandler messageHandler;
        /// <summary>
        /// Created once and passed only to the consents handler, so every client built by this
        /// instance hands that handler the same container.
        /// </summary>
        private CookieContainer cookieContainer;

        public LanmerixOpenBankingApi(
            HttpMessageHandler messageHandler,
            IPlatformService platformService,
            ISecurityProviderResolver security,
            IBearerTokenStorage tokenStorage,
            IMessengerHub messenger)
            : base(messageHandler, security, platformService, messenger, tokenStorage)
        {
            // This is the same flag pair carried by every endpoint attribute in this class.
            CurrentAPI = APIDefinitionIdentifier.ExternalOpenBanking | APIDefinitionIdentifier.UAT;

            this.tokenStorage = tokenStorage;
            this.cookieContainer = new CookieContainer();
            // This class's clients use the wrapped handler, while the base class receives the
            // original one. The serialising callback always passes false, so content it produces
            // skips secure messaging.
            this.messageHandler = new OpenBankingConsentsHttpMessageHandler(
                messageHandler,
                this.cookieContainer,
                data => SerialiseContentAsync(data, false));
        }

        /// <summary>
        /// Replaces the base client factory so requests go through the consents handler; the bearer
        /// lookup happens only for endpoints flagged RequiresBearer.
        /// </summary>
        protected override async Task<HttpClient> CreateClientAsync(APIEndpointAttribute ep)
        {
            var client = CreateCallbackClient(ep);
            client.DefaultRequestHeaders.TryAddWithoutValidation("User-Agent", platformService.ApplicationVersionDescription);
            if (ep.RequiresBearer)
            {
                await SetBearerTokenInClientAsync(client);
            }

            return client;
        }

        private HttpClient CreateCallbackClient(APIEndpointAttribute ep)
        {
            // A new HttpClient is built on every call, but all of them share the one wrapped
            // handler and therefore its cookie container.
            var httpClient = new HttpClient(this.messageHandler);
            UpdateAcceptHeader(httpClient, ep);
            return httpClient;
        }

        private async Task SetBearerTokenInClientAsync(HttpClient client)
        {
            // If the stored token is null or empty, the request still goes out, just without an
            // Authorization header.
            var token = await this.tokenStorage.GetBearerTokenAsync();
            if (!string.IsNullOrEmpty(token))
            {
                client.DefaultRequestHeaders.TryAddWithoutValidation("Authorization", $"Bearer {token}");
            }
            else
            {
                Logger.Warn("API: No bearer token is available for callback");
            }
        }
        /// <summary>
        /// Enums are written by their member names, unchanged by DefaultNamingStrategy, and null
        /// properties are left out of the JSON. A fresh settings object is built on each access.
        /// </summary>
        protected override JsonSerializerSettings SerializerSettings =>
            new JsonSerializerSettings
            {
                Converters = new List<JsonConverter> {
                    new StringEnumConverter(new DefaultNamingStrategy())
                },
                NullValueHandling = NullValueHandling.Ignore,
            };

        [APIEndpoint(APIDefinitionIdentifier.ExternalOpenBanking | APIDefinitionIdentifier.UAT, "/connect/authorize", APIDefinitionHttpMethod.Get, requiresBearer: true)]
        public async Task<IApiResult<ConsentResponse>> GetOpenBankingAuthorize(Uri universalUriToIdentityServerAuthorize)
        {
            // The lookup is by method name and parameter types, so renaming this method or
            // changing its signature without updating these arguments breaks it.
            APIEndpointAttribute ap = GetAPIEndpointForMethod("GetOpenBankingAuthorize", new Type[] { typeof(Uri) });
            // Only the query of the given URI is forwarded to /connect/authorize; its scheme, host
            // and path are dropped. For example, a URI ending in "?a=1&b=2" sends "a=1&b=2".
            var query = universalUriToIdentityServerAuthorize.GetComponents(UriComponents.Query, UriFormat.SafeUnescaped);
            var result = await this.GetResultAsync<ConsentResponse>(ap, queryString: query);
            // The status code is copied only when a response object exists, so callers can see it
            // alongside the parsed body.
            if (result.HasResponse)
                result.Response.StatusCode = result.StatusCode;
            return result;
        }

        [APIEndpoint(APIDefinitionIdentifier.ExternalOpenBanking | APIDefinitionIdentifier.UAT, "/app/consent", APIDefinitionHttpMethod.Post, requiresBearer: true)]
        public async Task<IApiResult<RedirectResponse>> PostOpenBankingConsent(ConsentRequest consentRequest)
        {
            APIEndpointAttribute ap = GetAPIEndpointForMethod("PostOpenBankingConsent", new Type[] { typeof(ConsentRequest) });
            // Whether secure messaging is used comes from the endpoint attribute, unlike the
            // handler callback, which always disables it.
            var content = await SerialiseContentAsync(consentRequest, ap.ShouldUseSecureMessaging);
            var result = await this.GetResultAsync<RedirectResponse>(ap, content: content);

            if (result.HasResponse)
                result.Response.StatusCode = result.StatusCode;
            return result;
        }

        /// <summary>
        /// The endpoint path is null because the real path comes from redirectUrl at call time.
        /// </summary>
        [APIEndpoint(APIDefinitionIdentifier.ExternalOpenBanking | APIDefinitionIdentifier.UAT, null, APIDefinitionHttpMethod.Get, requiresBearer: true)]
        public async Task<IApiResult<RedirectResponse>> ProcessFragmentConsentResponse(string redirectUrl)
        {
            APIEndpointAttribute ap = GetAPIEndpointForMethod("ProcessFragmentConsentResponse", new Type[] { typeof(string) });
            // A relative redirectUrl is resolved against this API's base address, while an
            // absolute one replaces that address entirely. The path and query are then split so
            // they can be passed separately to GetResultAsync.
            var uri = new Uri(new Uri(APIDefinition.APIs[ap.APIDefinition]), redirectUrl);
            var path = uri.GetComponents(UriComponents.Path, UriFormat.SafeUnescaped);
            var query = uri.GetComponents(UriComponents.Query, UriFormat.SafeUnescaped);
            var result = await this.GetResultAsync<RedirectResponse>(ap, formattedEndpoint: path, queryString: query);

            if (result.HasResponse)
                result.Response.StatusCode = result.StatusCode;
            return result;
        }
    }
}
