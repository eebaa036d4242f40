/*
 * Wraps a passcode entry model for two uses: a login passcode check that tries biometrics on its
 * own, and a step-up check started through Verify. Verify either opens this page for the step-up
 * purpose with a success callback, or runs the callback directly when the step-up feature is off.
 * Initialisation and appearance are passed on to the inner entry model, and each appearance posts
 * an MI activity.
 */
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Domain.Wallet;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.Common.Network.Security;
namespace Lanmerix.Mobile.UI.Model;

public class VerifyPasscodeViewModel : PageViewModelBase, IPasscodeEntryViewModel
{ 
    readonly ILanmerixApi _api; 

    /// <summary>
    /// Category for the appearance activity. Verify replaces the default with the caller's
    /// category.
    /// </summary>
    public string MiCategory { get; set; } = "VerifyPasscode";

    public PasscodeEntryViewModel PasscodeEntryViewModel { get; }
    public bool StepUp { get; }

    public VerifyPasscodeViewModel(IMessengerHub messenger,
        ISecurityProviderResolver security,
        IBiometricService biometricService, 
        IPasscodeService passcodeService, 
        IWalletExtensionsService walletExtensionsService,
        IPlatformService platformService, ILanmerixApi api)
        : base(messenger)
    {
        PasscodeEntryViewModel = new PasscodeEntryViewModel(messenger, security, biometricService, passcodeService, walletExtensionsService, platformService, api)
        {
            AutomaticallyCheckBiometric = true,
            Purpose = PassCodeEntryPurpose.Login
        };
        _api = api;
    }

    public override string AutoTrackedScreenName => "VerifyPasscode";

    /// <summary>
    /// Lets a caller protect an action behind a passcode. When the feature is enabled, the callback
    /// runs only through the inner model's CorrectPinEntered. When it is disabled, the callback is
    /// awaited straight away with no check.
    /// </summary>
    public static async Task Verify(string miCategory, IMessengerHub messenger, Func<Task> onSuccess)
    {
        if (FeatureExtension.IsEnabled(Feature.StepUpAuthentication))
        {
            await messenger.BroadcastAsync(OpenViewMessage.For((VerifyPasscodeViewModel vw) =>
            {
                vw.MiCategory = miCategory;
                vw.PasscodeEntryViewModel.CorrectPinEntered = onSuccess;
                // Replaces the Login purpose set in the constructor, so the same page serves the
                // step-up flow.
                vw.PasscodeEntryViewModel.Purpose = PassCodeEntryPurpose.StepUpSecurity;
            }));
        }
        else
        {
            await onSuccess.Invoke();
        }
    }
    
    public override async Task OnAppearingAsync()
    {
        // The inner model's appearance hook runs only on the first appearance. The MI activity
        // below is posted on every appearance.
        if (!HasAppeared)
        {
            await PasscodeEntryViewModel.DidAppearAsync();
        }
        await _api.PostMiActivity(new Activity{ 
            Category = MiCategory, 
            Screen = AutoTrackedScreenName, 
            Component = "Screen", 
            Action = "show" 
        });
        await base.OnAppearingAsync();
    }

    public override async Task InitAsync()
    {
        // The base initialises first, then the inner entry model.
        await base.InitAsync();
        await PasscodeEntryViewModel.InitAsync();
    }
}
