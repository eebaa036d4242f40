/*
 * Runs the wallet splash popup and picks Google or Apple labels and flow from the current
 * platform. InitAsync posts a show activity and sets the title before base initialisation, and the
 * close command posts a close activity and sets the same title. The add-to-wallet command sends a
 * tracking event, an analytics post and the wallet flow together. On Android the flow opens the
 * Google confirmation page in splash mode; on other platforms it provisions the card here, using
 * the card details set through SetCardDetails or the CardDetailsResult property.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain.Wallet;
using Lanmerix.Mobile.Common.Network;

#nullable enable
namespace Lanmerix.Mobile.UI.Model.Wallet
{
    public class SplashScreenPopupViewModel : PageViewModelBase
    {
        private readonly IPreferencesDataService preferencesDataService;
        private readonly IPlatformService platform;
        private readonly IWalletService walletService;
        private CardDetailsResult? cardDetailsResult;
        /// <summary>
        /// A public field, not a property, assigned once in the constructor.
        /// </summary>
        public ICommand CloseCommand;

        public override string AutoTrackedScreenName => "SplashScreenPopup";

        private string splashTitleText;

        protected ILanmerixApi Api { get; set; }

        #region Bindable properties
        public string SplashTitleText
        {
            get => splashTitleText;
            set => SetProperty(ref splashTitleText, value);
        }

        #endregion

        public SplashScreenPopupViewModel(IMessengerHub messenger, ILanmerixApi api, IPreferencesDataService preferencesDataService, IPlatformService platform, IWalletService walletService)
            : base(messenger)
        {
            Api = api;
            this.preferencesDataService = preferencesDataService;
            this.platform = platform;
            this.walletService = walletService;
            // On close, the title is set only after the activity post returns. The post is
            // wrapped in TryRequest, so a failed post does not leave the title unchanged.
            CloseCommand = new DelegateCommand(async _ =>
            {
                // Android gets the Google action and title; every other platform gets the Apple
                // ones.
                var uiAction = platform.CurrentPlatformType == PlatformType.Android ? "AddToGooglePay" : "AddToApplePay";
                var splashTitleText = platform.CurrentPlatformType == PlatformType.Android ? Strings.GoogleSplashTitleText : Strings.AppleSplashTitleText;

                await PostMiActivity(uiAction, "Close", "Click");

                SplashTitleText = splashTitleText;
            });
            walletService.InitAsync();
        }

        /// <summary>
        /// The property and SetCardDetails write the same field, so either can supply the card
        /// before the add command runs.
        /// </summary>
        public CardDetailsResult? CardDetailsResult
        {
            get => cardDetailsResult;
            set => cardDetailsResult = value;
        }

        public void SetCardDetails(CardDetailsResult? cardDetails)
        {
            cardDetailsResult = cardDetails;
        }
        

        public override async Task InitAsync()
        {
            // The show event is posted before base initialisation. Because it is wrapped, a
            // failure does not stop InitAsync before the title is set.
            var uiAction = platform.CurrentPlatformType == PlatformType.Android ? "AddToGooglePay" : "AddToApplePay";
            var splashTitleText = platform.CurrentPlatformType == PlatformType.Android ? Strings.GoogleSplashTitleText : Strings.AppleSplashTitleText;

            await PostMiActivity(uiAction, "Screen", "Show");

            SplashTitleText = splashTitleText;
            
            await base.InitAsync();
        }


        #region Commands

        //AddToWalletCommand
        public ICommand AddToWalletCommand
        {
            get
            {
                // Here iOS is the platform tested for: iOS gets the Apple labels and any other
                // platform the Google ones. The uiAction is "AddToApplePayButton" on iOS and
                // "AddToGooglePay" otherwise, and a new command is built on every read.
                var uiAction = platform.CurrentPlatformType == PlatformType.iOS ? "AddToApplePayButton" : "AddToGooglePay";
                var category = platform.CurrentPlatformType == PlatformType.iOS ? "AddToApplePay" : "AddToGooglePay";
                var component = platform.CurrentPlatformType == PlatformType.iOS ? "AddToApplePayButton" : "AddToGooglePayButton";
                return new LockingAsyncCommand(_ => Task.WhenAll(
                       Messenger.BroadcastAsync(new TrackEventMessage("UIAction", uiAction)),
                       PostMiActivity(category, component),
                       OpenNativeAppleWallet()
                   ));
            }
        }

        private async Task OpenNativeAppleWallet()
        {
            // Android passes the card to ConfirmWalletViewModel with the splash flag set to true,
            // so a successful provision there takes its two-pop path through the More page.
            if (platform.CurrentPlatformType == PlatformType.Android)
            {
                await ShowPage<ConfirmWalletViewModel>(x => x.SetCardDetails(cardDetailsResult, true));
            }
            else
            {
                var cardholderName = cardDetailsResult?.EmbossedName;
                var localizedDescription = Strings.LanmerixBankCreditCardText;
                var primaryAccountSuffix = cardDetailsResult?.CardLast4Digits ?? string.Empty;
                var cardType = cardDetailsResult?.CardType ?? string.Empty;

                // As in the confirmation page, the pre-set result means only a null return from
                // the service fails the null test.
                var result = new CardProvisioningResult();

                await TryRequestWithLoadingProgress(Api, async () =>
                {
                    result = await walletService.StartCardProvisioningAsync(cardType, cardholderName, localizedDescription, primaryAccountSuffix, cardDetailsResult, Api);

                    // Unlike ConfirmWalletViewModel, the result check runs inside the loading
                    // wrapper. Success pops the popup and shows the Apple Pay success page inside
                    // an inner TryRequest; failure only pops.
                    if (result != null && result.IsSuccessful)
                    {
                        await TryRequest(Api, async () =>
                        {
                            await Messenger.BroadcastAsync(new PopViewMessage());
                            await ShowPage<ApplePaySuccessViewModel>(x => x.SetCardDetails(cardDetailsResult, true));
                        });
                    }
                    else
                    {
                        await Messenger.BroadcastAsync(new PopViewMessage());
                    }
                });
            }
        }
        #endregion

        /// <summary>
        /// Posts Mi activity to DC  for Analytics
        /// </summary>
        /// <param name="category">Activity category</param>
        /// <param name="component">Activity component</param>
        /// <param name="action">Activity action</param>
        private async Task PostMiActivity(string category, string component, string action = "Click")
        {
            // Screen is always "SplashScreenPopup". The post is wrapped in TryRequest, which
            // covers the calls from InitAsync, CloseCommand and AddToWalletCommand alike.
            await TryRequest(Api, async () =>
            {
                var request = new Lanmerix.Mobile.Common.Domain.Activity()
                {
                    Category = category,
                    Screen = AutoTrackedScreenName,
                    Component = component,
                    Action = action
                };
                await Api.PostMiActivity(request);
            });
        }
    }
}
