/*
 * Runs the PIN entry page for login and for other checks chosen by Purpose, such as toggling
 * biometrics. A PIN arrives through the Pin setter, or from biometric storage, and is checked by
 * the security provider once it reaches PinLength. A success runs wallet-extension and biometric
 * steps and then the CorrectPinEntered callback. A blacklist result wipes wallet settings and
 * opens an error page. A wrong PIN updates the retry text, or revokes and wipes the registration
 * when no attempts remain. ShowSpinner marks a login in progress, and further PIN changes are
 * ignored until it clears.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Domain.Wallet;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.Common.Network.Security;
using Lanmerix.Mobile.UI.Model.Account;

namespace Lanmerix.Mobile.UI.Model
{
    public class PasscodeEntryViewModel : PageViewModelBase
    {
        /// <summary>
        /// Raised only from the incorrect-PIN path, before the attempt counts are fetched.
        /// </summary>
        public event EventHandler OnPinError;

        private string pin = string.Empty;
        private readonly IBiometricService biometricService;
        private readonly IPasscodeService passcodeService;
        private readonly IWalletExtensionsService walletExtensionsService;
        private readonly IPlatformService platformService;
        private readonly ISecurityProviderResolver security;
        private readonly ILanmerixApi api;
        private bool manuallyCleared;
        /// <summary>
        /// Passed to PerformLoginAsync. It is Biometric only while a biometric-supplied PIN is
        /// being submitted and is set back to Manual afterwards.
        /// </summary>
        private PinEntryMethod pinEntryMethod;
        /// <summary>
        /// When PerformLoginAsync takes longer than this, ValidatePin returns
        /// SecurityLoginResult.Timeout instead of waiting for its result.
        /// </summary>
        private readonly TimeSpan LOGIN_TIMEOUT = TimeSpan.FromSeconds(15);

        public PasscodeEntryViewModel(IMessengerHub messenger, ISecurityProviderResolver security, IBiometricService biometricService,
            IPasscodeService passcodeService, IWalletExtensionsService walletExtensionsService, IPlatformService platformService, ILanmerixApi api) : base(messenger)
        {
            this.biometricService = biometricService;
            this.security = security;
            this.passcodeService = passcodeService;
            this.walletExtensionsService = walletExtensionsService;
            this.platformService = platformService;
            this.api = api;

            switch (biometricService.GetBiometricType())
            {
                case BiometricType.FingerPrint: BiometricsIcon = "touchIdIcon.png"; break;
                case BiometricType.FacialRecognition: BiometricsIcon = "faceIdIcon.png"; break;
            }

            GetPinFromBiometricCommand = new AsyncCommand(GetPinFromBiometric);
        }

        /// <summary>
        /// Awaited by HandleCorrectPin after a successful login. If it is null, a correct PIN leads
        /// nowhere from here, and the ToggleBiometric wallet step is skipped as well.
        /// </summary>
        public Func<Task> CorrectPinEntered { get; set; }

        public int PinLength => BuildData.PIN_LENGTH;

        /// <summary>
        /// This is generally loaded by default (as the user is already logged in)
        /// </summary>
        public PassCodeEntryPurpose Purpose { get; set; }

        /// <summary>
        /// When biometrics have changed, this logs the event, queues the fingerprints-changed view
        /// and hides the button without prompting. Otherwise a successful prompt supplies the
        /// stored PIN, and any other result leaves the PIN untouched.
        /// </summary>
        private async Task GetPinFromBiometric(object parameter)
        {
            // Check if biometrics have changed before "getting" pin from realm
            HaveBiometricsChanged = await biometricService.HaveBiometricsChangedAsync();

            if (HaveBiometricsChanged)
            {
                await PostMiActivity("BiometricsChanged", "ReEnrollFingerprints");
                Messenger.Broadcast(OpenViewMessage.ForQueue<RegistrationFingerprintsChangedViewModel>());
                ShowBiometricsButton = false;
                return;
            }

            await Task.Delay(250);
            var result = await biometricService.CheckBiometricsAsync(Strings.LoginFingerprintReason);

            if (result.Result == BiometricResult.Success)
            {
                pinEntryMethod = PinEntryMethod.Biometric;
                // If the data differs from the current PIN, the setter runs PinChanged. That call
                // reaches PerformLoginAsync synchronously, while pinEntryMethod is still
                // Biometric, and the awaited call below then finds ShowSpinner set and returns. If
                // the PIN is unchanged, the setter does nothing and the call below performs the
                // check.
                Pin = result.Data;
                await PinChanged();
                pinEntryMethod = PinEntryMethod.Manual;
            }
        }

        public override async Task InitAsync()
        {
            await base.InitAsync();

            // A count below one, including zero or a negative value, triggers the revoke-and-wipe
            // path. Profiling for the Login purpose still follows.
            if (await security.Resolve().GetAttemptsRemaining(SecurityItem.Login) < 1)
            {
                await HandleNoLoginAttempts();
            }

            // When we load we should profile the device
            // this device may have failed profiling previously and that should
            // count towards the failed attempts count when logging in.

            if (Purpose == PassCodeEntryPurpose.Login)
            {
                await security.Resolve().ProfileDevice();
            }
        }

        /// <summary>
        /// HaveBiometricsChanged is false until a biometric check or an outside caller sets it. The
        /// button therefore shows whenever a passcode is stored, and the prompt starts at once if
        /// AutomaticallyCheckBiometric is set.
        /// </summary>
        public async Task DidAppearAsync()
        {
            var hasPasscodeStored = await passcodeService.HasPasscodeStoredAsync();
            ShowBiometricsButton = !HaveBiometricsChanged && hasPasscodeStored;

            if (ShowBiometricsButton && AutomaticallyCheckBiometric)
            {
                await GetPinFromBiometric(null);
            }
        }

        #region Commands

        public ICommand ForgotPasscodeCommand { get; }

        public ICommand ClearCommand { get; }

        public ICommand GetPinFromBiometricCommand { get; }

        public bool AutomaticallyCheckBiometric { get; set; }
        #endregion

        #region Properties

        private bool showRetryMessage;
        public bool ShowRetryMessage
        {
            get => showRetryMessage;
            // ShowTitle is computed from this flag, so its change notice is raised too, even when
            // SetProperty reports no change.
            set
            { SetProperty(ref showRetryMessage, value); OnPropertyChanged(nameof(ShowTitle)); }
        }

        public bool ShowTitle => !ShowRetryMessage;

        public string Pin
        {
            get => pin;
            set
            {
                // Input longer than PinLength is dropped and the old PIN kept. Null passes,
                // because value?.Length is null and the comparison is false.
                if (value?.Length > PinLength)
                    return;

                if (SetProperty(ref pin, value))
                    Logger.LogIfFaulted(PinChanged());
            }
        }

        /// <summary>
        /// With a PinLength of 6, "12345" hides the retry message, "123456" starts validation, and
        /// "" may bring the retry message back. Nothing happens while ShowSpinner is true.
        /// </summary>
        private async Task PinChanged()
        {
            if (ShowSpinner)
            {
                return;
            }

            // Send the account pin details
            if (Pin?.Length == PinLength)
            {
                await PinEntered();
            }
            else if (string.IsNullOrWhiteSpace(Pin))
            {
                // Pin was either deleted or Backspaced
                ShowSpinner = false;
                // RetryString becomes non-null after the first wrong PIN, so clearing the field
                // afterwards shows the retry text again unless manuallyCleared is set. The flag is
                // reset in either case.
                if (!manuallyCleared && null != RetryString)
                {
                    ShowRetryMessage = true;
                }
                manuallyCleared = false;
            }
            else
            {
                // Pin was being changed
                ShowSpinner = false;
                ShowRetryMessage = false;
            }
        }

        private async Task PinEntered()
        {
            // The finally block turns the spinner off however the login ends, including on an
            // exception.
            ShowSpinner = true;

            try
            {
                var result = await ValidatePin();

                switch (result)
                {
                    case SecurityLoginResult.OK:
                        // The wallet extension is refreshed with the accepted PIN before
                        // HandleCorrectPin runs. This happens only for the Login purpose, on
                        // platforms that support extensions and with the feature enabled.
                        if (platformService.SupportsExtensions &&
                            Feature.WalletExtensions.IsEnabled() &&
                            Purpose == PassCodeEntryPurpose.Login)
                        {
                            await walletExtensionsService.RefreshWalletExtension(Pin);
                        }
                        await HandleCorrectPin();
                        break;

                    case SecurityLoginResult.NoRegistrationData:
                        var message = OpenViewMessage.For<RegistrationActivateViewModel>(x => x.HistoryCleared = true);
                        message.HistoryAction = new HistoryAction.ClearAllHistoryAction();
                        Messenger.Broadcast(message);
                        break;

                    //Log in due to previous success on API's or network failure
                    case SecurityLoginResult.Timeout:
                        // Clearing Pin re-enters PinChanged through the setter. Because
                        // ShowSpinner is still true here, that call returns without showing the
                        // retry message. The blacklist branches below behave the same way.
                        Pin = string.Empty;
                        Messenger.Broadcast(OpenViewMessage.For<LoadingFailedViewModel>(x => x.Message = Strings.ConnectionFailedLoginMessage));
                        break;

                    case SecurityLoginResult.AccountBlacklisted: // your card is blocked message
                        await walletExtensionsService.NukeSettingsAsync();
                        Pin = string.Empty;
                        await ShowPage<AccountLevelLockOutViewModel>();
                        break;

                    case SecurityLoginResult.DeviceBlacklisted: // Blacklisted message
                        await walletExtensionsService.NukeSettingsAsync();
                        Pin = string.Empty;
                        await ShowPage<DeviceBlacklistedErrorViewModel>();
                        break;

                    default: // must be unknown?
                        await HandleIncorrectPin();
                        break;
                }
            }
            finally
            {
                ShowSpinner = false;
            }
        }

        /// <summary>
        /// Changed biometrics are re-enrolled with the accepted PIN before the callback runs.
        /// AddBiometrics runs only after the callback, and only for the ToggleBiometric purpose.
        /// </summary>
        private async Task HandleCorrectPin()
        {
            if (HaveBiometricsChanged)
            {
                await biometricService.EnrolBiometricsAsync(Pin, Strings.RegistrationFingerprintReason);
            }
            if (CorrectPinEntered != null)
            {
                await CorrectPinEntered();
                if (platformService.SupportsExtensions &&
                    Feature.WalletExtensions.IsEnabled() &&
                    Purpose == PassCodeEntryPurpose.ToggleBiometric)
                {
                    await walletExtensionsService.AddBiometrics(Pin);
                }
            }
        }

        private async Task<SecurityLoginResult> ValidatePin()
        {
            var validatePinTask = security.Resolve().PerformLoginAsync(Pin, pinEntryMethod);

            var result = await validatePinTask.TimeoutAsync(LOGIN_TIMEOUT, SecurityLoginResult.Timeout);

            return result;
        }

        private async Task HandleIncorrectPin()
        {
            ShowSpinner = false;
            OnPinError?.Invoke(this, EventArgs.Empty);

            var attemptsRemaining = await security.Resolve().GetAttemptsRemaining(SecurityItem.Login);

            if (attemptsRemaining < 1)
            {
                await HandleNoLoginAttempts();
                return;
            }

            var attemptsMade = await security.Resolve().GetAttemptsMade(SecurityItem.Login);

            RetryString = GetRetryString(attemptsMade, attemptsRemaining);
            ShowRetryMessage = true;
        }

        /// <summary>
        /// Revoking on the server is best effort. Any exception from RevokeUser is caught, so the
        /// local registration and wallet settings are still wiped.
        /// </summary>
        private async Task HandleNoLoginAttempts()
        {
            var userId = await security.Resolve().GetUserId();

            try
            {
                await api.RevokeUser(new RevokeCredentials(userId));
            }
            catch (Exception)
            {
                // Local data is still cleared when the server cannot be reached.
            }
            await security.Resolve().NukeRegistration();
            await walletExtensionsService.NukeSettingsAsync();
            // The new-app screen opens only when PreLoginToggles exists and lacks "DisableReg". A
            // null list, or one that contains it, leads to the max-attempts page with history
            // cleared.
            if (BuildData.Instance.PreLoginToggles != null && !BuildData.Instance.PreLoginToggles.Contains("DisableReg"))
            {
                await Messenger.BroadcastAsync(OpenViewMessage.For<NmaRegAddScreenViewmodel>());
            }
            else
            {
                var message = OpenViewMessage.For<RegistrationMaxAttemptsPageViewModel>();
                message.HistoryAction = HistoryAction.ClearAll;
                Messenger.Broadcast(message);
            }
        }

        private string retryString;
        public string RetryString { get => retryString; set => SetProperty(ref retryString, value); }

        private bool showBiometricsButton;
        public bool ShowBiometricsButton { get => showBiometricsButton; set => SetProperty(ref showBiometricsButton, value); }

        public string BiometricsIcon { get; set; }

        private bool showSpinner;
        public bool ShowSpinner { get => showSpinner; set => SetProperty(ref showSpinner, value); }

        public bool HaveBiometricsChanged { get; set; }

        /// <summary>
        /// The first failure gets the generic text whatever remains. For example, 1 made and 4 left
        /// gives the retry text, 3 made and 1 left gives the single-attempt text, and 2 made and 3
        /// left formats 3 into the attempts-remaining text.
        /// </summary>
        private static string GetRetryString(int attemptsMade, int attemptsRemaining)
        {
            if (attemptsMade == 1)
            {
                return Strings.PinEntryRetryMessage;
            }

            if (attemptsRemaining == 1)
            {
                return Strings.PinEntrySingleAttemptRemaining;
            }
            return string.Format(Strings.PinEntryAttemptsRemaining, attemptsRemaining);
        }

        #endregion

        /// <summary>
        /// Used when biometrics have changed. With a platform service present, Screen carries app
        /// version, device identifier, OS version, platform type and model; without one it is
        /// "LoginEnterPasscode".
        /// </summary>
        private async Task PostMiActivity(string category, string action)
        {
            await TryRequest(api, async () =>
            {
                string track = string.Empty;

                if(platformService != null)
                    track = $"CloseAccountOrApp : AppVersion-{platformService?.ApplicationVersion},Fingerprint-{platformService?.DeviceIdentifier},OSVersion-{platformService?.DeviceOSVersion},Platform-{platformService?.CurrentPlatformType},DeviceModel-{platformService?.DeviceModel}";
                else
                    track = "LoginEnterPasscode";

                await api.PostMiActivity(new Activity
                {
                    Category = category,
                    Screen = track,
                    Component = nameof(PasscodeEntryViewModel),
                    Action = action
                });
            });
        }

    }
}
