/*
 * Page that waits for the user to activate their card outside the app. While it is visible it
 * subscribes to app-became-active messages, and each message shows loading and rechecks the card's
 * activation state after clearing the API caches. CardNeedsActivating drives the Title, and both
 * subscriptions are disposed when the page disappears.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model
{
    public class CardNeedsActivatingViewModel : PageViewModelBase
    {
        private IDisposable appEnteredBackgroundSubscription;
        private IDisposable appBecameActiveSubscription;
        private readonly IPlatformService platformService;
        private readonly ILanmerixApi api;
        private readonly string CALL_LANMERIX_NUMBER = "tel:+440000000000";

        public CardNeedsActivatingViewModel(IMessengerHub messenger, IPlatformService platformService, ILanmerixApi api) : base(messenger)
        {
            this.platformService = platformService;
            this.api = api;
        }

        public override async Task OnAppearingAsync()
        {
            await base.OnAppearingAsync();

            // So we show the loading screen over the top whilst the app is backgrounded
            // and then the user comes back to after activating their card.
            appEnteredBackgroundSubscription = Messenger.Subscribe<AppBecameActiveMessage>(_ =>
            {
                IsLoading = true;
            });

            // Both subscriptions are taken each time the page appears and disposed in
            // OnDisappearingAsync. The check is passed to LogIfFaulted rather than awaited, so the
            // handler returns at once.
            appBecameActiveSubscription = Messenger.Subscribe<AppBecameActiveMessage>(_ =>
            {
                CheckForActivationAsync().LogIfFaulted();
            });
        }

        public override async Task OnDisappearingAsync()
        {
            await base.OnDisappearingAsync();
            appEnteredBackgroundSubscription?.Dispose();
            appBecameActiveSubscription?.Dispose();
        }

        private Task CheckForActivationAsync()
        {
            return TryRequestWithLoadingProgress(api, async () =>
            {
                // Caches are cleared before the lookups, so the activation state is not read from
                // results stored before the recheck.
                api.ClearAllCaches();
                var productId = await api.GetSingleProductId();
                var productDetails = await api.GetProductDetails(productId).TryGetResult();
                // Only NotActivated counts as needing activation; any other state switches the
                // title to the activated text.
                CardNeedsActivating = productDetails.CardActivationState == CardActivationState.NotActivated;
            });
        }

        /// <summary>
        /// Starts as true, so the page shows the needs-activating title until a check says
        /// otherwise.
        /// </summary>
        private bool cardNeedsActivating = true;
        public bool CardNeedsActivating
        {
            get
            {
                return cardNeedsActivating;
            }

            set
            {
                SetProperty(ref cardNeedsActivating, value);
                // Title is computed from this flag, so its change event is raised here by hand.
                OnPropertyChanged(nameof(Title));
            }
        }

        public string Title
        {
            get
            {
                if (CardNeedsActivating)
                    return Strings.CardNeedsActivatingTitle;
                return Strings.CardActivatedTitle;
            }
        }

        public ICommand CloseCommand
        {
            get
            {
                return new DelegateCommand(_ =>
                {
                    Messenger.Broadcast(new PopViewMessage());
                });
            }
        }

        public ICommand CallCommand
        {
            get
            {
                return new DelegateCommand(_ =>
                {
                    // Dials the number held in CALL_LANMERIX_NUMBER rather than the call centre
                    // number from the build constants.
                    platformService.OpenTelephoneNumber(CALL_LANMERIX_NUMBER);
                });
            }
        }

        public override string AutoTrackedScreenName => "CardActivated";
    }
}
