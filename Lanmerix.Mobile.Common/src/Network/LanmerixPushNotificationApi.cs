/*
 * Sends the device's push token and the user's notification preference to the push-notification
 * API. Each endpoint method finds its attribute by method name and parameter types, serialises its
 * body (secured when the attribute asks for it) and submits it through a client from
 * CreateClientAsync. Registration wraps the submitted result in a fixed reply, while the
 * preference call reduces it to a success flag.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using static Lanmerix.Mobile.Common.Network.ApiResultExtension;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network.Security;

namespace Lanmerix.Mobile.Common.Network
{
    public class LanmerixPushNotificationApi : MagicBoxBase, ILanmerixPushNotificationApi
    {
        public LanmerixPushNotificationApi(HttpMessageHandler messageHandler,
            IPlatformService platformService,
            ISecurityProviderResolver security,
            IBearerTokenStorage tokenStorage,
            IMessengerHub messenger)
            : base(messageHandler, security, platformService, messenger, tokenStorage)
        {
            // Must match the flags on the endpoint attributes below, or the endpoint lookup fails.
            CurrentAPI = APIDefinitionIdentifier.ExternalPushNotification | APIDefinitionIdentifier.UAT;
        }

        protected override async Task<HttpClient> CreateClientAsync(APIEndpointAttribute ep)
        {
            // Unlike the open-banking client, this one keeps the base client setup and only adds
            // the agent header and bearer token.
            var client = await base.CreateClientAsync(ep).ConfigureAwait(false);            
            return await SetAgentAndApplyBearerToken(ep, client).ConfigureAwait(false);
        }

        /// <summary>
        /// A new settings object is built on every read. Enums are written by name with their case
        /// unchanged, and null properties are left out of the body.
        /// </summary>
        protected override JsonSerializerSettings SerializerSettings =>
            new JsonSerializerSettings
            {
                Converters = new List<JsonConverter> {
                    new StringEnumConverter(new DefaultNamingStrategy())
                },
                NullValueHandling = NullValueHandling.Ignore,
            };

        [APIEndpoint(APIDefinitionIdentifier.ExternalPushNotification | APIDefinitionIdentifier.UAT, "/notifications/devices", APIDefinitionHttpMethod.Put, requiresBearer: true, true, true)]
        public async Task<IApiResult<StatusReply>> PutPushNotificationToken(string token, PlatformType platform)
        {
            // Any platform other than Android is registered as APNs.
            var devicePlatform = platform == PlatformType.Android ? "fcmv1" : "apns";                                      
            // The lookup goes by this name string and these parameter types, so renaming the
            // method or changing its parameters needs the same change here.
            APIEndpointAttribute ep = GetAPIEndpointForMethod("PutPushNotificationToken", new Type[] { typeof(string), typeof(PlatformType) });
            // The token is sent as PnsHandle beside the platform string chosen above.
            var content = await SerialiseContentAsync(new PushNotificationData { DevicePlatform = devicePlatform, PnsHandle = token }, ep.ShouldUseSecureMessaging);
            var result = await SubmitClientAsync(ep, content: content);
            // The reply body is always the fixed status OK; the status code on the submitted
            // result carries the real outcome.
            return new ApiResult<StatusReply>(result, new StatusReply { Status = "OK" });
        }

        [APIEndpoint(APIDefinitionIdentifier.ExternalPushNotification | APIDefinitionIdentifier.UAT, "/notifications/preference", APIDefinitionHttpMethod.Post, requiresBearer: true, true, true)]
        public async Task<bool> PostNotificationPreference(NotificationPreference notificationPreference)
        {
            // The preference is wrapped in a request object rather than sent bare, so the body
            // carries it under its own property.
            var request = new NotificationPreferenceRequest { NotificationPreference = notificationPreference };
            APIEndpointAttribute ep = GetAPIEndpointForMethod("PostNotificationPreference", new Type[] { typeof(NotificationPreference) });
            var content = await SerialiseContentAsync(request, ep.ShouldUseSecureMessaging);
            // A null submit result and a non-success status both give false, so callers cannot
            // tell a failed send from a rejected request.
            return (await SubmitClientAsync(ep, content: content))?.IsSuccessStatusCode ?? false;
        }
    }
}
