/*
 * View model for the screen that sends the user to the app store for their platform. The passcode
 * screen opens it once login attempts run out, unless the pre-login toggles contain "DisableReg".
 * Its only command opens a store address chosen from the running device platform, using the MAUI
 * launcher.
 */
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;
using System;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.Common.Network.Security;
using Lanmerix.Mobile.UI.Model.ContactDetails;

namespace Lanmerix.Mobile.UI.Model
{
    public class NmaRegAddScreenViewmodel : ContactDetailsViewModelBase
    {
        private readonly ILanmerixApi _lanmerixApi;
        public NmaRegAddScreenViewmodel(IMessengerHub messenger, ILanmerixApi api) : base(messenger, api)
        {
            _lanmerixApi = api;
        }

        /// <summary>
        /// Being expression-bodied, the property builds a new command each time it is read. The
        /// store address is chosen at execution time, not at construction.
        /// </summary>
        public ICommand OpenStoresCommand => new AsyncCommand(async obj =>
        {
            var appStoreUrl = string.Empty;

            if (DeviceInfo.Platform == DevicePlatform.Android)
            {
                appStoreUrl = "https://storelink.example/newapp-ema-and";
            }

            else if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                appStoreUrl = "https://storelink.example/newapp-ema-ios";
            }

            await Launcher.OpenAsync(appStoreUrl);

        });

    }
}
