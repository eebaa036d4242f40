/*
 * Drives the transfers screen: it loads the card's balance transfer and money transfer offers plus
 * an optional loan referral, and turns them into tile text, colours and visibility flags. Loading
 * starts on the first appearance without being awaited and runs again whenever a RefreshApiMessage
 * arrives. Within a load, the product id is fetched first, then product details, then both offer
 * loads run in parallel before the money transfer tile decision, which needs the results of both.
 * The commands post analytics activity and navigate to a page or open an external link at the same
 * time.
 */
using System.Windows.Input;
using Microsoft.Maui.Graphics;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.Badge;
using Lanmerix.Mobile.UI.Model.BalanceTransfer;
using Lanmerix.Mobile.UI.Model.MoneyTransfer;
namespace Lanmerix.Mobile.UI.Model;
public class TransfersViewModel : PageViewModelBase
{
    /// <summary>
    /// Holds the last money transfer eligibility result. FindOutMoreCommand copies its fields into
    /// the intro page, so it is only populated once LoadMoneyTransferOffer has completed.
    /// </summary>
    MoneyTransferEligibility moneyTransferOptions;
    bool hasPendingTransfer;
    bool hasLoaded;
    readonly IPlatformService platformService;
    private ILanmerixApi Api { get; }
    /// <summary>
    /// Key that is checked against BuildData and sent to the API to record that the transfer popup
    /// was shown.
    /// </summary>
    readonly string badgeName = "SnoopTransfer";
    bool hasBalanceTransferOffer;
    
    public TransfersViewModel(IMessengerHub messenger, ILanmerixApi api, IPlatformService platformService)
        : base(messenger)
    {
        Api = api;
        // Every refresh broadcast triggers a full reload, independent of the hasLoaded flag used
        // on first appearance.
        messenger.Subscribe((RefreshApiMessage _) => LoadAsync());
        this.platformService = platformService;
    }

    public override async Task OnAppearingAsync()
    {
        await this.PostMIActivityAsync(Api, "Bottom app bar", "Screen", "Click", "", "transfer");
        if (!hasLoaded)
        {
            // Runs as fire-and-forget with fault logging, so the screen appears without waiting
            // for the network calls. The hasLoaded flag stops later appearances from starting a
            // second load.
            LoadAsync().LogIfFaulted();
            hasLoaded = true;
        }
        
        // When the popup is due, the API is told it was shown, the local entry is removed and the
        // badge is cleared, so this runs at most once per pending popup entry.
        if (BuildData.Instance.ShouldShowPopup(badgeName))
        {
            await Api.DidShowPopup(new DidShowPopupRequest{PopupName = badgeName});
            BuildData.Instance.RemovePopup(badgeName);
            BadgeUpdate.Updatebadge(false, "");
        }
        await this.PostMIActivityAsync(Api, "Centralised-ALLEVAN-Prods-Serv", "Screen", "Show", "", "Centralised-ALLEVAN-Prods-Serv");
        await base.OnAppearingAsync();
    }

    public bool HasBalanceTransferOffer
    {
        get => hasBalanceTransferOffer;
        set => SetProperty(ref hasBalanceTransferOffer, value);
    }

    string offerDescription;

    public string OfferDescription
    {
        get => offerDescription;
        set => SetProperty(ref offerDescription, value);
    }

    decimal aprPercentage;

    public decimal AprPercentage
    {
        get => aprPercentage;
        set
        {
            // The rate and description strings are computed from this value, so their change
            // notifications must be raised whenever it is set.
            SetProperty(ref aprPercentage, value);
            OnPropertyChanged(nameof(MoneyTransferRateText));
            OnPropertyChanged(nameof(IsOfferVariableVisible));
            OnPropertyChanged(nameof(MoneyTransferDescription), nameof(MoneyTransferVariable));
        }
    }

    decimal aerPercentage;

    public decimal AerPercentage
    {
        get => aerPercentage;
        set
        {
            SetProperty(ref aerPercentage, value);
            OnPropertyChanged(nameof(MoneyTransferRateText));
            OnPropertyChanged(nameof(MoneyTransferDescription), nameof(MoneyTransferVariable));
        }
    }

    bool showMoneyTransferTile;

    public bool ShowMoneyTransferTile
    {
        get => showMoneyTransferTile;
        set => SetProperty(ref showMoneyTransferTile, value);
    }

