/*
 * Runs the passcode step of registration as a four-view wizard: an information view, entering a
 * PIN, confirming it, and an optional biometric-enrolment view. Typing a full-length Pin advances
 * automatically. Once ConfirmationPin reaches that length it is compared with Pin and, if equal,
 * validated through SecurityProvider. The result either advances to the biometric view, opens card
 * validation, flags a weak PIN or opens an error page. The biometric toggle then enrols through
 * the biometric service or clears the passcode, and going back wipes both PINs and both errors.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.Common.Network.Security;

namespace Lanmerix.Mobile.UI.Model
{
  public class RegistrationPasscodeViewModel : RegistrationWizardViewModel
  {
    private readonly IMessengerHub messenger;
    private readonly IBiometricService biometricService;
    private readonly IPasscodeService passcodeService;
    private string pin;
    private string confirmationPin;
    private bool hasConfirmationError;
    private bool hasComplexityError;
    private bool enableBiometricAuthentication;
    private bool biometricAuthenticationFailed;
    /// <summary>
    /// Starts true so the keypad accepts input. It is turned off while a confirmed PIN is validated
    /// and, in this class, turned back on only after a TooWeak result.
    /// </summary>
    private bool pinKeypadEnabled = true;

    public RegistrationPasscodeViewModel(
        IMessengerHub messenger,
        ILanmerixApi api,
        IPlatformService platformService,
        IBiometricService biometricService,
        IPasscodeService passcodeService) : base(messenger, api, platformService)
    {
      this.messenger = messenger;
      this.biometricService = biometricService;
      this.passcodeService = passcodeService;

      this.Title = Strings.RegistrationPasscodeTitle;

      // Derived properties need their own change events: CanGoBack follows the view index, and
      // ShowKeypad follows IsLoading. InitAsync adds IsLoading to CanGoBack after base
      // initialisation.
      this.ForwardChangeEvent(nameof(this.CurrentViewIndex), nameof(this.CanGoBack));
      this.ForwardChangeEvent(nameof(this.IsLoading), nameof(this.ShowKeypad));

      var biometricType = biometricService.GetBiometricType();
      // iOS wording names Face ID or Touch ID by the reported biometric type; every other platform
      // gets fingerprint wording.
      if (platformService.CurrentPlatformType == PlatformType.iOS)
      {
        var type = biometricType == BiometricType.FacialRecognition ? "Face ID" : "Touch ID";
        this.BiometricTitle = $"Enable {type}";
        this.BiometricHeadline = $"Use {type} to log in to your Lanmerix App quicker and easier";
        this.BiometricToggleTitle = type;
        this.BiometricWarning = $"To keep your app secure, you should make sure that only your {type} is registered to your device";
        this.BiometricError = $"{type} log in failed to set up.";
      }
      else
      {
        this.BiometricTitle = "Fingerprint Log In";
        this.BiometricHeadline = "Use Fingerprint Authentication to log in to your Lanmerix App quicker and easier";
        this.BiometricToggleTitle = "Fingerprint Authentication";
        this.BiometricWarning = "To keep your app secure, you should make sure that only your fingerprints are registered to your device";
        this.BiometricError = "Fingerprint log in failed to set up.";
      }

      // Same destination as the no-biometrics branch of the confirmation check, carrying the phone
      // number, but without clearing navigation history.
      this.DoneCommand = new DelegateCommand((_) =>
      {
        messenger.Broadcast(
          OpenViewMessage.For<RegistrationCardValidationViewModel>(obj => obj.PhoneNumber = this.PhoneNumber));
      });
    }

    public override async Task InitAsync()
    {
      await base.InitAsync();
      this.ForwardChangeEvent(nameof(IsLoading), nameof(CanGoBack));
    }

    public override Task OnAppearingAsync()
    {
      // The information view is reported here on appearance, because NextView reports only the
      // view being left.
      this.TrackView(View.PasscodeInformation);
      return base.OnAppearingAsync();
    }

    #region Properties

    public int PinLength => BuildData.PIN_LENGTH;
    public string Pin
    {
      get => this.pin;
      set
      {
        // Over-long input is ignored and the previous value kept. For example, with a PinLength of
        // 5, a 6-character value never reaches the field.
        if (value?.Length > this.PinLength)
        {
          return;
        }

        // Only an actual change re-evaluates, so reassigning the same PIN does not advance again.
        if (base.SetProperty(ref this.pin, value))
        {
          this.EvaluatePin();
        }
      }
    }

    public string ConfirmationPin
    {
      get => this.confirmationPin;
      set
      {
        if (base.SetProperty(ref this.confirmationPin, value))
        {
          // The setter cannot await validation; faults are logged instead of surfacing through the
          // binding.
          this.EvaluateConfirmationPin().LogIfFaulted(nameof(ConfirmationPin));
        }
      }
    }

    public bool HasConfirmationError
    {
      get => this.hasConfirmationError;
      set => base.SetProperty(ref this.hasConfirmationError, value,
        nameof(this.ShowNoError),
        nameof(this.ShowError),
        nameof(this.ShowNoError),
        nameof(this.ShowConfirmationError),
        nameof(this.ShowComplexityError),
        nameof(this.ShowKeypad));
    }

    public bool HasComplexityError
    {
      get => this.hasComplexityError;
      set => base.SetProperty(ref this.hasComplexityError, value,
        nameof(this.ShowError),
        nameof(this.ShowNoError),
        nameof(this.ShowConfirmationError),
        nameof(this.ShowComplexityError),
        nameof(this.ShowKeypad));
    }

    public bool PinKeypadEnabled
    {
      get => this.pinKeypadEnabled;
      set => base.SetProperty(ref this.pinKeypadEnabled, value);
    }

    public bool ShowError => this.HasComplexityError || this.HasConfirmationError;

    public bool ShowNoError => !this.HasComplexityError && !this.HasConfirmationError;

    public bool ShowConfirmationError => this.HasConfirmationError;

    /// <summary>
    /// The confirmation error takes priority: when both flags are true, only the confirmation
    /// message shows.
    /// </summary>
    public bool ShowComplexityError => this.HasComplexityError && !this.HasConfirmationError;

    /// <summary>
    /// The keypad is hidden whenever any error is shown or a request is loading.
    /// </summary>
    public bool ShowKeypad => this.ShowNoError && !this.IsLoading;

    /// <summary>
    /// Must be assigned before a full confirmation PIN is entered, because EvaluateConfirmationPin
    /// calls it directly.
    /// </summary>
    public ISecurityProvider SecurityProvider { get; set; }

    #endregion Properties

    #region Logic

    private void EvaluatePin()
    {
      // Only the exact length advances; the Pin setter already rejects longer input, and NextView
      // is started but not awaited here.
      if (this.Pin.Length == this.PinLength)
      {
        this.NextView();
      }
    }

    private async Task EvaluateConfirmationPin()
    {
      // Partial input does nothing. A full-length mismatch sets the error before anything is
      // disabled or sent to the security provider.
      if (this.ConfirmationPin.Length != this.PinLength)
      {
        return;
      }

      if (this.ConfirmationPin != this.Pin)
      {
        this.HasConfirmationError = true;
        return;
      }

      // The keypad is disabled and loading is shown while ValidatePin runs. IsLoading is cleared
      // after every outcome, while the keypad is re-enabled only for TooWeak.
      this.PinKeypadEnabled = false;
      this.IsLoading = true;

      var result = await this.SecurityProvider.ValidatePin(this.Pin, PinEntryMethod.Manual);

      switch (result)
      {
        case SecurityValidatePinResult.OK:
          // With biometrics available, history is cleared and the wizard moves to the biometric
          // view, where CanGoBack is false. Otherwise registration jumps to card validation with
          // its history cleared.
          if (this.biometricService.IsBiometricScanningAvailable())
          {
            this.Title = this.BiometricTitle;
            this.messenger.Broadcast(new HistoryActionMessage(HistoryAction.ClearAll));
            await this.NextView();
          }
          else
          {
            var message = OpenViewMessage.For<RegistrationCardValidationViewModel>(obj => obj.PhoneNumber = this.PhoneNumber);
            message.HistoryAction = HistoryAction.ClearAll;
            messenger.Broadcast(message);
          }
          break;
        case SecurityValidatePinResult.TooWeak:
          this.HasComplexityError = true;
          this.PinKeypadEnabled = true;
          break;
        case SecurityValidatePinResult.AccountBlacklisted:
          await this.ShowPage<AccountLevelLockOutViewModel>();
          break;
        case SecurityValidatePinResult.DeviceBlacklisted:
          await this.ShowPage<DeviceBlacklistedErrorViewModel>();
          break;
        case SecurityValidatePinResult.NoConnection:
          // Retry re-runs the whole confirmation check against the current Pin and ConfirmationPin
          // values.
          await this.ShowPage<ServerErrorViewModel>(x => x.RetryAction = this.EvaluateConfirmationPin);
          break;
        case SecurityValidatePinResult.ApiFailure:
        // ApiFailure and any result not listed above share the generic request-failed page.
        default:
          await this.ShowPage<RequestFailedViewModel>(x => x.RetryAction = this.EvaluateConfirmationPin);
          break;
      }

      this.IsLoading = false;
    }

    public bool EnableBiometricAuthentication
    {
      get => this.enableBiometricAuthentication;
      set
      {
        // Only real changes act. Turning the toggle on clears the earlier failure flag and starts
        // enrolment; turning it off clears the stored passcode.
        if (base.SetProperty(ref this.enableBiometricAuthentication, value))
        {
          if (value)
          {
            this.BiometricAuthenticationFailed = false;
            this.CheckBiometricAsync().LogIfFaulted(nameof(this.EnableBiometricAuthentication));
          }
          else
          {
            this.DisableBiometricAsync().LogIfFaulted(nameof(this.EnableBiometricAuthentication));
          }
        }
      }
    }

    public bool BiometricAuthenticationFailed
    {
      get => this.biometricAuthenticationFailed;
      set => base.SetProperty(ref this.biometricAuthenticationFailed, value);
    }

    public string BiometricTitle { get; set; }
    public string BiometricHeadline { get; set; }
    public string BiometricWarning { get; set; }
    public string BiometricError { get; set; }
    public string BiometricToggleTitle { get; set; }

    private async Task CheckBiometricAsync()
    {
      var result = await this.biometricService.EnrolBiometricsAsync(this.pin, Strings.RegistrationFingerprintReason);
      //Disable if the biometric check fails or an error is returned
      switch (result)
      {
        // Resetting the toggle goes through its setter, so a Failure or Error also runs
        // DisableBiometricAsync and clears the passcode. Only Failure raises the visible error
        // flag, and any other result leaves the toggle on.
        case BiometricResult.Failure:
          this.EnableBiometricAuthentication = false;
          this.BiometricAuthenticationFailed = true;
          break;
        case BiometricResult.Error:
          this.EnableBiometricAuthentication = false;
          break;
      }
    }
    private Task DisableBiometricAsync()
    {
      return this.passcodeService.ClearPasscodeAsync();
    }

    #endregion Logic

    #region Navigation

    /// <summary>
    /// Back works only from the PIN entry and confirmation views, and only while nothing is
    /// loading.
    /// </summary>
    public override bool CanGoBack => this.CurrentViewIndex != (int)View.TouchId && this.CurrentViewIndex != (int)View.PasscodeInformation && !this.IsLoading;

    public ICommand DoneCommand { get; }

    public ICommand ClearComplexityErrorCommand { get; }

    /// <summary>
    /// After stepping back, both PINs and both errors are reset so the user starts over. The empty
    /// strings go through the setters, and their length checks stop either one from advancing or
    /// validating.
    /// </summary>
    protected override async Task PreviousView(int amount = 1)
    {
      await base.PreviousView(amount);
      this.Pin = string.Empty;
      this.ConfirmationPin = string.Empty;
      this.HasConfirmationError = false;
      this.HasComplexityError = false;
    }

    protected override Task NextView(int amount = 1)
    {
      // The view being left is reported before the index changes. For example, advancing from
      // EnterPasscode sends "RegistrationEnterPasscode".
      this.TrackView((View)this.CurrentViewIndex);
      return base.NextView(amount);
    }

    private void TrackView(View view)
    {
      string category = string.Empty;
      switch (view)
      {
        case View.PasscodeInformation:
          category = nameof(View.PasscodeInformation);
          break;
        case View.EnterPasscode:
          category = nameof(View.EnterPasscode);
          break;
        case View.ConfirmPasscode:
          category = nameof(View.ConfirmPasscode);
          break;
        case View.TouchId:
          // The biometric view is reported as EnableFingerprint on every platform.
          category = "EnableFingerprint";
          break;
        default:
          return;
      }

      this.Messenger.Broadcast(new TrackViewMessage("Registration" + category));
    }
    #endregion

    public override string AutoTrackedScreenName => "RegistrationCreatePasscode";

    /// <summary>
    /// Declaration order gives the CurrentViewIndex values 0 to 3, so reordering changes both
    /// tracking and the CanGoBack checks.
    /// </summary>
    private enum View
    {
      PasscodeInformation,
      EnterPasscode,
      ConfirmPasscode,
      TouchId
    }
  }
}
