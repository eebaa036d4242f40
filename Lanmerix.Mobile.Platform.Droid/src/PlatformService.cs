/*
 * Supplies the Android implementation of the shared platform service: device identifiers, culture,
 * store links, animation and threading helpers, and Firebase Analytics calls. The device
 * fingerprint and identifier are computed through the device binding SDK and cached under one
 * shared lock. RegistrationStarted clears them so the next read computes them again. Members that
 * need Android read Application.Context at call time instead of keeping one.
 */
using Com.Zenmerex.Digipass.Sdk.Utils.Devicebinding;
using Microsoft.Maui.ApplicationModel;
using System.Globalization;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain.Security;
using Lanmerix.Mobile.Common.Extensions;
using Lanmerix.Mobile.Common.FirebaseLytics;

namespace Lanmerix.Mobile.Platform.Droid
{
    public class PlatformService : PlatformServiceBase
    {
        /// <summary>
        /// Shared by the DeviceFingerprint and DeviceIdentifier getters, so only one device binding
        /// computation runs at a time.
        /// </summary>
        private static readonly object deviceFingerprintLock = new object();
        bool useLegacyDeviceBindingFingerprintMethod;
        IMessengerHub messenger;
        /// <summary>
        /// Cached on first successful read and reset to null by RegistrationStarted.
        /// </summary>
        private string deviceFingerprint;
        private string deviceIdentifier;
        private readonly IFirebaseCrashlyticsService _firebaseCrashlyticsService;

        public override ISecurityNative Security { get; } = new SecurityNative();

        public PlatformService(IMessengerHub messenger, IFirebaseCrashlyticsService firebaseCrashlyticsService)
        {
            this.messenger = messenger;
            _firebaseCrashlyticsService = firebaseCrashlyticsService;
        }

        public override void RegistrationStarted()
        {
            // Clearing both caches makes the next DeviceFingerprint or DeviceIdentifier read
            // compute them again. The broadcast is started without awaiting it.
            deviceIdentifier = null;
            deviceFingerprint = null;
            messenger.BroadcastAsync(new TrackEventMessage("UIAction", "RegistrationStarted", "PlatformService-Android"));
        }

        private Android.Content.Context Context => Android.App.Application.Context;
        public string ApplicationName
        {
            get
            {
                var appInfo = Context.ApplicationInfo;
                return appInfo.LoadLabel(Context.PackageManager);
            }
        }

        public string ApplicationBuildNumber
        {
            get
            {
                var appInfo = Context.PackageManager.GetPackageInfo(Context.PackageName, 0);
                // Uses LongVersionCode, and gives *UNKNOWN* if no package info is returned.
                return appInfo == null ? "*UNKNOWN*" : appInfo.LongVersionCode.ToString();
            }
        }

        public override string DeviceUniqueId
        {
            get
            {
                // Builds "35" followed by seven digits, each the length of one build field modulo
                // 10; for example, a Board of 12 characters adds the digit 2.
                var m_szDevIDShort = String.Concat("35",
                     Android.OS.Build.Board.Length % 10,
                     Android.OS.Build.Brand.Length % 10,
                     Android.OS.Build.CpuAbi.Length % 10,
                     Android.OS.Build.Device.Length % 10,
                     Android.OS.Build.Manufacturer.Length % 10,
                     Android.OS.Build.Model.Length % 10,
                     Android.OS.Build.Product.Length % 10);

                string serial;
                try
                {
                    serial = Android.OS.Build.GetSerial();
                }
                catch (Exception)
                {
                    // Any failure to read the serial falls back to one fixed string, so all such
                    // devices share the second half of the UUID.
                    serial = "CanYouIdentifyYourself?Certainly,IdKnowMeAnywhere";
                }

                // A deterministic string hash keeps the UUID the same between app runs.
                var uuid = new Java.Util.UUID(
                        (long)StableHashCode(m_szDevIDShort), ((long)StableHashCode(serial)));
                return uuid.ToString();
            }
        }

        /// <summary>
        /// Hash that gives the same value on every run, unlike string.GetHashCode, which is
        /// randomised per process in .NET. It uses hash*31+char with wraparound; for example, "ab"
        /// gives 97*31+98 = 3105.
        /// </summary>
        private static int StableHashCode(string value)
        {
            unchecked
            {
                int hash = 0;
                foreach (var c in value)
                    hash = hash * 31 + c;
                return hash;
            }
        }

        public override CultureInfo CurrentCulture
        {
            get
            {
                try
                {
                    // Turns a Java locale such as en_US into en-US. Any name CultureInfo rejects
                    // falls back to en.
                    return new CultureInfo(Java.Util.Locale.Default.ToString()
                        .Replace('_', '-'));
                }
                catch
                {
                    return new CultureInfo("en");
                }
            }
        }

