/*
 * Drives a card management screen. It loads lost-and-stolen details, decides which card image,
 * freeze option and view-PIN/view-card actions to show, and sends user taps on to follow-up pages
 * after a passcode check. InitAsync fetches details and fills state through PopulateData and
 * SetCards. OnAppearingAsync refreshes card state once that has happened, rechecks collection and
 * product data to narrow the view-PIN and view-card flags, and hooks the wallet service's status
 * event. Adding to a wallet calls native provisioning on iOS and opens a confirmation page
 * otherwise; an iOS result that is null or unsuccessful sets a flag so the next appearance pops
 * the page.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Domain.ViewPin;
using Lanmerix.Mobile.Common.Domain.Wallet;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.Wallet;
namespace Lanmerix.Mobile.UI.Model.LostAndStolen;

public class ManageMyCardViewModel : LostAndStolenBaseViewModel
{
    private readonly ILanmerixApi api;
    private readonly IPlatformService platformService;
    /// <summary>
    /// Set by OpenNativeAppleWallet when provisioning does not succeed, then read and cleared at
    /// the start of the next OnAppearingAsync.
    /// </summary>
    public bool IsApplewalletAddCancelled = false;
    public override string AutoTrackedScreenName => "ManageMyCard"; // ALWAYS set this property's value; this value is the screen name for analytics events.
    /// <summary>
    /// True only when CardDetailsResult is set and has non-empty last four digits; a null
    /// CardDetailsResult gives false.
    /// </summary>
    public bool IsEligible
    {
        get
        {
            return !string.IsNullOrEmpty(CardDetailsResult?.CardLast4Digits);
        }
    }
    /// <summary>
    /// Android checks the Google wallet flag, and every other platform type falls through to the
    /// Apple flag; both paths also need the wallet service to report availability (a null service
    /// gives false) and the card to be eligible.
    /// </summary>
    public bool IsWalletAvailable
    {
        get
        {
            if (this.platformService.CurrentPlatformType == PlatformType.Android)
            {
                return FeatureExtension.IsEnabled(Feature.WalletGoogle) && walletService?.IsWalletAvailable == true && IsEligible;
            }
            return FeatureExtension.IsEnabled(Feature.WalletApple) && walletService?.IsWalletAvailable == true && IsEligible;
        }
    }
    /// <summary>
    /// Assigned only by the four-argument constructor; with the three-argument constructor it stays
    /// null, and OnAppearingAsync and Dispose skip their wallet steps.
    /// </summary>
    private readonly IWalletService walletService;
    private bool _isCardInTheWallet;
    public bool IsCardInTheWallet
    {
        get { return _isCardInTheWallet; }
        set
        {
            SetProperty(ref _isCardInTheWallet, value);
        }
    }
    /// <summary>
    /// Only the four-argument constructor sets this to true, from the ViewPin feature flag;
    /// ValidateCanShowViewPinAndCard can later only turn it off.
    /// </summary>
    private bool _CanShowViewPin;
    public bool CanShowViewPin
    {
        get { return _CanShowViewPin; }
        set
        {
            SetProperty(ref _CanShowViewPin, value);
        }
    }

    /// <summary>
    /// Starts from the DigitalCopy feature flag in the four-argument constructor; PopulateData and
    /// ValidateCanShowViewPinAndCard can only turn it off.
    /// </summary>
    private bool _CanShowViewCard;
    public bool CanShowViewCard
    {
        get { return _CanShowViewCard; }
        set
        {
            SetProperty(ref _CanShowViewCard, value);
        }
    }
    /// <summary>
    /// Begins as an empty instance and is replaced on appearing when either view action is still
    /// enabled; both view commands read it after passcode verification.
    /// </summary>
    InCollectionDetailsResponse CollectionDetails = new InCollectionDetailsResponse();
    /// <summary>
    /// Keeps OnAppearingAsync from running SetCards until InitAsync has filled IsLostOrStolen from
    /// the API.
    /// </summary>
    private bool IsDataPopulated { get; set; }
    private CardProvisioningResult cardProvisioningResult;
    private string successTitleText;
    public string SuccessTitleText
    {
        get { return successTitleText; }
        set
        {
            SetProperty(ref successTitleText, value);
        }
    }

    public ManageMyCardViewModel(IMessengerHub messenger, IPlatformService platformService, ILanmerixApi api) : base(messenger, platformService, api)
    {
        this.api = api;
        this.platformService = platformService;
    }

    public override async Task OnAppearingAsync()
    {
        // After an unsuccessful Apple provisioning, the page is popped instead of reloaded, and
        // the flag is cleared first so this happens once.
        if (IsApplewalletAddCancelled)
        {
            ShowLoader = true;
            IsApplewalletAddCancelled = false;
            await Messenger.BroadcastAsync(new PopViewMessage());
            return;
        }
        try
        {
            IsLoading = true;
            if (IsDataPopulated)
            {
                await SetCards(IsLostOrStolen);
            }
            IsLoading = false;
            // The collection and product calls run only while at least one view action is still
            // enabled; once both are off, appearing skips them.
            if (CanShowViewPin || CanShowViewCard)
            {
                var response = await api.GetIncollectionDetailsV2();
                CollectionDetails = response.TryGetResult();
                var productId = await LanmerixApiSingleProduct.GetSingleProductId(api);
                var productDetailsData = api.GetProductDetails(productId);
                var productDetails = await productDetailsData.TryGetResult();

                // Overrides whatever the response held: more than two missed payments, or status
                // NoPaymentDue or PaymentOverdue, counts as in collections. Example:
                // MissedPayments 3 gives true; MissedPayments 2 with any other status gives false.
                CollectionDetails.IsInCollectionsState = productDetails.MissedPayments > 2 || productDetails.Status == SummaryState.NoPaymentDue || productDetails.Status == SummaryState.PaymentOverdue;

                ValidateCanShowViewPinAndCard();
            }
            // Wallet setup needs a wallet service and the feature flag that matches the platform;
            // platform types other than Android and iOS skip it.
            if (this.walletService != null && ((this.platformService.CurrentPlatformType == PlatformType.Android && FeatureExtension.IsEnabled(Feature.WalletGoogle)) || (this.platformService.CurrentPlatformType == PlatformType.iOS && FeatureExtension.IsEnabled(Feature.WalletApple))))
            {
                var cardNumber = CardDetailsResult?.CardLast4Digits ?? string.Empty;
                if (!string.IsNullOrEmpty(cardNumber))
                    this.IsCardInTheWallet = await this.walletService.HasCardBeenAddedToWalletAsync(cardNumber);
                // Removing the handler before adding it keeps a single subscription across
                // repeated appearances; Dispose removes it again.
                this.walletService.StatusChanged -= this.OnWalletServiceStatusChanged;
                this.walletService.StatusChanged += this.OnWalletServiceStatusChanged;
                await this.walletService.InitAsync();
                this.SuccessTitleText = this.platformService.CurrentPlatformType == PlatformType.Android ? Strings.GoogleSuccessTitleText : Strings.AppleSuccessTitleText;
            }
            // Reached only when nothing above threw; the catch just clears IsLoading and skips the
            // base call.
            await base.OnAppearingAsync();
        }
        catch
        {
            IsLoading = false;
        }
    }

    /// <summary>
    /// Narrows both flags from the collection details. A block code disables only the PIN. An error
    /// or an empty embossed name disables both and stops. An expiry before the current UTC time
    /// disables only the PIN. An expiry that cannot be converted disables both.
    /// </summary>
    private void ValidateCanShowViewPinAndCard()
    {
        if (CollectionDetails.HasBlockCode)
        {
            CanShowViewPin = false;
        }
        if (CollectionDetails.HasError || string.IsNullOrEmpty(CollectionDetails.EmbossedName))
        {
            CanShowViewPin = false;
            CanShowViewCard = false;
            return;
        }
        try
        {
            if (Convert.ToDateTime(CollectionDetails.ExpiryDate) < DateTime.UtcNow)
            {
                CanShowViewPin = false;
                return;
            }
        }
        catch
        {
            CanShowViewPin = false;
            CanShowViewCard = false;
        }
    }

    /// <summary>
    /// This constructor sets the initial action visibility from feature flags and is the only one
    /// that stores a wallet service.
    /// </summary>
    public ManageMyCardViewModel(IMessengerHub messenger, IPlatformService platformService, ILanmerixApi api, IWalletService walletService) : base(messenger, platformService, api)
    {
        try
        {
            IsLoading = true;
            this.api = api;
            this.platformService = platformService;
            if (FeatureExtension.IsEnabled(Feature.ViewPin))
            {
                CanShowViewPin = true;
            }
            if (FeatureExtension.IsEnabled(Feature.DigitalCopy))
            {
                CanShowViewCard = true;
            }
            this.walletService = walletService;
            IsLoading = false;
        }
        catch
        {
            IsLoading = false;
        }
    }

    /// <summary>
    /// IsDataPopulated is set before SetCards, so every later appearance also refreshes card state.
    /// </summary>
    public override async Task InitAsync()
    {
        PopulateData(await Api.GetLostAndStolenDetails().TryGetResult());
        IsDataPopulated = true;
        await SetCards(IsLostOrStolen);
    }

    private void PopulateData(Lanmerix.Mobile.Common.Domain.LostAndStolen lostAndStolenDetails)
    {
        CardDigits = lostAndStolenDetails.CardDigits;
        CardNumber = GetCardNumber(lostAndStolenDetails.CardDigits);
        IsAccountBlocked = lostAndStolenDetails.IsAccountBlocked;
        IsRecentlyIssued = lostAndStolenDetails.RecentlyIssued;
        IsLostOrStolen = lostAndStolenDetails.IsLostOrStolen;
        // A lost or stolen card hides the view-card action; the view-PIN flag is left as is here.
        if (IsLostOrStolen)
        {
            CanShowViewCard = false;
        }
        CardExpectedDate = lostAndStolenDetails.CardExpectedDate;
        FormattedAddress = lostAndStolenDetails.FormattedAddress();
        DateOfIssue = lostAndStolenDetails.DateOfIssue;
    }

    private bool _isCardFrozan;
    private bool _canShowCard;
    private bool _canShowLSCard;
    private bool _canShowFrozanCard;
    private string _freezeCardTitle;
    private bool _canFreeze;
    private bool _showLoader;
    public bool IsCardFrozan
    {
        get { return _isCardFrozan; }
        set
        {
            SetProperty(ref _isCardFrozan, value);
        }
    }
    public bool CanShowCard
    {
        get { return _canShowCard; }
        set
        {
            SetProperty(ref _canShowCard, value);
        }
    }
    public bool CanShowLSCard
    {
        get { return _canShowLSCard; }
        set
        {
            SetProperty(ref _canShowLSCard, value);
        }
    }

    public bool CanShowFrozanCard
    {
        get { return _canShowFrozanCard; }
        set
        {
            SetProperty(ref _canShowFrozanCard, value);
        }
    }

    public string FreezeCardTitle
    {
        get { return _freezeCardTitle; }
        set
        {
            SetProperty(ref _freezeCardTitle, value);
        }
    }
    public bool CanFreeze
    {
        get { return _canFreeze; }
        set
        {
            SetProperty(ref _canFreeze, value);
        }
    }
    public bool ShowLoader
    {
        get { return _showLoader; }
        set
        {
            SetProperty(ref _showLoader, value);
        }
    }
    /// <summary>
    /// The three card-image flags are reset first, so on success exactly one ends up true. The
    /// restriction is only fetched when freezing is enabled; otherwise the card is treated as
    /// unrestricted. The parameter shadows the IsLostOrStolen property.
    /// </summary>
    private async Task SetCards(bool IsLostOrStolen)
    {
        CanFreeze = FeatureExtension.IsEnabled(Feature.FreezeCard);
        try
        {
            FreezeCardTitle = "Freeze Card";
            CanShowCard = false;
            CanShowLSCard = false;
            CanShowFrozanCard = false;
            var IsCardFreezed = CanFreeze ? await api.GetCardRestriction().TryGetResult() : new CardControl { CardRestricted = false };
            // Lost or stolen takes precedence over frozen and also removes the freeze option.
            if (IsLostOrStolen)
            {
                CanShowLSCard = true;
                CanFreeze = false;
            }
            else
            {
                // A null CardRestricted counts as not frozen.
                if (IsCardFreezed.CardRestricted ?? false)
                {
                    CanShowFrozanCard = true; FreezeCardTitle = "Unfreeze Card";
                }
                else
                {
                    CanShowCard = true;
                }
            }
        }
        catch
        {
            CanShowCard = true;
            CanFreeze = false;
        }
    }
    /// <summary>
    /// Example: "1234" becomes "****   ****   ****   1234", with three spaces between groups.
    /// </summary>
    private string GetCardNumber(string lastFourDigits) => $"****   ****   ****   {lastFourDigits}";

    private string _cardNumber;
    public string CardNumber { get => _cardNumber; protected set => SetProperty(ref _cardNumber, value); }

    private bool _isLostOrStolen;
    public bool IsLostOrStolen { get => _isLostOrStolen; private set => SetProperty(ref _isLostOrStolen, value); }

    private bool _isAccountBlocked;
    public bool IsAccountBlocked { get => _isAccountBlocked; protected set => SetProperty(ref _isAccountBlocked, value); }

    private bool _isRecentlyIssued;
    public bool IsRecentlyIssued { get => _isRecentlyIssued; private set => SetProperty(ref _isRecentlyIssued, value); }

    /// <summary>
    /// Each read of this property builds a new command. The two analytics posts are not awaited:
    /// the second is sent when the background task that starts the first completes.
    /// </summary>
    public ICommand ViewPinCommand => new LockingAsyncCommand(async (_) =>
    {
        Task.Run(() => { PostMiActivity("ViewPIN", AutoTrackedScreenName, "ViewPINButton"); }).GetAwaiter().OnCompleted(() => { PostMiActivity("ViewPIN", "Passcode", "Screen", "Show"); });
        if (CollectionDetails != null)
        {
            // After a passcode check, in-collections accounts go to the help page with the
            // PIN-blocked state passed along; otherwise a blocked PIN shows the locked page, and
            // anything else shows the PIN.
            await VerifyPasscodeViewModel.Verify("ViewPin", Messenger, async () =>
            {
                PostMiActivity("ViewPIN", "Passcode", "Passcode_Successful_Screen", "Show");
                if (CollectionDetails.IsInCollectionsState)
                {
                    await ShowPage<NeedHelpViewModel>(x => x.IsPinLocked = Convert.ToBoolean(CollectionDetails.IsPinBlocked));
                }
                else if (Convert.ToBoolean(CollectionDetails.IsPinBlocked))
                {
                    await ShowPage<PinLockedViewModel>();
                }
                else
                {
                    await ShowPage<ViewPinViewModel>(x => x.PreviousPageCount = 0);
                }
            });
        }
    });

    /// <summary>
    /// Pages are chosen in priority order: blocked account, then lost or stolen, then recently
    /// issued, and only then the report page. In each case the analytics post and the navigation
    /// run concurrently.
    /// </summary>
    public ICommand LostOrStolenCommand => new LockingAsyncCommand(async (_) =>
    {

        if (IsAccountBlocked)
        {
            await Task.WhenAll(
                PostMIActivityAsync("LostAndStolenButton", "click", ""),
                ShowPage<LostAndStolenBlockedCardViewModel>()
                );
        }
        else if (IsLostOrStolen)
        {
            await Task.WhenAll(
                PostMIActivityAsync("LostAndStolenButton", "click", ""),
                ShowPage<CardNotYetIssuedViewModel>()
                );
        }
        else if (IsRecentlyIssued)
        {
            await Task.WhenAll(
                PostMIActivityAsync("LostAndStolenButton", "click", ""),
                ShowPage<CardRecentlyIssuedViewModel>(x =>
                {
                    x.SetModel(this);
                })
                );
        }
        else
        {
            await Task.WhenAll(
                PostMIActivityAsync("LostAndStolenButton", "click", ""),
                ShowPage<ReportAsLostOrStolenViewModel>(x =>
                {
                    x.SetModel(this);
                })
                );
        }
    });

    /// <summary>
    /// Supplies the card used by eligibility and wallet provisioning; no change notice is raised
    /// for IsEligible or IsWalletAvailable here.
    /// </summary>
    public void SetCardDetails(CardDetailsResult cardDetails, bool isCardInWallet)
    {
        CardDetailsResult = cardDetails;
        IsCardInTheWallet = isCardInWallet;
    }

    public CardDetailsResult CardDetailsResult { get; set; } = null;
    /// <summary>
    /// Wallet availability can change after load, so the bound property is refreshed, and the
    /// command's enabled state when the command is a Command.
    /// </summary>
    private void OnWalletServiceStatusChanged(object sender, WalletServiceStatusChangedEventArgs e)
    {
        this.OnPropertyChanged(nameof(this.IsWalletAvailable));
        (this.AddWalletCommand as Microsoft.Maui.Controls.Command)?.ChangeCanExecute();
    }
    public CardProvisioningResult CardProvisioningResult
    {
        get
        {
            return this.cardProvisioningResult;
        }
        private set
        {
            this.cardProvisioningResult = value;
            this.OnPropertyChanged(nameof(this.CardProvisioningResult));
        }
    }

    /// <summary>
    /// Only detaches the wallet status handler; isDisposed makes later calls do nothing.
    /// </summary>
    public void Dispose()
    {
        this.Dispose(true);
    }

    private bool isDisposed = false;

    private void Dispose(bool disposing)
    {
        if (this.isDisposed)
        {
            return;
        }

        if (disposing && this.walletService != null)
        {
            this.walletService.StatusChanged -= this.OnWalletServiceStatusChanged;
        }

        this.isDisposed = true;
    }

    /// <summary>
    /// The freeze page receives the masked number built by GetCardNumber, and the analytics post
    /// runs alongside the navigation.
    /// </summary>
    public ICommand CardFreezeCommand => new LockingAsyncCommand(async _ =>
    {
        await Task.WhenAll(
            PostMiActivity("FreezeCard", AutoTrackedScreenName, "ManageFreezeCardCTA"),
            ShowPage<FreezeCardViewModel>(x =>
            {
                x.CardNumberToShow = CardNumber;
            })
        );
    });


    /// <summary>
    /// Analytics events and the wallet flow run concurrently through Task.WhenAll, so a failing
    /// analytics call does not delay the wallet step.
    /// </summary>
    public ICommand AddWalletCommand => new LockingAsyncCommand(
       async _ =>
       {
           var category = this.platformService.CurrentPlatformType == PlatformType.Android ? "AddToGooglePay" : "AddToApplePay";
           var component = this.platformService.CurrentPlatformType == PlatformType.Android ? "AddToGooglePayButton" : "AddToApplePayButton";
           await Task.WhenAll(
               Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "MoreMenuItem", null)),
               PostMiActivity(category, AutoTrackedScreenName, component, "Show"),
               SetWalletMethods());

       });
    /// <summary>
    /// iOS goes straight to native provisioning; every other platform opens the confirmation page
    /// with the current card details.
    /// </summary>
    async Task SetWalletMethods()
    {
        if (this.platformService.CurrentPlatformType == PlatformType.iOS)
        {
            await OpenNativeAppleWallet();
        }
        else
        {
            await ShowPage<Lanmerix.Mobile.UI.Model.Wallet.ConfirmWalletViewModel>(x => x.SetCardDetails(this.CardDetailsResult, false));
        }
    }

    /// <summary>
    /// A missing card type or suffix is passed as an empty string, while the cardholder name may be
    /// null. The result starts as a new instance, so it is non-null even if the provisioning lambda
    /// never assigns it.
    /// </summary>
    private async Task OpenNativeAppleWallet()
    {
        var cardType = CardDetailsResult?.CardType ?? string.Empty;
        var cardholderName = CardDetailsResult?.EmbossedName;
        var localizedDescription = Strings.LanmerixBankCreditCardText;
        var primaryAccountSuffix = CardDetailsResult?.CardLast4Digits ?? string.Empty;
        CardProvisioningResult result = new CardProvisioningResult();
        await this.TryRequestWithLoadingProgress(this.api, async () =>
        {
           result = await this.walletService.StartCardProvisioningAsync(cardType, cardholderName, localizedDescription, primaryAccountSuffix, CardDetailsResult, api);
        });
        // On success this page is popped before the success page is shown; otherwise the loader
        // stays on and the cancel flag makes the next appearance pop the page.
        if (result != null && result.IsSuccessful)
        {
            await this.TryRequestWithLoadingProgress(this.api, async () =>
            {
                await this.Messenger.BroadcastAsync(new PopViewMessage());
                await ShowPage<Lanmerix.Mobile.UI.Model.Wallet.ApplePaySuccessViewModel>(x => x.SetCardDetails(this.CardDetailsResult, false));
            });
        }
        else
        {
            ShowLoader = true;
            IsApplewalletAddCancelled = true;
            await Task.Delay(500);
        }
    }

    /// <summary>
    /// Mirrors ViewPinCommand. After the passcode, in-collections accounts see the help page, and
    /// all others see the card details; both pages get CollectionDetails.
    /// </summary>
    public ICommand CardDetailsCommand => new LockingAsyncCommand(async (_) =>
    {
        Task.Run(() => { PostMiActivity("DigitalCopy", AutoTrackedScreenName, "ViewCardDetailsButton"); }).GetAwaiter().OnCompleted(() => { PostMiActivity("DigitalCopy", "Passcode", "Screen", "Show"); });
        if (CollectionDetails != null)
        {
            await VerifyPasscodeViewModel.Verify("ViewCardDetails", Messenger, async () =>
            {
                PostMiActivity("DigitalCopy", "Passcode", "Passcode_Successful_Screen", "Show");

                if (CollectionDetails.IsInCollectionsState)
                {
                    await ShowPage<DigitalCopyNeedHelpViewModel>(x => x.CardDetails = CollectionDetails);
                }
                else
                {
                    await ShowPage<CardDetailsViewModel>(x =>
                    {
                        x.CardDetails = CollectionDetails;
                        x.PreviousPageCount = 0;
                    });
                }
            });
        }
    });

    /// <summary>
    /// The action defaults to "Click". The API call runs inside TryRequest, so callers can await or
    /// discard it the same way.
    /// </summary>
    private async Task PostMiActivity(string category, string screen, string component, string action = "Click")
    {
        await this.TryRequest(this.api, async () =>
        {
            await this.api.PostMiActivity(new Activity
            {
                Category = category,
                Screen = screen,
                Component = component,
                Action = action
            });
        });
    }
}