    bool isMoneyTransferPromotional;
    string? duration;
    decimal fee;
    string? defaultCashRate;
    /// <summary>
    /// A new command is created on every read. When there is no offer, it completes immediately
    /// without navigating.
    /// </summary>
    public ICommand SetUpBalanceTransferCommand =>
        new AsyncCommand(_ => HasBalanceTransferOffer ? ShowPage<BalanceTransferWizardViewModel>() : Task.CompletedTask);

    public bool IsMoneyTransferPromotional
    {
        get => isMoneyTransferPromotional;
        set => SetProperty(ref isMoneyTransferPromotional, value);
    }

    public string Duration
    {
        get => duration;
        set => SetProperty(ref duration, value);
    }

    public decimal Fee
    {
        get => fee;
        set => SetProperty(ref fee, value);
    }

    public string DefaultCashRate
    {
        get => defaultCashRate;
        set => SetProperty(ref defaultCashRate, value);
    }

    /// <summary>
    /// Trims trailing zeros when the text parses as a decimal, for example "4.50" becomes "4.5" and
    /// "19.00" becomes "19". Text that does not parse is returned unchanged.
    /// </summary>
    public string DefaultCashRateFormatted =>
        decimal.TryParse(DefaultCashRate, out var number) ? number.ToString("0.##") : DefaultCashRate;

    int cardWidth;

    public int CardWidth
    {
        get => cardWidth;
        set => SetProperty(ref cardWidth, value);
    }

    string badgeText;

    public string BadgeText
    {
        get => badgeText;
        set => SetProperty(ref badgeText, value);
    }

    string badgeTextProperty;

    public string BadgeTextProperty
    {
        get => badgeTextProperty;
        set => SetProperty(ref badgeTextProperty, value);
    }

    Color badgeColorProperty;

    public Color BadgeColorProperty
    {
        get => badgeColorProperty;
        set => SetProperty(ref badgeColorProperty, value);
    }

    Color badgeTextColorProperty;

    public Color BadgeTextColorProperty
    {
        get => badgeTextColorProperty;
        set => SetProperty(ref badgeTextColorProperty, value);
    }

    private string _btTileColor;
    private bool _showBtArrow;
    private string _btTextColor;
    public string BtTileColor
    {
        get => _btTileColor;
        set => SetProperty(ref _btTileColor, value);
    }
    
    public bool ShowBtArrow
    {
        get => _showBtArrow;
        set => SetProperty(ref _showBtArrow, value);
    }
    
    public string BtTextColor
    {
        get => _btTextColor;
        set => SetProperty(ref _btTextColor, value);
    }
    
    private string _mtTileColor;
    private bool _showMtArrow;
    private string _mtTextColor;
    public string MtTileColor
    {
        get => _mtTileColor;
        set => SetProperty(ref _mtTileColor, value);
    }
    
    public bool ShowMtArrow
    {
        get => _showMtArrow;
        set => SetProperty(ref _showMtArrow, value);
    }
    
    public string MtTextColor
    {
        get => _mtTextColor;
        set => SetProperty(ref _mtTextColor, value);
    }

    /// <summary>
    /// Uses AER, Duration and Fee for promotional offers, otherwise APR and Fee. For example, a
    /// promotional offer with AER 0, Duration "12 months" and Fee 3 gives "0% interest over 12
    /// months with a 3% fee".
    /// </summary>
    public string MoneyTransferRateText =>
        IsMoneyTransferPromotional
            ? $"{AerPercentage:0.##}% interest over {Duration} with a {Fee:0.##}% fee"
            : $"{AprPercentage:0.##}% interest with a {Fee:0.##}% fee";

    /// <summary>
    /// Text shown only for promotional offers. For example, a DefaultCashRate of "29.90" and a
    /// Duration of "12 months" give "(29.9% after 12 months)". Non-promotional offers get an empty
    /// string.
    /// </summary>
    public string MoneyTransferVariable =>
        IsMoneyTransferPromotional ? $"({DefaultCashRateFormatted}% after {Duration})" : string.Empty;

    public string MoneyTransferDescription => IsMoneyTransferPromotional
        ? "Transfer cash from your Lanmerix card to your bank account."
        : $"Transfer cash from your credit card to your bank account. Subject to a min fee of £{Fee:0.##}.";

    /// <summary>
    /// Uses a strict comparison, so an APR of exactly 0.1 hides the element and 0.11 shows it.
    /// </summary>
    public bool IsOfferVariableVisible => AprPercentage > 0.1m;

