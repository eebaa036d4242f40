/*
 * Runs the activation step of registration as a three-view wizard. The user enters a phone number,
 * the SendCode view requests a one-time code for it, and then the user enters that code.
 * NextCommand moves forward and, once the code meets the length rule, has the resolved security
 * provider validate it. Success opens the passcode view with the phone number. Failure sends the
 * user back to the phone number view, or, when no attempts are left, wipes registration and
 * restarts at the welcome view. ActivateView runs after every forward move and makes the OTP
 * request whenever SendCode becomes current, so that view never waits for input.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.Common.Network.Security;
using System.Threading.Tasks;

namespace Lanmerix.Mobile.UI.Model;

public class RegistrationActivateViewModel : RegistrationWizardViewModel
{
    /// <summary>
    /// Length passed to IsActivationCodeValid by both ActivationCodeCanContinue and
    /// ActivationCodeHasError.
    /// </summary>
    public const int ACTIVATION_CODE_LENGTH = 8;

    private readonly ILanmerixApi _api;
    private readonly IPlatformService _platformService;

    private ISecurityProviderResolver securityProvider;

    private bool hasValidationError;

    private string mobileNumberPlaceHolder;
    
    private bool applyDefaultFocus = true;
    
    /// <summary>
    /// The values match CurrentViewIndex, and ActivateView and PreviousView cast the index to this
    /// enum, so the wizard's view order must stay aligned with these numbers.
    /// </summary>
    private enum View
    {
        EnterPhoneNumber = 0,
        SendCode = 1,
        EnterActivationCode = 2,
    }

    public RegistrationActivateViewModel(IMessengerHub messenger, ILanmerixApi api, IPlatformService platformService, ISecurityProviderResolver securityProvider) : base(messenger, api, platformService)
    {
        this.securityProvider = securityProvider;
        _api = api;
        _platformService = platformService;

        Title = Strings.RegistrationActivateTitle;
        
        MobileNumberPlaceHolder = Strings.RegistrationPhoneNumber;
        
        this.ForwardChangeEvent(nameof(PhoneNumber), nameof(PhoneNumberCanContinue));
        this.ForwardChangeEvent(nameof(PhoneNumber), nameof(PhoneNumberHasError));
        this.ForwardChangeEvent(nameof(PhoneNumber), nameof(IsPhoneNumberEmpty));

        this.ForwardChangeEvent(nameof(ActivationCode), nameof(ActivationCodeCanContinue));
        this.ForwardChangeEvent(nameof(ActivationCode), nameof(ActivationCodeHasError));
        this.ForwardChangeEvent(nameof(ActivationCode), nameof(IsActivationCodeEmpty));
        // A server rejection also counts as an error, so a code of the right length still shows as
        // wrong after a failed check.
        this.ForwardChangeEvent(nameof(HasValidationError), nameof(ActivationCodeHasError));

        this.ForwardChangeEvent(nameof(CurrentViewIndex), nameof(CanGoBack));

        ResendCommand = new AsyncCommand(async _ => await Resend());
        NextCommand = new LockingAsyncCommand(async _ =>
        {
            // Moving forward first lets ActivateView make the OTP request when leaving the phone
            // number view; the code check below runs only if ActivationCode already meets the
            // length rule.
            await NextView();

            //Reset
            HasValidationError = false;

            if (ActivationCodeCanContinue)
            {
                var valid = await securityProvider.Resolve().ValidateActivationCode(ActivationCode);

                HasValidationError = !valid;

                if (HasValidationError)
                {
                    ApplyDefaultFocus = false;

                    // With fewer than one attempt left (zero or negative), activation ends;
                    // otherwise the user is sent back to try again.
                    if (await securityProvider.Resolve().GetAttemptsRemaining(SecurityItem.ActivationCode) < 1)
                    {
                        await HandleNoActivationOtpAttempts();
                    }
                    else
                    {
                        await PreviousView();
                    }
                }
                else
                {
                    messenger.Broadcast(OpenViewMessage.For<RegistrationPasscodeViewModel>(v =>
                    {
                        v.SecurityProvider = securityProvider.Resolve();
                        v.PhoneNumber = PhoneNumber;

                    }));

                    // Keeps this command's execution open for one more second after the passcode
                    // view is requested.
                    await Task.Delay(1000);
                }
            }
        });

        // Any edit to the code, including the clear in ActivateView, removes the earlier server
        // rejection and restores default focus.
        PropertyChanged += (sender, e) =>
        {
            if (e.PropertyName == nameof(ActivationCode))
            {
                HasValidationError = false;
                ApplyDefaultFocus = true;
            }
        };
    }

    public override async Task InitAsync()
    {
        // Starts clean: any earlier registration is wiped and login attempts are reset before the
        // device is profiled.
        await securityProvider.Resolve().NukeRegistration();
        await securityProvider.Resolve().ResetAttempts(SecurityItem.Login);

        // Profile device
        await securityProvider.Resolve().ProfileDevice();
    }

    public override async Task OnAppearingAsync()
    {
        await base.OnAppearingAsync();

        // Each appearance restores default focus and runs ActivateView again, so returning while
        // on SendCode requests another OTP.
        ApplyDefaultFocus = true;

        await ActivateView();
    }

    public bool PhoneNumberCanContinue => IsPhoneNumberValid();
    public bool PhoneNumberHasError => !IsPhoneNumberValid();
    public bool IsPhoneNumberEmpty => string.IsNullOrEmpty(PhoneNumber);

    public bool ActivationCodeCanContinue => IsActivationCodeValid(ACTIVATION_CODE_LENGTH);
    public bool ActivationCodeHasError => !IsActivationCodeValid(ACTIVATION_CODE_LENGTH) || HasValidationError;
    public bool IsActivationCodeEmpty => string.IsNullOrEmpty(ActivationCode);

    public bool HistoryCleared { get; set; }

    /// <summary>
    /// Back is blocked only on the first view after history was cleared; for example,
    /// HistoryCleared true with index 0 gives false, but with index 2 gives true.
    /// </summary>
    public override bool CanGoBack => !HistoryCleared || (CurrentViewIndex > 0);

    public bool HasValidationError
    {
        get => hasValidationError;
        set => SetProperty(ref hasValidationError, value);
    }

    private async Task Resend()
    {
        // Calls base.PreviousView directly to skip the override's two-step jump, so from
        // EnterActivationCode this lands on SendCode and ActivateView requests a new OTP for the
        // same number.
        await base.PreviousView(1);
        await ActivateView();
    }

    protected override async Task NextView(int amount = 1)
    {
        await base.NextView(amount);
        await ActivateView();
    }

    protected override Task PreviousView(int amount = 1)
    {
        // Example: from EnterActivationCode (2), going back moves two steps to EnterPhoneNumber
        // (0) whatever the amount; from SendCode (1), one step also reaches 0.
        if (CurrentViewIndex == (int)View.EnterActivationCode)
        {
            // On validation error, we don't want to end up on "Send Code"
            return base.PreviousView(2);
        }

        return base.PreviousView(amount);
    }

    private async Task ActivateView()
    {
        View view = (View)CurrentViewIndex;

        TrackView(view);

        if (view == View.SendCode)
        {
            //Request OTP
            bool canContinue = await securityProvider.Resolve().RequestOtp(PhoneNumber);

            if (canContinue)
            {
                // RequestOtp is awaited, so the current view may have changed in the meantime; if
                // it has, nothing is cleared or advanced.
                if (view != (View)CurrentViewIndex)
                {
                    //Stops weird case where messages are blocked between view models.
                    return;
                }

                // Clears any earlier code before the entry view is shown.
                ActivationCode = string.Empty;
                await NextView();
            }
            else
            {
                // A refused OTP request returns from SendCode to the phone number entry.
                await PreviousView();
            }
        }
    }

    private void TrackView(View view)
    {
        // Broadcasts RegistrationPhoneNumber or RegistrationActivationCode; SendCode and any index
        // outside the enum send nothing.
        string target = string.Empty;

        switch (view)
        {
            case View.EnterPhoneNumber:
                target = "PhoneNumber";
                break;
            case View.SendCode:
                //Not tracking - This is a send message page
                return;
            case View.EnterActivationCode:
                target = "ActivationCode";
                break;
            default:
                return;
        }

        Messenger.Broadcast(new TrackViewMessage("Registration" + target));
    }

    private async Task HandleNoActivationOtpAttempts()
    {
        // Registration is wiped before the welcome view is opened with HistoryAction.ClearAll.
        await securityProvider.Resolve().NukeRegistration();

        var message = OpenViewMessage.For<WelcomeViewModel>(null);

        message.HistoryAction = HistoryAction.ClearAll;

        Messenger.Broadcast(message);
    }

    public ICommand NextCommand { get; }
    public ICommand ResendCommand { get; }

    public override string AutoTrackedScreenName => "RegistrationActivate";
    public string MobileNumberPlaceHolder
    {
        get => mobileNumberPlaceHolder;
        set => SetProperty(ref mobileNumberPlaceHolder, value);
    }

    public bool ApplyDefaultFocus
    {
        get => applyDefaultFocus;
        set => SetProperty(ref applyDefaultFocus, value);
    }
}
