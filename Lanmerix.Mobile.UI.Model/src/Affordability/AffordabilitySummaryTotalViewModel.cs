/*
 * Runs the summary screen that lists the affordability answers and submits them. Each edit command
 * opens the matching capture screen and copies this model's answers into it, with this page as the
 * return page, while firing an analytics event and an activity post at the same time. Two edits
 * choose their target from the answers: rent or mortgage by RentMortgageChoice, and outgoings by
 * whether a single total was entered. Submit packs the answers into one IncomeAndExpenditure
 * record, posts it, and opens the outcome screen only after that.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.Affordability;

public class AffordabilitySummaryTotalViewModel : AffordabilityViewModelBase {
    public AffordabilitySummaryTotalViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger, api) { }

    public override async Task InitAsync()
    {
        await base.InitAsync();
        // MonthlyRentOrMortgageText is computed from both properties, so a change to either is
        // forwarded to it.
        ForwardChangeEvent(nameof(RentMortgageChoice), new []{nameof(MonthlyRentOrMortgageText)});
        ForwardChangeEvent(nameof(MonthlyRentOrMortgage), new []{nameof(MonthlyRentOrMortgageText)});
    }
    
    /// <summary>
    /// A null amount shows N/A; otherwise the value is formatted in GBP with the N2 format, which
    /// gives two decimal places, so 750 becomes 750.00 plus whatever currency styling the formatter
    /// adds.
    /// </summary>
    public string MonthlyRentOrMortgageText => MonthlyRentOrMortgage == null ? "N/A" : CurrencyFormatter.FormatAmount(MonthlyRentOrMortgage.Value, Currency.GBP, "N2");
    
    /// <summary>
    /// Task.WhenAll starts the submit together with the tracking, so tracking is sent even while
    /// the post is still running.
    /// </summary>
    public ICommand SubmitCommand => new LockingAsyncCommand(
        _ => Task.WhenAll(SubmitData(),
            Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AffordabilitySummaryTotalSubmitButton")),
            PostMiActivity(AutoTrackedScreenName, "SubmitButton", "Click")
        )
    );
    
    public ICommand BackCommand => new LockingAsyncCommand(
        _ => Task.WhenAll(
            Messenger.BroadcastAsync(new PopViewMessage()),
            Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AffordabilitySummaryTotalBackButton")),
            PostMiActivity(AutoTrackedScreenName, "BackButton", "Click")
        )
    );
    /// <summary>
    /// The capture screens pass ReturnPage.None when they step forward on their own, but every edit
    /// started from here passes BreakdownSummaryTotalPage as the return page.
    /// </summary>
    public ICommand EmploymentStatusCommand => new LockingAsyncCommand(_ => Task.WhenAll(
        Messenger.BroadcastAsync(OpenViewMessage.For<AffordabilityEmploymentStatusViewModel>(x => x.CopyProperties(this, ReturnPage.BreakdownSummaryTotalPage))),
        Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AffordabilitySummaryTotalEmploymentStatusButton")),
        PostMiActivity(AutoTrackedScreenName, "EmploymentStatusButton", "Click")
    ));
    
    public ICommand MonthlyIncomeCommand => new LockingAsyncCommand(_ => Task.WhenAll(
        Messenger.BroadcastAsync(OpenViewMessage.For<AffordabilityCaptureIncomeViewModel>(x => x.CopyProperties(this, ReturnPage.BreakdownSummaryTotalPage))),
        Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AffordabilitySummaryTotalMonthlyIncomeButton")),
        PostMiActivity(AutoTrackedScreenName, "MonthlyIncomeButton", "Click")
        ));
    
    public ICommand RentOrMortgageCommand => new LockingAsyncCommand(_ => Task.WhenAll(
        NavigateToRentOrMortgage(),
        Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AffordabilitySummaryTotalRentOrMortgageButton")),
        PostMiActivity(AutoTrackedScreenName, "RentOrMortgageButton", "Click")
    ));

    /// <summary>
    /// Any choice other than the exact string Neither, including null, opens the amount screen;
    /// Neither opens the choice screen instead.
    /// </summary>
    Task NavigateToRentOrMortgage() => RentMortgageChoice != "Neither"
        ? Messenger.BroadcastAsync(OpenViewMessage.For<AffordabilityCaptureRentMortgageViewModel>(x =>x.CopyProperties(this, ReturnPage.BreakdownSummaryTotalPage)))
        : Messenger.BroadcastAsync(OpenViewMessage.For<AffordabilityRentMortgageChoiceViewModel>(x => x.CopyProperties(this, ReturnPage.BreakdownSummaryTotalPage)));
    
    public ICommand MonthlyOutgoingsCommand => new LockingAsyncCommand(_ => Task.WhenAll(
        NavigateToOutgoingsTotal(),
        Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AffordabilityMonthlyOutgoingsButton")),
        PostMiActivity(AutoTrackedScreenName, "MonthlyOutgoingsButton", "Click")
        ));
    
    /// <summary>
    /// A null entered value sends the user to the breakdown summary, and any entered value opens
    /// the single total screen. SubmitData uses the same null test for OutgoingBreakdown.
    /// </summary>
    Task NavigateToOutgoingsTotal() => MonthlyOutgoingEnteredValue == null
        ? Messenger.BroadcastAsync(OpenViewMessage.For<AffordabilityBreakdownSummaryViewModel>(x => x.CopyProperties(this, ReturnPage.BreakdownSummaryTotalPage)))
        : Messenger.BroadcastAsync(OpenViewMessage.For<AffordabilityCaptureTotalFigureViewModel>(x => x.CopyProperties(this, ReturnPage.BreakdownSummaryTotalPage)));

    public ICommand DependentsCommand => new LockingAsyncCommand(_ => Task.WhenAll(
        Messenger.BroadcastAsync(OpenViewMessage.For<AffordabilityCaptureDependentsViewModel>(x => x.CopyProperties(this, ReturnPage.BreakdownSummaryTotalPage))),
        Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AffordabilityBreakdownSummaryDependentsButton")),
        PostMiActivity(AutoTrackedScreenName, "FinancialDependentsButton", "Click")
    ));
    
    async Task SubmitData()
    {
        // Missing income and rent amounts are sent as 0, while TotalFigure and the breakdown
        // fields pass through unchanged. OutgoingBreakdown is true exactly when no single total
        // was entered.
        var details = new IncomeAndExpenditure()
        {
            CliOfferReferenceNumber = CliOfferReferenceNumber,
            EmploymentStatus = EmploymentStatus,
            Income = MonthlyIncome ?? 0,
            OutgoingBreakdown = MonthlyOutgoingEnteredValue == null,
            RentMortgage = RentMortgageChoice,
            RentMortgageContribution = MonthlyRentOrMortgage ?? 0,
            ZeroRentReason = ZeroRentReason,
            TotalFigure = MonthlyOutgoingTotal,
            BreakdownBills = BreakDownMonthlyHouseholdBills,
            BreakdownTransport = BreakDownMonthlyTransport,
            BreakdownFood = BreakDownMonthlyFood,
            BreakdownClothing = BreakDownMonthlyClothing,
            BreakdownOtherEssentials = BreakDownMonthlyEssentials,
            Dependents = CalculateDependents()
        };
        
        // The outcome screen opens only once the answers are saved. A failed post stops before it,
        // and the error screen's retry posts again.
        await TryRequestWithLoadingProgress(Api, async () =>
        {
            await Api.PostIncomeAndExpenditure(details).TryGetResult();
            // No setup delegate is passed here, unlike the edit screens, so this model's answers
            // are not copied into the outcome view.
            await Messenger.BroadcastAsync(OpenViewMessage.For<AffordabilityOutcomeViewModel>());
        });
    }

    /// <summary>
    /// Turns the dependents answer into a count: blank or whitespace gives 0, 5+ gives 5, a numeric
    /// string such as 2 gives 2, and any other text gives 0.
    /// </summary>
    int CalculateDependents()
    {
        if (string.IsNullOrWhiteSpace(Dependents))
            return 0;
        if (Dependents == "5+")
            return 5;
        return int.TryParse(Dependents, out var result) ? result : 0;
    }

    public override string AutoTrackedScreenName => "AffordabilitySummaryTotal";
}
