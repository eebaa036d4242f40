/*
 * Postcode entry step. PostcodeValue is the bound input, and each assignment recomputes HasError
 * from a cheap prefix check. InitAsync forwards change events from it to the dependent display
 * properties. Full validation through ContactDetailsValidator runs on focus loss and in
 * NextCommand. NextCommand stores the postcode, requests the matching addresses, and either passes
 * them to HandleGetAddressesSuccess or opens ChangeOfAddressPostcodeSearchErrorViewModel with the
 * same postcode.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.Common.Network.AddressLookup;

namespace Lanmerix.Mobile.UI.Model.ContactDetails.ChangeOfAddress;

public class ChangeOfAddressPostcodeSearchViewModel : ChangeOfAddressBaseViewModel
{
    /// <summary>
    /// Two-letter prefixes that HasValidPrefix rejects. List Contains compares exactly, character
    /// for character, against the first two typed characters.
    /// </summary>
    readonly ICollection<string> _invalidPrefixes = new List<string> { "GY", "JE", "IM" };
    private readonly IAddressLookupApi addressLookupApi;
    private bool _hasError;
    private string? _postcodeValue;

    public ChangeOfAddressPostcodeSearchViewModel(IMessengerHub messenger, ILanmerixApi api, IAddressLookupApi addressLookupApi)
        : base(messenger, api)
    {
        this.addressLookupApi = addressLookupApi;
    }

    public override string AutoTrackedScreenName => "ChangeOfAddressPostcodeSearch";
    public string TitleText => "Please enter the postcode for your new address.";
    public string LabelPostcode => "Please enter your new postcode.";
    /// <summary>
    /// The placeholder text appears only while the field is empty.
    /// </summary>
    public string DefaultPlaceholder => !IsPristine ? string.Empty : "Enter your new postcode";
    public string ErrorPlaceholder => "Please enter a valid UK postcode";
    public bool IsPristine => string.IsNullOrEmpty(PostcodeValue);

    public bool HasError
    {
        get => _hasError;
        set => SetProperty(ref _hasError, value);
    }

    /// <summary>
    /// Needs more than four characters, so null or "AB12" keeps Next disabled, while "AB12C"
    /// qualifies.
    /// </summary>
    private bool IsValidLength => PostcodeValue?.Length > 4;

    /// <summary>
    /// Empty input counts as valid so a pristine field shows no error, and a leading digit is
    /// rejected. Examples: "1AB" gives false, "JE2 3AB" gives false through the prefix list, and
    /// "S" or "SW1A" give true.
    /// </summary>
    private bool HasValidPrefix
    {
        get
        {
            if (string.IsNullOrEmpty(PostcodeValue))
            {
                return true;
            }

            var number = 0;
            if (int.TryParse(PostcodeValue[0].ToString(), out number))
            {
                return false;
            }

            if (PostcodeValue.Length >= 2)
            {
                var prefix = PostcodeValue.Substring(0, 2);
                return !_invalidPrefixes.Contains(prefix);
            }

            return true;
        }
    }

    /// <summary>
    /// Only length and the current error flag gate the button; the full validator runs when Next is
    /// pressed.
    /// </summary>
    public bool NextCommandEnabled => IsValidLength && !HasError;

    public string? PostcodeValue
    {
        get => _postcodeValue;
        set
        {
            SetProperty(ref _postcodeValue, value);
            // Recomputing on every set means typing clears an error set by full validation
            // whenever the prefix check passes.
            HasError = !HasValidPrefix;
        }
    }

    public override async Task InitAsync()
    {
        await base.InitAsync();
        // Registered after base initialisation so later PostcodeValue changes also notify these
        // dependent properties. HasError is chained on to NextCommandEnabled as well.
        this.ForwardChangeEvent(nameof(PostcodeValue), nameof(HasError));
        this.ForwardChangeEvent(nameof(PostcodeValue), nameof(IsPristine));
        this.ForwardChangeEvent(nameof(PostcodeValue), nameof(NextCommandEnabled));
        this.ForwardChangeEvent(nameof(PostcodeValue), nameof(DefaultPlaceholder));
        this.ForwardChangeEvent(nameof(PostcodeValue), nameof(ErrorPlaceholder));
        this.ForwardChangeEvent(nameof(HasError), nameof(NextCommandEnabled));
        // Assigned after the forwards are in place, so HasError starts false and the dependent
        // bindings refresh once.
        PostcodeValue = string.Empty;
    }

    private bool IsEditedValueValid() => ContactDetailsValidator.IsPostcodeValid(PostcodeValue!);

    public ICommand NextCommand => new LockingAsyncCommand(async _ =>
    {
        // An invalid postcode sets the error and sends no request; the next edit recomputes
        // HasError through the setter.
        if (!IsEditedValueValid())
        {
            HasError = true;
            return;
        }

        // Stores the postcode in the base class's Postcode before the lookup, whatever the lookup
        // result.
        Postcode = PostcodeValue;

        BackButtonEnabled = false;
        try
        {
            IApiResult<AddressLookupResult>? response = null;

            await TryRequestWithLoadingProgress(addressLookupApi, async () =>
            {
                response = await addressLookupApi.GetAddressesFromPostCode(PostcodeValue!);
            });

            if (response is { HasResponse: true, Response.Success: true })
            {
                await Task.WhenAll(
                    HandleGetAddressesSuccess(response.Response.Addresses!),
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

    public void PostcodeGainedFocus() => PostcodeValue = PostcodeValue; // To force Error message to go away, if applicable
    /// <summary>
    /// Blur applies the full validator, unlike typing, which only checks the prefix.
    /// </summary>
    public void PostcodeLostFocus() => HasError = !IsEditedValueValid();

    /// <summary>
    /// Passes the current input on, so the error screen retries the same postcode.
    /// </summary>
    private Task HandleApiFailure() =>
        Messenger.BroadcastAsync<OpenViewMessage>(OpenViewMessage
            .For<ChangeOfAddressPostcodeSearchErrorViewModel>(x => x.PostcodeValue = PostcodeValue));
}
