/*
 * Address selection step. AddressList is assigned from outside and the user ticks one row, and
 * AddressSelectedCommand keeps it to a single choice. NextCommand looks up the full address for
 * the ticked row's Reference. On success it passes the address to HandleGetAddressSuccess; on
 * failure it opens ChangeOfAddressChooseAddressErrorViewModel with the same reference.
 * UnableToFindAddressCommand instead opens a generic call screen, and both of that screen's call
 * actions record an UnableToFindAddress drop-out.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.Common.Network.AddressLookup;
using Lanmerix.Mobile.UI.Model.Shared;

namespace Lanmerix.Mobile.UI.Model.ContactDetails.ChangeOfAddress;

public class ChangeOfAddressChooseAddressViewModel : ChangeOfAddressBaseViewModel
{
    private readonly IAddressLookupApi _addressLookupApi;
    private ObservableCollection<AddressListItem>? addressList;

    public ChangeOfAddressChooseAddressViewModel(IMessengerHub messenger, ILanmerixApi api, IAddressLookupApi addressLookupApi)
        : base(messenger, api)
    {
        _addressLookupApi = addressLookupApi;
    }

    public override string AutoTrackedScreenName => "ChangeOfAddressChooseAddress";
    public string TitleText => "Please choose your address:";

    /// <summary>
    /// The getter uses the null-forgiving operator, so the list must be assigned before
    /// NextCommandEnabled or SelectedItem is read; otherwise LINQ throws on a null source.
    /// </summary>
    public ObservableCollection<AddressListItem> AddressList
    {
        get => addressList!;
        set => SetProperty(ref addressList, value);
    }

    /// <summary>
    /// An item's IsChecked change does not raise this property by itself; AddressSelectedCommand
    /// raises it by hand after each selection.
    /// </summary>
    public bool NextCommandEnabled => AddressList.Any(x => x.IsChecked);
    /// <summary>
    /// First ticked row, or null if none is ticked. In that case NextCommand sends a null reference
    /// to the lookup.
    /// </summary>
    private AddressListItem? SelectedItem => AddressList.FirstOrDefault(x => x.IsChecked);

    public ICommand AddressSelectedCommand =>
        new DelegateCommand(cmdParameter =>
        {
            // Every row is cleared before the tapped one is ticked, so at most one stays checked.
            // The command parameter must be an AddressListItem, or the cast throws.
            AddressList.ToList().ForEach(x => x.IsChecked = false);
            ((AddressListItem)cmdParameter).IsChecked = true;
            OnPropertyChanged(nameof(NextCommandEnabled));
        });

    public ICommand NextCommand => new LockingAsyncCommand(async _ =>
    {
        BackButtonEnabled = false;
        try
        {
            IApiResult<AddressReferenceResult>? response = null;

            await TryRequestWithLoadingProgress(_addressLookupApi, async () =>
            {
                // SelectedItem is read when the request runs, so it reflects the current tick
                // rather than the tick when the command was created.
                var r = await _addressLookupApi.GetAddressFromReference(SelectedItem?.Reference);
                response = r;
            });

            if (response is { HasResponse: true, Response.Success: true })
            {
                await Task.WhenAll(
                    HandleGetAddressSuccess(response.Response.Address),
                    PostMIActivityAsync("NextButton", "Click"));
            }
            else
            {
                await Task.WhenAll(
                    HandleApiFailure(),
                    PostMIActivityAsync("NextButton", "Click"));
            }
        }
        finally
        {
            BackButtonEnabled = true;
        }
    });

    /// <summary>
    /// Passes the same reference on, so the error screen's retry repeats this exact lookup.
    /// </summary>
    private Task HandleApiFailure() =>
        Messenger.BroadcastAsync<OpenViewMessage>(OpenViewMessage.For<ChangeOfAddressChooseAddressErrorViewModel>(x =>
        {
            x.Reference = SelectedItem?.Reference;
        }));

    public ICommand UnableToFindAddressCommand => new LockingAsyncCommand(async _ =>
    {
        await Task.WhenAll(
            Messenger.BroadcastAsync<OpenViewMessage>(OpenViewMessage.For<GenericCallLanmerixViewModel>(x =>
            {
                x.PageTitle = Strings.COAPageTitle;
                x.BodyTitle = Strings.COAWeCantFindThatAddress;
                x.BodyContent = Strings.COACheckPostcodeAndTryAgain;
                x.MICategory = MICategory;
                x.OverrideAutoTrackedScreenName("ChangeOfAddressCantFindAddress");

                // Both the call button and the call link record the same drop-out outcome.
                x.CallLanmerixCallback = () => PostDropOutOutcome(ChangeOfAddressOutcome.UnableToFindAddress);

                x.CallLanmerixLinkCallback = () => PostDropOutOutcome(ChangeOfAddressOutcome.UnableToFindAddress);
            })),
            PostMIActivityAsync("UnableToFindAddressButton", "Click"));
    });
}
