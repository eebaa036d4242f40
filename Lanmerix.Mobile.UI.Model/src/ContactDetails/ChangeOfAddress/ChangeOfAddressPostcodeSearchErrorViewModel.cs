/*
 * Error screen opened when the postcode lookup fails. Its retry repeats GetAddressesFromPostCode
 * for PostcodeValue and, if the result reports success, passes the address list to the base
 * class's HandleGetAddressesSuccess. A failed retry changes nothing and leaves the user here to
 * retry again or use the base class's call options.
 */
using System.Threading.Tasks;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.Common.Network.AddressLookup;

namespace Lanmerix.Mobile.UI.Model.ContactDetails.ChangeOfAddress;

public class ChangeOfAddressPostcodeSearchErrorViewModel : ChangeOfAddressSomethingWentWrongViewModel
{
    private readonly IAddressLookupApi _addressLookupApi;

    public ChangeOfAddressPostcodeSearchErrorViewModel(IMessengerHub messenger, ILanmerixApi api, IPlatformService platformService, IAddressLookupApi addressLookupApi)
        : base(messenger, api, platformService)
    {
        _addressLookupApi = addressLookupApi;
    }

    public override string AutoTrackedScreenName => "ChangeOfAddressPostcodeSearchError";

    /// <summary>
    /// Set by the postcode search screen when it opens this view, and used unchanged on every
    /// retry.
    /// </summary>
    public string? PostcodeValue { get; set; }

    protected override async Task TryAgainAsync()
    {
        // Back navigation stays blocked only while the request is in flight; finally restores it
        // even on exceptions.
        BackButtonEnabled = false;

        try
        {
            IApiResult<AddressLookupResult>? response = null;

            await TryRequestWithLoadingProgress(_addressLookupApi, async () =>
            {
                response = await _addressLookupApi.GetAddressesFromPostCode(PostcodeValue!);
            });

            // On success the address list is assumed non-null and is passed on with the
            // null-forgiving operator.
            var success = response is { HasResponse: true, Response.Success: true };

            await Task.WhenAll(
                success ? HandleGetAddressesSuccess(response!.Response.Addresses!) : Task.CompletedTask,
                PostMIActivityAsync("TryAgainButton", "Click"));
        }
        finally
        {
            BackButtonEnabled = true;
        }
    }
}
