/*
 * Turns FirebaseMessage broadcasts into Firebase analytics events. Each message gets platform, app
 * version and client ID properties. It also gets user and installation IDs from the security
 * provider unless the event is one of the listed storage or device-binding errors. The message is
 * then handed to the platform's tracking call, and any exception along the way is logged rather
 * than thrown back to the hub.
 */
using System.Text;
using System.Threading.Tasks;
using Lanmerix.Mobile.Common.Network.Security;

namespace Lanmerix.Mobile.Common
{
    public class FirebaseAnalyticsService
    {
        protected const string PLATFORM_KEY = "Platform";
        private readonly ISecurityProviderResolver securityResolver;
        private readonly IPlatformService platform;

        public FirebaseAnalyticsService(
            IMessengerHub messenger,
            ISecurityProviderResolver securityResolver,
            IPlatformService platform)
        {
            this.securityResolver = securityResolver;
            this.platform = platform;
            messenger.Subscribe<FirebaseMessage>(ProcessMessage);
        }

        /// <summary>
        /// The order matters: tracking sends the properties that AddUserDetails has just added.
        /// </summary>
        private async Task ProcessMessage(FirebaseMessage message)
        {
            try
            {
                await AddUserDetails(message);
                LogEvent(message);
                TrackEvent(message);
            }
            catch (System.Exception ex)
            {
                Logger.Warn("Failed to log Firebase Analytics message");
                Logger.Exception(ex);
            }
        }

        private async Task AddUserDetails(FirebaseMessage message)
        {
            // Dictionary.Add throws if the message already holds one of these keys; ProcessMessage
            // then logs the exception, and nothing is tracked.
            message.Properties.Add(PLATFORM_KEY, this.platform.CurrentPlatformType.ToString());
            message.Properties.Add("AppVersion", $"{Strings.Version} {this.platform.ApplicationVersion} ({BuildData.Instance.BuildNumber})");
            message.Properties.Add("ClientId", BuildData.Instance.Constants.ClientId);

            // These listed events are sent without the user and installation ID lookups; every
            // other event waits on both.
            if (message.EventName != "AndroidSecureStorageException" &&
                message.EventName != "DeviceBindingSDKException" &&
                message.EventName != "ObjectiveCException-SecureStorageSDKException" &&
                !message.EventName.StartsWith("PersistentStorage-"))
            {
                var security = this.securityResolver.Resolve();
                message.Properties.Add("UserId", await security.GetUserId());
                message.Properties.Add("InstallationId", await security.GetInstallationId());
            }
        }

        private static void LogEvent(FirebaseMessage message)
        {
            var sb = new StringBuilder();
            sb.AppendLine($"Sending '{message.EventName}' event to Firebase: ");
            foreach (var prop in message.Properties)
            {
                sb.AppendLine($"    {prop.Key} = {prop.Value}");
            }
            
        }
        
        protected void TrackEvent(FirebaseMessage message)
        {
            this.platform.FirebaseAnalyticsTrackEvent(message.EventName, message.Properties);
        }
    }
}
