/*
 * Backs a carousel screen that reports its appearance and button clicks as Activity records and
 * offers two exits: close the view, or go to the contact-details flow. The contact-details command
 * fetches the user's details inside TryRequestWithLoadingProgress. If updates are disabled it
 * shows an unavailable page; otherwise it shows the summary page after passcode verification.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Maui.ApplicationModel;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.ContactDetails;
using ContactDetails = Lanmerix.Mobile.Common.Domain.ContactDetails;
using ContactDetailsPage = Lanmerix.Mobile.UI.Model.ContactDetails.ContactDetailsSummaryViewModel;

namespace Lanmerix.Mobile.UI.Model
{
    public class NMAC1CarouselViewmodel : ContactDetailsViewModelBase
    {
        private readonly ILanmerixApi api;

        public NMAC1CarouselViewmodel(IMessengerHub messenger, ILanmerixApi api) : base(messenger, api)
        {
            this.api = api;
        }

        public override async Task OnAppearingAsync()
        {
            // The view event is awaited before base.OnAppearingAsync.
            await api.PostMiActivity(new Activity
            {
                Category = "NMA_S3",
                Screen = "C1CarouselScreen",
                Component = "C1Carousel",
                Action = "View"
            });
            await base.OnAppearingAsync();
        }

        public ICommand CloseCommand => new LockingAsyncCommand(async obj =>
        {
            await api.PostMiActivity(new Activity
            {
                Category = "NMA_S3",
                Screen = "C1CarouselScreen",
                Component = "CloseCTA",
                Action = "Click"
            });
            await Messenger.BroadcastAsync(new PopViewMessage());
        });

        public ICommand ContactDetailsCommand => new AsyncCommand(async _ =>
        {
            // Task.WhenAll runs the click post and the fetch-and-navigate work concurrently, so
            // navigation does not wait on the activity post. The command ends when both finish,
            // and an exception from either is rethrown by the awaited WhenAll.
            await Task.WhenAll(
                api.PostMiActivity(new Activity
                {
                    Category = "NMA_S3",
                    Screen = "C1CarouselScreen",
                    Component = "CheckContactDetailsCTA",
                    Action = "Click"
                }),
                TryRequestWithLoadingProgress(api, async () =>
                {
                    var contactDetails = await api.GetContactDetails().TryGetResult();
                    // DisableUpdate picks the route. When true, passcode verification is skipped
                    // and the unavailable page opens; when false, the summary page opens only
                    // after verification.
                    if (contactDetails.DisableUpdate)
                    {
                        await ShowPage<ContactDetailsUnavailableViewModel>();
                    }
                    else
                    {
                        await VerifyPasscodeViewModel.Verify("ContactDetails", Messenger, async () =>
                        {
                            // The summary page receives the contactDetails object captured from
                            // the fetch above.
                            await ShowPage<ContactDetailsPage>(x => x.SetContactDetails(contactDetails));
                        });
                    }
                })
            );
        });
    }
}
