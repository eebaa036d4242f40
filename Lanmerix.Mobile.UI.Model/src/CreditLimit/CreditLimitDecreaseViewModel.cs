/*
 * View-model for the credit limit decrease page, which directs the user to phone the call centre.
 * Each command is a LockingAsyncCommand that runs its analytics tracking event, its MI activity
 * post to the API and, where it navigates, its navigation message concurrently through
 * Task.WhenAll. The close command opens the tabbed or the older accounts page depending on the
 * TabbedHome feature flag.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.Common.Domain;

using Lanmerix.Mobile.UI.Model.Account;
namespace Lanmerix.Mobile.UI.Model.CreditLimit
{
    public class CreditLimitDecreaseViewModel : PageViewModelBase
    {
        private readonly ILanmerixApi api;
        private readonly IPlatformService platformService;


        public CreditLimitDecreaseViewModel(IPlatformService platformService, IMessengerHub messenger, ILanmerixApi api) : base(messenger)
        {
            this.platformService = platformService;
            this.api = api;
            // Tracking happens in the constructor, not on appearing, so each new instance
            // broadcasts this event once.
            Messenger.Broadcast(new TrackEventMessage("UIAction", "CreditLimitDecreaseCallLanmerixPage"));
        }

        /// <summary>
        /// Called when the user tap the back button
        /// </summary>
        public ICommand BackCommand => new LockingAsyncCommand(
            _ => Task.WhenAll(
                Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "CreditLimitDecreaseCallLanmerixBackButton")),
                api.PostMiActivity(new Lanmerix.Mobile.Common.Domain.Activity() { Category = "CLD", Screen = "CLDCallLanmerix", Component = "BackButton", Action = "Click" }),
                Messenger.BroadcastAsync(new PopViewMessage())));

        /// <summary>
        /// This command does not navigate, so the page stays open after the call is started.
        /// </summary>
        public ICommand CallLanmerixCommand => new LockingAsyncCommand(
            _ =>
            {
                // The dialler is opened synchronously before the tracking tasks start. The
                // returned task completes when both tracking calls finish.
                platformService.OpenTelephoneNumber(BuildData.Instance.Constants.CallCentreNumber);
                return Task.WhenAll(
                        Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "CreditLimitDecreaseCallLanmerixButton")),
                        api.PostMiActivity(new Lanmerix.Mobile.Common.Domain.Activity() { Category = "CLD", Screen = "CLDCallLanmerix", Component = "CallLanmerixButton", Action = "Click" }));
            });

        /// <summary>
        /// Called to close the page and navigate to the main accounts page on the parent stack
        /// </summary>
        public ICommand CloseCommand => new LockingAsyncCommand(
            _ => Task.WhenAll(
                Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "CreditLimitDecreaseCallLanmerixBackButton")),
                api.PostMiActivity(new Lanmerix.Mobile.Common.Domain.Activity() { Category = "CLD", Screen = "CLDCallLanmerix", Component = "CloseButton", Action = "Click" }),
                (Feature.TabbedHome.IsEnabled() ? Messenger.BroadcastAsync(OpenViewMessage.For<AccountsViewModel>()) : Messenger.BroadcastAsync(OpenViewMessage.For<AccountsViewModelOld>()))));

        /// <inheritdoc />
        public override string AutoTrackedScreenName => "CLDCallLanmerix";
    }
}
