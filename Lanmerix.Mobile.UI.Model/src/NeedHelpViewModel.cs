/*
 * Backs a help screen on the PIN-viewing path. It can close or go back, dial the call-centre
 * number from BuildData, or continue to PIN viewing. Each action and the screen's appearance post
 * an Activity record through the private PostMiActivity helper, which wraps the API call in
 * TryRequest. ViewPinCommand chooses its destination from IsPinLocked.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;


namespace Lanmerix.Mobile.UI.Model
{
    public class NeedHelpViewModel : PageViewModelBase
    {
        private readonly ILanmerixApi api;

        private readonly IPlatformService platformService;

        /// <summary>
        /// This is read only when ViewPinCommand runs, so it must be set before the user taps.
        /// Setting it raises no change notification.
        /// </summary>
        public bool IsPinLocked { get; set; }

        public NeedHelpViewModel(IMessengerHub messenger, ILanmerixApi api, IPlatformService platformService) : base(messenger)
        {
            this.api = api;
            this.platformService = platformService;
        }

        public override async Task OnAppearingAsync()
        {
            // Unlike the NMA screens, the base appearing logic runs first, and the "Show" event is
            // posted after it.
            await base.OnAppearingAsync();
            await PostMiActivity("Screen", "Show", "ViewPIN");
        }

        /// <summary>
        /// Both messages and the activity post start together under Task.WhenAll, so their
        /// completion order is not fixed. Close and Back differ only in the reported component.
        /// </summary>
        public ICommand CloseCommand =>
            new LockingAsyncCommand(_ => Task.WhenAll(Messenger.BroadcastAsync(new RemovePreviousPageMessage()), Messenger.BroadcastAsync(new PopViewMessage()),
                    PostMiActivity("CloseButton", "Click", "ViewPIN")));

        public ICommand BackCommand =>
            new LockingAsyncCommand(_ => Task.WhenAll(Messenger.BroadcastAsync(new RemovePreviousPageMessage()), Messenger.BroadcastAsync(new PopViewMessage()),
                    PostMiActivity("BackButton", "Click", "ViewPIN")));

        public ICommand CallLanmerixCommand =>
            new LockingAsyncCommand( async _ =>
            {
                // The dial request is made before the click is recorded.
                platformService.OpenTelephoneNumber(BuildData.Instance.Constants.CallCentreNumber); 
                await PostMiActivity("CallLanmerixButton", "Click", "ViewPIN");
            });

        public ICommand ViewPinCommand => new LockingAsyncCommand(async _ =>
        {
            await PostMiActivity("ViewPINButton", "Click", "ViewPIN");

            // A locked PIN opens PinLockedViewModel with HasOverLimit set to true; otherwise
            // ViewPinViewModel opens with PreviousPageCount set to 1.
            if (IsPinLocked)
                await ShowPage<PinLockedViewModel>(x => { x.HasOverLimit = true; });
            else
                await ShowPage<ViewPinViewModel>(x => { x.PreviousPageCount = 1; });
        });

        /// <summary>
        /// The defaults make the category "ViewPIN" and the action "Click", so most callers pass
        /// only the component. Screen is always "NeedHelp" here, and the API call goes through
        /// TryRequest.
        /// </summary>
        private async Task PostMiActivity(string component, string action = "Click", string category = "ViewPIN")
        {
            await TryRequest(api, async () =>
            {
                await api.PostMiActivity(new Activity
                {
                    Category = category,
                    Screen = "NeedHelp",
                    Component = component,
                    Action = action
                });
            });
        }
    }
}
