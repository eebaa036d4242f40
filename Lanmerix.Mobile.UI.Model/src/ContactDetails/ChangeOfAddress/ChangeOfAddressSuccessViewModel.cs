/*
 * Drives the screen confirming that a change of address succeeded. Close asks for the contact
 * details to be refreshed, posts the click event and pops this view, starting all three together
 * through Task.WhenAll, so their completion order is not fixed. Appearing posts a Screen Show
 * event after the base setup.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.ContactDetails.ChangeOfAddress;

public class ChangeOfAddressSuccessViewModel:ChangeOfAddressBaseViewModel
{
    public override string AutoTrackedScreenName => "ChangeOfAddressSuccess";

    public ChangeOfAddressSuccessViewModel(IMessengerHub messenger, ILanmerixApi api) : base(
        messenger, api)
    {
    }

    public override ICommand CloseCommand => new LockingAsyncCommand(async _ =>
    {
        await Task.WhenAll(
            Messenger.BroadcastAsync(new RefreshContactDetailsMessage()),
            PostMIActivityAsync("CloseButton", "Click"),
            Messenger.BroadcastAsync(new PopViewMessage())
        );
    });

    public async override Task OnAppearingAsync()
    {
        await base.OnAppearingAsync();
        await PostMIActivityAsync("Screen", "Show");
    }
}
