/*
 * Fetches the HTML of a message shown after login. It returns null when the AppMessaging feature
 * is off, when the API gives no or empty content, or when any exception occurs, so callers need
 * only a null check.
 */
using System;
using System.Threading.Tasks;
using Lanmerix.Mobile.Common.Network.PostLoginMessage;

namespace Lanmerix.Mobile.Common
{
    public class PostLoginMessageService : IPostLoginMessageService
    {
        private readonly IMessengerHub messengerHub;
        private readonly IPostLoginMessageApi api;

        public PostLoginMessageService(IMessengerHub messengerHub, IPostLoginMessageApi api)
        {
            this.messengerHub = messengerHub;
            this.api = api;
        }

        public async Task<string> GetPostLoginMessage()
        {
            try
            {
                if (!Feature.AppMessaging.IsEnabled())
                {
                    return null;
                }

                var result = await api.GetHtmlContent();

                if (result.HasResponse && !string.IsNullOrEmpty(result.Response))
                {
                    return result.Response;
                }

                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
