/*
 * Builds the payments summary screen from product details, the first registered card, the latest
 * statement, the CPA and, when flagged, a direct debit. FetchDetails loads them: four requests run
 * in parallel, the direct debit request follows only if the details report one, and then
 * CardBalance and HasPersistentDebt are derived. After that it picks one status message, either
 * covered-by-direct-debit or not-yet/no-direct-debit, and raises all property changes at once.
 * Loading happens on the first appearance and again on every RefreshApiMessage. The command
 * properties record tracking and open the related payment pages, passing the loaded limits and
 * balances along.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Converters;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.Cpa;
using Lanmerix.Mobile.UI.Model.Commands;
using Microsoft.Maui.Graphics;

namespace Lanmerix.Mobile.UI.Model
{
    public class PaymentsSummaryViewModel : PageViewModelBase
    {
        private readonly ILanmerixApi api;

        public override string AutoTrackedScreenName => "PaymentSummary";

        /// <summary>
        /// Set only after a successful fetch body; it stops later appearances from refetching,
        /// while refresh messages fetch regardless.
        /// </summary>
        private bool hasLoaded;
        /// <summary>
        /// Starts as an empty instance so the getters that read details work before the first load.
        /// </summary>
        private ProductDetails details = new ProductDetails();
        private PaymentCard registeredCard;
        private Statement latestStatement;
        private DirectDebit directDebit;
        private CpaDetails cpa;
        public bool HasPersistentDebt;
        /// <summary>
        /// Card balance net of the loan, e.g. current balance 50000 and loan 20000 give 30000, and
        /// a loan of 60000 gives -10000.
        /// </summary>
        public int CardBalance;

        public PaymentsSummaryViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger)
        {
            this.api = api;
            messenger.Subscribe<RefreshApiMessage>(_ => FetchDetails());
        }

        public override async Task OnAppearingAsync()
        {
            if (!hasLoaded)
            {
                await FetchDetails();
            }
            // The component name depends on HasDirectDebit, which reads details, so it reflects
            // the last completed load.
            await api.PostMiActivity(new Activity
            {
                Category = "PaymentJourney",
                Screen = "PaymentSummary",
                Component = HasDirectDebit ? "MakeAdditionalPaymentButton" : "MakePaymentButton",
                Action = "Show"
            });
            await base.OnAppearingAsync();
        }

        private async Task FetchDetails()
        {
            await TryRequestWithLoadingProgress(api, async () =>
            {
                var productId = await LanmerixApiSingleProduct.GetSingleProductId(api);

                // All four requests are started before any await, so they run concurrently and
                // WhenAll waits for all of them.
                var detailsTask = api.GetProductDetails(productId).TryGetResult();
                var paymentsCardTask = api.GetPaymentCards(productId).TryGetResult();
                var statementsTask = api.GetStatements(productId, CancellationToken.None).TryGetResult();
                var cpaTask = api.GetCpa(productId).TryGetResult();

                await Task.WhenAll(detailsTask, paymentsCardTask, statementsTask, cpaTask);

                details = detailsTask.Result;
                // Only the first card is kept, and it is null when the call returns null or an
                // empty list.
                registeredCard = paymentsCardTask.Result?.FirstOrDefault()?.ToPaymentCard();
                // The newest statement by date, or null when there are none, which HasStatement
                // and the state methods test.
                latestStatement = statementsTask.Result.OrderByDescending(x => x.Date).FirstOrDefault();
                cpa = cpaTask.Result.Cpa;
                HasPersistentDebt = details.LoanBalance > 0;
                CardBalance = details.CurrentBalance - details.LoanBalance;

                // The direct debit call depends on the details, so it can only run after the
                // parallel batch.
                if (details.HasDirectDebit)
                {
                    var directDebits = await api.GetDirectDebit(productId).TryGetResult();
                    directDebit = directDebits.FirstOrDefault();
                }

                // Only one of the two message kinds is filled on each load. The flags and texts
                // set on earlier loads are cleared first.
                ShowNextPaymentCoveredByDirectDebitMessage = false;
                ShownotyetandnoDirectDebitMessage = false;
                DirectDebitText = null;
                NotyetandnoDDText = null;
                // The status comes from DirectDebitState when the next payment is covered and from
                // NotyetnoDDState otherwise. A null result leaves both message flags false, so no
                // status message shows.
                if (NextPaymentCoveredByDirectDebit)
                {
                    var dd = DirectDebitState();

                    if (dd != null) 
                    {
                        DirectDebitText = dd.DirectDebitText;
                        DirectDebitMessageTextColour = dd.TextColour;
                        ShowNextPaymentCoveredByDirectDebitMessage = true;
                    }
                }
                else
                {
                    var ndd = NotyetnoDDState();

                    if (ndd != null)
                    {
                        NotyetandnoDDText = ndd.DirectDebitText;
                        NotyetandnoDDTextColour = ndd.TextColour;
                        ShowNextPaymentCoveredByDirectDebitMessage = false;
                        ShownotyetandnoDirectDebitMessage = true;
                    }
                }

                hasLoaded = true;
                // Fields and auto-properties here raise no events of their own, so this single
                // call publishes everything once the state is complete.
                AllPropertiesChanged();
            });
        }
        
        public bool HasStatement => latestStatement != null;
        /// <summary>
        /// Empty when there is no statement; otherwise the statement date in the configured format.
        /// </summary>
        public string BalanceDate => HasStatement ? latestStatement.Date.ToString(Strings.PaymentsSummaryDateFormat) : string.Empty;
        public int Balance => latestStatement?.Balance ?? 0;
        public int CreditLimit => details.CreditLimit;
        public int MinPaymentDue => details.CurrentMinimumPaymentAmount;
        public DateTimeOffset PaymentDueDate => details.CurrentPaymentDueDate;

        public bool HasDirectDebit => details.HasDirectDebit;
        public bool NextPaymentCoveredByDirectDebit => details.NextPaymentCoveredByDirectDebit;
        /// <summary>
        /// For example, NextPaymentPaid 1000 with a minimum of 500 is true, while a minimum of 0 is
        /// false even after a payment.
        /// </summary>
        public bool HasPartiallyPaid => details.NextPaymentPaid > 0 && details.CurrentMinimumPaymentAmount > 0;

        public bool HasCpa => cpa != null;
        public string CpaAmount => HasCpa ? Cpa.CpaFormatter.FormatAmount(cpa.Amount, cpa.Recurrence) : string.Empty;
        public string CpaWhen => HasCpa ? cpa.Description : string.Empty;
        
        /// <summary>
        /// Empty when there is no CPA or no end date, which is what ShowCpaEndDate tests.
        /// </summary>
        public string CpaEndDate => HasCpa && cpa.EndDate.HasValue ? cpa.EndDate.Value.ToString(Strings.PaymentsSummaryCpaEndDateFormat) : string.Empty;
        public bool ShowCpaEndDate => !string.IsNullOrEmpty(CpaEndDate);

        public ICommand EditCpaCommand => ShowPageCommand<EditCpaViewModel>();

        public bool NoRecurringPayment => !HasCpa && !HasDirectDebit;
        public bool HasRecurringPayment => HasCpa || HasDirectDebit;

        /// <summary>
        /// A null direct debit or payment option gives a null switch value, which falls to the
        /// discard arm and yields an empty string.
        /// </summary>
        public string DirectDebitAmount => directDebit?.PaymentOption?.PaymentType switch
        {
            DirectDebitMethod.FullBalance => Strings.PaymentsSummaryDirectDebitSetUpFullBalance,
            DirectDebitMethod.MinimumAmount => Strings.PaymentsSummaryDirectDebitSetUpMinimumPayment,
            DirectDebitMethod.FixedAmount => Strings.PaymentsSummaryDirectDebitSetUpFixedAmount,
            DirectDebitMethod.Percentage => Strings.PaymentsSummaryDirectDebitSetUpFixedPercentage,
            _ => string.Empty
        };
        public string DirectDebitAccountNumber => directDebit?.AccountNumber == null ? string.Empty : directDebit.AccountNumber;
        public string DirectDebitSortCode => directDebit?.SortCode == null ? string.Empty : SortCodeConverter.Convert(directDebit.SortCode);

        public bool HasPaymentCard => registeredCard != null;
        public string PaymentCardNumber => registeredCard?.Number == null ? string.Empty : registeredCard.NumberForDisplay;
        /// <summary>
        /// Month padded to two digits and the last two digits of a four-digit year, e.g. month 3 of
        /// 2027 gives "03/27"; the year is assumed to have at least four digits for Substring(2,
        /// 2).
        /// </summary>
        public string PaymentCardExpiry => registeredCard?.Expiry is not null ? $"{registeredCard.Expiry.Month:00}/{registeredCard.Expiry.Year.ToString().Substring(2, 2):00}" : string.Empty;

        public ICommand PayCommand => new LockingAsyncCommand(async _ =>
        {
            await api.PostMiActivity(new Activity
            {
                Category = "PaymentJourney",
                Screen = "PaymentSummary",
                Component = HasDirectDebit ? "MakeAdditionalPaymentButton" : "MakePaymentButton",
                Action = "Click"
            });
            // The balance is passed as a delegate, so the command reads the current balance when
            // it uses it, not when it is built.
            var command = new PaymentCommand(Messenger, () => details.CurrentBalance, HasDirectDebit ? "MakeAdditionalPaymentButton" : "PaymentSummaryPaymentButton");
            command.Execute(null);
        });

        public ICommand SetUpDirectDebitCommand => new LockingAsyncCommand(_ =>
        {
            Track("PaymentSummaryAddDirectDebitButton");
            return ShowPage<BeginDirectDebitViewModel>(x => x.CreditLimit = CreditLimit);
        });

        public ICommand EditDirectDebitCommand => new LockingAsyncCommand(_ =>
        {
            Track("PaymentSummaryEditDirectDebitButton");
            return ShowPage<ViewDirectDebitViewModel>(x => x.CreditLimit = CreditLimit);
        });

        public ICommand RegisterCardCommand => new RegisterPaymentCardCommand(Messenger, "PaymentSummaryAddCardButton");

        public ICommand EditCardCommand => new ReplacePaymentCardCommand(Messenger, "PaymentSummaryChangeCardButton");   

        public ICommand OtherWaysToPayCommand => new LockingAsyncCommand(_ =>
        {
            Track("PaymentSummaryOtherPaymentOptionsButton");
            return ShowPage<OtherWaysToPayViewModel>();
        });

        public ICommand SetupRecurringPaymentCommand => new LockingAsyncCommand(_ =>
        {
            Track("PaymentSummarySetupRecurringPaymentButton");
            return ShowPage<RecurringPaymentViewModel>(x =>
            {
                x.CreditLimit = CreditLimit;
                x.CurrentBalance = details.CurrentBalance;
                x.HasPaymentCard = HasPaymentCard;
                x.HasCpa = HasCpa;
                x.HasDirectDebit = HasDirectDebit;
            });
        });

        /// <summary>
        /// Returns null without a statement or with a zero statement balance. Otherwise ca equals
        /// current balance minus loan. With a direct debit: ca above 0 with persistent debt gives
        /// the card-balance variant; ca at or below 0 gives NotyetDDPD unless ca and the actual
        /// direct debit amount are both 0; ca above 0 without persistent debt gives
        /// NotyetDDcardbalance. Without a direct debit, only cases with persistent debt produce a
        /// state. For example, balance 30000 with no loan and no direct debit returns null.
        /// </summary>
        public PaymentSummaryDDStates NotyetnoDDState()
        {
            if (!HasStatement)
            {
                return null;
            }
            else if (latestStatement.Balance == 0)
            {
                return null;
            }
            else
            {
                int ca = details.CurrentBalance - details.LoanBalance;
                if (HasDirectDebit)
                {
                    if (ca >0 && HasPersistentDebt)
                    {
                        return PaymentSummaryDDStates.NotyetDDPDCardBalance();
                    }
                    else if (ca <= 0)
                    {
                        return (ca == 0 && details.ActualDDAmount == 0) ? null : PaymentSummaryDDStates.NotyetDDPD(HasPersistentDebt);
                    }
                    return PaymentSummaryDDStates.NotyetDDcardbalance(HasPersistentDebt);
                    
                }

                if(ca > 0 && HasPersistentDebt)
                {
                    return PaymentSummaryDDStates.NoDDPDCardBalance();
                }
                else if (ca <= 0)
                {
                    if (HasPersistentDebt)
                    {
                        return PaymentSummaryDDStates.NoDDcardbalance();
                    }
                }
            }
            return null;
}

        public PaymentSummaryDDStates DirectDebitState()
        {
            // Uses the larger direct debit amount, e.g. projected 4000 and actual 2500 give 4000.
            var dda = Math.Max(details.ProjectedDDAmount, details.ActualDDAmount);
            var ddd = details.CurrentPaymentDueDate.ToDateAndMonthString();

            // Branches are tested in order and the first match wins. Within FetchDetails this
            // method runs only when the next payment is covered, so there the not-covered branches
            // return null or a manual-payment state only when reached.
            if (!HasStatement)

            {
                return null;
            }
            else if (latestStatement.Balance == 0)
            {
                return null;
            }
            else if(NextPaymentCoveredByDirectDebit && HasPersistentDebt && CardBalance <= 0  && details.NextPaymentPaid == 0)
            {
                return PaymentSummaryDDStates.DDPDZeroBalanceNoRepayment(dda, ddd);
            }
            else if (NextPaymentCoveredByDirectDebit && details.NextPaymentPaid > 0 && CardBalance <= 0)
            {
                return PaymentSummaryDDStates.DDPDZeroBalanceRepayment(dda, ddd, HasPersistentDebt);
            }
            else if (details.CurrentMinimumPaymentAmount == 0 && details.NextPaymentPaid > 0 && CardBalance > 0)
            {
                return !NextPaymentCoveredByDirectDebit ? null : PaymentSummaryDDStates.DDWillTakePaymentAlreadyMade(dda, ddd, HasPersistentDebt);
            }
            else if (!HasPartiallyPaid)
            {
                if (NextPaymentCoveredByDirectDebit)
                {
                    return PaymentSummaryDDStates.DDWillTake(dda, ddd, HasPersistentDebt);
                }
                else
                {
                    return !HasDirectDebit ? null : PaymentSummaryDDStates.DDWillNotTakeManualPaymentNeeded(dda, ddd);
                }
            }
            else if (NextPaymentCoveredByDirectDebit)
            {
                return PaymentSummaryDDStates.DDWillTakePaymentAlreadyMade(dda, ddd, HasPersistentDebt);
            }
            else
            {
                return !HasDirectDebit ? null : PaymentSummaryDDStates.DDWillNotTakeManualPaymentNeeded(dda, ddd);
            }
        }

        /// <summary>
        /// These auto-properties raise no change events; they are assigned inside FetchDetails and
        /// reach the view through its final AllPropertiesChanged call.
        /// </summary>
        public bool ShowNextPaymentCoveredByDirectDebitMessage { get; set; }

        public bool ShownotyetandnoDirectDebitMessage { get; set; }

        public Color DirectDebitMessageTextColour { get; set; }

        public Color NotyetandnoDDTextColour { get; set; }

        public string DirectDebitText { get; set; }

        public string NotyetandnoDDText { get; set; }

        /// <summary>
        /// False when no card is registered, so ShowRegisteredCardSetUp is true in that case.
        /// </summary>
        public bool RegisteredCardHasExpired => registeredCard?.Expiry.HasExpired == true;
        public bool ShowRegisteredCardSetUp => !RegisteredCardHasExpired;

        /// <summary>
        /// Broadcasts a UIAction tracking event carrying the given id.
        /// </summary>
        private void Track(string id) => Messenger.Broadcast(new TrackEventMessage("UIAction", id));
    }
}
