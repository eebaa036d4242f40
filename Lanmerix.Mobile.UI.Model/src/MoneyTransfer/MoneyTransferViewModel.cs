/*
 * Holds the state shared by every money transfer step: amounts in pennies, rate and fee settings,
 * and the payee name, account number and sort code. It also derives validation flags, error text
 * and cost figures from that state. SetupModel copies the whole state from one step's model into
 * the next, which is how values move from page to page. Setters raise change events for the
 * derived properties that depend on them, so bound views refresh. OnAppearingAsync records a
 * generic screen-shown activity for each step.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Activity = Lanmerix.Mobile.Common.Domain.Activity;

namespace Lanmerix.Mobile.UI.Model.MoneyTransfer;

public abstract class MoneyTransferViewModel : PageViewModelBase
{
    private bool hasPendingBalanceTransfer;
    private bool isEligible;
    private string blockCode01;
    private string blockCode02;
    private int minAmount;
    private int maxAmount;
    private decimal aprPercentage;
    private decimal aerPercentage;
    private string name;
    private decimal fee;
    private string duration;
    private string defaultCashRate;
    private DateTime offerEndDate;
    private int amount;
    private string accountNumber;
    private string sortCode;

    protected ILanmerixApi Api { get;  }

    protected MoneyTransferViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger)
    {
        Api = api;
    }

    /// <summary>
    /// Reads the backing fields for amount and account number directly, so the Amount and
    /// AccountNumber setters still raise their change events on this instance.
    /// DidLoadValidationFailed is not copied, but setting AccountNumber and SortCode here clears
    /// it.
    /// </summary>
    public void SetupModel(MoneyTransferViewModel model)
    {
        IsEligible = model.IsEligible;
        IsPromotionRate = model.IsPromotionRate;
        BlockCode01 = model.BlockCode01;
        BlockCode02 = model.BlockCode02;
        MinAmount = model.MinAmount;
        MaxAmount = model.MaxAmount;
        AprPercentage = model.AprPercentage;
        AerPercentage = model.AerPercentage;
        Fee = model.Fee;
        Duration = model.Duration;
        DefaultCashRate = model.DefaultCashRate;
        OfferEndDate = model.OfferEndDate;
        Amount = model.amount;
        Name = model.Name;
        AccountNumber = model.accountNumber;
        SortCode = model.SortCode;
        HasPendingBalanceTransfer = model.HasPendingBalanceTransfer;
        MoneyTransferId = model.MoneyTransferId;
    }
    
    /// <summary>
    /// The server-side transfer id from the account details POST, later used by the summary page's
    /// PUT.
    /// </summary>
    public int MoneyTransferId { get; set; }
    
    public bool HasPendingBalanceTransfer
    {
        get => hasPendingBalanceTransfer;
        set => SetProperty(ref hasPendingBalanceTransfer, value);
    }
    
    /// <summary>
    /// Amount is in pennies and the AER is annual, so for example 100000 pennies at 5% gives 500000
    /// / 36500 ≈ 13.698. That rounds to 13.70 and is then ceiled to 14 pennies a day. The result is
    /// 0 when the amount is empty or out of range.
    /// </summary>
    public int DailyInterest 
    {
        get
        {
            if (!AmountCanContinue)
            {
                return 0;
            }
            var dailyInterest = (Amount * AerPercentage) / 36500;
            var dailyInterestRounded = Math.Round(dailyInterest, 2);
            
            return (int)Math.Ceiling(dailyInterestRounded);
        }
    }

    /// <summary>
    /// Fee is a percentage of Amount with a floor of 300 pennies. For example, 100000 pennies at 3%
    /// gives 3000. The same 3% on 5000 pennies gives 150, which is raised to 300. The result is 0
    /// when the amount cannot continue.
    /// </summary>
    public int OneOffFee
    {
        get
        {
            if (!AmountCanContinue)
            {
                return 0;
            }
            var oneOffFee = (Amount * fee) / 100;
            var oneOffFeeRounded = Math.Round(oneOffFee, 2);
            return (int)Math.Max(Math.Ceiling(oneOffFeeRounded), 300);
        }
    }

    /// <summary>
    /// A plain flag with no change event; the AccountNumber and SortCode setters clear it.
    /// </summary>
    public bool DidLoadValidationFailed { get; set; }

    public bool IsEligible
    {
        get => isEligible;
        set => SetProperty(ref isEligible, value);
    }

    public bool IsPromotionRate { get; set; }

    public string BlockCode01
    {
        get => blockCode01;
        set => SetProperty(ref blockCode01, value);
    }

    public string BlockCode02
    {
        get => blockCode02;
        set => SetProperty(ref blockCode02, value);
    }

    /// <summary>
    /// AmountErrorText depends on the limits, so a change in either limit also refreshes the error
    /// text.
    /// </summary>
    public int MinAmount
    {
        get => minAmount;
        set
        {
            SetProperty(ref minAmount, value);
            OnPropertyChanged(nameof(AmountErrorText));
        }
    }

    public int MaxAmount
    {
        get => maxAmount;
        set
        {
            SetProperty(ref maxAmount, value);
            OnPropertyChanged(nameof(AmountErrorText));
        }
    }

    public decimal AprPercentage
    {
        get => aprPercentage;
        set => SetProperty(ref aprPercentage, value);
    }

    public decimal AerPercentage
    {
        get => aerPercentage;
        set => SetProperty(ref aerPercentage, value);
    }

    public decimal Fee
    {
        get => fee;
        set => SetProperty(ref fee, value);
    }
    
    public string Duration
    {
        get => duration;
        set => SetProperty(ref duration, value);
    }

    public string DefaultCashRate
    {
        get => defaultCashRate;
        set => SetProperty(ref defaultCashRate, value);
    }

    /// <summary>
    /// Trims trailing zeros from a parsable rate, so "2.50" becomes "2.5" and "3.00" becomes "3".
    /// Text that does not parse is returned unchanged.
    /// </summary>
    public string DefaultCashRateFormatted
    {
        get
        {
            if (!decimal.TryParse(DefaultCashRate, out var result))
            {
                return DefaultCashRate;
            }

            return result.ToString("0.##");
        }
    }

    public DateTime OfferEndDate
    {
        get => offerEndDate;
        set => SetProperty(ref offerEndDate, value);
    }

    public string Name {
        get => name; 
        set {
            SetProperty(ref name, value);
            OnPropertyChanged(nameof(IsNameEmpty), nameof(HasNameError), nameof(AccountCanContinue));
        }
    }
   
    /// <summary>
    /// Assigns the field directly and raises change events for the amount checks, error text and
    /// DailyInterest.
    /// </summary>
    public int Amount {
        get => amount; 
        set {
            amount = value;
            OnPropertyChanged(nameof(IsAmountEmpty), nameof(AmountErrorText), nameof(HasAmountError), nameof(AmountCanContinue), nameof(DailyInterest));
        }
    }

    public bool IsNameEmpty => string.IsNullOrEmpty(Name);
    
    public bool HasNameError => IsNameEmpty;
    
    /// <summary>
    /// Zero or negative counts as empty rather than too low, so no error text shows for it.
    /// </summary>
    public bool IsAmountEmpty => Amount <= 0;

    public bool HasAmountError => IsAmountTooLow || IsAmountTooHigh;
    
    /// <summary>
    /// Requires a positive amount, so an empty amount is never reported as too low.
    /// </summary>
    private bool IsAmountTooLow => Amount > 0 && Amount < MinAmount;
    
    private bool IsAmountTooHigh => Amount > MaxAmount;
    
    public string AmountTooLowErrorText => $"You must transfer at least " + MinAmountDisplay;

    public string AmountTooHighErrorText => $"You must transfer no more than " + MaxAmountDisplay;
    
    /// <summary>
    /// The too-low message wins. For example, with limits 10000–500000, Amount 5000 gives the
    /// too-low text, Amount 600000 gives the too-high text, and 0 gives null.
    /// </summary>
    public string AmountErrorText => IsAmountTooLow ? AmountTooLowErrorText : IsAmountTooHigh ? AmountTooHighErrorText : null;
    
    public bool AmountCanContinue => !IsAmountEmpty && !HasAmountError;

    public string MinAmountDisplay => FormatAmount(MinAmount);

    public string MaxAmountDisplay => FormatAmount(MaxAmount);

    public string AccountNumber {
        get => accountNumber; 
        set {
            SetProperty(ref accountNumber, value);
            OnPropertyChanged(nameof(IsAccountNumberEmpty), nameof(HasAccountNumberError), nameof(AccountCanContinue));
            if (DidLoadValidationFailed) {
                DidLoadValidationFailed = false;
            }
        }
    }
    
    public string SortCode {
        get => sortCode; 
        set {
            SetProperty(ref sortCode, value);
            OnPropertyChanged(nameof(IsSortCodeEmpty), nameof(HasSortCodeError), nameof(AccountCanContinue));
            if (DidLoadValidationFailed) {
                DidLoadValidationFailed = false;
            }
        } 
    }

    /// <summary>
    /// The account can move on only when the number and sort code are present and well formed and a
    /// name is entered.
    /// </summary>
    public bool AccountCanContinue =>
        !IsAccountNumberEmpty && !IsSortCodeEmpty && !HasAccountNumberError && !HasSortCodeError &&
        !HasNameError;

    public bool IsAccountNumberEmpty => string.IsNullOrWhiteSpace(AccountNumber);

    public bool IsSortCodeEmpty => string.IsNullOrWhiteSpace(SortCode);
    
    /// <summary>
    /// Empty counts as "no error" here because emptiness is tracked separately. Hyphens are removed
    /// first, so "12-34-56" passes, while "12-34-5" (five digits) or "12-34-5a" fails.
    /// </summary>
    public bool HasSortCodeError {
        get {
            if (IsSortCodeEmpty) {
                return false;
            }
            
            var strippedSortCode = SortCode.Replace("-", "");
            if (strippedSortCode.Length == 6) {
                return strippedSortCode.ToCharArray().Any(c => !char.IsDigit(c));
            }
            return true;
        }
    }
    
    /// <summary>
    /// Exactly eight digits with no separators is valid. "1234567" or "1234567x" is an error, and
    /// blank is left to IsAccountNumberEmpty.
    /// </summary>
    public bool HasAccountNumberError {
        get {
            if (IsAccountNumberEmpty) {
                return false;
            }
            
            if (AccountNumber.Length == 8) {
                return AccountNumber.ToCharArray().Any(c => !char.IsDigit(c));
            }
            return true;
        }
    }

    /// <summary>
    /// Whole-pound amounts show no decimals and others show two. For example, 50000 pennies uses
    /// "F0", while 50050 uses "F2".
    /// </summary>
    private string FormatAmount(int pennies) =>
        pennies % 100 == 0
            ? CurrencyFormatter.FormatAmount(pennies, Currency.GBP, "F0")
            : CurrencyFormatter.FormatAmount(pennies, Currency.GBP, "F2");
    
    public override async Task OnAppearingAsync()
    {
        await base.OnAppearingAsync();
        
        await PostMIActivity("Screen", "show");
    }
    
    /// <summary>
    /// Logs under the "MoneyTransfer" category. Subclasses also log under "MoneyTransferJourney"
    /// through their own helpers.
    /// </summary>
    protected async Task PostMIActivity(string component, string action = "click", string description = "")
    {
        await Api.PostMiActivity(new Activity
        {
            Category = "MoneyTransfer",
            Screen = AutoTrackedScreenName,
            Component = component,
            Action = action,
            Description = description
        });
    }

}