        public override string DeviceFingerprint
        {
            get
            {
                try
                {
                    // Computes the fingerprint at most once per cache reset. If the SDK throws,
                    // nothing is cached, so the next read tries again.
                    lock (deviceFingerprintLock)
                    {
                        return deviceFingerprint = deviceFingerprint ??
                               DeviceBinding.CreateDeviceBinding(Context,
                                   IDeviceBinding.FingerprintType.SerialWithAndroidId)
                                   .Fingerprint(BuildData.Instance.Constants.FingerprintSalt64);
                    }
                }
                catch (DeviceBindingSDKException e)
                {
                    _firebaseCrashlyticsService.OneSpanSDKLog(e, "DeviceBindingSDKException", "ExceptionWhileCreatingFingerprint");
                    var msg = new FirebaseMessage { EventName = "DeviceBindingSDKException" };
                    msg.Properties.Add("ErrorCode", e.ErrorCode.ToString());
                    messenger.Broadcast(msg);
                    Logger.Crit($"DeviceBindingSDKException: {e.ErrorCode}");
                    // Logs the error, broadcasts its code as an event, then rethrows so callers
                    // still see the failure.
                    throw;
                }
            }
        }

        public override string DeviceIdentifier
        {
            get
            {
                try
                {
                    lock (deviceFingerprintLock)
                    {
                        // Same device binding call and salt as DeviceFingerprint, but cached in
                        // its own field.
                        return deviceIdentifier = deviceIdentifier ??
                               DeviceBinding.CreateDeviceBinding(Context,
                                   IDeviceBinding.FingerprintType.SerialWithAndroidId)
                                   .Fingerprint(BuildData.Instance.Constants.FingerprintSalt64);
                    }
                }
                catch (DeviceBindingSDKException e)
                {
                    _firebaseCrashlyticsService.OneSpanSDKLog(e, "DeviceBindingSDKException", "ExceptionWhileCreatingIdentifier");
                    var msg = new FirebaseMessage { EventName = "DeviceBindingSDKException" };
                    msg.Properties.Add("ErrorCode", e.ErrorCode.ToString());
                    messenger.Broadcast(msg);
                    Logger.Crit($"DeviceBindingSDKException: {e.ErrorCode}");
                    throw;
                }
            }
        }

        public async override Task OpenInStore()
        {
            // Does nothing if the main activity is gone. It tries the store app's market link
            // first and, if StartActivity throws, opens the store's web page instead.
            if (MainActivity.Current.TryGetTarget(out var activity))
            {
                try
                {
                    var intent = new Android.Content.Intent(Android.Content.Intent.ActionView, Android.Net.Uri.Parse("market://details?id=com.ie.lanmerix.interact.shell"));

                    activity.StartActivity(intent);
                }
                catch
                {
                    await OpenUri(new Uri("https://play.google.com/store/apps/details?id=com.ie.lanmerix.interact.shell"));
                }
            }
            
        }

        public override Task OpenStoreForReview()
        {
            return OpenInStore();
        }

        public override bool IsCardScanningAvailable => Card.IO.CardIOActivity.CanReadCardWithCamera();

        public override string ResourceBaseUrl => "file:///android_asset/";

        /// <summary>
        /// True when the animator duration scale is below 0.1 (it reads 1.0 if unset) or power
        /// saving is on.
        /// </summary>
        public override bool IsAnimationDisabled => devAnimationsDisabled || powerSaverEnabled;

        private bool devAnimationsDisabled => Android.Provider.Settings.Global.GetFloat(Context.ContentResolver, Android.Provider.Settings.Global.AnimatorDurationScale, 1.0f) < 0.1;

        private bool powerSaverEnabled
        {
            get
            {
                // IsPowerSaveMode needs API 21, so older versions report false.
                if ((int)Android.OS.Build.VERSION.SdkInt < 21)
                    return false;

                if (!(Context.GetSystemService(Android.Content.Context.PowerService) is Android.OS.PowerManager pm))
                    return false;

                return pm.IsPowerSaveMode;
            }
        }

        /// <summary>
        /// Posts the action to the application's main synchronization context, so it runs later and
        /// not before this call returns.
        /// </summary>
        public override Action<Action> RunOnMainThread => (action) => Android.App.Application.SynchronizationContext.Post(_ => action.Invoke(), null);

        public override void FirebaseAnalyticsTrackEvent(string messageEventName, Dictionary<string, string> messageProperties)
        {
            // Sends nothing without a current activity or with a blank event name. The name is
            // passed through FormatEventName, and each property becomes a string in the bundle.
            if (Microsoft.Maui.ApplicationModel.Platform.CurrentActivity != null && !string.IsNullOrWhiteSpace(messageEventName))
            {
                var bundle = new Android.OS.Bundle();
                if (messageProperties != null)
                {
                    foreach (var property in messageProperties)
                    {
                        bundle.PutString(property.Key, property.Value);
                    }
                }

                Firebase.Analytics.FirebaseAnalytics.GetInstance(Microsoft.Maui.ApplicationModel.Platform.CurrentActivity).LogEvent(messageEventName.FormatEventName(), bundle);
            }
        }

        public override void FirebaseAnalyticsSetUserId(string userId)
        {
            // Also skipped when there is no current activity.
            if (Microsoft.Maui.ApplicationModel.Platform.CurrentActivity != null)
            {
                Firebase.Analytics.FirebaseAnalytics.GetInstance(Microsoft.Maui.ApplicationModel.Platform.CurrentActivity).SetUserId(userId);
            }
        }

        public override bool SupportsExtensions => false;
    }
}
