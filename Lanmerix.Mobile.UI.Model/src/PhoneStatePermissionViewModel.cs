/*
 * Drives a screen that asks for the phone-state permission. InitAsync decides whether Continue may
 * be pressed, and ContinueCommand requests the permission, then either asks the app to reload or
 * records the denial and resets the screen. ShowImage and ContinueEnabled are bindable flags
 * raised through SetProperty.
 */
using Microsoft.Maui.ApplicationModel;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model;

public class PhoneStatePermissionViewModel : PageViewModelBase
{
    private readonly IPermissionsService permissionsService;
    private bool showImage;
    private bool continueEnabled;

    public override string? AutoTrackedScreenName => "PhoneStatePermissions";

    public PhoneStatePermissionViewModel(IMessengerHub messenger, IPermissionsService permissionsService)
        : base(messenger)
    {
        this.permissionsService = permissionsService;
        ShowImage = true;
    }

    public override async Task InitAsync()
    {
        // Must run before the command is used, since ContinueCommand ignores presses while
        // ContinueEnabled is false.
        ContinueEnabled = IsEnabled();
        await Task.FromResult(true);
    }

    public ICommand ContinueCommand =>
        new AsyncCommand(async _ =>
        {
            if (!ContinueEnabled) return;

            // The image is hidden while the permission request is pending, and it is shown again
            // only on the path where the permission was not granted.
            ShowImage = false;

            var status = await permissionsService.AcquirePhoneStatePermissionAsync();

            switch (status)
            {
                case PermissionStatus.Granted:
                    IsLoading = true;
                    Messenger.Broadcast(new ReloadAppMessage());
                    break;
                default:
                    var messageRequest = new FirebaseMessage { EventName = "PhoneStateDenied" };
                    Messenger.Broadcast(messageRequest);

                    ShowImage = true;
                    // Re-evaluated after the attempt, so Continue can become disabled once a
                    // request has been made and no rationale is due.
                    ContinueEnabled = IsEnabled();
                    break;
            }
        });

    /// <summary>
    /// True when the permission was never requested, or when a rationale should be shown. False
    /// only when it was requested before and no rationale is due.
    /// </summary>
    private bool IsEnabled() =>
        !permissionsService.HasReadPhoneStateBeenRequestedPreviously()
        || permissionsService.ShouldShowRequestPermissionRationaleReadPhoneState();

    public bool ShowImage
    {
        get => showImage;
        set => SetProperty(ref showImage, value);
    }

    public bool ContinueEnabled
    {
        get => continueEnabled;
        set => SetProperty(ref continueEnabled, value);
    }
}
