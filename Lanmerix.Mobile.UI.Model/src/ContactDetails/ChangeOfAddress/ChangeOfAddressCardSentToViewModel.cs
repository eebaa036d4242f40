/*
 * Drives the screen that tells the customer a replacement card was sent and asks whether it
 * arrived; the title date and the address come from state held by the base view model. Yes opens
 * the postcode search and passes this view model to it through SetModel. No opens a generic call
 * screen whose call and link callbacks both record a LostAndStolenCard drop-out outcome. Each
 * command starts its navigation and its MI click event together through Task.WhenAll, and
 * appearing posts a Screen Show event once the base setup has finished.
 */
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.Shared;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Lanmerix.Mobile.UI.Model.ContactDetails.ChangeOfAddress;

public class ChangeOfAddressCardSentToViewModel : ChangeOfAddressBaseViewModel
{
    /// <summary>
    /// In a custom .NET date format the slash is replaced by the current culture's date separator.
    /// </summary>
    private const string _dateFormat = "dd/MM/yyyy";

    public override string AutoTrackedScreenName => "ChangeOfAddressCardSent";

    public ChangeOfAddressCardSentToViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger, api)
    {
    }

    public string TitleText => $"We sent a new card to the following address on the {DateCardIssuedText}.";
    /// <summary>
    /// When no issue date is set, the literal &lt;unknown&gt; appears inside the title sentence.
    /// </summary>
    private string DateCardIssuedText =>
        DateCardIssued.HasValue
            ? DateCardIssued.Value.ToString(_dateFormat)
            : "<unknown>";

    public string Address => AddressFormatter.Format(this);

    public ICommand NoCommand => new LockingAsyncCommand(async _ =>
    {
        await Task.WhenAll(
            Messenger.BroadcastAsync(OpenViewMessage.For<GenericCallLanmerixViewModel>(x =>
            {
                x.PageTitle = Strings.COAPageTitle;
                x.BodyTitle = Strings.COANoCardReceivedTitle;
                x.BodyContent = Strings.COANoCardReceivedMessage;
                x.MICategory = MICategory;
                x.OverrideAutoTrackedScreenName("ChangeOfAddressNoCardReceivedCallLanmerix");
                x.CallLanmerixCallback = () => PostDropOutOutcome(
                    ChangeOfAddressOutcome.LostAndStolenCard);
                x.CallLanmerixLinkCallback = () => PostDropOutOutcome(
                    ChangeOfAddressOutcome.LostAndStolenCard);
            })),
            PostMIActivityAsync("NoButton", "Click")
        );
    });

    public ICommand YesCommand => new LockingAsyncCommand(async _ =>
    {
        await Task.WhenAll(
            Messenger.BroadcastAsync(OpenViewMessage.For<ChangeOfAddressPostcodeSearchViewModel>(x =>
            {
                x.SetModel(this);
            })),
            PostMIActivityAsync("YesButton", "Click")
        );
    });
    public async override Task OnAppearingAsync()
    {
        await base.OnAppearingAsync();
        await PostMIActivityAsync("Screen", "Show");
    }
}
