/*
 * Shows a dialog after money transfer validation fails. It offers a call to the call centre number
 * from the build constants, or a try again that pops the dialog and returns to the previous page.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model.MoneyTransfer;

public class MoneyTransferValidationFailedViewModel : FullDialogViewModel
{
    private readonly IPlatformService platformService;

    public MoneyTransferValidationFailedViewModel(IMessengerHub messenger, IPlatformService platformService) : base(messenger)
    {
        this.platformService = platformService;

        PrimaryMessage = Strings.MoneyTransferFailedMessageHeadline;
        SecondaryMessage = Strings.MoneyTransferFailedMessageMessage;
    }

    public ICommand CallLanmerixCommand => new DelegateCommand(_ =>
    {
        // The number comes from BuildData constants, and the platform service places the call.
        platformService.OpenTelephoneNumber(BuildData.Instance.Constants.CallCentreNumber);
    });
    
    public ICommand TryAgainCommand => new DelegateCommand(_ => Messenger.Broadcast(new PopViewMessage()));

    public override string AutoTrackedScreenName => "MoneyTransferValidationFailed";
}
