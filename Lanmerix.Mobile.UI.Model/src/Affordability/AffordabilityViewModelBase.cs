using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.Affordability;

/// <summary>
/// Shared state and helpers for the affordability screens. Each screen receives its answers through
/// CopyProperties from the previous screen rather than holding them anywhere shared.
/// </summary>
public abstract class AffordabilityViewModelBase : PageViewModelBase
{
    protected IDictionary<string, string[]> AffordabilityText = new Dictionary<string, string[]>();
    
    protected Stack<ReturnPage> NavigationStack { get; set; } = new Stack<ReturnPage>();

    protected AffordabilityViewModelBase(IMessengerHub messenger, ILanmerixApi api) : base(messenger)
    {
        Api = api;
    }

    public override async Task InitAsync()
    {
        // An empty dictionary means the text has not been loaded yet. Screens opened through
        // CopyProperties receive the source's dictionary, so they skip the request when it already
        // has entries.
        if (AffordabilityText.Any())
            return; // Already populated

        await TryRequestWithLoadingProgress(Api, async () =>
        {
            AffordabilityText = await Api.GetAffordabilityTextAsync().TryGetResult();
        });
    }

    protected ILanmerixApi Api { get; set; }

    /// <summary>
    /// Returns true if we need to return to the view from which we came,
    /// else returns false;
    /// </summary>
    /// <returns></returns>
    protected bool ReturningToCallingPage()
    {
        if (!NavigationStack.Any())
            return false;

        // Each call pops one entry, so a screen pushed with a return page goes back to that
        // summary once only. After that, navigation carries on forward.
        switch (NavigationStack.Pop())
        {
            case ReturnPage.BreakdownSummaryPage:
            {
                // The broadcast is not awaited, so the method returns true before the summary view
                // opens.
                Messenger.BroadcastAsync(OpenViewMessage.For<AffordabilityBreakdownSummaryViewModel>(x => x.CopyProperties(this))); break;
            }
            case ReturnPage.BreakdownSummaryTotalPage:
            {
                Messenger.BroadcastAsync(OpenViewMessage.For<AffordabilitySummaryTotalViewModel>(x => x.CopyProperties(this))); break;
            }
            // Unknown values fall through to normal forward navigation. The popped entry is still
            // consumed.
            default:
                return false;
        }
        return true;
    }

    public string? CliOfferReferenceNumber { get; set; }

    /// <summary>
    /// What type of employment does the user have, for example employed or self-employed.
    /// </summary>
    public string? EmploymentStatus
    {
        get => _employmentStatus;
        set => SetProperty(ref _employmentStatus, value);
    }

    private string? _employmentStatus;

    /// <summary>
    /// After-tax monthly income.
    /// </summary>
    public int? MonthlyIncome
    {
        get => monthlyIncome;
        set
        {
            monthlyIncome = value;
            OnPropertyChanged("NextCommandEnabled");
        }
    }

    private int? monthlyIncome;

    /// <summary>
    /// Are we renting or mortgaging.
    /// </summary>
    public string? RentMortgageChoice
    {
        get => _rentMortgageChoice;
        set
        {
            SetProperty(ref _rentMortgageChoice, value);
            // Choosing "Neither" clears any amount entered earlier, so a stale rent figure is not
            // carried on to later screens.
            if (value == "Neither")
                MonthlyRentOrMortgage = null;
        }
    }

    private string? _rentMortgageChoice;

    /// <summary>
    /// How much does the user pay for rent or mortgage.
    /// </summary>
    public int? MonthlyRentOrMortgage
    {
        get => _monthlyRentOrMortgage;
        set
        {
            _monthlyRentOrMortgage = value;
            OnPropertyChanged("NextCommandEnabled");
        }
    }
    
    private int? _monthlyRentOrMortgage;

    /// <summary>
    /// Why does the user pay no rent or mortgage.
    /// </summary>
    public string? ZeroRentReason
    {
        get => _zeroRentReason;
        set => SetProperty(ref _zeroRentReason, value);
    }

