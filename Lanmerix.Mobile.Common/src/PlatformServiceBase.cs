/*
 * Device and app facts read from MAUI, such as version, screen size, model, idiom and cache
 * folder, plus phone dialling and link launching. Identifiers, culture, security, store links and
 * analytics are left to platform subclasses. Most members query MAUI on every access; only the
 * version description is computed once and cached.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.ApplicationModel.Communication;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Storage;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Domain.Security;

namespace Lanmerix.Mobile.Common
{
    public abstract class PlatformServiceBase : IPlatformService
    {
        /// <summary>
        /// Cache for ApplicationVersionDescription; it stays null until the first read.
        /// </summary>
        private string versionDescription;

        public string ApplicationVersion => AppInfo.VersionString;

        public string ApplicationVersionDescription
        {
            get
            {
                if (versionDescription == null)
                {
                    versionDescription = $"{AppInfo.Name} {AppInfo.VersionString}.{AppInfo.BuildString}; {DeviceInfo.Platform}; {DeviceType}";
                }

                return versionDescription;
            }
        }

        /// <summary>
        /// Any platform other than Android is reported as iOS.
        /// </summary>
        public PlatformType CurrentPlatformType => DeviceInfo.Platform == DevicePlatform.Android ? PlatformType.Android : PlatformType.iOS;

        /// <summary>
        /// The MAUI DeviceType enum is fully qualified because this class has its own DeviceType
        /// property.
        /// </summary>
        public bool CurrentPlatformSimulated => DeviceInfo.DeviceType == Microsoft.Maui.Devices.DeviceType.Virtual;

        public abstract CultureInfo CurrentCulture { get; }

        public DisplayInfo MainDisplayInfo => DeviceDisplay.MainDisplayInfo;

        /// <summary>
        /// Converts pixels to device-independent units: a display 2400 pixels high at density 3
        /// gives 800.
        /// </summary>
        public double ScreenHeight => MainDisplayInfo.Height / MainDisplayInfo.Density;

        public double ScreenWidth => MainDisplayInfo.Width / MainDisplayInfo.Density;

        public string DeviceName => DeviceInfo.Name;

        public string DeviceOSVersion => DeviceInfo.VersionString;

        public string DeviceModel => DeviceInfo.Model;

        public string DeviceType => DeviceInfo.Manufacturer + " " + DeviceInfo.Model;

        public abstract string DeviceUniqueId { get; }

        public abstract string DeviceFingerprint { get; }

        public abstract string DeviceIdentifier { get; }

        public bool IsDevicePhone => DeviceInfo.Idiom == DeviceIdiom.Phone;

        public abstract ISecurityNative Security { get; }

        public abstract bool IsCardScanningAvailable { get; }

        public string CacheDirectory => FileSystem.CacheDirectory;

        public FileStream Create(string path)
        {
            return File.Create(path);
        }

        public abstract string ResourceBaseUrl { get; }

        public abstract bool IsAnimationDisabled { get; }

        public abstract Action<Action> RunOnMainThread { get; }

        /// <summary>
        /// 480 units or less counts as short; for example 1440 pixels at density 3 gives exactly
        /// 480 and counts.
        /// </summary>
        public bool IsScreenHeightShort => ScreenHeight <= 480;

        public void OpenTelephoneNumber(string telephoneNumber)
        {
            // A "tel:" prefix is stripped before dialling, as the dialler adds its own.
            telephoneNumber = telephoneNumber.Replace(@"tel:", "");

            // On iOS, devices that are not physical return here without dialling.
            if (DeviceInfo.Platform == DevicePlatform.iOS && DeviceInfo.DeviceType != Microsoft.Maui.Devices.DeviceType.Physical)
            {
                return;
            }

            PhoneDialer.Open(telephoneNumber);
        }

        public Task OpenUri(Uri uri)
        {
            // The bool result of TryOpenAsync is dropped, so callers cannot tell whether anything
            // was opened.
            return Launcher.TryOpenAsync(uri);
        }

        public abstract Task OpenInStore();

        public abstract Task OpenStoreForReview();

        public abstract void RegistrationStarted();

        public abstract bool SupportsExtensions { get; }

        public abstract void FirebaseAnalyticsTrackEvent(string messageEventName, Dictionary<string, string> messageProperties);

        public abstract void FirebaseAnalyticsSetUserId(string userId);
    }
}
