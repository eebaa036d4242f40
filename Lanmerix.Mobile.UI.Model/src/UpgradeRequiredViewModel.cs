/*
 * Full-page dialog telling the user an app upgrade is needed, with a continue command that opens
 * the app's store page through the platform service and messages taken from the string resources.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model;
using Lanmerix.Mobile.Common;

public class UpgradeRequiredViewModel : FullPageDialogViewModel
{
    IPlatformService platform;

    public UpgradeRequiredViewModel(IMessengerHub messenger, IPlatformService platform) : base(messenger)
    {
        this.platform = platform;
        // The command is built once in the constructor and captures the injected platform service
        // directly.
        ContinueCommand = new LockingAsyncCommand(async _ => await platform.OpenInStore());
        PrimaryMessage = Strings.AppUpgradePrimaryMessage;
        SecondaryMessage = Strings.AppUpgradeSecondaryMessage;
    }

    public ICommand ContinueCommand { get; }

    public string UpgradeMessage { get; set; }
    
    public override string AutoTrackedScreenName => "ErrorUpdateRequired";
}
