/*
 * Final confirmation step. Setting Address also refreshes AddressText through AddressFormatter for
 * display. ChangeMyAddressCommand copies the address into a ChangeOfAddressRequest and shows a
 * missing-fields call screen when required parts are empty. Otherwise it submits the request
 * through PostChangeOfAddressAsync and opens the success screen, or
 * ChangeOfAddressConfirmAddressErrorViewModel with the same request. DontChangeMyAddressCommand
 * returns to the accounts overview, and a feature flag chooses which view model that is.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.Account;
using Lanmerix.Mobile.UI.Model.Shared;

namespace Lanmerix.Mobile.UI.Model.ContactDetails.ChangeOfAddress;

public class ChangeOfAddressConfirmAddressViewModel : ChangeOfAddressBaseViewModel
{
    /// <summary>
    /// Starts as an empty AddressItem so the commands read no null address before one is assigned.
    /// </summary>
    private AddressItem _address = new();
    private string? _addressText;

    public ChangeOfAddressConfirmAddressViewModel(IMessengerHub messenger, ILanmerixApi api)
        : base(messenger, api)
    {
    }

    public override string AutoTrackedScreenName => "ChangeOfAddressConfirmAddress";

    public AddressItem Address
    {
        get => _address;

        set
        {
            SetProperty(ref _address, value);
            // Reads the property after SetProperty so the formatter sees the new value. It runs on
            // every set, even when the value is unchanged.
            AddressText = AddressFormatter.Format(Address);
        }
    }

    public string? AddressText
    {
        get => _addressText;
        set => SetProperty(ref _addressText, value);
    }

    public ICommand ChangeMyAddressCommand =>
        new LockingAsyncCommand(async _ =>
        {
            // The outcome is fixed to ProceedWithChangeOfAddress; drop-out outcomes are posted
            // separately on the other paths.
            var request = new ChangeOfAddressRequest
            {
                HouseName = Address.HouseName,
                HouseNumber = Address.HouseNumber,
                AddressLine1 = Address.Address1,
                AddressLine2 = Address.Address2,
                City = Address.City,
                County = Address.County,
                Postcode = Address.PostCode,
                Outcome = ChangeOfAddressOutcome.ProceedWithChangeOfAddress,
            };

            BackButtonEnabled = false;

            try
            {
                // if any mandatory fields are missing
                if ((string.IsNullOrEmpty(request.HouseName) && string.IsNullOrEmpty(request.HouseNumber))
                    || string.IsNullOrEmpty(request.AddressLine1)
                    || string.IsNullOrEmpty(request.Postcode))
                {
                    await Task.WhenAll(
                        Messenger.BroadcastAsync<OpenViewMessage>(OpenViewMessage.For<GenericCallLanmerixViewModel>(async x =>
                        {
                            x.PageTitle = Strings.COAPageTitle;
                            x.BodyTitle = Strings.COAInvalidFieldsTitle;
                            x.BodyContent = Strings.COAInvalidFieldsMessage.Replace("{br}", Environment.NewLine);
                            x.MICategory = MICategory;
                            x.OverrideAutoTrackedScreenName("ChangeOfAddressMissingFields");
                            // The drop-out is posted from inside the async setup delegate, so it
                            // is recorded when the call screen is set up, not on a tap there.
                            await PostDropOutOutcome(ChangeOfAddressOutcome.AddressContainsEmptyFields);
                        })),
                        PostMIActivityAsync("ChangeMyAddressButton", "Click"));
                    // Skips the submission entirely; the finally block still re-enables the back
                    // button.
                    return;
                }

                // The result is reduced to a bool, so all failure kinds lead to the same error
                // screen.
                var changeOfAddressSuccess = await PostChangeOfAddressAsync(request);
                await Task.WhenAll(
                    changeOfAddressSuccess
                        ? Messenger.BroadcastAsync<OpenViewMessage>(OpenViewMessage.For<ChangeOfAddressSuccessViewModel>())
                        : HandleApiFailure(request),
                    PostMIActivityAsync("ChangeMyAddressButton", "Click", Address.Organisation ? IsOrganisationText : string.Empty));
            }
            finally
            {
                BackButtonEnabled = true;
            }
        });

    public ICommand DontChangeMyAddressCommand =>
        new LockingAsyncCommand(async _ =>
        {
            // The feature flag chooses between the new and old accounts view models; the click is
            // logged either way.
            await Task.WhenAll(
                PostMIActivityAsync("DontChangeMyAddressButton", "Click"),
                FeatureExtension.IsEnabled(Feature.ICA_VAN_3385_ACCOUNT_OVERVIEW)
                    ? Messenger.BroadcastAsync(OpenViewMessage.For<AccountsViewModel>())
                    : Messenger.BroadcastAsync(OpenViewMessage.For<AccountsViewModelOld>()));
        });

    /// <summary>
    /// Hands the already built request and the organisation flag to the error screen, so it does
    /// not need to rebuild them from Address.
    /// </summary>
    private Task HandleApiFailure(ChangeOfAddressRequest request) =>
        Messenger.BroadcastAsync(
            OpenViewMessage.For<ChangeOfAddressConfirmAddressErrorViewModel>(x =>
            {
                x.Request = request;
                x.IsOrganisation = Address.Organisation;
            }));
}
