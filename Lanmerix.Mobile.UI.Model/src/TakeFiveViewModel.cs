/*
 * Page model for an informational screen that logs each interaction under the TakeFive category.
 * It posts a show activity on appearing, a click when going back, and a click carrying the web
 * address before that address is opened through the platform service.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model
{
    public class TakeFiveViewModel : PageViewModelBase
    {
        private readonly ILanmerixApi api;
        private readonly IPlatformService platform;
        public override string AutoTrackedScreenName => "TakeFivePage";

        public TakeFiveViewModel(IMessengerHub messenger, ILanmerixApi lanmerixApi, IPlatformService platformService) :
            base(messenger)
        {
            api = lanmerixApi;
            platform = platformService;
        }

        public override async Task OnAppearingAsync()
        {
            await PostMiAsync("Screen", "Show");
            await base.OnAppearingAsync();
        }

        /// <summary>
        /// The back click activity and the pop-view message run in parallel, so navigation does not
        /// wait for the activity request.
        /// </summary>
        public ICommand BackCommand => new LockingAsyncCommand(async _ =>
        {
            await Task.WhenAll(
                PostMiAsync("BackButton", "Click"),
                Messenger.BroadcastAsync(new PopViewMessage())
            );
        });

        public ICommand WebSiteLinkCommand => new LockingAsyncCommand(async _ =>
        {
            // The activity is awaited first, so a failing request stops the link from opening.
            await PostMiAsync("HttpLink", "Click", Strings.TakeFiveWebUrl);
            platform.OpenUri(new Uri(Strings.TakeFiveWebUrl));
        });

        private Task PostMiAsync(string component, string action,
            string? description = null) =>
            api.PostMiActivity(new Activity()
            {
                Category = "TakeFive",
                Screen = AutoTrackedScreenName,
                Component = component,
                Action = action,
                Description = description
            });
    }
}
