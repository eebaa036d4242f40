using System.Collections.ObjectModel;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.ContactDetails.ChangeOfAddress;

/// <summary>
/// Base of the change-of-address steps. The flow state (new address parts and whether a card was
/// issued recently) is handed from step to step with SetModel.
/// </summary>
public abstract class ChangeOfAddressBaseViewModel : PageViewModelBase, IHasAddress
{
    protected readonly ILanmerixApi api;
    private bool backButtonEnabled = true;

    protected ChangeOfAddressBaseViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger)
    {
        this.api = api;
    }

    public string HouseName { get; set; }
    public string HouseNumber { get; set; }
    public string AddressLine1 { get; set; }
    public string AddressLine2 { get; set; }
    public string AddressLine3 { get; set; }
    public string AddressLine4 { get; set; }
    public string City { get; set; }
    public string County { get; set; }
    public string Postcode { get; set; }

    public bool CardIssuedRecently { get; set; }
    public DateTime? DateCardIssued { get; set; }

    public string PageTitle => Strings.COAPageTitle;

    public string MICategory => "ChangeOfAddress";

    /// <summary>
    /// Analytics description of a change to an organisation's address.
    /// </summary>
    public string IsOrganisationText => "IsOrganisation";

    public bool BackButtonEnabled
    {
        get => backButtonEnabled;
        set => SetProperty(ref backButtonEnabled, value);
    }

    public ICommand BackCommand => new LockingAsyncCommand(_ => Task.WhenAll(
        PostMIActivityAsync("BackButton", "Click"),
        Messenger.BroadcastAsync(new PopViewMessage())));

    public virtual ICommand CloseCommand => new LockingAsyncCommand(_ => Task.WhenAll(
        PostMIActivityAsync("CloseButton", "Click"),
        Messenger.BroadcastAsync(new PopViewMessage())));

    /// <summary>
    /// Takes over the flow state of the previous step.
    /// </summary>
    public void SetModel(ChangeOfAddressBaseViewModel source)
    {
        HouseName = source.HouseName;
        HouseNumber = source.HouseNumber;
        AddressLine1 = source.AddressLine1;
        AddressLine2 = source.AddressLine2;
        AddressLine3 = source.AddressLine3;
        AddressLine4 = source.AddressLine4;
        City = source.City;
        County = source.County;
        Postcode = source.Postcode;
        CardIssuedRecently = source.CardIssuedRecently;
        DateCardIssued = source.DateCardIssued;
    }

    protected Task PostMIActivityAsync(string component, string action, string description = "")
    {
        return api.PostMiActivity(new Activity
        {
            Category = MICategory,
            Screen = AutoTrackedScreenName,
            Component = component,
            Action = action,
            Description = description
        });
    }

    /// <summary>
    /// Records why the customer left the flow (the change itself is then made by phone).
    /// </summary>
    protected Task PostDropOutOutcome(ChangeOfAddressOutcome outcome)
    {
        return PostChangeOfAddressAsync(new ChangeOfAddressRequest
        {
            HouseName = HouseName,
            HouseNumber = HouseNumber,
            AddressLine1 = AddressLine1,
            AddressLine2 = AddressLine2,
            City = City,
            County = County,
            Postcode = Postcode,
            Outcome = outcome
        });
    }

    /// <summary>
    /// True when the server accepted the request; the caller shows its own error otherwise.
    /// </summary>
    protected async Task<bool> PostChangeOfAddressAsync(ChangeOfAddressRequest request)
    {
        IsLoading = true;
        try
        {
            var result = await api.PostChangeOfAddress(request);
            return result.HasResponse && result.Response;
        }
        finally
        {
            IsLoading = false;
        }
    }

    /// <summary>
    /// Opens the address picker with the addresses found at the postcode.
    /// </summary>
    protected Task HandleGetAddressesSuccess(List<AddressLookupItem> addresses)
    {
        return Messenger.BroadcastAsync(OpenViewMessage.For<ChangeOfAddressChooseAddressViewModel>(x =>
        {
            x.SetModel(this);
            x.AddressList = new ObservableCollection<AddressListItem>(addresses.Select(a =>
                new AddressListItem { Address = a.Address, Reference = a.Reference }));
        }));
    }

    /// <summary>
    /// Opens the confirmation of the chosen address.
    /// </summary>
    protected Task HandleGetAddressSuccess(AddressItem address)
    {
        return Messenger.BroadcastAsync(OpenViewMessage.For<ChangeOfAddressConfirmAddressViewModel>(x =>
        {
            x.SetModel(this);
            x.Address = address;
        }));
    }
}
