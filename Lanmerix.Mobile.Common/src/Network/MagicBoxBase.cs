/*
 * Builds and sends HTTP requests to the configured APIs and turns their responses into ApiResult
 * values. A caller first resolves the endpoint attribute for its own method with
 * GetAPIEndpointForMethod, can fill path placeholders with FormatEndpoint, and then calls
 * GetResultAsync or DownloadFileAsync. GetResultAsync checks connectivity and cancellation and
 * sends through SubmitClientAsync, which builds the URI, creates or updates an HttpClient and sets
 * its timeout. It then decodes the body through the security provider, screens it for statuses
 * that concern the whole app, and deserialises it, unwrapping HAL envelopes when the response MIME
 * type calls for it. Failures the whole app must react to are raised through the RequestFailed
 * event as well as returned in the result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Lanmerix.Mobile.Common.Network.Security;
using Microsoft.Maui.Networking;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace Lanmerix.Mobile.Common.Network
{
    /// <summary>
    /// Lanmerix API Accessor
    /// </summary>
    public abstract class MagicBoxBase : INetworkDefinition
    {
        /// <summary>
        /// Shared by every HttpClient this class creates, so any handler-level behaviour applies to
        /// all requests.
        /// </summary>
        private readonly HttpMessageHandler messageHandler;

        /// <summary>
        /// Resolved afresh at each use for installation and session identifiers, response decoding
        /// and encryption of outgoing bodies.
        /// </summary>
        private readonly ISecurityProviderResolver securityProvider;

        protected readonly IPlatformService platformService;
        private readonly IMessengerHub messenger;
        private readonly IBearerTokenStorage tokenStorage;

        private const string MimeTypeJson = "application/json";
        private const string MimeTypeHALJson = "application/hal+json";
        private const string MimeTypeJsonSecure = "application/encrypted+json";
        internal const string MimeTypeHALJsonSecure = "application/encrypted+hal+json";

#pragma warning disable CA1704
        /// <summary>
        /// Enums are written as strings using their member names unchanged, and null properties are
        /// left out of serialised JSON. Subclasses can override this to replace the settings for
        /// both reading and writing.
        /// </summary>
        protected virtual JsonSerializerSettings SerializerSettings { get; } = new JsonSerializerSettings
        {
            ContractResolver = new SnakeCaseContractResolver(),
            Converters = new List<JsonConverter> { new StringEnumConverter { NamingStrategy = new DefaultNamingStrategy() } },
            NullValueHandling = NullValueHandling.Ignore
        };

#pragma warning restore CA1704

        /// <summary>
        /// Combination of flags that picks which APIEndpointAttribute on a method applies;
        /// GetAPIEndpointForMethod matches attributes against it.
        /// </summary>
        protected APIDefinitionIdentifier CurrentAPI = APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT;

        protected MagicBoxBase(HttpMessageHandler messageHandler, ISecurityProviderResolver securityProvider,
            IPlatformService platformService, IMessengerHub messenger, IBearerTokenStorage tokenStorage)
        {
            this.messageHandler = messageHandler;
            this.securityProvider = securityProvider;
            this.platformService = platformService;
            this.messenger = messenger;
            this.tokenStorage = tokenStorage;
        }

        /// <summary>
        /// Reads the APIEndpointAttribute instances on the named public method of the runtime type
        /// (the caller's name by default) and returns the first whose flags cover the current API
        /// type and environment. parameterTypes selects an overload; when it is null, the
        /// parameterless overload is looked up.
        /// </summary>
        protected APIEndpointAttribute GetAPIEndpointForMethod([CallerMemberName]string methodName = null, Type[]? parameterTypes = null)
        {
            IEnumerable<APIEndpointAttribute> apis;

            try
            {
                // GetRuntimeMethod returns null when no public method matches, and reading
                // attributes from a null member throws ArgumentNullException, which the catch
                // turns into the clearer error below.
                apis = GetType().GetRuntimeMethod(methodName, parameterTypes ?? new Type[] { })
                    .GetCustomAttributes<APIEndpointAttribute>();
            }
            catch (ArgumentNullException)
            {
                throw new InvalidOperationException($"No matching interface definition for {methodName} found. Check your interface implementation!");
            }

            if (apis is null)
            {
                throw new InvalidOperationException($"Method {methodName} is not defined as an API endpoint");
            }

            // Two masks are derived from CurrentAPI: one drops the Staging flag, the other drops
            // the Release and Prerelease flags. An attribute is accepted only when its
            // APIDefinition contains every flag of both masks, so an attribute may carry more
            // flags than CurrentAPI and still match.
            var currentType = CurrentAPI & ~APIDefinitionIdentifier.Staging;
            var currentEnv = CurrentAPI & ~APIDefinitionIdentifier.Release & ~APIDefinitionIdentifier.Prerelease;

            var apiEndpointAttribute = apis
                .Where(a =>
                    (a.APIDefinition & currentType) == currentType &&
                    (a.APIDefinition & currentEnv) == currentEnv)
                .FirstOrDefault();
            // Either the method has no attributes or none covers both masks; among several
            // matches, attribute order decides.
            if (apiEndpointAttribute is null)
            {
                throw new InvalidOperationException($"No endpoint defined for {methodName} for definition {CurrentAPI}");
            }

            return apiEndpointAttribute;
        }

        /// <summary>
        /// Same lookup from the calling method's argument values: picks the public overload whose
        /// parameters take those values (a null fits any reference or nullable parameter).
        /// </summary>
        protected APIEndpointAttribute GetAPIEndpointForMethod(string methodName, params object[] args)
            => GetAPIEndpointForMethod(methodName, GetType().GetRuntimeMethods()
                .FirstOrDefault(m => m.Name == methodName && m.IsPublic && m.GetParameters().Length == args.Length
                    && m.GetParameters().Zip(args, (p, a) => a is null ? !p.ParameterType.IsValueType || Nullable.GetUnderlyingType(p.ParameterType) != null : p.ParameterType.IsInstanceOfType(a)).All(fits => fits))
                ?.GetParameters().Select(p => p.ParameterType).ToArray());

        /// <summary>
        /// Replaces each {name} placeholder in endpoint with the URL-encoded value of
        /// attributes[name]. For "/users/{id}/cards" with id = "a b", the result is
        /// "/users/a+b/cards". A placeholder name missing from attributes, or a '{' with no '}'
        /// after the search position, raises FormatException.
        /// </summary>
        protected static string FormatEndpoint(string endpoint, IDictionary<string, string> attributes)
        {
            if (string.IsNullOrEmpty(endpoint))
            {
                throw new ArgumentNullException(nameof(endpoint));
            }

            if (attributes is null)
            {
                throw new ArgumentNullException(nameof(attributes));
            }

            for (int i = 0; i < endpoint.Length;)
            {
                int length = 0;
                length = endpoint.IndexOf('{', i);
                // With no '{' left, or a '{' as the very last character, the scan ends and the
                // rest of the string is left unchanged.
                if (length <= -1 || (length + 1) >= endpoint.Length)
                {
                    break;
                }

                // The search for '}' starts at i, the same position as the '{' search, not just
                // after the '{' that was found.
                int num = endpoint.IndexOf('}', i);
                if (num == -1)
                {
                    throw new FormatException("Parse error in endpoint description: " + endpoint);
                }

                string text = endpoint.Substring(length + 1, num - length - 1);
                if (!attributes.ContainsKey(text))
                {
                    throw new FormatException("Endpoint attribute " + text + " not described");
                }

                // Scanning resumes at the start of the inserted value; UrlEncode escapes braces,
                // so an inserted value cannot form a new placeholder.
                endpoint = endpoint.Substring(0, length) + WebUtility.UrlEncode(attributes[text]) + endpoint.Substring(num + 1);
                i = length;
            }

            return endpoint;
        }

        /// <summary>
        /// Each call makes a new HttpClient over the shared handler and sets only its default
        /// request headers, so headers set for one endpoint never reach another client. The
        /// standard-header group gets Accept headers only when the endpoint asks for them, while
        /// open banking gets them without condition.
        /// </summary>
        protected virtual async Task<HttpClient> CreateClientAsync(APIEndpointAttribute ep)
        {
            HttpClient client = new(messageHandler);
            // Client, installation and session headers go only to the Lanmerix, security and push
            // notification APIs; open banking gets Accept headers alone.
            bool needsStandardHeaders = ((ep.APIDefinition & APIDefinitionIdentifier.ExternalLanmerix) == APIDefinitionIdentifier.ExternalLanmerix)
                || ((ep.APIDefinition & APIDefinitionIdentifier.ExternalSecurity) == APIDefinitionIdentifier.ExternalSecurity)
                || ((ep.APIDefinition & APIDefinitionIdentifier.ExternalPushNotification) == APIDefinitionIdentifier.ExternalPushNotification);

            bool requiresAcceptHeaders = ((ep.APIDefinition & APIDefinitionIdentifier.ExternalOpenBanking) == APIDefinitionIdentifier.ExternalOpenBanking);

            if (needsStandardHeaders)
            {
                client.DefaultRequestHeaders.TryAddWithoutValidation("client_id", BuildData.Instance.Constants.ClientId);

                client.DefaultRequestHeaders.TryAddWithoutValidation("installation_id", await securityProvider.Resolve().GetInstallationId());

                // The session header is left out when the provider has no session id, rather than
                // sent empty.
                string tmxSessionId = await securityProvider.Resolve().GetTmxSessionId();
                if (!string.IsNullOrEmpty(tmxSessionId))
                {
                    client.DefaultRequestHeaders.TryAddWithoutValidation("tmx_session_id", tmxSessionId);
                }

                if (ep.ShouldAddAcceptHeaders)
                {
                    UpdateAcceptHeader(client, ep);
                }
            }
            else if (requiresAcceptHeaders)
            {
                // Reached only when no standard-header flag is present; an open banking definition
                // that also carries one of those flags depends on ShouldAddAcceptHeaders instead.
                UpdateAcceptHeader(client, ep);
            }

            return client;
        }

        /// <summary>
        /// Adds the User-Agent and, when the endpoint requires a bearer, the Authorization header
        /// to the given client, then returns that same client.
        /// </summary>
        protected virtual async Task<HttpClient> SetAgentAndApplyBearerToken(APIEndpointAttribute ep, HttpClient client)
        {
            client.DefaultRequestHeaders.TryAddWithoutValidation("User-Agent", platformService.ApplicationVersionDescription);

            if (ep.RequiresBearer)
            {
                await SetBearerTokenInClientAsync(client).ConfigureAwait(false);
            }

            return client;
        }

        /// <summary>
        /// A missing or empty stored token leaves the request without an Authorization header and
        /// only logs a warning.
        /// </summary>
        private async Task SetBearerTokenInClientAsync(HttpClient client)
        {
            var bearerToken = await tokenStorage.GetBearerTokenAsync().ConfigureAwait(false);

            if (!string.IsNullOrEmpty(bearerToken))
            {
                client.DefaultRequestHeaders.TryAddWithoutValidation("Authorization", "Bearer " + bearerToken);
            }
            else
            {
                Logger.Warn("API: No bearer token is available for callback");
            }
        }

        /// <summary>
        /// The security and open banking APIs accept plain or encrypted JSON, while the Lanmerix and
        /// push APIs accept the HAL variants; a definition with flags from both groups gets both
        /// Accept values.
        /// </summary>
        protected void UpdateAcceptHeader(HttpClient client, APIEndpointAttribute ep)
        {
            if ((ep.APIDefinition & APIDefinitionIdentifier.ExternalSecurity) == APIDefinitionIdentifier.ExternalSecurity
                || ((ep.APIDefinition & APIDefinitionIdentifier.ExternalOpenBanking) == APIDefinitionIdentifier.ExternalOpenBanking))
            {
                if (ep.ShouldUseSecureMessaging)
                {
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(MimeTypeJsonSecure));
                }
                else
                {
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(MimeTypeJson));
                }
            }
            if ((ep.APIDefinition & APIDefinitionIdentifier.ExternalLanmerix) == APIDefinitionIdentifier.ExternalLanmerix
                || (ep.APIDefinition & APIDefinitionIdentifier.ExternalPushNotification) == APIDefinitionIdentifier.ExternalPushNotification)
            {
                if (ep.ShouldUseSecureMessaging)
                {
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(MimeTypeHALJsonSecure));
                }
                else
                {
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(MimeTypeHALJson));
                }
            }
        }

        /// <summary>
        /// Streams a GET response into a file named fileName in the platform cache directory and
        /// returns the file path in the result. Unlike GetResultAsync, the body is not decoded or
        /// screened for global errors, and any non-GET endpoint is rejected.
        /// </summary>
        internal async Task<ApiResult<string>> DownloadFileAsync(APIEndpointAttribute ep, string fileName, string? formattedEndpoint = null)
        {
            try
            {
                // Connectivity throws NotImplementedException on a platform without an
                // implementation; the empty catch lets the request go ahead without the check.
                if (Connectivity.NetworkAccess != NetworkAccess.Internet)
                {
                    OnRequestFailed(new RequestFailedEventArgs(ResultStatus.NoConnection));
                    return ApiResult<string>.Failure(ResultStatus.NoConnection);
                }
            }
            catch (NotImplementedException) { }

            // Only definitions with a base address in APIDefinition.APIs can be requested.
            if (!APIDefinition.APIs.ContainsKey(ep.APIDefinition))
            {
                throw new ArgumentException(nameof(ep));
            }

            if (ep.Method != APIDefinitionHttpMethod.Get)
            {
                throw new InvalidOperationException();
            }

            UriBuilder uriBuilder = new UriBuilder(APIDefinition.APIs[ep.APIDefinition]);
            string endpoint = formattedEndpoint ?? ep.Endpoint;
            // Path.Combine returns its second argument alone when that argument is rooted, which
            // would drop the base path, so the root is stripped first. With base path "/api" and
            // endpoint "/files/a.pdf", the leading "/" is removed and the path becomes
            // "/api/files/a.pdf".
            string pathRoot = Path.GetPathRoot(endpoint);
            if (!string.IsNullOrWhiteSpace(pathRoot))
            {
                endpoint = endpoint.Remove(0, pathRoot.Length);
            }
            uriBuilder.Path = Path.Combine(uriBuilder.Path, endpoint);
            Uri uri = uriBuilder.Uri;

            HttpClient client = await CreateClientAsync(ep).ConfigureAwait(false);

            UpdateTimeout(client, ep);

            // Preset so that any path that doesn't assign a result still reports a server error.
            ApiResult<string> result = ApiResult<string>.Failure(ResultStatus.ServerError);

            // The copy runs on the thread pool and this method awaits it, so result is read only
            // after the lambda has finished.
            await Task.Run(async () =>
            {
                try
                {
                    string file = Path.Combine(platformService.CacheDirectory, fileName);
                    using (var inStream = await client.GetStreamAsync(uri).ConfigureAwait(false))
                    using (var outStream = platformService.Create(file))
                    {
                        // Synchronous copy in 32 KB chunks; both streams are disposed when the
                        // block exits, so the file is complete before its path is returned.
                        inStream.CopyTo(outStream, 32 * 1024);
                        // The result carries a new default HttpResponseMessage, whose status is
                        // 200 OK, not the actual response.
                        result = new ApiResult<string>(new HttpResponseMessage(), file);
                    }
                }
                catch (WebException e)
                {
                    // A WebException that carries an HTTP response is a server failure, unless its
                    // message is exactly "AppIsObsolete", which is returned without raising
                    // RequestFailed. One with no response counts as no connection.
                    if (e.Response is HttpWebResponse)
                    {
                        if (e.Message == "AppIsObsolete")
                        {
                            result = ApiResult<string>.Failure(ResultStatus.AppIsObsolete);
                        }
                        else
                        {
                            OnRequestFailed(new RequestFailedEventArgs(ResultStatus.ServerError));
                            result = ApiResult<string>.Failure(ResultStatus.ServerError);
                        }
                    }
                    else
                    {
                        OnRequestFailed(new RequestFailedEventArgs(ResultStatus.NoConnection));
                        result = ApiResult<string>.Failure(ResultStatus.NoConnection);
                    }
                }
                catch (OperationCanceledException)
                {
                    // Status 418 marks a cancelled operation in the result. HttpClient reports its
                    // own timeout as TaskCanceledException, so a timed-out download also lands
                    // here.
                    result = ApiResult<string>.OperationCancel(new HttpResponseMessage((HttpStatusCode)418));
                }
                catch (Exception)
                {
                    // Any other failure becomes a server error, including the HttpRequestException
                    // that GetStreamAsync throws for a non-success status.
                    OnRequestFailed(new RequestFailedEventArgs(ResultStatus.ServerError));
                    result = ApiResult<string>.Failure(ResultStatus.ServerError);
                }
            });

            return result;
        }

        /// <summary>
        /// Sends the request for ep and returns the deserialised T. A client can be passed in
        /// already prepared; formattedEndpoint replaces ep.Endpoint, and queryString becomes the
        /// URI query.
        /// </summary>
        internal async Task<ApiResult<T>> GetResultAsync<T>(APIEndpointAttribute ep, HttpClient? client = null,
              HttpContent? content = null, string? formattedEndpoint = null, bool succeedUnlessCertainErrorCode = false, CancellationToken cancellationToken = default, string? queryString = null) where T : class
        {
            try
            {
                if (Connectivity.NetworkAccess != NetworkAccess.Internet)
                {
                    Logger.Info("API call cancelled as not connected to Internet");
                    OnRequestFailed(new RequestFailedEventArgs(ResultStatus.NoConnection));
                    return ApiResult<T>.Failure(ResultStatus.NoConnection);
                }
            }
            catch (NotImplementedException) { }

            // An already cancelled token returns before any network work, with the same 418 status
            // as a cancellation during the request.
            if (cancellationToken.IsCancellationRequested)
            {
                Logger.Info("Operation cancelled: cancellation token requested. Return 418 response.");
                return ApiResult<T>.OperationCancel(new HttpResponseMessage((HttpStatusCode)418), cancellationToken);
            }

            try
            {
                HttpResponseMessage response = await SubmitClientAsync(ep, client, content, formattedEndpoint, cancellationToken, queryString).ConfigureAwait(false);
                DecodedResponse decodedResponse = await DecodedResponse
                                                        .Create(response, securityProvider.Resolve()).ConfigureAwait(false);

                // Global statuses (500, obsolete app, expired or revoked token, 503) end the call
                // here with the raw response, so T is never deserialised for them.
                var globalErrorState = await HandleGlobalErrorStatus(decodedResponse);
                if (globalErrorState.HasValue)
                {
                    return ApiResult<T>.Failure(globalErrorState.Value, response);
                }

                // succeedUnlessCertainErrorCode is passed on as allowNullResponseIfSuccess.
                return await Task.Run(() => this.DeserialiseResponseAsync<T>(ep, decodedResponse, succeedUnlessCertainErrorCode))
                    .ConfigureAwait(false);
            }
            catch (WebException e)
            {
                if (e.Response is HttpWebResponse)
                {
                    if (e.Message == "AppIsObsolete")
                    {
                        return ApiResult<T>.Failure(ResultStatus.AppIsObsolete);
                    }

                    OnRequestFailed(new RequestFailedEventArgs(ResultStatus.ServerError));
                    return ApiResult<T>.Failure(ResultStatus.ServerError);
                }
                else
                {
                    OnRequestFailed(new RequestFailedEventArgs(ResultStatus.NoConnection));
                    return ApiResult<T>.Failure(ResultStatus.NoConnection);
                }
            }
            catch (HttpRequestException)
            {
                // Failures HttpClient reports as HttpRequestException, such as DNS, socket or TLS
                // errors, are treated as no connection.
                OnRequestFailed(new RequestFailedEventArgs(ResultStatus.NoConnection));
                return ApiResult<T>.Failure(ResultStatus.NoConnection);
            }
            catch (OperationCanceledException)
            {
                // HttpClient timeouts also throw an OperationCanceledException subclass, so a
                // timeout is returned as a cancellation with status 418, not as a failure.
                return ApiResult<T>.OperationCancel(new HttpResponseMessage((HttpStatusCode)418), cancellationToken);
            }
        }

        /// <summary>
        /// A null body, or any body under an error status (400 and up), counts as success only when
        /// allowNullResponseIfSuccess is set; otherwise the same body is read again as an ApiError
        /// and reported as a failure.
        /// </summary>
        internal async Task<ApiResult<T>> DeserialiseResponseAsync<T>(APIEndpointAttribute ep, DecodedResponse response, bool allowNullResponseIfSuccess) where T : class
        {
            // A null body, an empty body, or one that isn't valid JSON for T all give null here.
            T contents = await this.DeserialiseContentAsync<T>(response).ConfigureAwait(false);

            // Example: status 200 with a body that deserialises gives success. Status 404 takes
            // the error path even with a body, but with allowNullResponseIfSuccess set it returns
            // success carrying whatever was deserialised.
            if ((contents is not null && (int)response.StatusCode < 400) || allowNullResponseIfSuccess)
            {
                return new ApiResult<T>(response.OriginalResponse, contents);
            }

            // Get reason and check for request to backend team!
            var error = await this.DeserialiseContentAsync<ApiError>(response).ConfigureAwait(false);

            Logger.Warn($"API returned error: {error?.ErrorName ?? "unknown error returned"} {error?.RequestId}");
            Logger.Warn($"    {ep.Method} {ep.Endpoint}");

            if (!(error is null))
            {
                Logger.Warn(error.ErrorDescription + "\n");
            }

            // Each failed response is broadcast through the messenger. The returned ApiError holds
            // a null error when the body doesn't read as an ApiError.
            messenger.Broadcast<FirebaseMessage>(FirebaseApiFailureMessage.Create(response));

            return ApiResult<T>.ApiError(error);
        }

        /// <summary>
        /// Checks run in a fixed order and the first match wins: 500, then a 400 whose error is
        /// "AppIsObsolete", then a 401 whose error is expired or revoked, then 503. Each match
        /// raises RequestFailed with the body's request id, if any, and returns that status. Null
        /// leaves the response to the caller's deserialisation.
        /// </summary>
        protected async Task<ResultStatus?> HandleGlobalErrorStatus(DecodedResponse response)
        {
            if (response.StatusCode == HttpStatusCode.InternalServerError)
            {
                string? requestId = await GetResponseId(response);
                OnRequestFailed(new RequestFailedEventArgs(ResultStatus.ServerError, requestId));
                return ResultStatus.ServerError;
            }
            if (await AppIsObsoleteAsync(response))
            {
                string? requestId = await GetResponseId(response);
                OnRequestFailed(new RequestFailedEventArgs(ResultStatus.AppIsObsolete, requestId));
                return ResultStatus.AppIsObsolete;
            }
            if (await HasBearerTokenExpiredAsync(response))
            {
                string? requestId = await GetResponseId(response);
                OnRequestFailed(new RequestFailedEventArgs(ResultStatus.BearerTokenExpired, requestId));
                return ResultStatus.BearerTokenExpired;
            }
            if (response.StatusCode == HttpStatusCode.ServiceUnavailable)
            {
                string? requestId = await GetResponseId(response);
                OnRequestFailed(new RequestFailedEventArgs(ResultStatus.Maintenance, requestId));
                return ResultStatus.Maintenance;
            }

            return null;
        }

        /// <summary>
        /// Any failure while reading the body yields null, so a missing request id never stops the
        /// status from being reported.
        /// </summary>
        private async Task<string?> GetResponseId(DecodedResponse response)
        {
            try
            {
                var error = await this.DeserialiseContentAsync<ApiError>(response).ConfigureAwait(false);
                return error?.RequestId;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Example: status 401 with body {"error":"BearerTokenRevoked"} gives true. A 401 whose
        /// error is anything else, or that has no error key, gives false and falls through to
        /// normal deserialisation.
        /// </summary>
        private async Task<bool> HasBearerTokenExpiredAsync(DecodedResponse response)
        {
            if (response.StatusCode != HttpStatusCode.Unauthorized || response.Content is null)
            {
                return false;
            }

            // Any JSON object body fits the dictionary; a body that isn't valid JSON gives null
            // here.
            var errorContent = await this.DeserialiseContentAsync<IDictionary<string, object>>(response)
                .ConfigureAwait(false);

            if (errorContent is not null && errorContent.ContainsKey("error"))
            {
                var errorValue = errorContent["error"].ToString();
                return errorValue == "BearerTokenExpired" || errorValue == "BearerTokenRevoked";
            }

            return false;
        }

        /// <summary>
        /// True only for status 400 whose JSON body has an "error" value that reads exactly
        /// "AppIsObsolete"; the comparison is case-sensitive.
        /// </summary>
        private async Task<bool> AppIsObsoleteAsync(DecodedResponse response)
        {
            if (response.StatusCode != HttpStatusCode.BadRequest || response.Content is null)
            {
                return false;
            }

            var errorContent = await this.DeserialiseContentAsync<IDictionary<string, object>>(response)
                .ConfigureAwait(false);
            return (errorContent is not null && errorContent.ContainsKey("error") &&
                errorContent["error"].ToString() == "AppIsObsolete");
        }

        /// <summary>
        /// Builds the request URI and sends it with the verb from ep, returning the raw response.
        /// POST and PUT need content, while GET and DELETE ignore it. A new client comes from
        /// CreateClientAsync; either way, the client gets the endpoint's timeout.
        /// </summary>
        protected virtual async Task<HttpResponseMessage?> SubmitClientAsync(APIEndpointAttribute ep, HttpClient? client = null, HttpContent? content = null, string? formattedEndpoint = null
            , CancellationToken cancellationToken = default, string? querystring = null)
        {
            if (!APIDefinition.APIs.ContainsKey(ep.APIDefinition))
            {
                throw new ArgumentException(nameof(ep));
            }

            if (ep.Method == APIDefinitionHttpMethod.Post || ep.Method == APIDefinitionHttpMethod.Put)
            {
                if (content is null)
                {
                    throw new ArgumentNullException(nameof(content));
                }
            }

            UriBuilder uriBuilder = new UriBuilder(APIDefinition.APIs[ep.APIDefinition]);
            // The query replaces any query in the base address, and querystring is used as given,
            // without encoding.
            if (!string.IsNullOrWhiteSpace(querystring))
            {
                uriBuilder.Query = querystring;
            }

            string endpoint = formattedEndpoint ?? ep.Endpoint;
            // Same root stripping as in DownloadFileAsync, so the base address's path is kept.
            string pathRoot = Path.GetPathRoot(endpoint);
            if (!string.IsNullOrWhiteSpace(pathRoot))
            {
                endpoint = endpoint.Remove(0, pathRoot.Length);
            }
            uriBuilder.Path = Path.Combine(uriBuilder.Path, endpoint);
            Uri uri = uriBuilder.Uri;

            if (client is null)
            {
                client = await CreateClientAsync(ep);
            }
            else
            {
                // A supplied client keeps whatever headers it already has; only the Accept values
                // for ep are added.
                UpdateAcceptHeader(client, ep);
            }

            UpdateTimeout(client, ep);

            try
            {
                switch (ep.Method)
                {
                case APIDefinitionHttpMethod.Get:
                    return await client.GetAsync(uri, cancellationToken).ConfigureAwait(false);
                case APIDefinitionHttpMethod.Post:
                    return await client.PostAsync(uri, content, cancellationToken).ConfigureAwait(false);
                case APIDefinitionHttpMethod.Put:
                    return await client.PutAsync(uri, content, cancellationToken).ConfigureAwait(false);
                case APIDefinitionHttpMethod.Delete:
                    return await client.DeleteAsync(uri, cancellationToken).ConfigureAwait(false);
                default:
                    throw new NotSupportedException();
                }
            }
            catch (NotSupportedException)
            {
                throw;
            }
            catch (JsonException e)
            {
                // A JsonException raised while sending is logged, and the method returns null
                // instead of throwing.
                Logger.Crit("JSON failed to parse correctly");
                Logger.Exception(e);
            }
            catch (OperationCanceledException)
            {
                // Cancellations and timeouts propagate so that GetResultAsync can turn them into a
                // 418 result.
                throw;
            }
            return null;
        }

        #region parsing code

        /// <summary>
        /// Parses JSON into T. For the HAL types, plain or encrypted, and a T that carries
        /// MagicBoxEmbeddedHalKeyNameAttribute, the value is taken from the "_embedded" member.
        /// Wherever nothing is found there, the whole document is parsed as T instead.
        /// </summary>
        protected T? Deserialise<T>(string jsonContent, string mimeType = MimeTypeJson)
        {
            // If is embedded content from HAL...
            if (mimeType == MimeTypeHALJson || mimeType == MimeTypeHALJsonSecure)
            {
                MagicBoxEmbeddedHalKeyNameAttribute attribute
                    = typeof(T).GetTypeInfo().GetCustomAttribute(typeof(MagicBoxEmbeddedHalKeyNameAttribute)) as MagicBoxEmbeddedHalKeyNameAttribute;

                if (attribute is not null)
                {
                    // In FullObject mode the whole "_embedded" object is T itself; a default value
                    // falls through to plain parsing.
                    if (attribute.SerialisationMode == MagicBoxEmbeddedHalKeyNameAttribute.SerialisationModeType.FullObject)
                    {
                        HalJsonSolidContainer<T>? container = JsonConvert.DeserializeObject<HalJsonSolidContainer<T>>(jsonContent, SerializerSettings);
                        if (container is not null)
                        {
                            if (!EqualityComparer<T>.Default.Equals(container.Embedded, default))
                            {
                                return container.Embedded;
                            }
                        }
                    }
                    else if ((object)typeof(T) is IEnumerable)
                    {
                        HalJsonContainerArray<T>? containerArray = JsonConvert.DeserializeObject<HalJsonContainerArray<T>>(jsonContent, SerializerSettings);
                        if (containerArray is not null && containerArray.Embedded is not null)
                        {
                            if (containerArray.Embedded.ContainsKey(attribute.KeyName))
                            {
                                return (T)(object)containerArray.Embedded[attribute.KeyName];
                            }
                        }
                    }
                    else
                    {
                        // "_embedded" is read as a dictionary of T, and the entry named by
                        // attribute.KeyName is returned; a missing key falls through to plain
                        // parsing.
                        HalJsonContainerSingle<T>? containerSingle = JsonConvert.DeserializeObject<HalJsonContainerSingle<T>>(jsonContent, SerializerSettings);
                        if (containerSingle is not null && containerSingle.Embedded is not null)
                        {
                            if (containerSingle.Embedded.ContainsKey(attribute.KeyName))
                            {
                                return containerSingle.Embedded[attribute.KeyName];
                            }
                        }
                    }
                }
            }
            // Also the path for non-HAL MIME types and for types without the attribute.
            return JsonConvert.DeserializeObject<T>(jsonContent, SerializerSettings);
        }

        /// <summary>
        /// Only plain and encrypted JSON are supported. The encrypted form is the serialised JSON
        /// passed through the security provider's Encrypt, and any other MIME type throws
        /// NotSupportedException.
        /// </summary>
        protected async Task<string> SerialiseAsync(object data, string mimeType = MimeTypeJson)
        {
            string? serialize = null;

            if (mimeType == MimeTypeJson)
            {
                serialize = JsonConvert.SerializeObject(data, Formatting.None, SerializerSettings);
            }
            else if (mimeType == MimeTypeJsonSecure)
            {
                string content = JsonConvert.SerializeObject(data, Formatting.None, SerializerSettings);
                serialize = await securityProvider.Resolve().Encrypt(content).ConfigureAwait(false);
            }
            else
            {
                throw new NotSupportedException($"Unsupported mime type serialisation: {mimeType}");
            }

            return serialize;
        }

        /// <summary>
        /// Serialises on the thread pool and wraps the text in UTF-8 StringContent whose
        /// Content-Type is the same MIME type used to produce it.
        /// </summary>
        protected Task<HttpContent> SerialiseContentAsync(object data, bool shouldUseSecureChannel)
        {
            return Task.Run(async () =>
            {
                string mimeType = shouldUseSecureChannel ? MimeTypeJsonSecure : MimeTypeJson;
                return (HttpContent)new StringContent(await SerialiseAsync(data, mimeType).ConfigureAwait(false), Encoding.UTF8, mimeType);
            });
        }

        /// <summary>
        /// Deserialises on the thread pool using the response's MIME type, so HAL unwrapping
        /// follows what the server declared. Empty content and malformed JSON give default(T)
        /// rather than an exception; other exceptions from Deserialise still fault the task.
        /// </summary>
        protected Task<T?> DeserialiseContentAsync<T>(DecodedResponse response)
        {
            return Task.Run(() =>
            {
                if (!string.IsNullOrEmpty(response.Content))
                {
                    try
                    {
                        return Deserialise<T>(response.Content, response.MimeType);
                    }
                    catch (JsonException)
                    {
                        // Don't care about this!
                    }
                }
                return default(T);
            });
        }

        #endregion parsing code

        /// <summary>
        /// Fired when a request fails with the API
        /// </summary>
        public event EventHandler<RequestFailedEventArgs>? RequestFailed;

        /// <summary>
        /// Handlers run synchronously on whichever thread reports the failure, which may be a
        /// thread-pool thread.
        /// </summary>
        protected void OnRequestFailed(RequestFailedEventArgs args)
        {
            if (args is null)
            {
                return;
            }

            this.RequestFailed?.Invoke(this, args);
        }

        /// <summary>
        /// ep.Timeout is in milliseconds and wins when positive; otherwise each verb uses its own
        /// build constant. Example: ep.Timeout = 30000 gives 30 seconds, while ep.Timeout = 0 on a
        /// PUT gives ApiTimeoutPut. Any other method leaves the client's timeout unchanged.
        /// </summary>
        protected virtual void UpdateTimeout(HttpClient client, APIEndpointAttribute ep)
        {
            if (ep.Timeout > 0)
            {
                client.Timeout = TimeSpan.FromMilliseconds(ep.Timeout);
            }
            else
            {
                switch (ep.Method)
                {
                case APIDefinitionHttpMethod.Get:
                    client.Timeout = TimeSpan.FromMilliseconds(BuildData.Instance.Constants.ApiTimeoutGet);
                    break;
                case APIDefinitionHttpMethod.Post:
                    client.Timeout = TimeSpan.FromMilliseconds(BuildData.Instance.Constants.ApiTimeoutPost);
                    break;
                case APIDefinitionHttpMethod.Put:
                    client.Timeout = TimeSpan.FromMilliseconds(BuildData.Instance.Constants.ApiTimeoutPut);
                    break;
                case APIDefinitionHttpMethod.Delete:
                    client.Timeout = TimeSpan.FromMilliseconds(BuildData.Instance.Constants.ApiTimeoutDelete);
                    break;
                }
            }
        }

        #region JSON HAL Container Classes
        /// <summary>
        /// Shape of a HAL document: "_links" maps relation names to link objects, and "_embedded"
        /// maps key names to embedded values.
        /// </summary>
        private class HalJsonDictionaryContainer<T>
        {
            [JsonProperty(PropertyName = "_links")]
            public IDictionary<string, IDictionary<string, object>>? Links { get; set; }

            [JsonProperty(PropertyName = "_embedded")]
            public IDictionary<string, T>? Embedded { get; set; }
        }

        /// <summary>
        /// HAL document whose "_embedded" member is itself the T value, used in FullObject mode.
        /// </summary>
        private class HalJsonSolidContainer<T>
        {
            [JsonProperty(PropertyName = "_links")]
            public IDictionary<string, IDictionary<string, object>>? Links { get; set; }

            [JsonProperty(PropertyName = "_embedded")]
            public T? Embedded { get; set; }
        }

        /// <summary>
        /// Each embedded value is a single TObject.
        /// </summary>
        private class HalJsonContainerSingle<TObject> : HalJsonDictionaryContainer<TObject>
        { }

        /// <summary>
        /// Each embedded value is a sequence of TObject.
        /// </summary>
        private class HalJsonContainerArray<TObject> : HalJsonDictionaryContainer<IEnumerable<TObject>>
        { }

        #endregion
    }
}
