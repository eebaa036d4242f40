/*
 * Drives the error screen shown after a change of address fails to submit. Close fetches the
 * contact details while IsLoading is set, then opens the contact details summary with them. Try
 * again resubmits Request, which the opening screen must set, and opens the success screen only if
 * the post reports success.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.ContactDetails.ChangeOfAddress;

public class ChangeOfAddressConfirmAddressErrorViewModel : ChangeOfAddressSomethingWentWrongViewModel
{
    public ChangeOfAddressConfirmAddressErrorViewModel(IMessengerHub messenger, ILanmerixApi api,
        IPlatformService platformService) : base(
        messenger, api, platformService)
    {
    }
    
    public override string AutoTrackedScreenName => "ChangeOfAddressConfirmAddressError";

    public ChangeOfAddressRequest Request { get; set; }
    public bool IsOrganisation { get; set; }

    public override ICommand CloseCommand => new LockingAsyncCommand(async _ =>
    {
        try
        {
            IsLoading = true;
            Lanmerix.Mobile.Common.Domain.ContactDetails contactDetails = await api.GetContactDetails().TryGetResult();
            await Task.WhenAll(
                PostMIActivityAsync("CloseButton", "Click"),
                Messenger.BroadcastAsync<OpenViewMessage>(OpenViewMessage.For<ContactDetailsSummaryViewModel>(x =>
                {
                    x.SetContactDetails(contactDetails);
                }))
            );
        }
        finally
        {
            IsLoading = false;
        }
    });

    protected override async Task TryAgainAsync()
    {
        // The back button stays disabled for the whole retry and is re-enabled in finally, so it
        // returns even if the post or the broadcast throws.
        BackButtonEnabled = false;
        try
        {
            bool success = await PostChangeOfAddressAsync(Request);
            await Task.WhenAll(
                success ? Messenger.BroadcastAsync<OpenViewMessage>(OpenViewMessage.For<ChangeOfAddressSuccessViewModel>()) : Task.CompletedTask,
                PostMIActivityAsync("ChangeMyAddressButton", "Click",
                    IsOrganisation ? IsOrganisationText : string.Empty)
            );
        }
        finally
        {
            BackButtonEnabled = true;
        }
    }
}
