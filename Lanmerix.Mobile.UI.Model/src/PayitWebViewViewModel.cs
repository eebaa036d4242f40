using System.Windows.Input;
using Microsoft.Maui.Devices;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Domain.PayIt;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.Account;
using Lanmerix.Mobile.UI.Model.PaymentJourneyModels;

namespace Lanmerix.Mobile.UI.Model
{
    /// <summary>
    /// The view model is opened for this universal link path, which carries the bank's confirmation
    /// redirect.
    /// </summary>
    [UniversalLink("/production/natwestpayit/api/confirmation")]
    public class PayitWebViewViewModel : PayitPaymentWizardViewModel
    {
        private readonly UniversalLinkService universalLinkService;
        /// <summary>
        /// Ensures the backgrounding handler is subscribed at most once while the screen is shown.
        /// </summary>
        private bool subscribedToBackgrounding = false;
        private IDisposable backgroundingSubscription;
        private bool denyNavigation;
        
        public override string AutoTrackedScreenName => "PayItWebView";

        // Using init pattern to inject Redirect URI into the Webview
        public PayitWebViewViewModel(IMessengerHub messenger, ILanmerixApi api, UniversalLinkService universalLinkService) : base(messenger, api)
        {
            this.universalLinkService = universalLinkService;
        }

        public override async Task InitAsync()
        {
            await base.InitAsync();

            // If universalLink has set the redirectURI we want to trigger to
            // PayitPaymentResultWizard.
            if (universalLinkService.UniversalUri != null)
            {
                // A pending universal link is handled as if the web view had navigated to it.
                RedirectURI = universalLinkService.UniversalUri.ToString();

                // Triggers the NavigateCommand
                NavigatingCommand.Execute(RedirectURI);

                // We can now reset the static universalUri property in 
                // UniversalLinkService.
                universalLinkService.Reset();
            }
        }

        /// <summary>
        /// Bound to the web view; once true, further page navigation is blocked.
        /// </summary>
        public bool DenyNavigation
        {
            get { return denyNavigation; }
            set { SetProperty(ref denyNavigation, value); }
        }

        // XAML equivalent of MVVM EventToCommand, hooked into Navigation 
        // event. Calls page handler and analyses response.
        public ICommand NavigatingCommand => new LockingAsyncCommand(async (param) =>
        {
            // Throws if the parameter is not a string.
            string url = (string)param;

            if (string.IsNullOrEmpty(url))
            {
                return;
            }

            // If the url does not meet PayItUrlCriteria, return to the accounts
            // page when the app is backgrounded on iOS.
            if (!PayItExtensions.MeetsPayItUrlCriteria(url))
            {
                // Only iOS subscribes here; Android subscribes when the external browser opens.
                SubScribeToAppBackgrounding(DevicePlatform.iOS);
                return;
            }

            // If the url indicates that the webview PayIt journey has been cancelled,
            // open the payment result page.
            if (PayItExtensions.CancelUrlCriteria(url))
            {
                PaymentProcessing = false;

                // A cancelled payment carries no amount, so the result page shows zero.
                PaymentAmount = 0;

                State = PayitPaymentStatus.CustomerAbortedJourney;

                // ForQueue is used so the result page is queued instead of replacing the stack
                // directly.
                await Messenger.BroadcastAsync(OpenViewMessage.ForQueue<PayitPaymentResultViewModel>(x => x.SetWizardValues(this)));
                return;
            }

            var urlResult = new PayItUrlResult(url);

            // If the url is a redirect from PayIt open the PayitPaymentResultViewModel
            // page.
            if (urlResult.IsResult)
            {
                // Set before the processing check so the web view stops navigating even when the
                // redirect is ignored.
                DenyNavigation = true;

                // Stops a second navigating event for the same redirect from opening the result
                // page twice.
                if (PaymentProcessing)
                {
                    Logger.Warn("Ignoring attempt to catch on navigating Event on payment Result: already processing");
                    return;
                }

                try
                {
                    // If the payment is successful, and the full account redesign feature is enabled,
                    // change to the payment success page.
                    if (urlResult.Status == PayitPaymentStatus.Approved && FeatureExtension.IsEnabled(Feature.FullAccountRedesign))
                    {
                        // Redesign success path goes to the shared success screen with the amount,
                        // skipping the Payit result page.
                        PaymentProcessing = false;
                        PaymentAmount = urlResult.Amount;
                        State = urlResult.Status;

                        await Messenger.BroadcastAsync(OpenViewMessage.ForQueue<PaymentSuccessViewModel>(vm =>
                        {
                            vm.PaymentAmount = PaymentAmount;
                            vm.IsPayByBankPayment = true;
                        }));
                        return;
                    }

                    // Guards the broadcast below; the finally clears it once the broadcast
                    // completes.
                    PaymentProcessing = true;

                    PaymentAmount = urlResult.Amount;
                    State = urlResult.Status;

                    await Messenger.BroadcastAsync(OpenViewMessage.ForQueue<PayitPaymentResultViewModel>(x => x.SetWizardValues(this)));
                }
                finally
                {
                    PaymentProcessing = false;
                }
            }
        });

        //When the external browser is opened on Android, change to the accounts page
        public ICommand OpenedExternalBrowserCommand => new DelegateCommand(_ =>
        {
            // Stop the web view following the external browser link.
            DenyNavigation = true;
            SubScribeToAppBackgrounding(DevicePlatform.Android);
        });

        private void SubScribeToAppBackgrounding(DevicePlatform deviceType)
        {
            // Skipped when a universal link is pending, since that link already leads to the
            // result page.
            if(DeviceInfo.Platform == deviceType && !subscribedToBackgrounding && universalLinkService.UniversalUri == null)
            {
                // The subscription is removed when the screen leaves, so only backgrounding from
                // this screen reopens accounts.
                backgroundingSubscription = Messenger.Subscribe<AppEnteredBackgroundMessage>(async (x) =>
                {
                    if (FeatureExtension.IsEnabled(Feature.FullAccountRedesign))
                    {
                        await Messenger.BroadcastAsync(OpenViewMessage.For<AccountsViewModel>());
                    }
                    else
                    {
                        await Messenger.BroadcastAsync(OpenViewMessage.For<Account.AccountsViewModelOld>());
                    }
                });
                subscribedToBackgrounding = true;
            }
        }

        public override Task OnDisappearingAsync()
        {
            backgroundingSubscription?.Dispose();
            subscribedToBackgrounding = false;
            return base.OnDisappearingAsync();
        }
    }
}
