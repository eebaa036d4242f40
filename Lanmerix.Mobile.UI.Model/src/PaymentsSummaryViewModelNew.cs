/*
 * Loads one product's payment data and exposes it as bindable values and commands for a payments
 * summary screen. FetchDetails runs on the first appearance and on every RefreshApiMessage. It
 * resolves the product id, runs five API requests in parallel inside TryRequest, fetches direct
 * debits only when the details report one, then derives balances and picks at most one
 * direct-debit message state. Most display properties are computed on read from the cached fields,
 * so the screen only sees new data after AllPropertiesChanged. Each command posts an analytics
 * activity, then navigates while ShowLoader is held true.
 */
using System.Linq;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.Cpa;
using Lanmerix.Mobile.UI.Model.PaymentJourneyModels;

using Lanmerix.Mobile.UI.Model.Transactions.Improved;
using Lanmerix.Mobile.Common.Converters;
using Microsoft.Maui.Graphics;

namespace Lanmerix.Mobile.UI.Model;

public class PaymentsSummaryViewModelNew : PageViewModelBase
{
    private readonly ILanmerixApi api;
    /// <summary>
    /// Set to true only as the last step of the fetch lambda, so an appearance after a fetch that
    /// never got that far fetches again.
    /// </summary>
    private bool hasLoaded;
    private PaymentCard? registeredCard;
    private Statement? latestStatement;
    private DirectDebit? directDebit;
    private CpaDetails? cpa;
    /// <summary>
    /// Null until the first fetch completes; HasPendingTransaction guards against that.
    /// </summary>
    private IEnumerable<Transaction> pendingTransactions;

    public override string AutoTrackedScreenName => "PaymentScreen";

    private bool _showloader;
    public bool ShowLoader
    {
        get => _showloader;
        set => SetProperty(ref _showloader, value);
    }

    /// <summary>
    /// Starts as an empty instance so getters read default values before the first fetch instead of
    /// dereferencing null.
    /// </summary>
    private ProductDetails details = new();
    public PaymentsSummaryViewModelNew(IMessengerHub messenger, ILanmerixApi api) : base(messenger)
    {
        this.api = api;
        // A refresh message always refetches, whatever hasLoaded says, but it is not awaited and
        // does not show the loader.
        messenger.Subscribe<RefreshApiMessage>(_ => FetchDetails());
    }

    public override async Task OnAppearingAsync()
    {
        IsLoading = false;
        // Only the first appearance fetches with the loader shown; later appearances reuse cached
        // data, but the activity below is posted every time.
        if (!hasLoaded)
        {
            ShowLoader = true;
            await FetchDetails();
            ShowLoader = false;
        }

        await api.PostMiActivity(new Activity
        {
            Category = "PaymentJourney",
            Screen = "PaymentScreen",
            Component = "ImprovedPaymentscreen",
            Action = "Show"
        });

        await base.OnAppearingAsync();
    }