    /// <summary>
    /// Navigates to the money transfer intro page, passing the stored eligibility and the
    /// pending-transfer flag to it, while posting the CTA activity in parallel.
    /// </summary>
    public ICommand FindOutMoreCommand => new AsyncCommand(_ => Task.WhenAll(
            ShowPage<MoneyTransferIntroViewModel>(x =>
            {
                x.AprPercentage = moneyTransferOptions.AprPercentage;
                x.AerPercentage = moneyTransferOptions.AerPercentage;
                x.MinAmount = moneyTransferOptions.MinAmount;
                x.MaxAmount = moneyTransferOptions.MaxAmount;
                x.BlockCode01 = moneyTransferOptions.BlockCode01;
                x.BlockCode02 = moneyTransferOptions.BlockCode02;
                x.IsEligible = moneyTransferOptions.IsEligible;
                x.HasPendingBalanceTransfer = hasPendingTransfer;
                x.IsPromotionRate = moneyTransferOptions.IsPromotionRate;
                x.Fee = moneyTransferOptions.Fee;
                x.Duration = moneyTransferOptions.Duration;
                x.DefaultCashRate = moneyTransferOptions.DefaultCashRate;
                x.OfferEndDate = moneyTransferOptions.OfferEndDate;
            }),
            this.PostMIActivityAsync(Api, "TransfersScreen", "MoneyTransferCTA", "Click", "", "MoneyTransferJourney")));


    /// <summary>
    /// Each offer command posts its own activity component and opens its link concurrently. Both
    /// tasks are awaited together, so a failure in either one faults the command.
    /// </summary>
    public ICommand SnoopCarCommand => new AsyncCommand(_ => Task.WhenAll(
        this.PostMIActivityAsync(Api, "Centralised-ALLEVAN-Prods-Serv", "SnoopCarCTA", "Click", "", "Centralised-ALLEVAN-Prods-Serv"),
        platformService.OpenUri(new Uri("https://offers.example/CarALLEVANApp"))));
    
    public ICommand SnoopMobileCommand => new AsyncCommand(_ => Task.WhenAll(
        this.PostMIActivityAsync(Api, "Centralised-ALLEVAN-Prods-Serv", "SnoopMobileCTA", "Click", "", "Centralised-ALLEVAN-Prods-Serv"),
        platformService.OpenUri(new Uri("https://offers.example/MobileALLEVANApp"))));
    
    public ICommand SnoopBroadBandCommand => new AsyncCommand(_ => Task.WhenAll(
        this.PostMIActivityAsync(Api, "Centralised-ALLEVAN-Prods-Serv", "SnoopBroadbandCTA", "Click", "", "Centralised-ALLEVAN-Prods-Serv"),
        platformService.OpenUri(new Uri("https://offers.example/BroadbandALLEVANApp"))));
    
    public ICommand SnoopPetCommand => new AsyncCommand(_ => Task.WhenAll(
        this.PostMIActivityAsync(Api, "Centralised-ALLEVAN-Prods-Serv", "SnoopPetCTA", "Click", "", "Centralised-ALLEVAN-Prods-Serv"),
        platformService.OpenUri(new Uri("https://offers.example/PetALLEVANApp"))));
    
    public ICommand SnoopHomeCommand => new AsyncCommand(_ => Task.WhenAll(
        this.PostMIActivityAsync(Api, "Centralised-ALLEVAN-Prods-Serv", "SnoopHomeCTA", "Click", "", "Centralised-ALLEVAN-Prods-Serv"),
        platformService.OpenUri(new Uri("https://offers.example/HomeALLEVANApp"))));
    
    public ICommand SnoopLifeCommand => new AsyncCommand(_ => Task.WhenAll(
        this.PostMIActivityAsync(Api, "Centralised-ALLEVAN-Prods-Serv", "SnoopSortLifeCTA", "Click", "", "Centralised-ALLEVAN-Prods-Serv"),
        platformService.OpenUri(new Uri("https://offers.example/LifeALLEVANApp"))));
    