    private string? _zeroRentReason;

    /// <summary>
    /// User-entered monthly outgoing amount.
    /// </summary>
    public int? MonthlyOutgoingEnteredValue
    {
        get => _monthlyOutgoingEnteredValue;
        set
        {
            _monthlyOutgoingEnteredValue = value;
            // A directly entered total and a breakdown are mutually exclusive. Setting a non-null
            // total discards every breakdown figure, and setting null leaves them as they are.
            if (value != null)
            {
                BreakDownMonthlyHouseholdBills = null;
                BreakDownMonthlyTransport = null;
                BreakDownMonthlyFood = null;
                BreakDownMonthlyClothing = null;
                BreakDownMonthlyEssentials = null;
            }

            OnPropertyChanged(nameof(FormattedMonthlyOutgoingTotal));
            OnPropertyChanged("NextCommandEnabled");
        }
    }

    private int? _monthlyOutgoingEnteredValue;

    /// <summary>
    /// Monthly outgoing amount, calculated from inputted figures if user did not enter value directly.
    /// </summary>
    public int? MonthlyOutgoingTotal => MonthlyOutgoingEnteredValue ?? BreakDownMonthlyHouseholdBills + BreakDownMonthlyTransport
                                                                   + BreakDownMonthlyFood + BreakDownMonthlyClothing +
                                                                   BreakDownMonthlyEssentials;

    /// <summary>
    /// User-provided monthly outgoing amount for Household bills.
    /// </summary>
    public int? BreakDownMonthlyHouseholdBills
    {
        get => _breakDownMonthlyHouseholdBills;
        set
        {
            _breakDownMonthlyHouseholdBills = value;
            OnPropertyChanged(nameof(MonthlyOutgoingTotal));
        }
    }

    private int? _breakDownMonthlyHouseholdBills;

    /// <summary>
    /// User-provided monthly outgoing amount for Transport.
    /// </summary>
    public int? BreakDownMonthlyTransport
    {
        get => _breakDownMonthlyTransport;
        set
        {
            _breakDownMonthlyTransport = value;
            OnPropertyChanged(nameof(MonthlyOutgoingTotal));
        }
    }

    private int? _breakDownMonthlyTransport;

    /// <summary>
    /// User-provided monthly outgoing amount for Food.
    /// </summary>
    public int? BreakDownMonthlyFood
    {
        get => _breakDownMonthlyFood;
        set
        {
            _breakDownMonthlyFood = value;
            OnPropertyChanged(nameof(MonthlyOutgoingTotal));
        }
    }

    private int? _breakDownMonthlyFood;

    /// <summary>
    /// User-provided monthly outgoing amount for Clothing.
    /// </summary>
    public int? BreakDownMonthlyClothing
    {
        get => _breakDownMonthlyClothing;
        set
        {
            _breakDownMonthlyClothing = value;
            OnPropertyChanged(nameof(MonthlyOutgoingTotal));
        }
    }

    private int? _breakDownMonthlyClothing;

    /// <summary>
    /// User-provided monthly outgoing amount for Essentials.
    /// </summary>
    public int? BreakDownMonthlyEssentials
    {
        get => _breakDownMonthlyEssentials;
        set
        {
            _breakDownMonthlyEssentials = value;
            OnPropertyChanged(nameof(MonthlyOutgoingTotal));
        }
    }

    private int? _breakDownMonthlyEssentials;

    /// <summary>
    /// Number of dependents the user has.
    /// </summary>
    public string? Dependents
    {
        get => _dependents;
        set => SetProperty(ref _dependents, value);
    }

    private string? _dependents;

    /// <summary>
    /// Monthly outgoing amount forrmatted for display.
    /// </summary>
    public string FormattedMonthlyOutgoingTotal => MonthlyOutgoingTotal == null ? string.Empty : CurrencyFormatter.FormatAmount(MonthlyOutgoingTotal.Value, Currency.GBP); 

