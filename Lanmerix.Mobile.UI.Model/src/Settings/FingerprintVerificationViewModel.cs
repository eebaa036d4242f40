/*
 * Hosts a passcode entry that confirms the user before biometrics are turned on. The constructor
 * builds the inner PasscodeEntryViewModel with the ToggleBiometric purpose and gives it
 * EnrollFingerprints as the callback for a correct pin. Once the pin is accepted, that pin is
 * enrolled with the biometric service and the page is popped.
 */
using System;
using System.Threading.Tasks;
using Lanmerix.Mobile.UI.Model.Settings;
using Lanmerix.Mobile.Common.Domain.Wallet;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network.Security;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.Settings
{
    public class FingerprintVerificationViewModel : PageViewModelBase, IPasscodeEntryViewModel
    {
        private readonly IBiometricService biometricService;

        public FingerprintVerificationViewModel(IMessengerHub messenger,
            ISecurityProviderResolver security, 
            IBiometricService biometricService, 
            IPasscodeService passcodeService, 
            IWalletExtensionsService walletExtensionsService, 
            IPlatformService platformService,
            ILanmerixApi api) : base(messenger)
        {
            this.biometricService = biometricService;
            this.PasscodeEntryViewModel = new PasscodeEntryViewModel(messenger, security, biometricService, passcodeService, walletExtensionsService, platformService, api)
            {
                Purpose = PassCodeEntryPurpose.ToggleBiometric,
                CorrectPinEntered = EnrollFingerprints
            };
        }

        private async Task EnrollFingerprints()
        {
            // The pin is read from the inner model when the callback runs, so it is the pin that
            // was just accepted; the page is popped only after enrolment finishes, and stays open
            // if enrolment throws.
            await biometricService.EnrolBiometricsAsync(this.PasscodeEntryViewModel.Pin, Strings.RegistrationFingerprintReason);
            await Messenger.BroadcastAsync<PopViewMessage>(new PopViewMessage());
        }

        public PasscodeEntryViewModel PasscodeEntryViewModel { get; }

        public override string AutoTrackedScreenName => "FingerPrintVerified";
    }
}