    async Task LoadAsync()
    {
        await TryRequestWithLoadingProgress(Api, async () =>
        {
            var productId = await Api.GetSingleProductId();
            // With no product id the load stops here, and every tile keeps its current values.
            if (string.IsNullOrEmpty(productId))
            {
                return;
            }
            var productDetails = await Api.GetProductDetails(productId).TryGetResult();
            var balanceTransferProcessTask = LoadBalanceTransferOffer(productId);
            var moneyTransferProcessTask = LoadMoneyTransferOffer(productId);
            // Both offer loads write their own properties and are awaited together, so the tile
            // rule below sees the APR and the promotional flag from the money transfer result.
            await Task.WhenAll(balanceTransferProcessTask, moneyTransferProcessTask);
            // The tile is shown for any promotional offer. Otherwise the account must have been
            // open for more than 90 days and the APR must be above 0.1. For example, an account
            // opened 100 days ago with a 24.9 APR shows the tile, while one opened 30 days ago
            // does not.
            ShowMoneyTransferTile = IsMoneyTransferPromotional ||
                                    (productDetails.OpenDate.AddDays(90) < DateTime.Today &&
                                     AprPercentage > 0.1m);
            if (FeatureExtension.IsEnabled(Feature.LoansOffer))
            {
                var response = await Api.GetLoanReferral();
                // A loan is shown only when the response exists and holds at least one offer. Only
                // the first offer is then used to build the message.
                CanShowLoan = response.HasResponse && response.Response.Any();
                if (CanShowLoan)
                {
                    var loanOffers = response.TryGetResult().First();
                    LoanMessage = $"Borrow from {CurrencyFormatter.FormatAmount(loanOffers.MinAmount, Currency.GBP, "N0")} to {CurrencyFormatter.FormatAmount(loanOffers.MaxAmount, Currency.GBP, "N0")} at {loanOffers.RepresentativeApr}% APR over {loanOffers.MinTermMonths} - {loanOffers.MaxTermMonths} months";   

                }
                OnPropertyChanged(nameof(CanShowLoan));
            }
        });
    }
    
    bool canShowLoan;
    string loanMessage;

    public bool CanShowLoan
    {
        get => canShowLoan;
        set => SetProperty(ref canShowLoan, value);
    }

    public string LoanMessage
    {
        get => loanMessage;
        set => SetProperty(ref loanMessage, value);
    }

    public ICommand LoansCommand => new LockingAsyncCommand(_ =>
    {
        // The tracking broadcast goes out first. The MI activity and the navigation to the loans
        // page then run together.
        Messenger.Broadcast(new TrackViewMessage("TransferPageLoansButton"));
        return Task.WhenAll(this.PostMIActivityAsync(Api, "Centralised-ALLEVAN-Prods-Serv", "CentralPersonalLoanCTA", "Click", "", "Centralised-ALLEVAN-Prods-Serv"), ShowPage<LoansViewModel>());
    });

    async Task LoadBalanceTransferOffer(string productId)
    {
        var balanceTransferDetails = await Api.GetBalanceTransferOffer(productId).TryGetResult();
        hasPendingTransfer = balanceTransferDetails.HasPendingTransfer;
        // An offer counts only when the list is non-empty and its first entry is not eligible for
        // a credit line increase. That first entry also supplies the description.
        HasBalanceTransferOffer = balanceTransferDetails.Resource.BalanceTransferOffer.Any() &&
                                  !balanceTransferDetails.Resource.BalanceTransferOffer[0].EligibleForCreditLineIncrease;
        OfferDescription = HasBalanceTransferOffer
            ? balanceTransferDetails.Resource.BalanceTransferOffer[0].OfferLongDescription
            : "No offer available";
        // This reads the backing field, which the HasBalanceTransferOffer setter above has already
        // updated. Without an offer the tile gets one colour pair and no arrow. With an offer it
        // gets the other pair and the arrow.
        if (!hasBalanceTransferOffer)
        {
            BtTileColor = "#F5F5F5";
            BtTextColor = "#687078";
            ShowBtArrow = false;
        }
        else
        {
            BtTileColor = "White";
            BtTextColor = "#0a6eb6";
            ShowBtArrow = true;
        }
    }

    async Task LoadMoneyTransferOffer(string productId)
    {
        moneyTransferOptions = await Api.GetMoneyTransferEligibility(productId).TryGetResult();
        // The APR and AER setters come last because they raise the change notifications for the
        // derived rate and description text. Setting the promotional flag, duration, fee and
        // default rate first means that text is computed from complete values.
        IsMoneyTransferPromotional = moneyTransferOptions.IsPromotionRate;
        Duration = moneyTransferOptions.Duration;
        Fee = moneyTransferOptions.Fee;
        DefaultCashRate = moneyTransferOptions.DefaultCashRate;
        AerPercentage = moneyTransferOptions.AerPercentage;
        AprPercentage = moneyTransferOptions.AprPercentage;
    }

    /// <summary>
    /// Name reported for automatic screen tracking.
    /// </summary>
    public override string AutoTrackedScreenName => "Transfers";
}