    private async Task FetchDetails()
    {
        await TryRequest(api, async () =>
        {
            // The product id has to be resolved first because all five requests below need it.
            var productId = await LanmerixApiSingleProduct.GetSingleProductId(api);

            var detailsTask = api.GetProductDetails(productId).TryGetResult();
            var paymentsCardTask = api.GetPaymentCards(productId).TryGetResult();
            var statementsTask = api.GetStatements(productId, CancellationToken.None).TryGetResult();
            var cpaTask = api.GetCpa(productId).TryGetResult();
            var pendingTransactionTask = api.GetPendingTransactions(productId).TryGetResult();

            // All five tasks have completed once this await returns, so the .Result reads below do
            // not block.
            await Task.WhenAll(detailsTask, paymentsCardTask, statementsTask, cpaTask, pendingTransactionTask);

            pendingTransactions = pendingTransactionTask.Result;
            details = detailsTask.Result;
            // Only the first registered card is kept; a null list leaves registeredCard null.
            registeredCard = paymentsCardTask.Result?.FirstOrDefault()?.ToPaymentCard();
            // Picks the newest statement, e.g. statements dated March and April give April; an
            // empty list gives null, which makes HasStatement false.
            latestStatement = statementsTask.Result.OrderByDescending(x => x.Date).FirstOrDefault();
            cpa = cpaTask.Result.Cpa;

            // These must be set before SetDirectDebitValues and the state methods below, which
            // read them. Example: CurrentBalance 50000 and LoanBalance 20000 give
            // HasPersistentDebt true and CardBalance 30000.
            HasPersistentDebt = details.LoanBalance > 0;
            CardBalance = details.CurrentBalance - details.LoanBalance;


            // Direct debits are fetched after the parallel batch and only when the details report
            // one; otherwise directDebit keeps whatever an earlier fetch stored.
            if (details.HasDirectDebit)
            {
                var directDebits =
                    await api.GetDirectDebit(productId).TryGetResult();
                directDebit = directDebits.FirstOrDefault();
            }

            // Both message flags are cleared first, so a null state from either branch leaves no
            // message showing and at most one is ever shown.
            SetDirectDebitValues();
            ShowNextPaymentCoveredByDirectDebitMessage = false;
            ShownotyetandnoDirectDebitMessage = false;
            if (NextPaymentCoveredByDirectDebit)
            {
                PaymentSummaryDDStates? ddstates = DirectDebitState();
                if (ddstates != null)
                {
                    DirectDebitText = ddstates.DirectDebitText;
                    DirectDebitMessageTextColour = ddstates.TextColour;
                    ShowNextPaymentCoveredByDirectDebitMessage = true;
                }
            }
            else
            {
                PaymentSummaryDDStates? ddstates = NotyetnoDDState();
                if (ddstates != null)
                {
                    NotyetandnoDDText = ddstates.DirectDebitText;
                    NotyetandnoDDTextColour = ddstates.TextColour;
                    ShowNextPaymentCoveredByDirectDebitMessage = false;
                    ShownotyetandnoDirectDebitMessage = true;
                }
            }

            hasLoaded = true;
            // The message texts, colours and flags are plain auto-properties with no change
            // notification of their own, so this call is what makes the view pick them up.
            AllPropertiesChanged();

        });
    }

    /// <summary>
    /// Each read of this property builds a new command instance.
    /// </summary>
    public ICommand TooltipBalCommand => new LockingAsyncCommand(async _ =>
    {

        ShowLoader = true;
        await api.PostMiActivity(new Activity
        {
            Category = "PaymentJourney",
            Screen = "PaymentScreen",
            Component = "BalanceToolTipCTA",
            Action = "Click"
        });
        await Messenger.BroadcastAsync(OpenViewMessage.ForQueue<ToolTipPopupViewModel>(x =>
        {
            x.Title = Strings.ToTipBalTitle;
            x.Desc = Strings.ToTipBalDesc;
            x.IconSource = "TTipBal.png";

        }));
        ShowLoader = false;
    });

    public ICommand TooltipPayCommand => new LockingAsyncCommand(async _ =>
    {
        ShowLoader = true;
        await api.PostMiActivity(new Activity
        {
            Category = "PaymentJourney",
            Screen = "PaymentScreen",
            Component = "MinBalToolTipCTA",
            Action = "Click"
        });
        await Messenger.BroadcastAsync(OpenViewMessage.ForQueue<ToolTipPopupViewModel>(x =>
        {
            x.Title = Strings.ToTipMinPayTitle;
            x.Desc = Strings.ToTipMinPayDesc;
            x.IconSource = "TTipPay.png";
        }));
        ShowLoader = false;

    });

    public ICommand ViewPendingTransactionCommand => new LockingAsyncCommand(async _ =>
    {
        ShowLoader = true;
        await api.PostMiActivity(new Activity
        {
            Category = "PaymentJourney",
            Screen = "PaymentScreen",
            Component = "ViewPendingTransactionCTA",
            Action = "Click"
        });

        await Messenger.BroadcastAsync(
            OpenViewMessage.For<TransactionsViewModel>());
        ShowLoader = false;
    });

