/*
 * Drives a help page that lets the user leave, call the call centre, or open card details. Each of
 * these actions, and the page being shown, is posted through the API as an activity. Leaving
 * removes the previous page and pops the current one, and the card details held here are passed on
 * to the details page.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Domain.ViewPin;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.LostAndStolen;

namespace Lanmerix.Mobile.UI.Model
{
    public class DigitalCopyNeedHelpViewModel : PageViewModelBase
    {
        private readonly ILanmerixApi api;
        private readonly IPlatformService platformService;

        /// <summary>
        /// Not loaded here. It is only passed on to the card details page, so it holds whatever the
        /// opener assigned, which may be null.
        /// </summary>
        public InCollectionDetailsResponse CardDetails { get; set; }
        public DigitalCopyNeedHelpViewModel(IMessengerHub messenger, ILanmerixApi api, IPlatformService platformService) : base(messenger)
        {
            this.api = api;
            this.platformService = platformService;
        }
        public override async Task OnAppearingAsync()
        {
            await base.OnAppearingAsync();
            await PostMiActivity("Screen", "Show", "DigitalCopy");
        }

        /// <summary>
        /// The two navigation broadcasts and the activity post are started together and awaited as
        /// one. Close and Back differ only in the component name they report.
        /// </summary>
        public ICommand CloseCommand => new LockingAsyncCommand(_ => Task.WhenAll(
            Messenger.BroadcastAsync(new RemovePreviousPageMessage()),
            Messenger.BroadcastAsync(new PopViewMessage()),
            PostMiActivity("CloseButton", "Click", "DigitalCopy")));

        public ICommand BackCommand => new LockingAsyncCommand(_ => Task.WhenAll(
            Messenger.BroadcastAsync(new RemovePreviousPageMessage()),
            Messenger.BroadcastAsync(new PopViewMessage()),
            PostMiActivity("BackButton", "Click", "DigitalCopy")));

        public ICommand CallLanmerixCommand => new LockingAsyncCommand(async _ =>
        {
            // The dialler is opened before the activity post is awaited, so the call does not wait
            // on the post.
            platformService.OpenTelephoneNumber(BuildData.Instance.Constants.CallCentreNumber);
            await PostMiActivity("CallUsButton", "Click", "DigitalCopy");
        });

        public ICommand ViewCardDetailsCommand => new LockingAsyncCommand(async _ =>
        {
            await PostMiActivity("ViewYourCardDetailsButton", "Click", "DigitalCopy");
            // A PreviousPageCount of 1 is passed along with the card details.
            await ShowPage<CardDetailsViewModel>(x =>
            {
                x.CardDetails = CardDetails;
                x.PreviousPageCount = 1;
            });
        });

        /// <summary>
        /// Every activity from this page reports the screen as NeedHelp, and the post runs through
        /// TryRequest with the api.
        /// </summary>
        private async Task PostMiActivity(string component, string action = "Click", string category = "DigitalCopy")
        {
            await TryRequest(api, async () => await api.PostMiActivity(new Activity
            {
                Category = category,
                Screen = "NeedHelp",
                Component = component,
                Action = action
            }));
        }
    }
}
