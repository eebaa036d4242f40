/*
 * FAQ screen backed by the local faq.html page. It hides the "TakeFive" section when the
 * SendFeedback feature is off. Clicks on external web links and in-app links are each reported to
 * the API as an activity record, and in-app links also trigger navigation through the messenger.
 * The reporting is fire-and-forget: faults are only logged and the base handling runs straight
 * away.
 */
namespace Lanmerix.Mobile.UI.Model
{
    using Lanmerix.Mobile.Common;
    using Lanmerix.Mobile.Common.Domain;
    using Lanmerix.Mobile.Common.Network;
    using System;
    using System.Threading.Tasks;

    public class FaqsViewModel : LocalWebViewModel
    {
        private readonly ILanmerixApi Api;

        public FaqsViewModel(IPlatformService platform, IMessengerHub messenger, ILanmerixApi api)
            : base(platform, messenger)
        {
            this.Api = api;

            if (!FeatureExtension.IsEnabled(Common.Feature.SendFeedback))
            {
                // Sections are hidden by name, so this string must match the section identifier in
                // faq.html.
                SectionsToHide.Add("TakeFive");
            }
        }

        public override string ResourceFilename => "faq.html";

        public override string Title => Strings.MoreFAQs;
        
        public override string AutoTrackedScreenName
        {
            get
            {
                return "FAQs";
            }
        }

        public override void OpenedExternalLink(string url)
        {
            this.PostMiAsync("HttpLink", "Click", url).LogIfFaulted();
            base.OpenedExternalLink(url);
        }

        public override void OpenedAppLink(string url)
        {
            // Posting the activity and opening the linked view run together. Neither is awaited,
            // and a fault in either is only logged.
            Task.WhenAll(this.PostMiAsync("AppLink", "Click", url), this.Messenger.BroadcastAsync(OpenViewMessage.ForAppLink(url))).LogIfFaulted();
            base.OpenedAppLink(url);
        }

        /// <summary>
        /// Builds the activity with the fixed "FAQs" category and this screen's tracked name. The
        /// clicked URL goes in Description.
        /// </summary>
        private Task PostMiAsync(string component, string action, string url)
        {
            return this.Api.PostMiActivity(new Activity
            {
                Category = "FAQs",
                Screen = this.AutoTrackedScreenName,
                Component = component,
                Action = action,
                Description = url
            });
        }
    }
}