    public bool HasStatement => latestStatement != null;
    /// <summary>
    /// Empty when there is no statement; otherwise formatted with the summary date format string.
    /// </summary>
    public string BalanceDate => HasStatement ? latestStatement!.Date.ToString(Strings.PaymentsSummaryDateFormat) : string.Empty;

    /// <summary>
    /// Taken from the latest statement rather than the product details; 0 without a statement,
    /// which feeds NoBalAndHasRecurring and NoBalAndNoRecurring.
    /// </summary>
    public int Balance => latestStatement?.Balance ?? 0;

    public int CreditLimit => details.CreditLimit;
    public int MinPaymentDue => details.CurrentMinimumPaymentAmount;

    public DateTimeOffset PaymentDueDate => details.CurrentPaymentDueDate;

    public bool HasDirectDebit => details.HasDirectDebit;

    public bool NextPaymentCoveredByDirectDebit => details.NextPaymentCoveredByDirectDebit;



    /// <summary>
    /// Needs both a payment already made and a minimum still due.
    /// </summary>
    public bool HasPartiallyPaid => details.NextPaymentPaid > 0 && details.CurrentMinimumPaymentAmount > 0;


    /// <summary>
    /// A CPA counts only when it was returned and the Cpa feature is enabled.
    /// </summary>
    public bool HasCpa => cpa != null && FeatureExtension.IsEnabled(Feature.Cpa);
    public string CpaAmount => HasCpa ? Lanmerix.Mobile.UI.Model.Cpa.CpaFormatter.FormatAmount(cpa!.Amount, cpa.Recurrence) : string.Empty;
    public string CpaWhen => HasCpa ? cpa!.Description : string.Empty;

    /// <summary>
    /// Without a statement, the CPA end date is used when present, otherwise "Pending"; with a
    /// statement, the product's due date is used whether or not a CPA exists.
    /// </summary>
    public string CpaDueDate
    {
        get
        {
            if (!HasStatement && cpa != null && cpa.EndDate != null)
                return ((DateTimeOffset)cpa.EndDate).ToNewPaymentDateString();
            else if (!HasStatement)
                return "Pending";
            else
                return details.CurrentPaymentDueDate.ToNewPaymentDateString();
        }
    }
    /// <summary>
    /// Empty when there is no CPA or it has no end date, which in turn hides the end date through
    /// ShowCpaEndDate.
    /// </summary>
    public string CpaEndDate => HasCpa && cpa.EndDate.HasValue ? cpa.EndDate.Value.ToString(Strings.PaymentsSummaryCpaEndDateFormat) : string.Empty;
    public bool ShowCpaEndDate => !string.IsNullOrEmpty(CpaEndDate);




    /// <summary>
    /// Status values come from the product details; the Show variants below also exclude the
    /// combined missed-and-over-limit state.
    /// </summary>
    public bool HasMissedPaymentandOverLimit => details?.Status == SummaryState.OverLimitMissedPayment;

    public bool HasMissedPayment => details?.Status == SummaryState.MissedPayment;
    public bool ShowMissedPayment => details?.Status == SummaryState.MissedPayment && HasMissedPaymentandOverLimit == false;

    public bool HasOverLimit => details?.Status == SummaryState.OverLimit;
    public bool ShowOverLimit => details?.Status == SummaryState.OverLimit && HasMissedPaymentandOverLimit == false;

    public ICommand EditCpaCommand => ShowPageCommand<EditCpaViewModel>();

    public bool NoRecurringPayment => !HasCpa && !HasDirectDebit;

    public bool HasRecurringPayment => HasCpa || HasDirectDebit;

    /// <summary>
    /// Count() enumerates the whole sequence on each read.
    /// </summary>
    public bool HasPendingTransaction => pendingTransactions != null && pendingTransactions.Count() > 0;

