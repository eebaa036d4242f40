/*
 * Backs a take-over screen whose single command opens the new app's store page for the current
 * platform, without posting any Activity record.
 */
using System.Windows.Input;
using Microsoft.Maui;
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
    public class NMAC5TakeOverViewmodel : ContactDetailsViewModelBase
    {
        private readonly ILanmerixApi _lanmerixApi;
        public NMAC5TakeOverViewmodel(IMessengerHub messenger, ILanmerixApi api) : base(messenger,api)
        {
            _lanmerixApi = api;
        }

        public ICommand OpenStoresCommand => new AsyncCommand(async _ =>
        {
            string storeurl = string.Empty;
            // Only Android and iOS set a URL; on other platforms the empty string reaches
            // Launcher.OpenAsync.
            if (DeviceInfo.Platform == DevicePlatform.Android)
            {
                storeurl = "https://store-link.example/newapp-ema-and";
            }
            else if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                storeurl = "https://store-link.example/newapp-ema-ios";
            }

            await Launcher.OpenAsync(storeurl);
        });
    }
}
