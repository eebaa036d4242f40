/*
 * Caches GET responses in memory for 15 minutes, keyed by formatted endpoint path. GET requests
 * for the same path are serialised by that path's AsyncLock, so a concurrent caller waits and then
 * receives the response the first caller stored. Any non-GET request clears every cache unless its
 * endpoint sets PreserveCache. Each path keeps only its latest querystring, so alternating queries
 * keep replacing each other.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System;
using System.Collections.Generic;
using Lanmerix.Mobile.Common.Network.Security;
using System.Net.Http.Headers;

namespace Lanmerix.Mobile.Common.Network
{
    public abstract class MagicBoxCache : MagicBoxBase
    {
        public MagicBoxCache(HttpMessageHandler messageHandler, ISecurityProviderResolver securityProvider,
            IPlatformService platformService, IMessengerHub messenger, IBearerTokenStorage tokenStorage)
            : base(messageHandler, securityProvider, platformService, messenger, tokenStorage) { }

        #region caching code

        /// <summary>
        /// Keyed by the formatted endpoint path without the query string; each entry holds the
        /// response for one querystring at a time.
        /// </summary>
        Dictionary<string, EndpointCache> caches = new Dictionary<string, EndpointCache>();

        /// <summary>
        /// A cache hit returns the same HttpResponseMessage instance that was stored.
        /// </summary>
        protected override async Task<HttpResponseMessage?> SubmitClientAsync(APIEndpointAttribute ep, HttpClient? client = null,
            HttpContent? content = null, string? formattedEndpoint = null, CancellationToken cancellationToken = default, string? querystring = null)
        {
            // Clear cache if performing anything other than a GET
            if (ep.Method != APIDefinitionHttpMethod.Get)
            {
                if (!ep.PreserveCache)
                {
                    ClearAllCaches();
                }
                return await base.SubmitClientAsync(ep, client, content, formattedEndpoint, cancellationToken, querystring).ConfigureAwait(false);
            }

            // Else if caching EP, consider whether to return the cached response
            string endpointPath = formattedEndpoint ?? ep.Endpoint;
            var cache = CacheForEndpoint(endpointPath);

            // The lock is held across the network call, so only one request per path is in flight
            // at a time.
            using (await cache.Lock.LockAsync().ConfigureAwait(false))
            {
                var cachedResponse = cache.GetCachedResponse(querystring);
                if (cachedResponse is not null)
                {
                    return cachedResponse;
                }

                var response = await base.SubmitClientAsync(ep, client, content, formattedEndpoint, cancellationToken, querystring).ConfigureAwait(false);
                // Don't cache anything marked as DoNotCache
                if (!ep.DoNotCache)
                {
                    // Storing replaces the response for any earlier query on this path. Example:
                    // with "page=1" cached, a request for "page=2" misses and fetches, and the
                    // path then holds only "page=2".
                    cache.SetResponse(response, querystring);
                }
                return response;
            }
        }

        public void ClearAllCaches()
        {
            lock (caches)
            {
                caches.Clear();
            }
        }

        /// <summary>
        /// endpoint must be the exact key string: the formattedEndpoint when one was given,
        /// otherwise ep.Endpoint.
        /// </summary>
        public void ClearCacheForEndpoint(string endpoint)
        {
            lock (caches)
            {
                if (caches.ContainsKey(endpoint))
                {
                    caches.Remove(endpoint);
                }
            }
        }

        /// <summary>
        /// Creates the entry under the dictionary lock, so two callers for a new path share one
        /// EndpointCache and one AsyncLock.
        /// </summary>
        EndpointCache CacheForEndpoint(string endpoint)
        {
            lock (caches)
            {
                if (!caches.ContainsKey(endpoint))
                {
                    caches[endpoint] = new EndpointCache();
                }
                return caches[endpoint];
            }
        }

        class EndpointCache
        {
            public AsyncLock Lock = new AsyncLock();
            HttpResponseMessage? response;
            string? querystring;
            /// <summary>
            /// Starts at its default value, so a fresh entry reads as expired.
            /// </summary>
            DateTimeOffset cachedTime;

            /// <summary>
            /// Expiry drops the stored response; a querystring mismatch returns null but leaves the
            /// stored response in place.
            /// </summary>
            public HttpResponseMessage? GetCachedResponse(string? querystring)
            {
                if (HasExpired())
                {
                    response = null;
                }
                return querystring == this.querystring ? response : null;
            }

            private bool HasExpired()
            {
                // Measured from the last stored response; an age over 15 minutes counts as
                // expired.
                return (DateTimeOffset.UtcNow - cachedTime) > TimeSpan.FromMinutes(15);
            }

            public void SetResponse(HttpResponseMessage? response, string? querystring)
            {
                if (ShouldCache(response))
                {
                    this.response = response;
                    this.querystring = querystring;
                    cachedTime = DateTimeOffset.UtcNow;
                }
            }

            private static bool ShouldCache(HttpResponseMessage? message)
            {
                // A null response or an error status (400 and up) is never stored.
                if (message is null || (int)message.StatusCode >= 400)
                {
                    return false;
                }
                var headers = message.Headers;
                if (headers is null)
                {
                    return true;
                }

                // A response with Cache-Control: no-cache is not stored; all other responses are.
                return !(headers.CacheControl?.NoCache == true);
            }
        }

        #endregion
    }
}