    public bool NoBalAndHasRecurring => Balance == 0 && HasRecurringPayment;

    public bool NoBalAndNoRecurring => Balance == 0 && NoRecurringPayment;

    public bool ShowDDSetupComplete => HasDirectDebit;


    //Value for UI Display

    public bool HasPaymentDue => !string.IsNullOrEmpty(details.CurrentPaymentDueDate.ToNewPaymentDateString());

    /// <summary>
    /// Missed-payment and over-limit states replace the minimum-payment display; ShowMinpaymentDue
    /// is false in all of them.
    /// </summary>
    public bool ShowMissedDue => HasMissedPayment || HasOverLimit || HasMissedPaymentandOverLimit;

    public bool ShowMinpaymentDue => MinPaymentDue > 0 && !HasMissedPayment && !HasOverLimit && !HasMissedPaymentandOverLimit;


    public int OverLimitAmount => details.OverlimitAmount;

    public int MissedPaymentAmount => details.MinimumMandatoryPaymentAmount;
    /// <summary>
    /// Shows whichever amount is larger; on a tie the over-limit text wins. Example: missed 2500
    /// and over limit 4000 give the over-limit text with 4000 formatted.
    /// </summary>
    public string MissedDueText => MissedPaymentAmount > OverLimitAmount ? "You've missed a payment" : "You’re over your credit limit";
    public string MissedDueAmountText => (MissedPaymentAmount > OverLimitAmount ? MissedPaymentAmount.FormatAmount() : OverLimitAmount.FormatAmount()) + " due now";


    public string MinPaymentDueDate => details?.CurrentPaymentDueDate is { } dueDate ? details.CurrentPaymentDueDate.ToNewPaymentDateString() : string.Empty;

    /// <summary>
    /// Recomputed against the current UTC date on every read.
    /// </summary>
    private int NextPaymentInDays => GetDatedifference();

    public bool ShowWaysToPay => HasPaymentDue || NoRecurringPayment;


    /// <summary>
    /// Covers 0 to 5 days inclusive. The sentinel int.MaxValue and past-due negative values never
    /// match, and missed-payment, over-limit and direct-debit-covered cases are excluded.
    /// </summary>
    public bool HasPaymentAlert =>
         NextPaymentInDays <= 5 && NextPaymentInDays >= 0
         && !HasMissedPayment && !HasOverLimit && !HasMissedPaymentandOverLimit
         && details.NextPaymentCoveredByDirectDebit == false;

    /// <summary>
    /// Colour bands by days left: orange for 4 or 5, red for 0 to 3, blue for 6 to 9 (below).
    /// Example: due in 3 days gives red, ShowClip true and ClipTitle "3 days left to pay".
    /// </summary>
    public bool HasPaymentOrangeAlert => NextPaymentInDays >= 0 && (NextPaymentInDays == 5 || NextPaymentInDays == 4) && !HasMissedPayment && !HasOverLimit && !HasMissedPaymentandOverLimit
         && details.NextPaymentCoveredByDirectDebit == false;


    public bool HasPaymentRedAlert => NextPaymentInDays >= 0 && (NextPaymentInDays < 4) && !HasMissedPayment && !HasOverLimit && !HasMissedPaymentandOverLimit
        && details.NextPaymentCoveredByDirectDebit == false;

    public bool HasPaymentBlueAlert =>
        NextPaymentInDays > 5 && NextPaymentInDays < 10
        && !HasMissedPayment && !HasOverLimit && !HasMissedPaymentandOverLimit
        && details.NextPaymentCoveredByDirectDebit == false;

    public bool ShowClip => HasPaymentOrangeAlert || HasPaymentRedAlert ? true : false;
    public string ClipText => Convert.ToString(NextPaymentInDays) + " days";

    public string ClipTitle => NextPaymentInDays == 0 ? "Payment due today" : Convert.ToString(NextPaymentInDays) + " days left to pay";
    /// <summary>
    /// Falls back to red whenever the orange alert is off, including when no clip is shown.
    /// </summary>
    public Color ClipColor => HasPaymentOrangeAlert ? Color.FromHex("#FFBE3E") : Color.FromHex("#E64948");

