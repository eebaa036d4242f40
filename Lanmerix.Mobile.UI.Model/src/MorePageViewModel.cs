/*
 * Drives the app's More menu: it holds the menu's visibility flags, badge state and wallet status,
 * and exposes commands for the menu entries, most of which post analytics and open a page. The
 * constructors set up biometric labelling, build info and whether the platform's wallet feature is
 * on. InitAsync then initialises the wallet service, loads the card details and subscribes to
 * wallet status events. OnAppearingAsync reloads product, loan, vehicle-finance and
 * payment-request data in parallel on iOS and Android, then re-checks card restrictions. Card
 * details, wallet availability and the Snoop flags feed SetUpMoremenuBadge, which runs again after
 * each of these steps; per-device "new" markers live in storage files opened with the device
 * fingerprint.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using HtmlAgilityPack;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Domain.ECommerce;
using Lanmerix.Mobile.Common.Domain.Wallet;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.Settings;
using Lanmerix.Mobile.UI.Model.PersistentDebt;
using Lanmerix.Mobile.UI.Model.Statements;
using Lanmerix.Mobile.UI.Model.LostAndStolen;
using Lanmerix.Mobile.UI.Model.CreditLimit;
using Lanmerix.Mobile.UI.Model.CloseAccount;
using Lanmerix.Mobile.UI.Model.Feedback;
using Lanmerix.Mobile.UI.Model.InteractiveFaq;
using Lanmerix.Mobile.UI.Model.ECommerce;
using Lanmerix.Mobile.UI.Model.ContactDetails;
using Lanmerix.Mobile.UI.Model.Wallet;
using Lanmerix.Mobile.Common.Network.Solretix;
using Lanmerix.Mobile.UI.Model.Badge;

namespace Lanmerix.Mobile.UI.Model
{
    public class MorePageViewModel : PageViewModelBase
    {
        private readonly IPlatformService platform;
        private readonly IBiometricService biometricService;
        private readonly ILanmerixApi api;
        private readonly ISolretixApi solretixApi;

        /// <summary>
        /// Set from persistent storage in LoadSolreTixVisibility, and only once a usable APR is
        /// held, so it stays false until then.
        /// </summary>
        private bool showVehicleFinance;
        private bool vehicleFinanceIsNew;
        private readonly IPersistentStorage persistentStorage;
        private readonly IECommerceService eCommerceService;
        private readonly IWalletService walletService;
        /// <summary>
        /// Card returned by GetCurrentCardForWallet, read by the wallet, badge and card-management
        /// flows; it is null until LoadCardDetails completes.
        /// </summary>
        private CardDetailsResult cardDetailsResult;
        private CardProvisioningResult cardProvisioningResult;

        /// <summary>
        /// Makes Dispose idempotent, so the wallet event handler is detached at most once.
        /// </summary>
        private bool isDisposed;

        /// <summary>
        /// Offer fields cached by LoadProductDependentData and passed to CliDecisionViewModel by
        /// CreditLimitIncreaseCommand; they keep their last values when a later load finds no
        /// offer.
        /// </summary>
        private bool cliOfferAvailable;
        private int cliOfferNewCreditLimit;
        private string cliOfferReferenceNumber;
        private DateTimeOffset cliOfferExpiryDate;

        /// <summary>
        /// Loan balance from the last product load, passed to the repayment-plan page.
        /// </summary>
        private int loanBalance;

        private bool showBiometricAuthItem;
        private string biometricAuthTitle;

        /// <summary>
        /// Starts at 0, below moneyAprLowerLimit, so the first appearance fetches it; once a valid
        /// value is stored it is not fetched again.
        /// </summary>
        private double SolretixAPR { get; set; }

        /// <summary>
        /// The accepted APR range includes the lower limit and excludes the upper one (1 ≤ APR &lt;
        /// 100). For example, 24.9 is kept, while 0.5 or 100 is ignored.
        /// </summary>
        private const double moneyAprLowerLimit = 1;
        private const double moneyAprUpperLimit = 100;

        private bool _isLostOrStolen;
        /// <summary>
        /// True when the current card has no issue date; set only by LoadCardDetails, and only when
        /// card details came back.
        /// </summary>
        public bool IsLostOrStolen
        {
            get
            {
                return _isLostOrStolen;
            }
            private set
            {
                SetProperty(ref _isLostOrStolen, value);
            }
        }

        private bool _isWalletAvailable;
        /// <summary>
        /// Visibility of the wallet entry. It needs the platform wallet toggle, the wallet service
        /// reporting availability and an eligible card, and OnAppearingAsync forces it false for a
        /// restricted card.
        /// </summary>
        public bool IsWalletAvailable
        {
            get
            {
                return _isWalletAvailable;
            }
            private set
            {
                SetProperty(ref _isWalletAvailable, value);
            }
        }
        /// <summary>
        /// True when the wallet card has its last four digits; set by LoadCardDetails and part of
        /// the wallet availability check.
        /// </summary>
        public bool IsEligible { get; set; }
        /// <summary>
        /// Set by the constructor on Android with WalletGoogle enabled or on iOS with WalletApple
        /// enabled; it gates wallet initialisation in InitAsync and the wallet availability checks.
        /// </summary>
        public bool _isWalletToggledOn { get; set; }

        private bool _isCardInTheWallet;

        /// <summary>
        /// This constructor leaves walletService unset. With the wallet toggle on, InitAsync then
        /// dereferences null.
        /// </summary>
        public MorePageViewModel(IMessengerHub messenger,
                                IPlatformService platform,
                                IBiometricService biometricService,
                                ILanmerixApi api,
                                IPersistentStorage persistentStorage,
                                ISolretixApi solretixApi,
                                IECommerceService eCommerceService)
        : base(messenger)
        {
            this.api = api;
            this.platform = platform;
            this.biometricService = biometricService;
            this.persistentStorage = persistentStorage;
            this.solretixApi = solretixApi;
            this.eCommerceService = eCommerceService;

            // Labels the biometric row at construction; OnAppearingAsync repeats this on each
            // appearance, so later changes to the device's biometrics are picked up.
            UpdateBiometricsMenuEntry();

            // Build info shows only for the DEV, FEATURE or UAT build types, compared
            // case-insensitively, so "uat" also matches.
            ShowBuildInfo = new[] { "DEV", "FEATURE", "UAT" }.Any(x => string.Equals(x, BuildData.Instance.Constants.BuildType, StringComparison.CurrentCultureIgnoreCase));
            // On Android the wallet toggle needs the WalletGoogle feature and on iOS the
            // WalletApple feature; other platforms leave it false.
            if ((platform.CurrentPlatformType == PlatformType.Android && FeatureExtension.IsEnabled(Feature.WalletGoogle)) ||
                (platform.CurrentPlatformType == PlatformType.iOS && FeatureExtension.IsEnabled(Feature.WalletApple)))
            {
                _isWalletToggledOn = true;
            }
        }

        /// <summary>
        /// Same setup as the other constructor, plus the wallet service that InitAsync,
        /// LoadCardDetails and the Apple provisioning flow call.
        /// </summary>
        public MorePageViewModel(
                                IMessengerHub messenger,
                                IPlatformService platform,
                                IBiometricService biometricService,
                                ILanmerixApi api,
                                IPersistentStorage persistentStorage,
                                ISolretixApi solretixApi,
                                IECommerceService eCommerceService,
                                IWalletService walletService)
        : base(messenger)
        {
            this.api = api;
            this.platform = platform;
            this.biometricService = biometricService;
            this.persistentStorage = persistentStorage;
            this.solretixApi = solretixApi;
            this.eCommerceService = eCommerceService;
            this.walletService = walletService;

            UpdateBiometricsMenuEntry();

            ShowBuildInfo = new[] { "DEV", "FEATURE", "UAT" }.Any(x => string.Equals(x, BuildData.Instance.Constants.BuildType, StringComparison.CurrentCultureIgnoreCase));
            if ((platform.CurrentPlatformType == PlatformType.Android && FeatureExtension.IsEnabled(Feature.WalletGoogle)) ||
                (platform.CurrentPlatformType == PlatformType.iOS && FeatureExtension.IsEnabled(Feature.WalletApple)))
            {
                _isWalletToggledOn = true;
            }
        }
        /// <summary>
        /// Wallet setup runs only with the toggle on: the service is initialised before the
        /// StatusChanged handler is attached, and card details are loaded after that. Exceptions
        /// are logged rather than rethrown, and because they leave the try block, LoadSnoopBadge is
        /// skipped on that call.
        /// </summary>
        public override async Task InitAsync()
        {
            try
            {
                if (_isWalletToggledOn)
                {
                    await this.walletService.InitAsync();
                    // Detached again in Dispose.
                    this.walletService.StatusChanged += OnWalletServiceStatusChanged;

                    await LoadCardDetails();
                }

                // Runs after the card details load, so the badge it recomputes already reflects
                // wallet state.
                LoadSnoopBadge();
            }
            catch (Exception e)
            {
                Logger.Exception(e);
            }
        }
        /// <summary>
        /// Refreshes the menu each time the page shows. On iOS and Android five loads run
        /// concurrently. Then show-analytics are posted for enabled features, card restrictions may
        /// override wallet availability, the badge is recomputed, and the base appearing logic runs
        /// last.
        /// </summary>
        public override async Task OnAppearingAsync()
        {
            UpdateBiometricsMenuEntry();

            if (platform.CurrentPlatformType == PlatformType.iOS)
            {
                // GetWalletStatus reads IsWalletAvailable as earlier loads or the previous
                // appearance left it, because the restriction check below only runs after these
                // tasks finish.
                await Task.WhenAll(
                    LoadSolreTixVisibility(),
                    this.LoadReviewPaymentRequestsNewFlag(),
                    LoadLoansOffer(),
                    LoadProductDependentData(),
                    GetWalletStatus()
                );
            }
            else if (platform.CurrentPlatformType == PlatformType.Android)
            {
                await Task.WhenAll(
                    LoadSolreTixVisibility(),
                    this.LoadReviewPaymentRequestsNewFlag(),
                    LoadLoansOffer(),
                    LoadProductDependentData(),
                    GetWalletStatus()
                );
            }

            // Show impressions are posted only for features that are enabled.
            if (FeatureExtension.IsEnabled(Feature.MemberGetMember))
            {

                await PostMiActivity("ReferAFriend", "MoreMenuItem", "Show");
            }

            if (FeatureExtension.IsEnabled(Feature.Snoop))
            {
                await PostMiActivity("Snoop", "SnoopMenuList", "Show");
            }

            try
            {
                // A restricted card hides the wallet entry whatever the toggle says. Otherwise
                // availability is recomputed from the toggle, the service state and IsEligible.
                // Any failure here is caught silently, and IsWalletAvailable keeps its previous
                // value.
                var cardRestrictionsRequest = await api.GetCardRestriction().TryGetResult();
                // Only an explicit true takes the restricted branch.
                if (cardRestrictionsRequest.CardRestricted == true)
                {
                    IsWalletAvailable = false;
                }
                else
                {
                    IsWalletAvailable = (_isWalletToggledOn) ? (walletService.IsWalletAvailable && this.IsEligible) : false;
                }
            }
            catch { }


            // Recomputed after the restriction check, so the wallet part of the badge uses the
            // updated availability.
            SetUpMoremenuBadge();  // For Moremenu Badge implementation
            await base.OnAppearingAsync();
        }

        public ICommand ViewStatementsCommand => new LockingAsyncCommand(_ => ShowPage<StatementListViewModel>());


        /// <summary>
        /// Whether the card's last four digits are already in the device wallet; when true, the
        /// wallet part of the badge is dropped.
        /// </summary>
        public bool IsCardInTheWallet
        {
            get => _isCardInTheWallet;
            set => SetProperty(ref _isCardInTheWallet, value);
        }


        private bool _canShowSnoopBadgeMenu;
        /// <summary>
        /// Set when the Snoop feature is on and the SnoopBadge popup is still due; SnoopCommand
        /// clears it.
        /// </summary>
        public bool CanShowSnoopBadgeMenu
        {
            get
            {
                return _canShowSnoopBadgeMenu;

            }
            set
            {
                SetProperty(ref _canShowSnoopBadgeMenu, value);

            }
        }

        private bool _canShowSnoopBadgeCTA;
        /// <summary>
        /// Raised together with the menu flag in SetUpMoremenuBadge and cleared by SnoopCommand.
        /// </summary>
        public bool CanShowSnoopBadgeCTA
        {
            get
            {
                return _canShowSnoopBadgeCTA;

            }
            set
            {
                SetProperty(ref _canShowSnoopBadgeCTA, value);

            }
        }

        /// <summary>
        /// Raises a change notification on set, unlike CardDetailsResult below.
        /// </summary>
        public CardProvisioningResult CardProvisioningResult
        {
            get => cardProvisioningResult;
            private set
            {
                cardProvisioningResult = value;
                OnPropertyChanged(nameof(CardProvisioningResult));
            }
        }

        /// <summary>
        /// Plain setter with no change notification, so bindings are not told when LoadCardDetails
        /// replaces the value.
        /// </summary>
        public CardDetailsResult CardDetailsResult
        {
            get => cardDetailsResult;
            set => cardDetailsResult = value;
        }

        private string badgeTextProperty;
        /// <summary>
        /// Text, fill and text colour of the More tab badge, written together by SetUpMoremenuBadge
        /// for notification id 4.
        /// </summary>
        public string BadgeTextProperty
        {
            get
            {
                return badgeTextProperty;
            }
            set
            {
                SetProperty(ref badgeTextProperty, value);

            }
        }

        private Color badgeColorProperty;
        public Color BadgeColorProperty
        {
            get
            {
                return badgeColorProperty;
            }
            set
            {
                SetProperty(ref badgeColorProperty, value);

            }
        }

        private Color badgeTextColorProperty;
        public Color BadgeTextColorProperty
        {
            get
            {
                return badgeTextColorProperty;
            }
            set
            {

                SetProperty(ref badgeTextColorProperty, value);

            }
        }
        /// <summary>
        /// Only this public path passes disposing true, which detaches the wallet handler; a second
        /// call returns at once.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true);
        }
        private void Dispose(bool disposing)
        {
            if (this.isDisposed)
            {
                return;
            }

            // walletService is null when the constructor without it was used, hence the check.
            if (disposing && this.walletService != null)
            {
                this.walletService.StatusChanged -= OnWalletServiceStatusChanged;
            }

            this.isDisposed = true;
        }

        /// <summary>
        /// Fetches the wallet card and derives three flags from it: lost or stolen when the issue
        /// date is empty, eligible when the last four digits are present, and wallet available when
        /// the toggle, the service and eligibility all agree. With digits present it asks the
        /// wallet whether the card is already added, then recomputes the badge. Example: digits
        /// "1234" plus an issue date give IsLostOrStolen false and IsEligible true.
        /// </summary>
        public async Task LoadCardDetails()
        {
            var cardDetailsApiResult = await this.api.GetCurrentCardForWallet();
            CardDetailsResult = cardDetailsApiResult.Response;
            if (CardDetailsResult != null)
            {
                // Skipped when there is no response, so IsLostOrStolen keeps its previous value.
                IsLostOrStolen = string.IsNullOrEmpty(CardDetailsResult.DateOfIssue);
            }
            // Null card details make IsEligible false through the null-conditional.
            IsEligible = !string.IsNullOrEmpty(CardDetailsResult?.CardLast4Digits);

            IsWalletAvailable = _isWalletToggledOn && (this.walletService.IsWalletAvailable && IsEligible);

            string last4Digits = CardDetailsResult?.CardLast4Digits ?? string.Empty;
            if (!string.IsNullOrEmpty(last4Digits))
            {
                this.IsCardInTheWallet = await this.walletService.HasCardBeenAddedToWalletAsync(last4Digits);
                OnPropertyChanged("IsCardInTheWallet");
            }

            SetUpMoremenuBadge();  // For Moremenu Badge implementation
        }

        /// <summary>
        /// Raises the Snoop menu flag when the feature is on and the SnoopBadge popup is still due,
        /// then recomputes the badge. It never lowers the flag; clearing is left to SnoopCommand.
        /// </summary>
        private void LoadSnoopBadge()
        {

            if (FeatureExtension.IsEnabled(Feature.Snoop) && BuildData.Instance.ShouldShowPopup("SnoopBadge") == true)
            {
                CanShowSnoopBadgeMenu = true;


            }
            SetUpMoremenuBadge();
        }


        /// <summary>
        /// Counts pending items for the More tab badge. One is for a card that could go in the
        /// wallet but is not there (wallet available, not lost or stolen), and one is for the Snoop
        /// menu flag. Both give "2", either gives "1", and neither hides badge 4. For example, an
        /// available wallet, an absent card and a pending Snoop give a red badge with a white "2".
        /// </summary>
        public void SetUpMoremenuBadge()
        {

            var cardAvailableButNoVisa = ((IsCardInTheWallet == false) && IsWalletAvailable && (IsLostOrStolen == false));
            // The Snoop call-to-action follows the menu flag here but is not lowered when the flag
            // is false.
            if (CanShowSnoopBadgeMenu == true)
            {
                CanShowSnoopBadgeCTA = true;
            }

            if (cardAvailableButNoVisa && CanShowSnoopBadgeMenu)    // Added Messages   in one badge  
            {

                // Colours come from the application resource dictionary; the casts need
                // BadgeRedColor and BadgeWhiteColor to be present there as Color values.
                BadgeColorProperty = (Color)Microsoft.Maui.Controls.Application.Current?.Resources["BadgeRedColor"];
                BadgeTextProperty = "2";
                BadgeTextColorProperty = (Color)Microsoft.Maui.Controls.Application.Current?.Resources["BadgeWhiteColor"];


                BadgeUpdate.Updatebadge(true, BadgeTextProperty, BadgeTextColorProperty, BadgeColorProperty, notificationId: 4);
            }
            else if (cardAvailableButNoVisa || CanShowSnoopBadgeMenu)
            {
                BadgeColorProperty = (Color)Microsoft.Maui.Controls.Application.Current?.Resources["BadgeRedColor"];
                BadgeTextProperty = "1";
                BadgeTextColorProperty = (Color)Microsoft.Maui.Controls.Application.Current?.Resources["BadgeWhiteColor"];

                BadgeUpdate.Updatebadge(true, BadgeTextProperty, BadgeTextColorProperty, BadgeColorProperty, notificationId: 4);
            }
            else
            {

                BadgeUpdate.Updatebadge(false, "", null, null, notificationId: 4);
            }
            // Independent of the count above: while the SnoopTransfer popup is due, badge 3 is set
            // with empty text and red for both colours. This method never hides badge 3.
            if (BuildData.Instance.ShouldShowPopup("SnoopTransfer") == true)
            {

                BadgeUpdate.Updatebadge(true, "", (Color)Microsoft.Maui.Controls.Application.Current?.Resources["BadgeRedColor"], (Color)Microsoft.Maui.Controls.Application.Current?.Resources["BadgeRedColor"], notificationId: 3);
            }
        }
        /// <summary>
        /// Checks the wallet only when the entry is already available, wrapped in TryRequest
        /// against the API.
        /// </summary>
        private async Task GetWalletStatus()
        {
            if (IsWalletAvailable)
            {
                await this.TryRequest(this.api, async () =>
                {
                    await CheckCardInTheWalletAsync();

                });
            }
        }

        /// <summary>
        /// Same wallet lookup as in LoadCardDetails, using the cached card; with no digits it only
        /// recomputes the badge.
        /// </summary>
        private async Task CheckCardInTheWalletAsync()
        {
            string last4Digits = cardDetailsResult?.CardLast4Digits ?? string.Empty;
            if (!string.IsNullOrEmpty(last4Digits))
            {
                IsCardInTheWallet = await this.walletService.HasCardBeenAddedToWalletAsync(last4Digits);
                OnPropertyChanged("IsCardInTheWallet");
            }

            SetUpMoremenuBadge();  // For Moremenu Badge implementation
        }

        /// <summary>
        /// Analytics labels follow the platform: Android gets Google Pay names and every other
        /// platform gets Apple Pay names. Tracking, the activity post and the wallet flow start
        /// together, so the wallet flow does not wait for analytics.
        /// </summary>
        public ICommand AddWalletCommand => new LockingAsyncCommand(async _ =>
        {
            var category = platform.CurrentPlatformType == PlatformType.Android ? "AddToGooglePay" : "AddToApplePay";
            var component = platform.CurrentPlatformType == PlatformType.Android ? "AddToGooglePayButton" : "AddToApplePayButton";

            await Task.WhenAll(
                this.Messenger.BroadcastAsync<TrackEventMessage>(new TrackEventMessage("UIAction", "MoreMenuItem")),
                PostMiActivity(category, component, "Click"),
                SetWalletMethods());
        });

            /// <summary>
            /// iOS goes straight to native provisioning; other platforms open a confirmation page
            /// seeded with the card details.
            /// </summary>
            private async Task SetWalletMethods()
        {

            if (platform.CurrentPlatformType == PlatformType.iOS)
            {
                await OpenNativeAppleWallet();
            }
            else
            {
                await ShowPage<ConfirmWalletViewModel>(x =>
                {
                    x.SetCardDetails(CardDetailsResult);
                });
            }
        }

        /// <summary>
        /// Passes the embossed name, a fixed issuer label, the last four digits and the card type
        /// to the wallet service, using empty strings for missing digits or type. A view is popped
        /// in both outcomes, and only a non-null, successful result then opens the success page.
        /// </summary>
        private async Task OpenNativeAppleWallet()
        {
            string userName = CardDetailsResult?.EmbossedName;
            string cardIssuer = Strings.LanmerixBankCreditCardText;
            string last4Digits = CardDetailsResult?.CardLast4Digits ?? string.Empty;
            string cardType = CardDetailsResult?.CardType ?? string.Empty;
            var result = new CardProvisioningResult();
            result = await this.walletService.StartCardProvisioningAsync(cardType, userName, cardIssuer, last4Digits, this.CardDetailsResult, this.api);



            if (result != null && result.IsSuccessful)
            {
                await Messenger.BroadcastAsync(new PopViewMessage());

                await ShowPage<ApplePaySuccessViewModel>(x =>
                {
                    x.SetCardDetails(CardDetailsResult);
                });
            }
            else
            {
                await Messenger.BroadcastAsync(new PopViewMessage());
            }
        }

        /// <summary>
        /// Raised by the wallet service. It refreshes the wallet bindings and logs any exception,
        /// so a failure here does not propagate back into the service.
        /// </summary>
        private void OnWalletServiceStatusChanged(object sender, WalletServiceStatusChangedEventArgs e)
        {
            try
            {
                // Notifies bindings without recomputing anything, so the stored flags stay as last
                // set.
                OnPropertyChanged(nameof(this.IsWalletAvailable));
                OnPropertyChanged(nameof(this.IsCardInTheWallet));
                (AddWalletCommand as Command).ChangeCanExecute();
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
            }
        }

        /// <summary>
        /// Fetches contact details under a loading indicator while the analytics calls run. When
        /// updates are disabled, the unavailable page opens. Otherwise the summary page, carrying
        /// the fetched details, is opened through VerifyPasscodeViewModel.Verify with the
        /// "ContactDetails" key.
        /// </summary>
        public ICommand ContactDetailsCommand => new LockingAsyncCommand(async _ =>
        {
            await Task.WhenAll(
                Messenger.BroadcastAsync<TrackEventMessage>(new TrackEventMessage("UIAction", "ViewContactDetailsButton")),
                api.PostMiActivity(new Activity
                {
                    Category = "ContactDetails",
                    Screen = "MoreMenu",
                    Component = "ViewContactDetailsButton",
                    Action = "Click"
                }),
                TryRequestWithLoadingProgress(api, async () =>
                {
                    var contactDetails = await api.GetContactDetails().TryGetResult();
                    if (contactDetails.DisableUpdate)
                    {
                        await ShowPage<ContactDetailsUnavailableViewModel>();
                    }
                    else
                    {
                        await VerifyPasscodeViewModel.Verify("ContactDetails", Messenger, async () =>
                        {
                            await ShowPage<ContactDetailsSummaryViewModel>(x => x.SetContactDetails(contactDetails));
                        });
                    }
                })
            );
        });

        /// <summary>
        /// Opens card management with the card details and the in-wallet flag as last loaded.
        /// </summary>
        public ICommand LostAndStolenCommand => new LockingAsyncCommand(_ => Task.WhenAll(
            this.Messenger.BroadcastAsync<TrackEventMessage>(new TrackEventMessage("UIAction", "MoreMenuItem")),
            this.PostMiActivity("LostAndStolen", "ManageYourCardButton", "Click"),
            ShowPage<ManageMyCardViewModel>(x =>
            {
                x.SetCardDetails(CardDetailsResult, IsCardInTheWallet);
            })
        ));

        public ICommand PaymentDueDateChangeCommand => new LockingAsyncCommand(_ => Task.WhenAll(
            this.Messenger.BroadcastAsync<TrackEventMessage>(new TrackEventMessage("UIAction", "MoreMenuItem")),
            this.PostMiActivity("ChangePaymentDueDate", "menu-change-payment-date", "Click"),
            ShowPage<PaymentDueDateChangeViewModel>()
        ));

        public bool ShowBiometricAuthItem
        {
            get => showBiometricAuthItem;
            set => SetProperty(ref showBiometricAuthItem, value);
        }

        public string BiometricAuthTitle
        {
            get => biometricAuthTitle;
            set => SetProperty(ref biometricAuthTitle, value);
        }

        public ICommand BiometricAuthCommand => ShowPageCommand<BiometricsSettingViewModel>();

        public ICommand MgmCommand => new LockingAsyncCommand(_ => Task.WhenAll(
            Messenger.BroadcastAsync<TrackEventMessage>(new TrackEventMessage("UIAction", "MoreMenuItem")),
            this.PostMiActivity("ReferAFriend", "MoreMenuItem", "Click"),
            ShowPage<MemberGetMemberViewModel>()
        ));

        /// <summary>
        /// Tracks with the synchronous Broadcast before returning the page task.
        /// </summary>
        public ICommand LoansCommand => new LockingAsyncCommand(_ =>
        {
            Messenger.Broadcast(new TrackViewMessage("MoreTabLoansButton"));
            return ShowPage<LoansViewModel>();
        });

        public ICommand CreditLimitDecreaseCommand => new LockingAsyncCommand(_ => Task.WhenAll(
            Messenger.BroadcastAsync<TrackEventMessage>(new TrackEventMessage("UIAction", "CreditLimitDecreaseButton")),
            api.PostMiActivity(new Activity
            {
                Category = "CLD",
                Screen = "MoreMenu",
                Component = "CreditLimitDecreaseButton",
                Action = "Click"
            }),
            ShowPage<CreditLimitDecreaseViewModel>()
        ));

        public ICommand ServiceGuideCommand => ShowPageCommand<ServiceGuideViewModel>();

        public ICommand FaqsCommand => ShowPageCommand<InteractiveFaqWebViewModel>();


        public ICommand ContactCommand => ShowPageCommand<ContactUsViewModel>();

        public ICommand MyPreferencesCommand => new LockingAsyncCommand(_ => Task.WhenAll(
            Messenger.BroadcastAsync<TrackEventMessage>(new TrackEventMessage("UIAction", "MyPreferencesButton")),
            api.PostMiActivity(new Activity
            {
                Category = "MyPreferences",
                Screen = "MoreMenu",
                Component = "MyPreferencesButton",
                Action = "Click"
            }),
            ShowPage<PreferenceHubViewModel>()
        ));

        public bool CliOfferAvailable
        {
            get => cliOfferAvailable;
            set => SetProperty(ref cliOfferAvailable, value);
        }

        /// <summary>
        /// Passes the cached offer values to the decision page. If no offer was ever loaded they
        /// are 0, null and default(DateTimeOffset); otherwise they are whatever the last offer
        /// left.
        /// </summary>
        public ICommand CreditLimitIncreaseCommand => new LockingAsyncCommand(_ => Task.WhenAll(
            Messenger.BroadcastAsync<TrackEventMessage>(new TrackEventMessage("UIAction", "CreditLimitIncreaseButton")),
            api.PostMiActivity(new Activity
            {
                Category = "CLI",
                Screen = "MoreMenu",
                Component = "CreditLimitIncreaseButton",
                Action = "Click"
            }),
            ShowPage<CliDecisionViewModel>(x =>
            {
                x.CliOfferNewCreditLimit = cliOfferNewCreditLimit;
                x.CliOfferReferenceNumber = cliOfferReferenceNumber;
                x.CliOfferExpiryDate = cliOfferExpiryDate;
            })
        ));

        public ICommand LogoutCommand => new AsyncCommand(async _ => await Messenger.BroadcastAsync(new LogoutMessage()));

        public ICommand TermsCommand => ShowPageCommand<TermsOfUseViewModel>();

        public ICommand PrivacyCommand => ShowPageCommand<PrivacyViewModel>();

        public ICommand FeedbackCommand => ShowPageCommand<FeedbackViewModel>();

        /// <summary>
        /// Passes the new flag and the APR fetched in LoadSolreTixVisibility to the info page.
        /// </summary>
        public ICommand VehicleFinanceCommand => new LockingAsyncCommand(_ => Task.WhenAll(
            PostMiActivity("SolreTixVehicleFinance", "VehicleFinanceButton"),
            ShowPage<SolreTixInfoViewModel>(x =>
           {
               x.VehicleFinanceIsNew = VehicleFinanceIsNew;
               x.Apr = SolretixAPR;
           })
        ));

        /// <summary>
        /// The loan balance from the last product load goes to the repayment-plan page.
        /// </summary>
        public ICommand PersistentDebtCommand => new LockingAsyncCommand(_ => Task.WhenAll(
            PostMiActivity("PersistentDebt", "MenuItem"),
            ShowPage<YourRepaymentPlanPageViewModel>(x =>
            {
                x.LoanBalance = loanBalance;
            })
        ));

        /// <summary>
        /// The journey type is set before any task starts, so the payment-request list sees InApp.
        /// Marking the entry as visited runs in parallel with opening the page.
        /// </summary>
        public ICommand ReviewPaymentRequestsCommand => new LockingAsyncCommand(_ =>
        {
            eCommerceService.CurrentJourney = StepUpJourneyType.InApp;

            return Task.WhenAll(
                PostMiActivity("ReviewPaymentRequests", "MenuItem"),
                UpdateReviewPaymentRequestNewFlag(),
                ShowPage<ListPaymentRequestsViewModel>()
            );
        });

        /// <summary>
        /// Clears both Snoop flags. When the SnoopBadge popup is still due, it reports the popup as
        /// shown and removes it locally, so LoadSnoopBadge will not raise the flag again. The badge
        /// is recomputed before the Snoop view opens.
        /// </summary>
        public ICommand SnoopCommand => new LockingAsyncCommand(_ =>
        {
            CanShowSnoopBadgeCTA = false;
            this.CanShowSnoopBadgeMenu = false;

            Task didShowPopupTask = null;
            if (FeatureExtension.IsEnabled(Feature.Snoop) && BuildData.Instance.ShouldShowPopup("SnoopBadge") == true)
            {
               didShowPopupTask = api.DidShowPopup(new DidShowPopupRequest { PopupName = "SnoopBadge" });
               BuildData.Instance.RemovePopup("SnoopBadge");
            }
            SetUpMoremenuBadge();  // For Moremenu Badge implementation
            return Task.WhenAll(
                Messenger.BroadcastAsync(OpenViewMessage.For<
                    SaveWithSnoopViewModel>(x => x.SnoopCalledFrom = SnoopCalledFrom.MoreMenu)),
                api.PostMiActivity(new Activity
                {
                    Category = "Snoop",
                    Screen = "MoreMenu",
                    Component = "SnoopMenuList",
                    Action = "Click"
                }),
                didShowPopupTask ?? Task.CompletedTask
            );
        });

        public ICommand CloseAccountIntroCommand => new LockingAsyncCommand(_ => Task.WhenAll(
            PostMiActivity("CloseAccount", "CloseAccountButton"),
            ShowPage<CloseAccountViewModel>()
        ));

        /// <summary>
        /// Formats as "{Strings.Version} {application version} ({build number})".
        /// </summary>
        public string VersionNumber => $"{Strings.Version} {platform.ApplicationVersion} ({BuildData.Instance.BuildNumber})";

        public string BuildBranch => $"Branch : {BuildData.Instance.Constants.BuildBranch}";

        public string BuildType => $"Build Type : {BuildData.Instance.Constants.BuildType}";

        public bool ShowBuildInfo { get; private set; }

        /// <summary>
        /// Fetches the APR only while no valid one is held and stores it only if it falls inside
        /// the allowed range. With a valid APR, storage decides visibility: a missing or "true"
        /// DisplayVehicleFinanceScreen value shows the entry, and any other value hides it.
        /// VehicleFinanceIsNew is read the same way, but only when the entry is shown. Example: APR
        /// 19.9 with no stored keys gives ShowVehicleFinance true and VehicleFinanceIsNew true.
        /// </summary>
        private async Task LoadSolreTixVisibility()
        {
            if (this.SolretixAPR < moneyAprLowerLimit)
            {
                var result = await solretixApi.GetAPR();

                // HasResponse is checked first, so Response is only compared when present.
                if (result.HasResponse && result.Response >= moneyAprLowerLimit && result.Response < moneyAprUpperLimit)
                {
                    SolretixAPR = result.Response;
                }
            }

            if (SolretixAPR >= moneyAprLowerLimit)
            {
                // The store is opened with the device fingerprint before any reads.
                await persistentStorage.OpenAsync("SolreTixTest.dat", this.platform.DeviceFingerprint);
                string triggerToShowBanner = await persistentStorage.GetDataAsync<string>("SolreTixTest.dat", "DisplayVehicleFinanceScreen");
                ShowVehicleFinance = string.IsNullOrEmpty(triggerToShowBanner) || triggerToShowBanner == "true";
                if (ShowVehicleFinance)
                {
                    var showNewFlag = await persistentStorage.GetDataAsync<string>("SolreTixTest.dat", "VehicleFinanceIsNew");
                    VehicleFinanceIsNew = string.IsNullOrEmpty(showNewFlag) || showNewFlag == "true";
                }
            }
        }

        /// <summary>
        /// The entry counts as new until the ReviewPaymentRequestsVisited key holds a non-empty
        /// value.
        /// </summary>
        private async Task LoadReviewPaymentRequestsNewFlag()
        {
            await this.persistentStorage.OpenAsync("MoreMenuFlags.dat", this.platform.DeviceFingerprint);
            var alreadyVisited = await this.persistentStorage.GetDataAsync<string>("MoreMenuFlags.dat", "ReviewPaymentRequestsVisited");

            this.ReviewPaymentRequestsIsNew = string.IsNullOrEmpty(alreadyVisited);
        }

        /// <summary>
        /// Writes the visited marker once: it opens the store, puts "visited", and persists it with
        /// WriteAsync before clearing the in-memory flag. It does nothing when the entry is already
        /// marked visited.
        /// </summary>
        private async Task UpdateReviewPaymentRequestNewFlag()
        {
            if (this.ReviewPaymentRequestsIsNew)
            {
                var fingerPrint = this.platform.DeviceFingerprint;

                await this.persistentStorage.OpenAsync("MoreMenuFlags.dat", fingerPrint);

                await this.persistentStorage.PutDataAsync<string>
                        ("MoreMenuFlags.dat",
                        "ReviewPaymentRequestsVisited",
                        "visited");

                await this.persistentStorage.WriteAsync("MoreMenuFlags.dat", fingerPrint);

                this.ReviewPaymentRequestsIsNew = false;
            }
        }

        /// <summary>
        /// Loads the single product's details inside TryRequest, and changes nothing when there is
        /// no product id. A missing limit becomes 0 and a missing expiry becomes
        /// DateTimeOffset.MinValue. A positive loan balance, say 1500, shows the persistent-debt
        /// entry and reads its visited marker; zero or less hides the entry and leaves
        /// PersistentDebtIsNew untouched.
        /// </summary>
        private async Task LoadProductDependentData()
        {
            await this.TryRequest(this.api, async () =>
           {
               var productId = await LanmerixApiSingleProduct.GetSingleProductId(this.api);

               if (!string.IsNullOrEmpty(productId))
               {
                   var productDetails = await this.api.GetProductDetails(productId).TryGetResult();

                   CliOfferAvailable = productDetails.CliOfferAvailable;
                   if (CliOfferAvailable)
                   {
                       cliOfferNewCreditLimit = productDetails.CliOfferNewCreditLimit ?? 0;
                       cliOfferReferenceNumber = productDetails.CliOfferReferenceNumber;
                       cliOfferExpiryDate = productDetails.CliOfferExpiryDate ?? DateTimeOffset.MinValue;
                   }
                   ShowPersistentDebtInMenu = productDetails.LoanBalance > 0;
                   this.loanBalance = productDetails.LoanBalance;
                   if (ShowPersistentDebtInMenu)
                   {
                       await this.persistentStorage.OpenAsync("MoreMenuFlags.dat", this.platform.DeviceFingerprint);
                       var alreadyVisited = await this.persistentStorage.GetDataAsync<string>("MoreMenuFlags.dat", "PersistentDebtVisited");

                       PersistentDebtIsNew = string.IsNullOrEmpty(alreadyVisited);
                   }
               }
           });
        }

        /// <summary>
        /// Loan eligibility needs the Loans feature and at least one referral in the response; with
        /// the feature off the flag keeps its value. The change is raised by hand because
        /// IsEligibleForLoan is an auto-property.
        /// </summary>
        private async Task LoadLoansOffer()
        {
            await this.TryRequest(this.api, async () =>
            {
                if (FeatureExtension.IsEnabled(Feature.Loans))
                {
                    var loanReferral = await this.api.GetLoanReferral();

                    IsEligibleForLoan = loanReferral.HasResponse && loanReferral.Response.Any();
                }

                OnPropertyChanged("IsEligibleForLoan");
            });
        }

        /// <summary>
        /// Activities sent through this helper use the screen "MoreMenu", default the action to
        /// "Click", and run inside TryRequest.
        /// </summary>
        private async Task PostMiActivity(string category, string component, string action = "Click")
        {
            await this.TryRequest(this.api, async () =>
           {
               await this.api.PostMiActivity(new Activity
               {
                   Category = category,
                   Screen = "MoreMenu",
                   Component = component,
                   Action = action
               });
           });
        }

        /// <summary>
        /// Auto-property with no notification of its own; LoadLoansOffer raises the change event
        /// for it.
        /// </summary>
        public bool IsEligibleForLoan { get; set; }

        public override string AutoTrackedScreenName => "More";

        /// <summary>
        /// Maps the device biometric type to the menu row. None and unknown types hide it with an
        /// empty title. Face recognition uses "Face ID Authentication", and fingerprint uses "Touch
        /// ID Authentication" on iOS or "Fingerprint Authentication" elsewhere.
        /// </summary>
        private void UpdateBiometricsMenuEntry()
        {
            var type = this.biometricService.GetBiometricType();

            switch (type)
            {
                case BiometricType.None:
                    ShowBiometricAuthItem = false;
                    BiometricAuthTitle = string.Empty;
                    break;
                case BiometricType.FacialRecognition:
                    ShowBiometricAuthItem = true;
                    BiometricAuthTitle = "Face ID Authentication";
                    break;
                case BiometricType.FingerPrint:
                    ShowBiometricAuthItem = true;
                    BiometricAuthTitle = platform.CurrentPlatformType == PlatformType.iOS ? "Touch ID Authentication" : "Fingerprint Authentication";
                    break;
                default:
                    ShowBiometricAuthItem = false;
                    BiometricAuthTitle = string.Empty;
                    break;
            }
        }

        public bool ShowVehicleFinance
        {
            get => showVehicleFinance;
            set => SetProperty(ref showVehicleFinance, value);
        }

        /// <summary>
        /// Read from storage only when the vehicle-finance entry is shown.
        /// </summary>
        public bool VehicleFinanceIsNew
        {
            get => vehicleFinanceIsNew;
            set => SetProperty(ref vehicleFinanceIsNew, value);
        }

        private bool showPersistentDebtInMenu;

        public bool ShowPersistentDebtInMenu
        {
            get => showPersistentDebtInMenu;
            set => SetProperty(ref showPersistentDebtInMenu, value);
        }

        private bool persistentDebtIsNew;
        /// <summary>
        /// Set from the PersistentDebtVisited marker when the debt entry is shown.
        /// </summary>
        public bool PersistentDebtIsNew
        {
            get => persistentDebtIsNew;
            set => SetProperty(ref persistentDebtIsNew, value);
        }

        private bool reviewPaymentRequestsIsNew;
        /// <summary>
        /// Loaded from storage on each appearance and cleared by UpdateReviewPaymentRequestNewFlag
        /// once the marker is written.
        /// </summary>
        public bool ReviewPaymentRequestsIsNew
        {
            get => reviewPaymentRequestsIsNew;
            set => SetProperty(ref reviewPaymentRequestsIsNew, value);
        }
    }
}
