/*
 * Asks the customer in the change-of-address flow whether they still live at their current
 * address, then routes them on. A yes opens the card-sent screen if a card was issued recently, or
 * else postcode search, and passes this model to either one through SetModel. A no opens a shared
 * call-us screen set up for this case. Each command also posts an MI click record alongside the
 * navigation.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.Shared;

namespace Lanmerix.Mobile.UI.Model.ContactDetails.ChangeOfAddress;

public class CurrentAddressViewModel : ChangeOfAddressBaseViewModel
{
    public override string AutoTrackedScreenName => "ChangeOfAddressIsCurrentAddress";

    public CurrentAddressViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger, api) { }

    /// <summary>
    /// A new LockingAsyncCommand is built on every read. Task.WhenAll starts the broadcast and the
    /// MI post together, and the command ends only when both finish.
    /// </summary>
    public ICommand LivingAtCurrentAddressCommand => new LockingAsyncCommand(_ => Task.WhenAll(
        CardIssuedRecently
        ? Messenger.BroadcastAsync(OpenViewMessage.For<ChangeOfAddressCardSentToViewModel>(x => x.SetModel(this)))
        : Messenger.BroadcastAsync(OpenViewMessage.For<ChangeOfAddressPostcodeSearchViewModel>(x => x.SetModel(this))),
        PostMIActivityAsync("LivingAtCurrentAddressButton", "Click")));

    public ICommand NotLivingAtCurrentAddressCommand => new LockingAsyncCommand(_ => Task.WhenAll(
        Messenger.BroadcastAsync(OpenViewMessage.For<GenericCallLanmerixViewModel>(x =>
        {
            x.PageTitle = Strings.COAPageTitle;
            x.BodyTitle = Strings.COANotAtAddressMessageTitle;
            x.BodyContent = Strings.COANotAtAddressMessage;
            x.MICategory = MICategory;
            // Gives the shared call screen a tracked name of its own for this path.
            x.OverrideAutoTrackedScreenName("ChangeOfAddressNotAtAddressCallLanmerix");
            // The call button and its link record the same FutureChangeOfAddress drop-out outcome.
            x.CallLanmerixCallback = () => PostDropOutOutcome(ChangeOfAddressOutcome.FutureChangeOfAddress);
            x.CallLanmerixLinkCallback = () => PostDropOutOutcome(ChangeOfAddressOutcome.FutureChangeOfAddress);
        })),
        PostMIActivityAsync("NotLivingAtCurrentAddressButton", "Click")));
}
