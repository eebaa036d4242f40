/*
 * Drives the Google Pay confirmation page. The constructor loads the page texts, a caller passes
 * card details through SetCardDetails, and the add button runs AddToWalletAsync alongside a
 * tracking event and an analytics post. AddToWalletAsync asks the wallet service to provision the
 * card, then navigates based on the result and on whether the page was opened from the splash
 * popup. Card details and the splash flag are shared state, so SetCardDetails should run before
 * the button is used; otherwise provisioning gets null details and empty-string fallbacks.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.Common.Domain.Wallet;

#nullable enable
namespace Lanmerix.Mobile.UI.Model.Wallet
{
    public class ConfirmWalletViewModel : PageViewModelBase
    {
        /// <summary>
        /// Holds the card from SetCardDetails. It supplies the provisioning arguments and is the
        /// card passed to the manage-card page.
        /// </summary>
        public CardDetailsResult? cardDetailsResult;
        private readonly IWalletService walletService;
        /// <summary>
        /// True when the page was opened from the splash popup; it selects the longer navigation
        /// path after successful provisioning.
        /// </summary>
        private bool isSplashScreen;
        private string googlePayConfirmScreenInfoText;
        private string googlePayJustYouKnowInfoText1;
        private string googlePayJustYouKnowInfoText2;
        private string googlePayJustYouKnowInfoText3;
        private string googlePayJustYouKnowTitleText;
        private string addToGooglePayButtonText;
        private readonly ILanmerixApi api;
        private WalletProvisioningResult? walletProvisioningResult;

        public override string AutoTrackedScreenName => "AddToGooglePay";

        #region bindable properties

        public string GooglePayConfirmScreenInfoText
        {
            get => googlePayConfirmScreenInfoText;
            set => SetProperty(ref googlePayConfirmScreenInfoText, value);
        }

        public string GooglePayJustYouKnowInfoText1
        {
            get => googlePayJustYouKnowInfoText1;
            set => SetProperty(ref googlePayJustYouKnowInfoText1, value);
        }

        public string GooglePayJustYouKnowInfoText2
        {
            get => googlePayJustYouKnowInfoText2;
            set => SetProperty(ref googlePayJustYouKnowInfoText2, value);
        }

        public string GooglePayJustYouKnowInfoText3
        {
            get => googlePayJustYouKnowInfoText3;
            set => SetProperty(ref googlePayJustYouKnowInfoText3, value);
        }

        public string GooglePayJustYouKnowTitleText
        {
            get => googlePayJustYouKnowTitleText;
            set => SetProperty(ref googlePayJustYouKnowTitleText, value);
        }

        public string AddToGooglePayButtonText
        {
            get => addToGooglePayButtonText;
            set => SetProperty(ref addToGooglePayButtonText, value);
        }
        #endregion

        public ConfirmWalletViewModel(IMessengerHub messenger, ILanmerixApi api, IWalletService walletService) : base(messenger)
        {
            this.api = api;
            // Title is a plain auto-property, so this value raises no change notification.
            Title = Strings.SetUpScreenTitleText;
            GooglePayConfirmScreenInfoText = Strings.GooglePayConfirmScreenInfoText;
            GooglePayJustYouKnowInfoText1 = Strings.GooglePayJustYouKnowInfoText1;
            GooglePayJustYouKnowInfoText2 = Strings.GooglePayJustYouKnowInfoText2;
            GooglePayJustYouKnowInfoText3 = Strings.GooglePayJustYouKnowInfoText3;
            GooglePayJustYouKnowTitleText = Strings.GooglePayJustYouKnowTitleText;
            AddToGooglePayButtonText = Strings.AddToGooglePayButtonText;
            this.walletService = walletService;
        }

        public string? Title { get; set; }

        /// <summary>
        /// splashScreen defaults to false, so callers that leave it out get the single-pop path.
        /// </summary>
        public void SetCardDetails(CardDetailsResult? cardDetails, bool splashScreen = false)
        {
            cardDetailsResult = cardDetails;
            isSplashScreen = splashScreen;
        }

        public WalletProvisioningResult? WalletProvisioningResult
        {
            get => walletProvisioningResult;
            private set
            {
                walletProvisioningResult = value;
                OnPropertyChanged(nameof(WalletProvisioningResult));
            }
        }

        public async Task AddToWalletAsync()
        {
            // Missing card details give a null cardholder name, but the last four digits and card
            // type fall back to empty strings.
            var cardholderName = cardDetailsResult?.EmbossedName;
            var localizedDescription = Strings.LanmerixBankCreditCardText;
            var primaryAccountSuffix = cardDetailsResult?.CardLast4Digits ?? string.Empty;
            var cardType = cardDetailsResult?.CardType ?? string.Empty;

            // Pre-set so that result is null only if the service itself returns null. If the
            // wrapped call never completes the assignment, the check below reads this fresh
            // instance.
            var result = new CardProvisioningResult();

            // Provisioning runs inside the loading-progress wrapper. AddToWalletCommand starts
            // this method inside another such wrapper, so the two wrappers are nested.
            await TryRequestWithLoadingProgress(api, async () =>
            {
                result = await walletService.StartCardProvisioningAsync(cardType, cardholderName, localizedDescription, primaryAccountSuffix, cardDetailsResult, api);
            });

            if (result != null && result.IsSuccessful)
            {
                await TryRequestWithLoadingProgress(api, async () =>
                {
                    // From the splash popup, the stack is popped, the More page is shown with its
                    // badge set up, the stack is popped again, and the manage-card page is shown.
                    // Otherwise one pop comes before the manage-card page. Both paths pass the
                    // card with its flag set to true.
                    if (isSplashScreen)
                    {
                        await Messenger.BroadcastAsync(new PopViewMessage());
                        await ShowPage<MorePageViewModel>(x =>
                        {
                            x.SetUpMoremenuBadge();
                        });
                        await Messenger.BroadcastAsync(new PopViewMessage());
                        await ShowPage<LostAndStolen.ManageMyCardViewModel>(x => x.SetCardDetails(cardDetailsResult, true));

                    }
                    else
                    {
                        await Messenger.BroadcastAsync(new PopViewMessage());
                        await ShowPage<LostAndStolen.ManageMyCardViewModel>(x => x.SetCardDetails(cardDetailsResult, true));
                    }
                });
            }
            else
            {
                // A null or unsuccessful result only pops this page.
                await Messenger.BroadcastAsync(new PopViewMessage());
            }
        }

        public override async Task InitAsync()
        {
            await base.InitAsync();
        }

        #region Commands
        /// <summary>
        /// Expression-bodied, so every read builds a new command. The three tasks start together
        /// and WhenAll completes when all of them have finished.
        /// </summary>
        public ICommand AddToWalletCommand => new LockingAsyncCommand(_ => Task.WhenAll(
               Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AddToGooglePay")),
               PostMiActivity("AddToGooglePay", "AddToGooglePayButton"),
               TryRequestWithLoadingProgress(api, AddToWalletAsync)
           ));

        /// <summary>
        /// Posts Mi activity to DC  for Analytics
        /// </summary>
        /// <param name="category">Activity category</param>
        /// <param name="component">Activity component</param>
        /// <param name="action">Activity action</param>
        private async Task PostMiActivity(string category, string component, string action = "Click")
        {
            // Screen always comes from AutoTrackedScreenName, so every activity from this page is
            // tagged "AddToGooglePay"; the action defaults to "Click".
            await TryRequest(api, async () =>
            {
                var request = new Lanmerix.Mobile.Common.Domain.Activity()
                {
                    Category = category,
                    Screen = AutoTrackedScreenName,
                    Component = component,
                    Action = action
                };
                await api.PostMiActivity(request);
            });
        }
        #endregion
    }
}
