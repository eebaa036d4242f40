/*
 * Asks the customer in the change-of-address flow whether the new address is permanent or
 * temporary. A permanent answer opens the current-address question and passes this model to it
 * through SetModel. A temporary answer opens a shared call-us screen, where the button and the
 * link both post a TemporaryOrBFPOAddress drop-out outcome. Each command runs its navigation and
 * an MI click post together.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.Shared;

namespace Lanmerix.Mobile.UI.Model.ContactDetails.ChangeOfAddress;

public class TemporaryAddressViewModel : ChangeOfAddressBaseViewModel
{
    public override string AutoTrackedScreenName => "ChangeOfAddressIsTemporaryAddress";

    public TemporaryAddressViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger, api) { }

    /// <summary>
    /// The property returns a fresh command on each read. Task.WhenAll waits for both the broadcast
    /// and the MI post.
    /// </summary>
    public ICommand PermanentAddressCommand => new LockingAsyncCommand(_ => Task.WhenAll(
        Messenger.BroadcastAsync(OpenViewMessage.For<CurrentAddressViewModel>(x => x.SetModel(this))),
        PostMIActivityAsync("PermanentAddressButton", "Click")));

    public ICommand TemporaryAddressCommand => new LockingAsyncCommand(_ => Task.WhenAll(
        Messenger.BroadcastAsync(OpenViewMessage.For<GenericCallLanmerixViewModel>(x =>
        {
            x.PageTitle = Strings.COAPageTitle;
            x.BodyTitle = Strings.COATemporaryAddressMessageTitle;
            x.BodyContent = Strings.COATemporaryAddressMessage;
            x.MICategory = MICategory;
            // Sets a tracked screen name specific to the temporary-address exit.
            x.OverrideAutoTrackedScreenName("ChangeOfAddressTemporaryAddressCallLanmerix");
            x.CallLanmerixCallback = () => PostDropOutOutcome(ChangeOfAddressOutcome.TemporaryOrBFPOAddress);
            x.CallLanmerixLinkCallback = () => PostDropOutOutcome(ChangeOfAddressOutcome.TemporaryOrBFPOAddress);
        })),
        PostMIActivityAsync("TemporaryAddressButton", "Click")));
}