    /// <summary>
    /// 0 when no direct debit or payment option was loaded.
    /// </summary>
    public int DirectDebitAmountvalue => directDebit?.PaymentOption?.Value ?? default(int);
    public string DirectDebitAmountText => directDebitAmountToShowString;
    public string DirectDebitDate => directDebitDateDue;

    #region helper ADHOC Logic


    /// <summary>
    /// Whole-day difference between the due date and today's UTC date, with times dropped. Example:
    /// due on the 10th and today is the 7th gives 3; a past due date gives a negative value. With
    /// no minimum payment it returns int.MaxValue, which falls outside every alert range.
    /// </summary>
    private int GetDatedifference()
    {
        if (details.CurrentMinimumPaymentAmount > 0 && details?.CurrentPaymentDueDate is not null)
        {
            return Convert.ToInt32((details.CurrentPaymentDueDate.Date - DateTime.UtcNow.Date).TotalDays);
        }
        else
        {
            return int.MaxValue;
        }
    }

    #endregion



    /// <summary>
    /// Maps the direct debit's payment type to a display label; no direct debit or an unlisted type
    /// gives an empty string.
    /// </summary>
    public string DirectDebitAmount =>
        directDebit?.PaymentOption?.PaymentType switch
        {
            DirectDebitMethod.FullBalance => Strings.PaymentsSummaryDirectDebitSetUpFullBalance,
            DirectDebitMethod.MinimumAmount => Strings.PaymentsSummaryDirectDebitSetUpMinimumPayment,
            DirectDebitMethod.FixedAmount => Strings.PaymentsSummaryDirectDebitSetUpFixedAmount,
            DirectDebitMethod.Percentage => Strings.PaymentsSummaryDirectDebitSetUpFixedPercentage,
            _ => string.Empty
        };
    public string DirectDebitAccountNumber => directDebit?.AccountNumber ?? string.Empty;
    public string DirectDebitSortCode => directDebit?.SortCode is not null ? SortCodeConverter.Convert(directDebit?.SortCode!) : string.Empty;
    public bool HasPaymentCard => registeredCard != null;
    public string PaymentCardNumber => registeredCard?.Number is not null ? registeredCard!.NumberForDisplay : string.Empty;

    /// <summary>
    /// Formats as MM/YY, e.g. month 3 of 2027 gives "03/27"; Substring(2, 2) expects the year to
    /// have at least four digits.
    /// </summary>
    public string PaymentCardExpiry => registeredCard?.Expiry is not null ? $"{registeredCard.Expiry.Month:00}/{registeredCard.Expiry.Year.ToString().Substring(2, 2):00}" : string.Empty;

    /// <summary>
    /// A null parameter routes by balance: zero goes to the zero-balance page, anything else to the
    /// payment decision page as a pay-by-bank payment. Any other parameter must be a string and is
    /// used as the analytics component name.
    /// </summary>
    public ICommand PayCommand => new LockingAsyncCommand(async obj =>
    {
        ShowLoader = true;
        if (obj is null)
        {
            if ((details!.CurrentBalance == 0))
            {
                await this.Messenger.BroadcastAsync(OpenViewMessage.For<ZeroBalancePaymentViewModel>());
            }
            else
            {
                await api.PostMiActivity(new Activity
                {
                    Category = "PaymentJourney",
                    Screen = "PaymentScreen",
                    Component = "PayItPayNowCTA",
                    Action = "Click"
                });
                await this.Messenger.BroadcastAsync(OpenViewMessage.For<PaymentDecisionViewModel>(x => x.IsPayByBankPayment = true));
            }
            // This branch returns early, so it resets the loader itself.
            ShowLoader = false;
            return;
        }
        else
        {
            string component = (string)obj;
            await ExecutePayment(component);
        }

        ShowLoader = false;
    });

