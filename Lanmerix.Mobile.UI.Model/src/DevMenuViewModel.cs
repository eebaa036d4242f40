/*
 * Builds a developer menu page whose commands open individual screens directly through the
 * messenger, log in as a typed account, exercise the biometric service, and launch the
 * open-banking consent page with prepared universal links. Most commands are created once in the
 * constructor and capture the injected services. The biometric commands write their outcome into
 * string properties that the page displays. Wallet-extension debug text is fetched from the wallet
 * extensions service each time the page appears, and again after its settings are wiped.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Domain.ECommerce;
using Lanmerix.Mobile.Common.Domain.Wallet;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.Common.Network.Security;
using Lanmerix.Mobile.UI.Model.Account;
using Lanmerix.Mobile.UI.Model.ContactDetails.ChangeOfAddress;
using Lanmerix.Mobile.UI.Model.Cpa;
using Lanmerix.Mobile.UI.Model.CreditLimit;
using Lanmerix.Mobile.UI.Model.ECommerce;
using Lanmerix.Mobile.UI.Model.LostAndStolen;
using Lanmerix.Mobile.UI.Model.MoneyTransfer;
using Lanmerix.Mobile.UI.Model.OpenBanking;
using Lanmerix.Mobile.UI.Model.PromiseToPayV2;

namespace Lanmerix.Mobile.UI.Model
{
    /// <summary>
    /// The constructor builds the commands, and each one keeps the services it was given here
    /// rather than looking them up later.
    /// </summary>
    public class DevMenuViewModel : PageViewModelBase
    {
        public readonly ISessionService Session;
        private readonly IWalletExtensionsService walletExtensionsService;
        private readonly ILanmerixApi api;

        public DevMenuViewModel(IMessengerHub messenger, ILanmerixApi api, ISessionService session, 
            IBiometricService biometricService, UniversalLinkService universalLinkService, ISecurityProviderResolver securityProviderResolver, IWalletExtensionsService walletExtensionsService) 
            : base(messenger)
        {
            this.api = api;
            this.walletExtensionsService = walletExtensionsService;
            this.Session = session;
            // AccountName starts as the session's current login, and SetAccountCommand later logs
            // in with its value. It is a plain auto-property, so changes made in code raise no
            // property-changed notification.
            AccountName = session.Login;
            
            ReviewPaymentRequestCommand = new AsyncCommand(async _ =>
            {
                // Builds a fixed sample step-up request, timestamped three minutes before the
                // command runs, so the review screen can be shown without a real pending payment.
                // The card number is already masked apart from its last four digits.
                var dummy = new StepUpRequest
                {
                    StepUpRequestId = "dummy",
                    MerchantName = "Argos",
                    CurrencyCode = 978,
                    CurrencyExponent = 2,
                    Amount = 999,
                    CardNumber = "************1234",
                    RequestTimeStamp = DateTime.UtcNow.AddMinutes(-3),
                };
                // The sample request is passed in through the view model's SetRequest as the
                // review page is opened.
                await messenger.BroadcastAsync(OpenViewMessage.For<ReviewPaymentRequestViewModel>(x => x.SetRequest(dummy)));
            });

            SetAccountCommand = new AsyncCommand(async _ =>
            {
                // Logs in under whatever AccountName holds at the moment of the tap. Both messages
                // below follow the await, so the refresh and the accounts view only come after the
                // login has finished.
                await session.DevLoginAsync(api, AccountName);
                // Just in case the account needs to refresh, the accounts view is not already on screen, and a 2nd cheeky option is presented to the dev menu!
                Messenger.Broadcast(new RefreshAccountMessage());
                messenger.Broadcast(OpenViewMessage.For<AccountsViewModel>());
            });
            FeatureToggleCommand = new DelegateCommand(_ => messenger.Broadcast(OpenViewMessage.For<FeatureToggleViewModel>()));
            LoadingFailedCommand = new DelegateCommand(_ => Messenger.Broadcast(OpenViewMessage.For<LoadingFailedViewModel>()));
            
            CheckFingerprintSupportCommand = new DelegateCommand(_ =>
            {
                // Only queries availability and performs no scan; the result replaces the initial
                // "unchecked" text.
                var supported = biometricService.IsBiometricScanningAvailable();
                FingerprintSupport = $"Fingerprint support: {supported}";
            });

            CheckFingerprintMatchCommand = new AsyncCommand(async _ =>
            {
                // The status texts are reset before the scan starts, so the screen shows a check
                // in progress and no result left from an earlier run. After the await, checking
                // goes back to False and the match text shows the response's Result.
                FingerprintChecking = $"Fingerprint checking: True";
                FingerprintMatch = $"Fingerprint match: unchecked";
                FingerprintError = "Fingerprint error: unset";

                var response = await biometricService.CheckBiometricsAsync("There is a reason");
                FingerprintChecking = $"Fingerprint checking: False";
                FingerprintMatch = $"Fingerprint match: {response.Result}";
                FingerprintHelp = $"Fingerprint help: unset";
            });
            
            EnrolFingerprintsCommand = new AsyncCommand(async _ =>
            {
                await biometricService.EnrolBiometricsAsync("111111", "TESTING FINGERPRINTS");
            });
            
            RegistrationMaxAttemptsCommand = new DelegateCommand(_ => Messenger.Broadcast(OpenViewMessage.For<RegistrationMaxAttemptsPageViewModel>()));

            // set universalUri fragment to straight to the consent page, eg. to accounts or not.

            OpenBankingConsentsAccountCommand = new DelegateCommand(_ => 
            {
                // Each open-banking command calls Reset, then assigns UniversalUri, and opens the
                // consent page last, so the page opens after the new URI is in place. The first
                // three commands differ only in their scopes value. The others leave out scopes,
                // use an unexpected response mode, or drop response_mode altogether.
                universalLinkService.Reset();
                universalLinkService.UniversalUri = new Uri("http://domain.com/?response_mode=fragment&scopes=accounts");

                Messenger.Broadcast(OpenViewMessage.For<OpenBankingConsentViewModel>());
            });

            OpenBankingConsentsFundsConfirmationCommand = new DelegateCommand(_ =>
            {
                universalLinkService.Reset();
                universalLinkService.UniversalUri = new Uri("http://domain.com/?response_mode=fragment&scopes=fundsconfirmations");

                Messenger.Broadcast(OpenViewMessage.For<OpenBankingConsentViewModel>());
            });

            OpenBankingConsentsMoneyTransferCommand = new DelegateCommand(_ =>
            {
                universalLinkService.Reset();
                universalLinkService.UniversalUri = new Uri("http://domain.com/?response_mode=fragment&scopes=payments");

                Messenger.Broadcast(OpenViewMessage.For<OpenBankingConsentViewModel>());
            });

            OpenBankingConsentsBadConsentCommand = new DelegateCommand(_ =>
            {
                universalLinkService.Reset();
                // Keeps the fragment response mode but carries no scopes value.
                universalLinkService.UniversalUri = new Uri("http://domain.com/?response_mode=fragment");
                Messenger.Broadcast(OpenViewMessage.For<OpenBankingConsentViewModel>());
            });


            OpenBankingConsentsInvalidResponseModeCommand = new DelegateCommand(_ =>
            {
                universalLinkService.Reset();
                universalLinkService.UniversalUri = new Uri("http://domain.com/?response_mode=wrong");
                Messenger.Broadcast(OpenViewMessage.For<OpenBankingConsentViewModel>());
            });

            OpenBankingConsentsErrorCodeCommand = new DelegateCommand(_ =>
            {
                universalLinkService.Reset();
                // Carries neither response_mode nor scopes, only an unrelated query value.
                universalLinkService.UniversalUri = new Uri("http://domain.com/?makeme=fail");
                Messenger.Broadcast(OpenViewMessage.For<OpenBankingConsentViewModel>());
            });

            // The simple commands from here on each open one screen with no setup, by broadcasting
            // an OpenViewMessage for that screen's view model.
            PaymentErrorCommand = new DelegateCommand(_ => Messenger.Broadcast(OpenViewMessage.For<PaymentErrorViewModel>()));
            COASomethingWentWrongCommand = new DelegateCommand(_ => Messenger.Broadcast(OpenViewMessage.For<ChangeOfAddressPostcodeSearchErrorViewModel>()));
            CardNeedsActivatingCommand = new DelegateCommand(_ => Messenger.Broadcast(OpenViewMessage.For<CardNeedsActivatingViewModel>()));
           
            ReportFraudCommand = new DelegateCommand(_ => Messenger.Broadcast(OpenViewMessage.For<ReportFraudViewModel>()));
            MoneyTransferValidationFailedCommand = new DelegateCommand(_ => Messenger.Broadcast(OpenViewMessage.For<MoneyTransferValidationFailedViewModel>()));
            EditCpaCommand = new DelegateCommand(_ => Messenger.Broadcast(OpenViewMessage.For<EditCpaViewModel>()));
            CreditLimitDecreaseCommand = new DelegateCommand(_ => Messenger.Broadcast(OpenViewMessage.For<CreditLimitDecreaseViewModel>()));
            LostAndStolenCallToUpdateAddressCommand = new DelegateCommand(_ => Messenger.Broadcast(OpenViewMessage.For<CallToUpdateAddressViewModel>()));
            LostAndStolenCallUsFraudCommand = new DelegateCommand(_ => Messenger.Broadcast(OpenViewMessage.For<CallUsFraudViewModel>()));
            LostAndStolenCardBlockedCommand = new DelegateCommand(_ => Messenger.Broadcast(OpenViewMessage.For<YourCardIsBlockedViewModel>()));
            PaymentOtherInputCommand = new DelegateCommand(_ => Messenger.Broadcast(OpenViewMessage.For<PaymentOtherInputViewModel>()));
            BalanceTooLowPaymentCommand = new DelegateCommand(_ => Messenger.Broadcast(OpenViewMessage.For<BalanceTooLowPaymentViewModel>()));
            PTPHelpPageCommand = new DelegateCommand(_ => Messenger.Broadcast(OpenViewMessage.For<PTPHelpViewModel>()));
            AccountErrorCommand = new DelegateCommand(_ => Messenger.Broadcast(OpenViewMessage.For<AccountErrorViewModel>()));
            AccountLevelLockoutCommand = new DelegateCommand(_ => Messenger.Broadcast(OpenViewMessage.For<AccountLevelLockOutViewModel>()));
            DeviceBlacklistedCommand = new DelegateCommand(_ => Messenger.Broadcast(OpenViewMessage.For<DeviceBlacklistedErrorViewModel>()));
            NukeWalletExtensionsData = new AsyncCommand(async _ =>
            {
                // The debug text is refreshed after the wipe, so the page shows what the service
                // reports once its settings are gone.
                await walletExtensionsService.NukeSettingsAsync();
                await RefreshWalletExtDebug();
            });
        }
        
        public override async Task OnAppearingAsync()
        {
            // Base appearance handling runs first, then the wallet-extension debug text is
            // reloaded on every appearance.
            await base.OnAppearingAsync();
            await RefreshWalletExtDebug();
        }

        private async Task RefreshWalletExtDebug()
        {
            // The two debug calls run one after the other, so if the first one throws, the user
            // info text is not updated.
            WalletExtEligibilityText = await walletExtensionsService.DebugEligibility();
            WalletExtUserInfoText = await walletExtensionsService.DebugUser();
        }

        public string AccountName { get; set; }
        public ICommand SetAccountCommand { get; set; }
        public ICommand FeatureToggleCommand { get; }

        /// <summary>
        /// Unlike most commands here, this one is expression-bodied, so every read of the property
        /// builds a new command instance.
        /// </summary>
        public ICommand MaintenanceCommand => new DelegateCommand(_ => Messenger.Broadcast(OpenViewMessage.For<MaintenanceViewModel>()));
        
        public ICommand LoadingFailedCommand { get; }
        
        public ICommand RegistrationMaxAttemptsCommand { get; }
        /// <summary>
        /// Each run sets a freshly generated GUID string as the server error page's RequestId, so
        /// two openings show different ids.
        /// </summary>
        public ICommand ServerErrorCommand => new DelegateCommand(_ => Messenger.Broadcast(OpenViewMessage.For<ServerErrorViewModel>(x => x.RequestId = Guid.NewGuid().ToString())));
        
        /// <summary>
        /// These initial texts use the same wording the check commands write, so the page reads as
        /// unchecked or unset before any check has run.
        /// </summary>
        private string _fingerprintSupport = "Fingerprint support: unchecked";
        public string FingerprintSupport
        {
            get => _fingerprintSupport;
            set => SetProperty(ref _fingerprintSupport, value);
        }

        private string _fingerprintMatch = "Fingerprint match: unchecked";
        public string FingerprintMatch
        {
            get => _fingerprintMatch;
            set => SetProperty(ref _fingerprintMatch, value);
        }

        private string _fingerprintChecking = "Fingerprint checking: False";
        public string FingerprintChecking
        {
            get => _fingerprintChecking;
            set => SetProperty(ref _fingerprintChecking, value);
        }
        
        private string _fingerprintError = "Fingerprint error: unset";
        public string FingerprintError
        {
            get => _fingerprintError;
            set => SetProperty(ref _fingerprintError, value);
        }
        
        private string _fingerprintHelp = "Fingerprint help: unset";
        public string FingerprintHelp
        {
            get => _fingerprintHelp;
            set => SetProperty(ref _fingerprintHelp, value);
        }
        
        private bool _fingerprintCustomUI = false;
        public bool FingerprintCustomUI
        {
            get => _fingerprintCustomUI;
            set => SetProperty(ref _fingerprintCustomUI, value);
        }

        public ICommand CheckFingerprintSupportCommand { get; }
        public ICommand CheckFingerprintMatchCommand { get; }

        public ICommand EnrolFingerprintsCommand { get; }

        public ICommand OpenBankingConsentsAccountCommand { get; }
        public ICommand OpenBankingConsentsFundsConfirmationCommand { get; }
        public ICommand OpenBankingConsentsMoneyTransferCommand { get; }
        public ICommand OpenBankingConsentsBadConsentCommand { get; }
        public ICommand OpenBankingConsentsInvalidResponseModeCommand { get; }
        public ICommand OpenBankingConsentsErrorCodeCommand { get; }

        public ICommand ReviewPaymentRequestCommand { get; }
        public ICommand PaymentErrorCommand { get; }

        public ICommand CliCommand { get; }
        public ICommand LoanCommand { get; }
        public ICommand BTCommand { get; }

        public ICommand COASomethingWentWrongCommand { get; } 

        public ICommand ReportFraudCommand { get; }

        public ICommand LostAndStolenCallToUpdateAddressCommand { get; }
        
        public ICommand LostAndStolenCallUsFraudCommand { get; }

        public ICommand LostAndStolenCardBlockedCommand { get; }

        public ICommand CardNeedsActivatingCommand { get; }

        public ICommand EditCpaCommand { get; }

        public ICommand CreditLimitDecreaseCommand { get; }

        public ICommand MoneyTransferValidationFailedCommand { get; }

        public ICommand PaymentOtherInputCommand { get; }
        
        public ICommand PTPHelpPageCommand { get; }
        
        public ICommand AccountErrorCommand { get; }
        
        public ICommand AccountLevelLockoutCommand { get; }
        
        public ICommand DeviceBlacklistedCommand { get; }

        public ICommand BalanceTooLowPaymentCommand { get; }

        public ICommand NukeWalletExtensionsData { get; }

        private string debugEligibility;
        /// <summary>
        /// Holds the eligibility debug output from the wallet extensions service, loaded by
        /// RefreshWalletExtDebug.
        /// </summary>
        public string WalletExtEligibilityText
        {
            get => debugEligibility;
            set => SetProperty(ref debugEligibility, value);
        }
        
        private string debugWalletExtUserInfo;
        public string WalletExtUserInfoText
        {
            get => debugWalletExtUserInfo;
            set => SetProperty(ref debugWalletExtUserInfo, value);
        }

        public event EventHandler<AlertEventArgs> ShowAlert; 
        /// <summary>
        /// Carries the title and message for the ShowAlert event.
        /// </summary>
        public class AlertEventArgs : EventArgs
        {
            public string Title { get; set; }
            public string Message { get; set; }
        }
    }
}
