/*
 * Error screen opened when turning a chosen address reference into a full address fails. Its retry
 * repeats GetAddressFromReference for Reference and, if the result reports success, passes the
 * address to the base class's HandleGetAddressSuccess. A failed retry does nothing more, so the
 * user stays here and can retry again.
 */
using System.Threading.Tasks;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.Common.Network.AddressLookup;

namespace Lanmerix.Mobile.UI.Model.ContactDetails.ChangeOfAddress;

public class ChangeOfAddressChooseAddressErrorViewModel : ChangeOfAddressSomethingWentWrongViewModel
{
    private readonly IAddressLookupApi _addressLookupApi;

    public ChangeOfAddressChooseAddressErrorViewModel(IMessengerHub messenger, ILanmerixApi api, IPlatformService platformService, IAddressLookupApi addressLookupApi)
        : base(messenger, api, platformService)
    {
        _addressLookupApi = addressLookupApi;
    }

    public override string AutoTrackedScreenName => "ChangeOfAddressChooseAddressError";

    /// <summary>
    /// Filled in by the choose-address screen when it opens this view; the retry passes it on with
    /// the null-forgiving operator.
    /// </summary>
    public string? Reference { get; set; }

    protected override async Task TryAgainAsync()
    {
        // Back navigation is blocked while the request runs; the finally block turns it back on
        // even if the request throws.
        BackButtonEnabled = false;

        try
        {
            IApiResult<AddressReferenceResult>? response = null;

            await TryRequestWithLoadingProgress(_addressLookupApi, async () =>
            {
                response = await _addressLookupApi.GetAddressFromReference(Reference!);
            });

            // Success needs both a response and a success flag inside it; anything else completes
            // without navigating.
            var success = response is { HasResponse: true, Response.Success: true };

            await Task.WhenAll(
                success ? HandleGetAddressSuccess(response!.Response.Address) : Task.CompletedTask,
                PostMIActivityAsync("NextButton", "Click"));
        }
        finally
        {
            BackButtonEnabled = true;
        }
    }
}