    /// <summary>
    /// An empty component name falls back to the default analytics name.
    /// </summary>
    private async Task ExecutePayment(string component)
    {
        await api.PostMiActivity(new Activity
        {
            Category = "PaymentJourney",
            Screen = "PaymentScreen",
            Component = string.IsNullOrEmpty(component) ? "MakePaymentCTA" : component,
            Action = "Click"
        });
        // The balance is passed as a delegate, so it is read when the command runs. The tracking
        // id depends on whether a direct debit exists. Execute is not awaited here.
        var command = new PaymentCommandNew(Messenger, () => details!.CurrentBalance, HasDirectDebit ? "MakeAdditionalPaymentButton" : "PaymentSummaryPaymentButton");
        command.Execute(null);
    }

    public ICommand SetUpDirectDebitCommand => new LockingAsyncCommand(async _ =>
    {
        ShowLoader = true;
        await api.PostMiActivity(new Activity
        {
            Category = "PaymentJourney",
            Screen = "PaymentScreen",
            Component = "DirectdebitSetUpCTA",
            Action = "Click"
        });
        Track("PaymentSummaryAddDirectDebitButton");
        // The direct-debit setup flow receives the current credit limit.
        await ShowPage<BeginDirectDebitViewModel>(x => x.CreditLimit = CreditLimit);
        ShowLoader = false;
    });

    public ICommand EditDirectDebitCommand => new LockingAsyncCommand(async _ =>
    {
        ShowLoader = true;
        await api.PostMiActivity(new Activity
        {
            Category = "PaymentJourney",
            Screen = "PaymentScreen",
            Component = "DirectDebitEditCTA",
            Action = "Click"
        });
        Track("PaymentSummaryEditDirectDebitButton");
        await ShowPage<ViewDirectDebitViewModel>(x => x.CreditLimit = CreditLimit);
        ShowLoader = false;

    });

    public ICommand OtherWaysToPayCommand => new LockingAsyncCommand(async _ =>
    {
        ShowLoader = true;
        await api.PostMiActivity(new Activity
        {
            Category = "PaymentJourney",
            Screen = "PaymentScreen",
            Component = "OtherWaysToPayCTA",
            Action = "Click"
        });
        Track("PaymentSummaryOtherPaymentOptionsButton");
        await ShowPage<OtherWaysToPayViewModel>();
        ShowLoader = false;
    });

    public ICommand SetupRecurringPaymentCommand => new LockingAsyncCommand(async _ =>
    {
        ShowLoader = true;
        await api.PostMiActivity(new Activity
        {
            Category = "PaymentJourney",
            Screen = "PaymentScreen",
            Component = "CPASetupCTA",
            Action = "Click"
        });
        Track("PaymentSummarySetupRecurringPaymentButton");
        // The recurring-payment page gets a snapshot of the current state, so later refreshes do
        // not reach it.
        await ShowPage<RecurringPaymentViewModel>(x =>
        {
            x.CreditLimit = CreditLimit;
            x.CurrentBalance = details!.CurrentBalance;
            x.HasPaymentCard = HasPaymentCard;
            x.HasCpa = HasCpa;
            x.HasDirectDebit = HasDirectDebit;
        });
        ShowLoader = false;
    });


    /// <summary>
    /// Public fields set during FetchDetails; DirectDebitState and NotyetnoDDState read them.
    /// </summary>
    public bool HasPersistentDebt;
    public int CardBalance;
    /// <summary>
    /// Filled by SetDirectDebitValues and DirectDebitState and shown through DirectDebitAmountText
    /// and DirectDebitDate.
    /// </summary>
    public string? directDebitAmountToShowString { get; set; }
    public int directDebitAmountToShow { get; set; }
    public string? directDebitDateDue { get; set; }

