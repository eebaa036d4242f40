/*
 * Backs the confirmation page shown after a card is added to Apple Pay, and handles its close
 * button. SetCardDetails stores the card details and whether the flow came from the splash screen.
 * Close posts an activity record and then picks a route with that flag. From the splash screen it
 * opens the accounts page, removes and pops pages, then opens the accounts page again. Otherwise
 * it only removes the previous page and pops this one. Both routes refresh the More menu badge.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.UI.Model.Account;
using Lanmerix.Mobile.Common.Domain.Wallet;
using Lanmerix.Mobile.UI.Model.Wallet;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.Wallet
{
    public class ApplePaySuccessViewModel : PageViewModelBase
    {
        private readonly IPlatformService platformService;
        private readonly ILanmerixApi api;
        /// <summary>
        /// Public field that is only stored by SetCardDetails here.
        /// </summary>
        public CardDetailsResult cardDetailsResult;
        private readonly IWalletService walletService;
        private MorePageViewModel objMorePageViewModel;
        private bool isSplashScreen;

        public override string AutoTrackedScreenName => "ApplePaySuccessPage";
        public ApplePaySuccessViewModel(IMessengerHub messenger, IPlatformService platformService, ILanmerixApi api, MorePageViewModel morePageViewModel) : base(messenger)
        {
            this.platformService = platformService;
            this.api = api;
            this.objMorePageViewModel = morePageViewModel;
        }
        public ICommand CloseSuccessViewCommand => new LockingAsyncCommand(async _ =>
        {
            // Awaited before any navigation, so an exception here stops the close.
            await api.PostMiActivity(new Activity { Category = "AddToApplePay", Screen = "ApplePaySuccessPage", Component = "Close", Action = "Click" });
            // The accounts view model is chosen by the PaymentJourneyNew flag: AccountsViewModel
            // when it is enabled, AccountsViewModelOld otherwise, and the same choice is made
            // again after the pop.
            if (isSplashScreen)
            {
                if (Common.FeatureExtension.IsEnabled(Common.Feature.PaymentJourneyNew))
                {
                    await Messenger.BroadcastAsync(OpenViewMessage.For<AccountsViewModel>());
                }
                else
                {
                    await Messenger.BroadcastAsync(OpenViewMessage.For<AccountsViewModelOld>());
                }
                await Task.WhenAll(Messenger.BroadcastAsync(new RemovePreviousPageMessage()), Messenger.BroadcastAsync(new PopViewMessage()));
                if (Common.FeatureExtension.IsEnabled(Common.Feature.PaymentJourneyNew))
                {
                    await Messenger.BroadcastAsync(OpenViewMessage.For<AccountsViewModel>());
                }
                else
                {
                    await Messenger.BroadcastAsync(OpenViewMessage.For<AccountsViewModelOld>());
                }
                // Runs only after the navigation messages have been awaited, in both branches.
                objMorePageViewModel.SetUpMoremenuBadge();
            }
            else
            {
                await Task.WhenAll(Messenger.BroadcastAsync(new RemovePreviousPageMessage()), Messenger.BroadcastAsync(new PopViewMessage()));
                objMorePageViewModel.SetUpMoremenuBadge();
            }

        });
        /// <summary>
        /// splashScreen defaults to false, so callers that omit it get the plain remove-and-pop
        /// route.
        /// </summary>
        public void SetCardDetails(CardDetailsResult cardDetails, bool splashScreen = false)
        {
            this.cardDetailsResult = cardDetails;
            this.isSplashScreen = splashScreen;
        }
    }
}
