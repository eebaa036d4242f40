/*
 * Shared permission and push-token logic for the platform services; subclasses supply push set-up,
 * notification permission and the phone-state rationale checks. Camera and phone-state calls pass
 * straight through to MAUI Permissions. A push token reaches the API through TokenUpdated. That
 * method opens storage with the device fingerprint as passphrase and compares the token with the
 * last registered one. It calls the API only when the token has changed, and saves it back after a
 * 2xx response. Location permission takes separate iOS and Android paths, because iOS will not ask
 * again after a denial while Android shows an alert first.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.Common
{
    public abstract class PermissionsServiceBase : IPermissionsService
    {
        /// <summary>
        /// Storage file and key under which the last successfully registered push token is kept;
        /// TokenUpdated both reads and writes them.
        /// </summary>
        internal const string PushTokenFileName = "push.dat";

        internal const string PushTokenKey = "PushToken";

        protected readonly ILanmerixPushNotificationApi api;

        private readonly IPersistentStorage storage;

        private readonly IPlatformService platformService;

        protected PermissionsServiceBase(ILanmerixPushNotificationApi api, IPersistentStorage storage, IPlatformService platformService)
        {
            this.api = api;
            this.storage = storage;
            this.platformService = platformService;
        }

        public abstract Task InitialisePushNotifications();

        /// <summary>
        /// Registers a token only when it differs from the stored one, so repeated platform
        /// callbacks with the same token cause no API traffic. If the storage cannot be opened,
        /// nothing happens. The token is saved only after a 2xx response, so a failed registration
        /// leaves the old value in place and a later call with the same token tries again.
        /// </summary>
        protected async Task TokenUpdated(string token, PlatformType platformType)
        {
            if (await storage.OpenAsync(PushTokenFileName, platformService.DeviceFingerprint))
            {
                var storedToken = await storage.GetDataAsync<string>(PushTokenFileName, PushTokenKey);

                if (token != storedToken)
                {
                    var result = await api.PutPushNotificationToken(token, platformType);

                    // HasResponse is checked before the status code is trusted; for example 204
                    // passes, while 301 or 400 do not.
                    if (result.HasResponse && result.StatusCode >= 200 && result.StatusCode <= 299)
                    {
                        Logger.Info("Registered device token with Push API.");

                        await storage.PutDataAsync(PushTokenFileName, PushTokenKey, token);
                        // WriteAsync follows PutDataAsync to persist the file, using the same
                        // fingerprint passphrase that opened it.
                        await storage.WriteAsync(PushTokenFileName, platformService.DeviceFingerprint);
                    }
                    else
                    {
                        Logger.Info("Failed to register device token with Push API.");
                    }
                }
            }
        }

        public async Task UpdatePushNotificationStatus(bool notificationStatus)
        {
            // Maps the flag onto the API's On/Off preference; the API result is not inspected.
            await api.PostNotificationPreference(notificationStatus ? NotificationPreference.On : NotificationPreference.Off);
        }

        public async Task<PermissionStatus> AcquireCameraPermissionAsync()
        {
            return await Permissions.RequestAsync<Permissions.Camera>();
        }

        public async Task<PermissionStatus> GetCameraPermissionStatus()
        {
            return await Permissions.CheckStatusAsync<Permissions.Camera>();
        }

        public async Task<PermissionStatus> GetPhoneStatePermissionState()
        {
            return await Permissions.CheckStatusAsync<Permissions.Phone>();
        }

        public async Task<PermissionStatus> AcquirePhoneStatePermissionAsync()
        {
            return await Permissions.RequestAsync<Permissions.Phone>();
        }

        public abstract bool ShouldShowRequestPermissionRationaleReadPhoneState();

        public abstract bool HasReadPhoneStateBeenRequestedPreviously();

        public abstract Task<bool> CheckAndRequestNotificationPermissions();

        /// <summary>
        /// Resolves to true only when when-in-use location ends up Granted, and an already granted
        /// status returns at once. On platforms other than iOS and Android no request is made, and
        /// the checked status decides.
        /// </summary>
        public virtual async Task<bool> CheckAndRequestFineLocationPermissions()
        {
            var fineLocationStatus = await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>();

            if (fineLocationStatus == PermissionStatus.Granted)
            {
                return true;
            }

            if (fineLocationStatus == PermissionStatus.Denied && DeviceInfo.Platform == DevicePlatform.iOS)
            {
                // iOS will not ask permissions again if the user initially denied.
                return false;
            }

            // When Android reports that a rationale should be shown, no request is made here and
            // the method returns false, since Granted already returned earlier.
            if (DeviceInfo.Platform == DevicePlatform.Android && !Permissions.ShouldShowRationale<Permissions.LocationWhenInUse>())
            {
                // On Android a message is displayed before asking for the permission.

                if (Microsoft.Maui.Controls.Application.Current != null && Microsoft.Maui.Controls.Application.Current.MainPage != null)
                {
                    // The alert is skipped if there is no current application or main page, but
                    // the request below is still made.
                    await Microsoft.Maui.Controls.Application.Current.MainPage.DisplayAlert("Location Access Required", "Your location is used to help investigate and prevent fraud and financial crime.", "Continue");
                }

                fineLocationStatus = await Permissions.RequestAsync<Permissions.LocationWhenInUse>();
            }

            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                // Reached on iOS only when the status was not Denied, for example still Unknown,
                // so the system prompt can appear.
                fineLocationStatus = await Permissions.RequestAsync<Permissions.LocationWhenInUse>();
            }

            return fineLocationStatus == PermissionStatus.Granted;
        }
    }
}