    /// <summary>
    /// Only acts when a direct debit exists; otherwise both fields keep earlier values. When
    /// covered and a statement exists, the larger of projected and actual amounts is shown, e.g.
    /// 3000 and 4500 give 4500 formatted. Otherwise the payment type's enum name is shown (its
    /// default value if none loaded) with "Pending".
    /// </summary>
    private void SetDirectDebitValues()
    {

        if (HasDirectDebit)
        {
            if (NextPaymentCoveredByDirectDebit && HasStatement)
            {
                directDebitAmountToShowString = Math.Max(details.ProjectedDDAmount, details.ActualDDAmount).FormatAmount();
                directDebitDateDue = details.CurrentPaymentDueDate.ToNewPaymentDateString();
            }
            else
            {
                directDebitAmountToShowString = (directDebit?.PaymentOption?.PaymentType).GetValueOrDefault().ToString();
                directDebitDateDue = "Pending";
            }
        }
    }



    /// <summary>
    /// Picks the message for a payment the direct debit does not cover. It returns null without a
    /// statement or with a zero statement balance. With a direct debit, the outcome depends on the
    /// card balance and persistent debt. Without one, only persistent debt produces a state.
    /// </summary>
    public PaymentSummaryDDStates? NotyetnoDDState()
    {

        if (!HasStatement)
        {

            return null;
        }
        if (latestStatement.Balance == 0)
        {
            return null;
        }

        // This local hides the CardBalance field but uses the same formula, so both hold the same
        // value.
        var CardBalance = details.CurrentBalance - details.LoanBalance;

        if (HasDirectDebit)
        {

            //Dd =yes Db=target PD =yes
            if (CardBalance > 0 && HasPersistentDebt)
            {
                return PaymentSummaryDDStates.NotyetDDPDCardBalance();
            }

            //Dd =yes Db=Actual PD =yes

            if (CardBalance <= 0)
            {
                //Card Balance <=0 and zero balance PD =0 do nothing for diplay
                if (CardBalance == 0 && details.ActualDDAmount == 0)
                {
                    // Zero card balance with no actual direct-debit amount means nothing to
                    // display.
                    return null;
                }
                else
                {
                    // Covers a negative card balance, or zero with a nonzero actual amount.
                    return PaymentSummaryDDStates.NotyetDDPD(HasPersistentDebt);
                }

            }
            //Dd =yes Db=Zero PD =yes
            else
            {

                // Reached only with a positive card balance and no persistent debt.
                return PaymentSummaryDDStates.NotyetDDcardbalance(HasPersistentDebt);
            }

        }
        else
        {
            //Dd=No Db=True PD =yes
            if (CardBalance > 0 && HasPersistentDebt)
            {
                // Without a direct debit, a positive card balance with persistent debt gets its
                // own state.
                return PaymentSummaryDDStates.NoDDPDCardBalance();

            }

            //Dd=No Db=True PD =Zero
            if (CardBalance <= 0 && HasPersistentDebt)
            {
                // A card balance of zero or below still shows a state while persistent debt
                // exists.
                return PaymentSummaryDDStates.NoDDcardbalance();

            }
        }


        // Without a direct debit and without persistent debt no message is shown.
        return null;
    }