    /// <summary>
    /// Copies every answer from the previous screen, plus its return stack, and can push the page
    /// to return to afterwards.
    /// </summary>
    public void CopyProperties(AffordabilityViewModelBase source, ReturnPage returnPage = ReturnPage.None)
    {
        // The Stack(IEnumerable) constructor pushes each item in turn, so the source is enumerated
        // bottom up to keep the copy in the same order as the source. The order only
        // matters once the stack holds more than one entry.
        NavigationStack = new Stack<ReturnPage>(source.NavigationStack.Reverse());

        if (returnPage != ReturnPage.None) 
            NavigationStack.Push(returnPage);

        CliOfferReferenceNumber = source.CliOfferReferenceNumber;
        AffordabilityText = source.AffordabilityText;
        EmploymentStatus = source.EmploymentStatus;
        MonthlyIncome = source.MonthlyIncome;
        RentMortgageChoice = source.RentMortgageChoice;
        MonthlyRentOrMortgage = source.MonthlyRentOrMortgage;
        ZeroRentReason = source.ZeroRentReason;
        // This assignment must run before the breakdown assignments. A non-null entered value
        // clears the breakdown, so setting it afterwards would erase the copied figures.
        MonthlyOutgoingEnteredValue = source.MonthlyOutgoingEnteredValue;
        BreakDownMonthlyHouseholdBills = source.BreakDownMonthlyHouseholdBills;
        BreakDownMonthlyTransport = source.BreakDownMonthlyTransport;
        BreakDownMonthlyFood = source.BreakDownMonthlyFood;
        BreakDownMonthlyClothing = source.BreakDownMonthlyClothing;
        BreakDownMonthlyEssentials = source.BreakDownMonthlyEssentials;
        Dependents = source.Dependents;
    }

    protected string GetDescriptionText(string viewModelName, int index = 0)
    {
        if (!AffordabilityText.ContainsKey(viewModelName))
            return string.Empty;

        // Missing keys and out-of-range indexes both yield an empty string instead of throwing.
        if (AffordabilityText[viewModelName].Length <= index)   // Not enough text for this viewModel/index combination
            return string.Empty;

        return AffordabilityText[viewModelName][index];
    }

    protected Task PostMiActivity(string screen, string component, string action = "Click", string description = "") =>
        Api.PostMiActivity(new Activity
        {
            Category = "CLI",
            Screen = screen,
            Component = component,
            Action = action,
            Description = description
        });


    /// <summary>
    /// Records an amount's value before editing, so that CheckTrackedAmountProperty can later
    /// report what changed.
    /// </summary>
    public void TrackProperty(string propertyName, int? currentValue)
    {
        _trackedPropertyName = propertyName;
        _trackedOriginalValue = currentValue;
    }
    private string? _trackedPropertyName;
    private int? _trackedOriginalValue;

    /// <summary>
    /// Logs an "Edited" activity only when both the original and the new value are non-null and
    /// they differ. Clearing a field, or filling in one that was empty, is not logged.
    /// </summary>
    protected Task CheckTrackedAmountProperty(int? newValue)
    {
        // Return - if we have not been given a new value OR our tracked value was null
        if (newValue == null || _trackedOriginalValue == null)
            return Task.FromResult(true);

        // Return if we are unchanged
        if (newValue == _trackedOriginalValue)
            return Task.FromResult(true);

        var description = "Value changed: " +
    CurrencyFormatter.FormatAmount(_trackedOriginalValue.Value, Currency.GBP) + " => " +
    CurrencyFormatter.FormatAmount(newValue.Value, Currency.GBP);

        // TrackProperty must have been called first, because the name is only non-null once a
        // value has been tracked.
        return PostMiActivity(AutoTrackedScreenName, _trackedPropertyName!, "Edited", description);
    }
}
