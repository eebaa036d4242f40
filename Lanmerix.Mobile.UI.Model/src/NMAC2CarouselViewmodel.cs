/*
 * Backs a second carousel screen with a store link for the new app and a close action. The view
 * event and each command post an Activity record tagged with this screen before acting. The store
 * command picks both the link and the reported component name from the current platform.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.ContactDetails;
using ContactDetails = Lanmerix.Mobile.Common.Domain.ContactDetails;
using ContactDetailsPage = Lanmerix.Mobile.UI.Model.ContactDetails.ContactDetailsSummaryViewModel;

namespace Lanmerix.Mobile.UI.Model
{
    public class NMAC2CarouselViewmodel : ContactDetailsViewModelBase
    {
        private readonly ILanmerixApi api;

        public NMAC2CarouselViewmodel(IMessengerHub messenger, ILanmerixApi api) : base(messenger, api)
        {
            this.api = api;
        }

        public override async Task OnAppearingAsync()
        {
            // The view event is awaited before base.OnAppearingAsync runs.
            await api.PostMiActivity(new Activity
            {
                Category = "NMA_S3",
                Screen = "C2CarouselScreen",
                Component = "C2Carousel",
                Action = "View"
            });
            await base.OnAppearingAsync();
        }

        public ICommand OpenStoresCommand => new AsyncCommand(async _ =>
        {
            // Both values stay empty on platforms other than Android and iOS. In that case the
            // click is reported with an empty component and the empty URL is passed to Launcher.
            string component = string.Empty;
            string storeurl = string.Empty;
            if (DeviceInfo.Platform == DevicePlatform.Android)
            {
                storeurl = "https://store-link.example/newapp-ema-and";
                component = "GooglePlayCTA";
            }
            else if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                 storeurl = "https://store-link.example/newapp-ema-ios";
                 component = "AppStoreCTA";
            }

            // The click is awaited before the store opens, so if the post throws, Launcher is
            // never called.
            await api.PostMiActivity(new Activity
            {
                Category = "NMA_S3",
                Screen = "C2CarouselScreen",
                Component = component,
                Action = "Click"
            });

            await Launcher.OpenAsync(storeurl);
        });

        public ICommand CloseCommand => new LockingAsyncCommand(async obj =>
        {
            // The CloseCTA click is recorded before the PopViewMessage broadcast removes this
            // view.
            await api.PostMiActivity(new Activity
            {
                Category = "NMA_S3",
                Screen = "C2CarouselScreen",
                Component = "CloseCTA",
                Action = "Click"
            });
            await Messenger.BroadcastAsync(new PopViewMessage());
        });
    }
}