    /// <summary>
    /// Picks the message for a direct-debit-covered payment; checks run in order and the first
    /// match wins. Example: covered, persistent debt, CardBalance -200 and NextPaymentPaid 0 give
    /// DDPDZeroBalanceNoRepayment. FetchDetails calls this only when the payment is covered, so
    /// there the non-covered branches return the covered variants.
    /// </summary>
    public PaymentSummaryDDStates? DirectDebitState()
    {
        {
            #region Direct debit
            // Runs before the early returns and overwrites directDebitDateDue set by
            // SetDirectDebitValues. Because it runs later in FetchDetails, DirectDebitDate then
            // uses the day-and-month format.
            directDebitAmountToShow = Math.Max(details.ProjectedDDAmount, details.ActualDDAmount);
            directDebitDateDue = details.CurrentPaymentDueDate.ToDateAndMonthString();

            if (!HasStatement)
            {

                return null;
            }
            if (latestStatement.Balance == 0)
            {
                return null;
            }
            //Direbt Debit = Yes   PD = YES    DB=0
            if (NextPaymentCoveredByDirectDebit && HasPersistentDebt && CardBalance <= 0 && details.NextPaymentPaid == 0)
            {
                // Persistent debt with a card balance at or below zero and nothing yet paid.
                return PaymentSummaryDDStates.DDPDZeroBalanceNoRepayment(directDebitAmountToShow, directDebitDateDue);
            }
            //Direbt Debit = Yes   PD = yes    DB=0 and repayment made
            if (NextPaymentCoveredByDirectDebit && details.NextPaymentPaid > 0 && CardBalance <= 0)
            {
                // Something already paid towards the next payment and a card balance at or below
                // zero.
                return PaymentSummaryDDStates.DDPDZeroBalanceRepayment(directDebitAmountToShow, directDebitDateDue, HasPersistentDebt);
            }
            //Direbt Debit = Yes   PD = Zero    DB=Yes repayment made
            if (details.CurrentMinimumPaymentAmount == 0 && details.NextPaymentPaid > 0 && CardBalance > 0)
            {
                // Minimum already met by a payment while a positive card balance remains; null
                // when not covered.
                return (NextPaymentCoveredByDirectDebit ? PaymentSummaryDDStates.DDWillTakePaymentAlreadyMade(directDebitAmountToShow, directDebitDateDue, HasPersistentDebt) : null);


            }
            //Direbt Debit = Yes   PD = No repayment made   
            if (!HasPartiallyPaid)
            {
                // Not partially paid: covered gives DDWillTake, no direct debit gives null, and a
                // direct debit that does not cover the payment means a manual payment is needed.
                return (NextPaymentCoveredByDirectDebit ? PaymentSummaryDDStates.DDWillTake(directDebitAmountToShow, directDebitDateDue, HasPersistentDebt) :
                !HasDirectDebit ? null :
                //Direbt Debit = No   PD = Zero    DB=NO Manual needed
                PaymentSummaryDDStates.DDWillNotTakeManualPaymentNeeded(directDebitAmountToShow, directDebitDateDue));


            }
            else
            {
                //Direbt Debit = Yes   PD = No repayment made  PD=Repayment made
                return (NextPaymentCoveredByDirectDebit ? PaymentSummaryDDStates.DDWillTakePaymentAlreadyMade(directDebitAmountToShow, directDebitDateDue, HasPersistentDebt) :
                                //Direbt Debit = No   PD = Zero    DB=NO Manual needed
                                !HasDirectDebit ? null :
                                PaymentSummaryDDStates.DDWillNotTakeManualPaymentNeeded(directDebitAmountToShow, directDebitDateDue));
            }

            #endregion
        }
    }

    /// <summary>
    /// Plain auto-properties set by FetchDetails; the view only updates after AllPropertiesChanged.
    /// </summary>
    public bool ShowNextPaymentCoveredByDirectDebitMessage
    {
        get; set;
    }
    public bool ShownotyetandnoDirectDebitMessage
    {
        get; set;
    }
    public Microsoft.Maui.Graphics.Color DirectDebitMessageTextColour { get; set; }

    public Microsoft.Maui.Graphics.Color NotyetandnoDDTextColour { get; set; }

    public string DirectDebitText { get; set; }
    public string NotyetandnoDDText { get; set; }

    /// <summary>
    /// True only when a card exists and has expired, so having no card still leaves
    /// ShowRegisteredCardSetUp true.
    /// </summary>
    public bool RegisteredCardHasExpired => registeredCard?.Expiry.HasExpired == true;
    public bool ShowRegisteredCardSetUp => !RegisteredCardHasExpired;

    /// <summary>
    /// Tracking events go out through the messenger under the "UIAction" category, apart from the
    /// activities posted to the API.
    /// </summary>
    private void Track(string id) => Messenger.Broadcast(new TrackEventMessage("UIAction", id));

}
