/*
 * Drives the account summary screen from the fetched product details. On first appearance, or on
 * the next appearance after a refresh message, it looks up the single product id. It then
 * optionally loads wallet card details and runs the offer lookups alongside the product details
 * request. Most public properties are computed on read from the `details` field, and
 * AllPropertiesChanged makes bindings re-read them after a load. They are ranked views (central
 * view, next payment, next action, payment button) built from the status and amounts. After
 * loading, it queues popups and posts activity records. Request failures move LoadingState to a
 * failed value that RetryCommand can recover from.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Domain.Wallet;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.BalanceTransfer;
using Lanmerix.Mobile.UI.Model.Commands;
using Lanmerix.Mobile.UI.Model.CreditLimit;
using Lanmerix.Mobile.UI.Model.PersistentDebt;
using Lanmerix.Mobile.UI.Model.PromiseToPayV2;
using Lanmerix.Mobile.UI.Model.Wallet;

namespace Lanmerix.Mobile.UI.Model.Account
{
    /// <summary>
    /// AutoTrackedScreenName is "AccountSummary", so PostMiAsync records every activity against
    /// that screen, the same name the payment button events write literally.
    /// </summary>
    public class AccountsViewModelOld : PageViewModelBase
    {
        private readonly IPersistentStorage storage;
        private readonly IPlatformService platform;
        private readonly ILanmerixApi api;
        private readonly IPermissionsService permissions;
        private readonly IWalletService walletService;
        private readonly IPreferencesDataService preferencesDataService;

        /// <summary>
        /// Set only by LoadCardDetails, and only when the card details carry last four digits;
        /// otherwise it keeps its default of false.
        /// </summary>
        private bool _isCardInTheWallet;

        public bool IsCardInTheWallet
        {
            get { return _isCardInTheWallet; }
            set { SetProperty(ref _isCardInTheWallet, value); }
        }

        public ICommand CheckCardInTheWalletCommand { get; }
        /// <summary>
        /// Set by RefreshAccountViewMessage and cleared by OnAppearingAsync once the reload fetch
        /// has been awaited.
        /// </summary>
        private bool shouldReloadDetails;
        /// <summary>
        /// Cached card details. LoadCardDetails requests them only while this is null, so after the
        /// first non-null response they are not fetched again for the life of this view model. The
        /// setter raises no property change.
        /// </summary>
        private CardDetailsResult cardDetailsResult;

        public  CardDetailsResult CardDetailsResult
        {
            get { return cardDetailsResult; }
            set { cardDetailsResult = value; }
        }

        /// <summary>
        /// False whenever the WalletUpdate feature is off, whatever the wallet service reports;
        /// otherwise the service decides.
        /// </summary>
        public bool IsWalletAvailable
        {
            get
            {
                if (!Lanmerix.Mobile.Common.FeatureExtension.IsEnabled(Lanmerix.Mobile.Common.Feature.WalletUpdate) )
                {
                    return false;
                }

                  
                return walletService.IsWalletAvailable;
            }
        }


        /// <summary>
        /// Derived in LoadCardDetails from a missing issue date. It stays false when card details
        /// were never loaded.
        /// </summary>
        private bool _isLostOrStolen;
        
        public bool IsLostOrStolen
        {
            get { return _isLostOrStolen; }
            private set { SetProperty(ref _isLostOrStolen, value); }
        }


        /// <summary>
        /// Starts in NotLoaded so that the first OnAppearingAsync does the initial fetch and push
        /// notification setup.
        /// </summary>
        public AccountsViewModelOld(IMessengerHub messenger, ILanmerixApi api, IPermissionsService permissions, IPersistentStorage storage, IPlatformService platform, IPreferencesDataService preferencesDataService, IWalletService walletService) : base(messenger)
        {
            this.api = api;
            this.permissions = permissions;
            this.storage = storage;
            this.platform =platform;
            LoadingState = AccountsState.NotLoaded;
            this.preferencesDataService = preferencesDataService;
            this.walletService = walletService;

            // The fetch starts immediately and its task is not awaited by the subscription.
            messenger.Subscribe<RefreshApiMessage>(_ => FetchDetails());

            // No fetch happens here; the view shows Reloading, and the next OnAppearingAsync runs
            // the fetch because of the flag.
            messenger.Subscribe<RefreshAccountViewMessage>(_ =>
            {
                shouldReloadDetails = true;
                LoadingState = AccountsState.Reloading;
            });
        }

        /// <summary>
        /// Does nothing once details are cached. A null response leaves the cache null, so a later
        /// call asks again.
        /// </summary>
        public async Task LoadCardDetails()
        {
            if (CardDetailsResult == null)
            {
                CardDetailsResult = (await api.GetCurrentCardForWallet()).Response;
                if (CardDetailsResult != null)
                {
                    string lastFourDigits = CardDetailsResult?.CardLast4Digits ?? string.Empty;

                    // Without last four digits the wallet service is not asked, and
                    // IsCardInTheWallet keeps its previous value.
                    if (!string.IsNullOrEmpty(lastFourDigits))
                    {
                        IsCardInTheWallet = await walletService.HasCardBeenAddedToWalletAsync(lastFourDigits);
                    }


                    // An empty or null DateOfIssue is read as the card being lost or stolen, which
                    // later blocks the wallet splash popup.
                    IsLostOrStolen = string.IsNullOrEmpty(CardDetailsResult.DateOfIssue);
                }
            }

        }
        
        /// <summary>
        /// Loads or reloads first, then posts "Show" events based on the freshly computed
        /// properties, then handles the persistent debt popup. The events follow the load so that
        /// they describe the data now on screen.
        /// </summary>
        public override async Task OnAppearingAsync()
        {
            await base.OnAppearingAsync();

            // NotLoaded holds only until the first fetch sets Loading. After a failed first load,
            // later appearances do not fetch again; RetryCommand does.
            if (LoadingState == AccountsState.NotLoaded)
            {
                // Push notification setup runs only on this first-load path.
                await permissions.InitialisePushNotifications();
                await FetchDetails();
            }
            else if (shouldReloadDetails)
            {
                await FetchDetails();
                shouldReloadDetails = false;
            }

            // NextAction and PaymentButton read `details`. If the fetch failed, these events
            // reflect the previous details, or an empty ProductDetails before any successful load.
            if (NextAction == NextAction.CliOffer)
            {
                await PostMiAsync("CLI", "CreditLimitIncreaseButton", "Show");
            }
            // Looks up the component name for the current button in paymentButtonMiComponentName.
            // None is excluded here because its name is empty.
            if (PaymentButton != PaymentButton.None)
            {
                await api.PostMiActivity(new Activity
                {
                    Category = "PaymentJourney",
                    Screen = "AccountSummary",
                    Component = paymentButtonMiComponentName[PaymentButton],
                    Action = "Show"
                });
            }
            if (NextAction == NextAction.LoansOffer)
            {
                await PostMiAsync("Loans", "LoansOfferButton", "Show");
            }

            // The popup shows once per stored file. The file is opened with the device
            // fingerprint, read for "PopupSeen", and written back with "seen" after the popup is
            // queued. Later appearances then find the value and skip the popup.
            if (details.LoanBalance > 0)
            {
                string fingerPrint = platform.DeviceFingerprint;
                await storage.OpenAsync("PersistentDebtPopup.dat", fingerPrint);

                string storageText = await storage.GetDataAsync<string>("PersistentDebtPopup.dat", "PopupSeen");

                if (string.IsNullOrEmpty(storageText))
                {
                    await Messenger.BroadcastAsync(OpenViewMessage.ForQueue<PersistentDebtPopupViewModel>(x => 
                        x.LoanBalance = details.LoanBalance));

                    await storage.PutDataAsync("PersistentDebtPopup.dat", "PopupSeen", "seen");
                    await storage.WriteAsync("PersistentDebtPopup.dat", fingerPrint);
                }
            }


        }

        /// <summary>
        /// Posts an activity record under this screen's name. Description is "Small Screen" when
        /// the main page is shorter than 620. For example, a height of 568 gives "Small Screen" and
        /// 700 gives an empty string. With no current application, the screen is treated as not
        /// small.
        /// </summary>
        protected Task PostMiAsync(string category, string component, string action)
        {
            
            bool isMiniScreen = Application.Current!= null? Application.Current.MainPage.Height < 620: false;
           
            return api.PostMiActivity(new Activity
            {
                Category = category,
                Screen = AutoTrackedScreenName,
                Component = component,
                Action = action,
                Description = isMiniScreen?"Small Screen":string.Empty

            });
        }

        /// <summary>
        /// Runs inside TryRequest, so errors go to the Show*Error overrides. It sets Loading, loads
        /// the product id, wallet data, offers and details, then sets Loaded before queuing the
        /// follow-up popups.
        /// </summary>
        private async Task FetchDetails()
        {
            // TryRequest routes failures to ShowConnectionError or ShowServerError, which set
            // LoadingState to a failed value unless it has already become Loaded.
            await TryRequest(api, async () =>
            {
                // Set at the start of every attempt, retries included. The Loaded guard in the
                // error handlers then applies only to failures after the summary is marked Loaded.
                LoadingState = AccountsState.Loading;
                productId = await api.GetSingleProductId();

                // With an empty product id nothing further runs, and LoadingState stays at
                // Loading.
                if (!string.IsNullOrEmpty(productId))
                {
                    // Card details and wallet setup load on Android when WalletUpdate is on and
                    // the wallet popup key is not set, and on iOS when WalletUpdateiOS is on. On
                    // other platform types they are skipped. The card details come first because
                    // the splash popup checks below read IsCardInTheWallet and IsLostOrStolen.
                    if ((platform.CurrentPlatformType == PlatformType.Android && FeatureExtension.IsEnabled(Feature.WalletUpdate) && !preferencesDataService.GetKey(WalletExtensions.WalletPopupViewedKey))
                        || (platform.CurrentPlatformType == PlatformType.iOS && FeatureExtension.IsEnabled(Feature.WalletUpdateiOS)))
                    {
                        await LoadCardDetails();
                        await walletService.InitAsync();
                    }
                  

                    // The offer lookups run alongside the product details fetch. A continuation
                    // whose request failed or faulted throws before setting its flag, so a failed
                    // request leaves its flag at the value from the previous load.
                    Task balanceTransfersTask = FeatureExtension.IsEnabled(Feature.BalanceTransfer) ? api.GetBalanceTransferOffer(productId).ContinueWith(async (balanceTransfers) =>
                    {
                        var transferDetails = await balanceTransfers.TryGetResult();
                        // Counts as an offer only if the list is non-empty and the first offer is
                        // not flagged eligible for a credit line increase. For example, a single
                        // offer with EligibleForCreditLineIncrease true gives false.
                        hasBalanceTransferOffer = transferDetails.Resource.BalanceTransferOffer.Any() && !transferDetails.Resource.BalanceTransferOffer[0].EligibleForCreditLineIncrease;
                    }) : Task.CompletedTask;

                    // Gated on the same two feature flags that NextAction checks before it uses
                    // hasLoansOffer.
                    Task loansTask = FeatureExtension.IsEnabled(Feature.LoansOffer) && FeatureExtension.IsEnabled(Feature.LoansUpdate) ? api.GetLoanReferral().ContinueWith(async loans =>
                    {
                        var loanOffer = await loans;
                        // Needs both a response and at least one referral.
                        hasLoansOffer = loanOffer.HasResponse && loanOffer.Response.Any();
                    }) : Task.CompletedTask;

                    // Started after the two lookups; all three are then awaited together.
                    var productDetailsTask = api.GetProductDetails(productId);
                    await Task.WhenAll(productDetailsTask, balanceTransfersTask, loansTask);
                    // `details` is replaced only here, so every computed property reflects the
                    // latest successful load.
                    details = await productDetailsTask.TryGetResult();

                    // The offer values are copied only when an offer is available. Otherwise the
                    // earlier values stay, and NextAction hides them behind cliOfferAvailable.
                    cliOfferAvailable = details.CliOfferAvailable;
                    if (cliOfferAvailable)
                    {
                        cliOfferNewCreditLimit = details.CliOfferNewCreditLimit.GetValueOrDefault();
                        cliOfferReferenceNumber = details.CliOfferReferenceNumber;
                        // A missing expiry becomes DateTimeOffset.MinValue, the same value
                        // DaysUntil treats as "no date".
                        cliOfferExpiryDate = details.CliOfferExpiryDate ?? DateTimeOffset.MinValue;
                    }

                    DateFetched = DateTimeOffset.UtcNow.ToLocalTime();

                    // Raised before Loaded so that bindings read the new details by the time the
                    // view switches to the loaded state.
                    AllPropertiesChanged();
                    


                    // From here on, the error overrides ignore failures, so a failed offer popup
                    // request below keeps the summary on screen.
                    LoadingState = AccountsState.Loaded;


                    // Queues the card activation page when the fetched card is not activated.
                    if (details.CardActivationState == CardActivationState.NotActivated)
                    {
                        Messenger.Broadcast(OpenViewMessage.ForQueue<CardNeedsActivatingViewModel>());
                    }

                    // The popup is built from both the offer response and the product details.
                    // PopupType.NONE means there is nothing to show.
                    if (FeatureExtension.IsEnabled(Feature.OfferPopup))
                    {
                        var offerDetails = (await api.GetProductOffer().TryGetResult());

                        if (offerDetails.PopupOfferType != PopupType.NONE)
                        {
                            OfferPopUpDefinition popUpDefinition = OfferPopUpFactory.BuildOfferPopUp(offerDetails, details);

                            await Messenger.BroadcastAsync(OpenViewMessage.ForQueue<PopupViewModel>(x =>
                            x.OfferPopUp = popUpDefinition));
                        }
                    }

                    // On Android the splash needs the wallet to be available, the card not already
                    // in the wallet and not lost or stolen, and then the service's own check on
                    // the last four digits. The cheap checks run first so that the service call is
                    // skipped when they fail.
                    if (platform.CurrentPlatformType == PlatformType.Android)
                    {
                        var showSplashScreenPopup = IsWalletAvailable && !IsCardInTheWallet && !IsLostOrStolen;

                        if (showSplashScreenPopup)
                        {
                            showSplashScreenPopup = await walletService.CanShowWalletSplashScreenAsync(CardDetailsResult?.CardLast4Digits);
                        }
                        
                        
                      
                      

                        if (showSplashScreenPopup)
                        {
                            Messenger.Broadcast(OpenViewMessage.ForQueue<SplashScreenPopupViewModel>(x => x.SetCardDetails(cardDetailsResult)));
                        }
                    }
                    else
                    {
                        // Other platforms start from the service's feature switch instead of
                        // IsWalletAvailable, and test lost or stolen last. When card details were
                        // not loaded, the last four digits passed are null.
                        var showSplashScreenPopup = walletService.IsFeatureEnabled;

                        if (showSplashScreenPopup)
                        {
                            showSplashScreenPopup = await walletService.CanShowWalletSplashScreenAsync(CardDetailsResult?.CardLast4Digits);
                        }

                        if (showSplashScreenPopup && !IsLostOrStolen)
                        {
                            Messenger.Broadcast(OpenViewMessage.ForQueue<SplashScreenPopupViewModel>(x => x.SetCardDetails(cardDetailsResult)));
                        }

                    }
                }
            });
        }

        /* Handle Connection Error and Server Error */ 

        public ICommand RetryCommand
            => new AsyncCommand(_ => FetchDetails());

        /// <summary>
        /// Posts the "Click" event for the current button, then runs a PaymentCommand. That command
        /// gets a getter reading details.CurrentBalance at execution time and the button's tracking
        /// id.
        /// </summary>
        public ICommand PaymentCommand
            => new LockingAsyncCommand(async _ =>
            {
                if (PaymentButton != PaymentButton.None)
                {
                    await api.PostMiActivity(new Activity
                    {
                        Category = "PaymentJourney",
                        Screen = "AccountSummary",
                        Component = paymentButtonMiComponentName[PaymentButton],
                        Action = "Click"
                    });
                }
                new PaymentCommand(Messenger, () => details.CurrentBalance, PaymentButton.GetTrackingId()).Execute(null);
            });

        /// <summary>
        /// Opens the promise-to-pay help page when the details say the customer should call, and
        /// otherwise the page explaining a promise.
        /// </summary>
        public ICommand CantPayNowCommand
            => new LockingAsyncCommand(_ =>
                details.ShouldCallToPromiseToPay
                    ? Messenger.BroadcastAsync(OpenViewMessage.For<PTPHelpViewModel>())
                    : Messenger.BroadcastAsync(OpenViewMessage.For<WhatIsAPromiseViewModel>()));

        /// <summary>
        /// The activity post and the page navigation run together. The page gets the loan balance
        /// from the current details.
        /// </summary>
        public ICommand YourRepaymentPlanCommand
            => new LockingAsyncCommand(_ => Task.WhenAll(
                PostMiAsync("PersistentDebt", "YourRepaymentPlanLink", "Click"),
                ShowPage<YourRepaymentPlanPageViewModel>(x => x.LoanBalance = details.LoanBalance)));

        /// <summary>
        /// Passes the offer values stored by the last fetch that reported an offer available.
        /// </summary>
        public ICommand CreditLimitIncreaseCommand
            => new LockingAsyncCommand(_ => Task.WhenAll(PostMiAsync("CLI", "CreditLimitIncreaseButton", "Click"),
                Messenger.BroadcastAsync(
                    OpenViewMessage.For<CliDecisionViewModel>(x =>
                    {
                        x.CliOfferNewCreditLimit = cliOfferNewCreditLimit;
                        x.CliOfferReferenceNumber = cliOfferReferenceNumber;
                        x.CliOfferExpiryDate = cliOfferExpiryDate;
                    }))
            ));

        /// <summary>
        /// Posts the click and opens the loans page together.
        /// </summary>
        public ICommand LoansOfferCommand
            => new LockingAsyncCommand(_ => Task.WhenAll(PostMiAsync("Loans", "LoansOfferButton", "Click"), Messenger.BroadcastAsync(OpenViewMessage.For<LoansViewModel>())
            ));

        // Connection and server error handling
        private string loadingFailedRequestId;

        /// <summary>
        /// The id of the request whose failure set the error state. It is not cleared when a later
        /// load succeeds.
        /// </summary>
        public string LoadingFailedRequestId
        {
            get => loadingFailedRequestId;
            set
            {
                loadingFailedRequestId = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The retry action is not kept. The error state shown by the view retries through
        /// RetryCommand, which calls FetchDetails. A failure once the summary has loaded (the
        /// offer popup request) keeps the summary.
        /// </summary>
        protected override void ShowConnectionError(Func<Task> retryAction, string requestId)
        {
            if (LoadingState == AccountsState.Loaded)
            {
                return;
            }
            LoadingFailedRequestId = requestId;
            LoadingState = AccountsState.FailedConnectionError;
        }

        /// <summary>
        /// Same guard and request id handling as the connection case, but it sets the server-error
        /// state.
        /// </summary>
        protected override void ShowServerError(Func<Task> retryAction, string requestId)
        {
            if (LoadingState == AccountsState.Loaded)
            {
                return;
            }
            LoadingFailedRequestId = requestId;
            LoadingState = AccountsState.FailedServerError;
        }

        private AccountsState loadingState;

        /// <summary>
        /// Raises a change notification on every set, even when the value is unchanged.
        /// </summary>
        public AccountsState LoadingState
        {
            get => loadingState;
            set
            {
                loadingState = value;
                OnPropertyChanged();
            }
        }

        /* Properties */

        public DateTimeOffset DateFetched { get; private set; }

        /// <summary>
        /// Returns null for the MinValue sentinel; otherwise the whole-day difference from today's
        /// UTC date. For example, a due date of the 10th with today the 7th gives 3, and a past
        /// date gives a negative number.
        /// </summary>
        int? DaysUntil(DateTimeOffset date)
        {
            return date == DateTimeOffset.MinValue ? (int?) null : (date.Date - DateTimeOffset.UtcNow.Date).Days;
        }

        /// <summary>
        /// Starts as an empty ProductDetails so that every computed property can be read before the
        /// first load.
        /// </summary>
        private ProductDetails details = new ProductDetails();
        /// <summary>
        /// Maps each payment button to its activity component name. Callers skip None before
        /// looking up a name.
        /// </summary>
        private Dictionary<PaymentButton, string> paymentButtonMiComponentName = new Dictionary<PaymentButton, string>
        {
            {PaymentButton.None, string.Empty},
            {PaymentButton.LowPriority, "MakeAdditionalPaymentButton"},
            {PaymentButton.Normal, "MakePaymentButton"},
            {PaymentButton.Split, "PayNowButton"}
        };
        /// <summary>
        /// Set by the balance transfer lookup in FetchDetails and read only by NextAction.
        /// </summary>
        private bool hasBalanceTransferOffer;
        private bool hasLoansOffer;
        private string productId;

        public int CreditLimit => details.CreditLimit;
        public int StatementBalance => details.LastStatementBalance;
        public int OverLimitAmount => details.OverlimitAmount;
        public int NextPaymentRemaining => details.CurrentMinimumPaymentAmount;
        public int Available => details.AvailableCredit;
        /// <summary>
        /// The card balance without the loan part. For example, a current balance of 1500 with a
        /// loan balance of 300 gives 1200.
        /// </summary>
        public int Balance => details.CurrentBalance - details.LoanBalance;
        public int Pending => details.PendingCredit;

        /// <summary>
        /// Share of the limit used, clamped to 0..1, with 0 when the limit is not positive. For
        /// example, 1200 of 2000 gives 0.6, and 2500 of 2000 gives 1.25, clamped to 1.
        /// </summary>
        public double BalanceFraction =>
            FractionClamp(CreditLimit > 0 ? (double) (details.CurrentBalance - details.LoanBalance) / CreditLimit : 0);

        public double PendingFraction =>
            FractionClamp(CreditLimit > 0 ? (double) details.PendingCredit / CreditLimit : 0);

        public double AvailableFraction =>
            FractionClamp(CreditLimit > 0 ? (double) details.AvailableCredit / CreditLimit : 0);

        /// <summary>
        /// Floors, so 0.899 gives 89. Because the fraction is clamped, the result lies between 0
        /// and 100.
        /// </summary>
        public int BalancePercentage => (int) Math.Floor(BalanceFraction * 100);
        public bool IsOverLimit =>
            State == SummaryState.OverLimit || State == SummaryState.OverLimitMissedPayment;

        private SummaryState State => details.Status;
        private DateTimeOffset CurrentPaymentDate => details.CurrentPaymentDueDate;
        /// <summary>
        /// With BalancePercentage capped at 100, this is true whenever at least 90% of the limit is
        /// used. For example, 1800 of 2000 gives 90, which is true.
        /// </summary>
        private bool CloseToCreditLimit => BalancePercentage >= 90 && BalancePercentage <= 100;
        private bool HasMissedPayment => State == SummaryState.MissedPayment ||
                                         State == SummaryState.OverLimitMissedPayment;

        /// <summary>
        /// Null when there is no due date. The lifted comparisons in IsDueSoon are then false, so
        /// "no date" is never "due soon".
        /// </summary>
        private int? DaysTilDueDate => DaysUntil(CurrentPaymentDate);
        /// <summary>
        /// Due today through five days ahead counts as due soon.
        /// </summary>
        private bool IsDueSoon => DaysTilDueDate >= 0 && DaysTilDueDate <= 5;
        /// <summary>
        /// Some payment made while part of the minimum is still outstanding.
        /// </summary>
        private bool HasPartiallyPaid =>  details.NextPaymentPaid > 0 && details.CurrentMinimumPaymentAmount > 0;

        public int MissedPaymentAmount => details.MinimumMandatoryPaymentAmount;

        /// <summary>
        /// Checked in order: a promise-to-pay offer wins, then no button when nothing is due and
        /// nothing has been paid. Then low priority when nothing more is due or a direct debit
        /// covers it, and otherwise the normal button. For example, remaining 0 with 50 paid gives
        /// LowPriority, and remaining 40 with no direct debit gives Normal.
        /// </summary>
        public PaymentButton PaymentButton
        {
            get
            {
                if (details.OfferPromiseToPay)
                {
                    return PaymentButton.Split;
                }
                if (NextPaymentRemaining <= 0 && details.NextPaymentPaid <= 0)
                {
                    return PaymentButton.None;
                }
                if (NextPaymentRemaining <= 0 || details.NextPaymentCoveredByDirectDebit)
                {
                    return PaymentButton.LowPriority;
                }
                return PaymentButton.Normal;
            }
        }

        public int PromiseToPayAmount => details.PromiseToPayAmount;

        public DateTimeOffset PromiseToPayDate => details.PromiseToPayDate;

        public bool UseAvailableSecondaryColor => (HasMissedPayment || details.HasPromiseToPay || details.OnPaymentArrangement);

        /// <summary>
        /// Any payment arrangement or any missed-payment or over-limit status locks the account.
        /// </summary>
        public bool IsAccountLocked
            => details.OnPaymentArrangement || State == SummaryState.OverLimitMissedPayment ||
               State == SummaryState.MissedPayment || State == SummaryState.OverLimit;

        /// <summary>
        /// The first matching state wins. For example, OverLimitMissedPayment with a missed amount
        /// of 120 and an over-limit amount of 80 shows MissedPayment, while 50 against 80 shows
        /// OverLimit.
        /// </summary>
        public CentralView CentralView
        {
            get
            {
                // PTP always needs to go first, because it overrides all else
                if (details.HasPromiseToPay)
                {
                    return CentralView.PromiseToPay;
                }

                // Payment arrangements always follow
                if (details.OnPaymentArrangement)
                {
                    return CentralView.PaymentArrangement;
                }

                // Both states go next
                if (State == SummaryState.OverLimitMissedPayment)
                {
                    // Can go over limit with only half a month of a DD, which is not
                    // a "missed payment" per se, but looks like one
                    if (MissedPaymentAmount > OverLimitAmount)
                    {
                        return CentralView.MissedPayment;
                    }
                    return CentralView.OverLimit;
                }

                // MP next
                if (State == SummaryState.MissedPayment)
                {
                    return CentralView.MissedPayment;
                }

                // OL before close to limit
                if (State == SummaryState.OverLimit)
                {
                    return CentralView.OverLimit;
                }

                // Close to limit
                if (CloseToCreditLimit)
                {
                    return CentralView.CloseToLimit;
                }


                return CentralView.Normal;
            }
        }

        /// <summary>
        /// Same ranking as CentralView down to over limit. It then checks direct debit cover,
        /// nothing left to pay, and partial payment, before counting down the days to the due date.
        /// </summary>
        public NextPayment NextPayment
        {
            get
            {
                // Promise to pay first
                if (details.HasPromiseToPay)
                {
                    return NextPayment.PromiseToPay;
                }
                // Payment arrangements by phone
                if (details.OnPaymentArrangement)
                {
                    return NextPayment.PaymentArrangement;
                }

                if (State == SummaryState.OverLimitMissedPayment)
                {
                    // Can go over limit with only half a month of a DD, which is not
                    // a "missed payment" per se, but looks like one
                    if (MissedPaymentAmount > OverLimitAmount)
                    {
                        return NextPayment.MissedPayment;
                    }
                    return NextPayment.OverLimit;
                }

                // Missed Payments
                if (HasMissedPayment)
                {
                    return NextPayment.MissedPayment;
                }

                // Over Limit
                if (IsOverLimit)
                {
                    return NextPayment.OverLimit;
                }

                // Covered by Direct Debit
                if (details.NextPaymentCoveredByDirectDebit)
                {
                    return NextPayment.CoveredByDirectDebit;
                }

                // Remaining 0 but payment needed
                if (NextPaymentRemaining <= 0)
                {
                    if (details.NextPaymentPaid <= 0)
                    {
                        return NextPayment.NoUpcomingPayment;
                    }
                    return NextPayment.AllPaid;
                }

                // Partially Paid
                if (HasPartiallyPaid)
                {
                    return NextPayment.SomePaid;
                }

                // Only 0 to 5 days get a specific countdown. Negative values, values over 5, and
                // null (no due date) all fall to UpcomingPayment.
                switch (DaysTilDueDate)
                {
                    case 5:
                        return NextPayment.Upcoming5Days;
                    case 4:
                        return NextPayment.Upcoming4Days;
                    case 3:
                        return NextPayment.Upcoming3Days;
                    case 2:
                        return NextPayment.Upcoming2Days;
                    case 1:
                        return NextPayment.Upcoming1Day;
                case 0:
                    return NextPayment.Upcoming0Days;
                default:
                    return NextPayment.UpcomingPayment;
            } }
        }

        /// <summary>
        /// The due date formatted with ToLanmerixDateString inside the direct debit message.
        /// </summary>
        public string NextPaymentCoveredByDirectDebitMessage => string.Format(Strings.NextPaymentDirectDebit,
            CurrentPaymentDate.ToLanmerixDateString());

        /// <summary>
        /// Remaining minimum in GBP and the due date.
        /// </summary>
        public string NextPaymentSecondaryStandard => string.Format(Strings.NextPaymentSecondary
            , NextPaymentRemaining.FormatAmount(Currency.GBP),
            CurrentPaymentDate.ToLanmerixDateString());


        /// <summary>
        /// Missed and over-limit messages share one overdue format and differ only in the amount
        /// shown.
        /// </summary>
        public string NextPaymentSecondaryMissedPayment => string.Format(Strings.NextPaymentSecondaryOverdue
            , MissedPaymentAmount.FormatAmount(Currency.GBP));


        public string NextPaymentSecondaryOverlimit => string.Format(Strings.NextPaymentSecondaryOverdue
            , OverLimitAmount.FormatAmount(Currency.GBP));

        public string NextPaymentSecondaryPromise => string.Format(Strings.NextPaymentSecondary
            , PromiseToPayAmount.FormatAmount(Currency.GBP), PromiseToPayDate.ToLanmerixDateString());
        /// <summary>
        /// Offer values copied in FetchDetails and passed to the credit limit decision page by
        /// CreditLimitIncreaseCommand.
        /// </summary>
        private int cliOfferNewCreditLimit;
        private string cliOfferReferenceNumber;
        private DateTimeOffset cliOfferExpiryDate;
        private bool cliOfferAvailable;
        /// <summary>
        /// Keeps a fraction within 0..1 for the summary bars.
        /// </summary>
        private double FractionClamp(double value)
        {
            if (value < 0) return 0;
            if (value > 1) return 1;
            return value;
        }
    

        /// <summary>
        /// Opens the balance transfer wizard, the target of the BalanceTransferOffer action.
        /// </summary>
        public ICommand GoToBalanceTransferOfferCommand
            => ShowPageCommand<BalanceTransferWizardViewModel>();

        /// <summary>
        /// Ranked like CentralView up to over limit. Close to the limit is chosen only when a
        /// direct debit covers the payment or it is not due within five days; otherwise the order
        /// falls through to repayment plan, then the CLI, balance transfer and loans offers, each
        /// behind its feature flags. For example, 92% used, due in 3 days and no direct debit skips
        /// CloseToCreditLimit.
        /// </summary>
        public NextAction NextAction
        {
            get
            {
                // PTP needs to go first, because it overrides all else
                if (details.HasPromiseToPay)
                {
                    return NextAction.PromiseToPay;
                }

                // Payment arrangements always follow
                if (details.OnPaymentArrangement)
                {
                    return NextAction.PaymentArrangement;
                }

                // Both states go next
                if (State == SummaryState.OverLimitMissedPayment)
                {
                    return NextAction.MissedPaymentAndIsOverLimit;
                }

                // MP next
                if (State == SummaryState.MissedPayment)
                {
                    return NextAction.MissedPaymentNotOverLimit;
                }

                // OL before close to limit
                if (State == SummaryState.OverLimit)
                {
                    return NextAction.OverLimit;
                }

                if (CloseToCreditLimit)
                {
                    if (details.NextPaymentCoveredByDirectDebit || !IsDueSoon)
                    {
                        return NextAction.CloseToCreditLimit;
                    }

                }

                if (details.LoanBalance > 0)
                {
                    return NextAction.YourRepaymentPlan;
                }

                if (FeatureExtension.IsEnabled(Feature.CliOffers))
                {
                    if (cliOfferAvailable)
                    {
                        return NextAction.CliOffer;
                    }
                }

                if (FeatureExtension.IsEnabled(Feature.BalanceTransfer))
                {
                    if (hasBalanceTransferOffer)
                    {
                        return NextAction.BalanceTransferOffer;
                    }
                }

                if (FeatureExtension.IsEnabled(Feature.LoansOffer) && FeatureExtension.IsEnabled(Feature.LoansUpdate))
                {
                    if (hasLoansOffer)
                    {
                        return NextAction.LoansOffer;
                    }
                }

                return NextAction.None;


            }
        }


        public override string AutoTrackedScreenName => "AccountSummary";

        /// <summary>
        /// Loading states bound by the view: failures record which kind of error occurred, and
        /// Reloading marks a pending reload requested by message.
        /// </summary>
        public enum AccountsState
        {
            NotLoaded,
            Loading,
            Loaded,
            FailedConnectionError,
            FailedServerError,
            Reloading,
            NotRegistered
        }
    }
}
