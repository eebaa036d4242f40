/*
 * Drives a settings page with one toggle for biometric log-in. The constructor sets the page text
 * once from the platform and the reported biometric type: iOS gets Face ID or Touch ID wording,
 * and every other platform gets fingerprint wording. On appearing, the toggle is loaded from
 * whether a passcode is stored, and only then is the change handler attached; it is detached on
 * disappearing. Turning the toggle on opens the fingerprint verification page, and turning it off
 * clears the stored passcode and removes biometrics from the wallet extensions.
 */
using System;
using System.ComponentModel;
using System.Reflection.Metadata;
using System.Threading.Tasks;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain.Wallet;

namespace Lanmerix.Mobile.UI.Model.Settings
{
    public class BiometricsSettingViewModel : PageViewModelBase
    {
        private readonly IPasscodeService passcodeService;
        private readonly IWalletExtensionsService walletExtensionsService;

        public BiometricsSettingViewModel(
            IMessengerHub messenger,
            IPasscodeService passcodeService,
            IBiometricService biometricService,
            IPlatformService platformService,
            IWalletExtensionsService walletExtensionsService)
            : base(messenger)
        {
            this.passcodeService = passcodeService;
            this.walletExtensionsService = walletExtensionsService;
            var biometricType = biometricService.GetBiometricType();

            if (platformService.CurrentPlatformType == PlatformType.iOS)
            {
                // Every type other than FacialRecognition is worded as Touch ID, including any
                // value that means no biometrics.
                var type = biometricType == BiometricType.FacialRecognition ? "Face ID" : "Touch ID";
                Title = $"Enable {type}";
                Headline = $"Use {type} to log in to your Lanmerix App quicker and easier";
                ToggleTitle = type;
                Warning = $"Make sure no one else has {type} registered on this device.";
            }
            else
            {
                Title = $"Fingerprint Authentication";
                Headline = $"Use Fingerprint Authentication to log in to your Lanmerix App quicker and easier";
                ToggleTitle = $"Fingerprint Authentication";
                Warning = $"Make sure no one else has fingerprints registered on this device.";
            }
        }

        public override async Task OnAppearingAsync()
        {
            // The handler is attached after the stored state is loaded, so only the user's own
            // toggle reaches OnPropertyChanged.
            BiometricsEnabled = await passcodeService.HasPasscodeStoredAsync();
            PropertyChanged += OnPropertyChanged;
            await base.OnAppearingAsync();
        }

        public override Task OnDisappearingAsync()
        {
            // Detaching here matches the attach in OnAppearingAsync, so a page that appears again
            // does not end up with the handler attached twice.
            PropertyChanged -= OnPropertyChanged;
            return base.OnDisappearingAsync();
        }

        public string Title { get; set; }

        public string Headline { get; set; }

        public string Warning { get; set; }

        public string ToggleTitle { get; set; }

        private bool biometricsEnabled;
        public bool BiometricsEnabled
        {
            get => biometricsEnabled;
            set => SetProperty(ref biometricsEnabled, value);
        }

        public override string AutoTrackedScreenName => "BiometricsSettings";

        /// <summary>
        /// Being async void, any exception from the awaited calls below goes to the synchronization
        /// context, not back to whoever raised PropertyChanged.
        /// </summary>
        private async void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(BiometricsEnabled))
            {
                if (BiometricsEnabled)
                {
                    // Nothing is stored here when enabling; enrolment happens on the verification
                    // page that this message opens.
                    Messenger.Broadcast(OpenViewMessage.For<FingerprintVerificationViewModel>());
                }
                else
                {
                    // The passcode is cleared before biometrics are removed; if clearing throws,
                    // RemoveBiometrics is not reached.
                    await passcodeService.ClearPasscodeAsync();
                    await walletExtensionsService.RemoveBiometrics();
                }
            }
        }
    }
}
