/*
 * Sends screen views and events to the analytics provider's tracker and attaches a user ID once
 * one is known. The constructor fills the tracker config from build constants and the platform
 * version. It then subscribes to hub messages, so other code can report views, events, device
 * registration and login by broadcasting instead of calling this service. InitTracker is called
 * last, after every config value has been assigned.
 */
using System.Threading.Tasks;
using Lanmerix.Mobile.Common.Network.Security;

namespace Lanmerix.Mobile.Common
{
    public class DefaultAnalyticsService : IAnalyticsService
    {
        private readonly ISecurityProviderResolver security;
        private readonly IAnalyticsProvider analyticsProvider;
        public const string UIAction = "UIAction";

        public DefaultAnalyticsService(IPlatformService platform, IMessengerHub messengerHub,
            ISecurityProviderResolver security, IAnalyticsProvider analyticsProvider)
        {
            this.security = security;
            this.analyticsProvider = analyticsProvider;
            
            analyticsProvider.Current.Config.TrackingId = BuildData.Instance.Constants.GoogleAnalyticsTrackingId;
            analyticsProvider.Current.Config.MeasurementId = BuildData.Instance.Constants.GoogleAnalyticsMeasurementId;
            analyticsProvider.Current.Config.ApiSecret = BuildData.Instance.Constants.GoogleAnalyticsApiSecret;
            analyticsProvider.Current.Config.AltMeasurementId = BuildData.Instance.Constants.GoogleAnalyticsAltMeasurementId;
            analyticsProvider.Current.Config.AltApiSecret = BuildData.Instance.Constants.GoogleAnalyticsAltApiSecret;
            analyticsProvider.Current.Config.AppName = "Lanmerix Mobile";
            analyticsProvider.Current.Config.AppVersion = platform.ApplicationVersion;
            analyticsProvider.Current.Config.UseSecure = true;

            // The returned subscription handles are discarded, so nothing here ever unsubscribes
            // these handlers.
            messengerHub.Subscribe<TrackViewMessage>((x) => this.TrackView(x.ScreenName));
            messengerHub.Subscribe<TrackEventMessage>((x) => this.TrackEvent(x.Category, x.Action, x.Label, x.Value));
            messengerHub.Subscribe<DeviceRegistrationCompleteMessage>(async (x) => await SetUserId(x.UserId));
            messengerHub.Subscribe<LoginSuccessfulMessage>(async (x) => await SetUserId(x.UserId));

            analyticsProvider.Current.InitTracker();
        }

        /// <summary>
        /// Sets the tracker's user ID only when none is set yet and the new one is non-empty. The
        /// first ID from registration or login therefore wins, and later ones are ignored.
        /// </summary>
        private async Task SetUserId(string userId)
        {
            if (string.IsNullOrEmpty(analyticsProvider.Current.Tracker.UserId) && !string.IsNullOrEmpty(userId))
            {
                analyticsProvider.Current.Tracker.UserId = userId;
            }
        }

        public void TrackView(string screenName)
        {
            this.analyticsProvider.Current.Tracker.SendView(screenName);
        }

        /// <summary>
        /// Picks the richest SendEvent overload the arguments allow. A value is sent only with a
        /// non-blank label, so TrackEvent("Menu", "Tap", null, 3) sends just the category and
        /// action.
        /// </summary>
        public void TrackEvent(string category, string action, string label = null, long? value = null)
        {
            if (value.HasValue && !string.IsNullOrWhiteSpace(label))
            {
                this.analyticsProvider.Current.Tracker.SendEvent(category, action, label, value.Value);
            }
            else if (!string.IsNullOrWhiteSpace(label))
            {
                this.analyticsProvider.Current.Tracker.SendEvent(category, action, label);
            }
            else
            {
                this.analyticsProvider.Current.Tracker.SendEvent(category, action);
            }
        }
    }
}
