/*
 * Shared base for change-of-address error screens. It logs a screen-show activity on appearing and
 * offers commands for call charges, calling the call centre and retrying. Retry is delegated to
 * TryAgainAsync, which each subclass implements with its own lookup. That is why this class needs
 * only the messenger, API and platform service taken by its primary constructor.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.ContactDetails.ChangeOfAddress;

public abstract class ChangeOfAddressSomethingWentWrongViewModel(IMessengerHub messenger, ILanmerixApi api, IPlatformService platformService)
    : ChangeOfAddressBaseViewModel(messenger, api)
{
    /// <summary>
    /// Built once per instance from the build constants; the Uri constructor throws if the
    /// configured number is not a valid absolute URI.
    /// </summary>
    private readonly Uri _callLanmerixUri = new(BuildData.Instance.Constants.CallCentreNumber);

    public override string AutoTrackedScreenName => "ChangeOfAddressSomethingWentWrong";

    public ICommand CallChargesCommand =>
        new LockingAsyncCommand(async _ =>
        {
            await Task.WhenAll(
                PostMIActivityAsync("CallChargesLink", "Click"),
                Messenger.BroadcastAsync<OpenViewMessage>(OpenViewMessage.For<TermsOfUseViewModel>(x =>
                {
                    // Opens the terms screen at its contact-details section, where call charges
                    // are listed.
                    x.Section = "contact_details";
                })));
        });

    public ICommand CallLanmerixCommand =>
        new LockingAsyncCommand(async _ =>
        {
            // Records the technical-issues drop-out, logs the click and opens the call-centre URI
            // concurrently.
            await Task.WhenAll(
                PostDropOutOutcome(ChangeOfAddressOutcome.UnableDueToTechinalIssues),
                PostMIActivityAsync("CallLanmerixButton", "Click"),
                platformService.OpenUri(_callLanmerixUri));
        });

    public ICommand TryAgainCommand => new LockingAsyncCommand(async _ => await TryAgainAsync());

    public override async Task OnAppearingAsync()
    {
        await base.OnAppearingAsync();
        // Logged after the base appearing logic, once each time the screen appears.
        await PostMIActivityAsync("Screen", "Show");
    }

    /// <summary>
    /// Implementations run the failed lookup again with the values passed in when the screen was
    /// opened.
    /// </summary>
    protected abstract Task TryAgainAsync();
}
