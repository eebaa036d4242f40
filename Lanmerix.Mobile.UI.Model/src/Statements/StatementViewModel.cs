/*
 * Represents one monthly statement. FromStatement creates it with only the id, balance and date,
 * and PopulateAsync later fills in the summary figures and transactions from the API. Date and
 * IsNew are registered with ForwardChangeEvent together with TabDate and Title, which are computed
 * from them. Selecting a transaction finds the matching original transaction, opens its detail
 * page and clears the selection. PaymentCommand is built around the current account balance passed
 * in, not the statement balance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lanmerix.Mobile.UI.Model.PaymentJourneyModels;
using Lanmerix.Mobile.UI.Model.Transactions;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.Statements
{
    public class StatementViewModel : PageViewModelBase
    {
        /// <summary>
        /// This flag is set only after a load succeeds; a failed load leaves it false, so the next
        /// PopulateAsync call fetches again.
        /// </summary>
        private bool populated = false;
        public string Id {get;set;}
        public string TabDate
        {
            get
            {
                // An older statement shows an abbreviated month and a four-digit year; a new one
                // puts the month and a two-digit year into the StatementDateNewFormatted template.
                if (!IsNew)
                {
                    return date.ToString("MMM yyyy");
                }

                return String.Format(Strings.StatementDateNewFormatted, date.ToString("MMM yy"));
            }
        }

        /// <summary>
        /// The payment command reads this through a lambda, so a later change to it is seen the
        /// next time that lambda is called.
        /// </summary>
        public int CurrentBalance { get; set; } = 0;
        
        private DateTimeOffset date;
        public DateTimeOffset Date {
            get {
                return date;
            }

            set {
                SetProperty(ref date, value);
            }
        }

        /// <summary>
        /// The domain transactions are kept so that a selected list item can be mapped back to its
        /// full transaction by id.
        /// </summary>
        private IEnumerable<Common.Domain.Transaction> originalTransactions;

        private IEnumerable<TransactionItem> transactions;
        public IEnumerable<TransactionItem> Transactions
        {
            get => transactions;
            set => SetProperty(ref transactions, value);
        }

        private TransactionItem selectedTransaction;
        public TransactionItem SelectedTransaction
        {
            get => selectedTransaction;
            set
            {
                // GoToTransaction sets the selection back to null, and that nested set skips
                // navigation, so the same row can be picked again.
                SetProperty(ref selectedTransaction, value);
                if(value != null)
                {
                    GoToTransaction();
                }
            }
        }

        private void GoToTransaction()
        {
            if (SelectedTransaction != null)
            {
                // The first transaction with a matching id is used; if none matches, nothing opens
                // but the selection is still cleared.
                var tran = originalTransactions
                    .Where(t => t.Id == SelectedTransaction.TransactionId)
                    .FirstOrDefault();

                if (tran != null)
                {
                   Messenger.Broadcast(OpenViewMessage.For<TransactionDetailViewModel>(vm => vm.SetTransaction(tran)));
                }
                SelectedTransaction = null;
            }
        }

        public string Title
        {
            get
            {
                // Unlike TabDate, Title uses the full month name and is the same whether or not
                // IsNew is set.
                return Date.ToString("MMMM yyyy");
            }
        }
        
        private bool isNew;
        public bool IsNew {
            get {
                return isNew;
            }

            set {
                SetProperty(ref isNew, value);
            }
        }

        private string period;
        public string Period {
            get {
                return period;
            }

            set {
                SetProperty(ref period, value);
            }
        }

        private int balanceCarriedForwards;
        public int BalanceCarriedForwards {
            get {
                return balanceCarriedForwards;
            }

            set {
                SetProperty(ref balanceCarriedForwards, value);
            }
        }

        private int debitsToAccount;
        public int DebitsToAccount {
            get {
                return debitsToAccount;
            }

            set {
                SetProperty(ref debitsToAccount, value);
            }
        }

        private int creditsToAccount;
        public int CreditsToAccount {
            get {
                return creditsToAccount;
            }

            set {
                SetProperty(ref creditsToAccount, value);
            }
        }

        private int balance;
        public int Balance {
            get {
                return balance;
            }

            set {
                SetProperty(ref balance, value);
            }
        }

        private string nextPaymentDue;
        public string NextPaymentDue {
            get {
                return nextPaymentDue;
            }

            set {
                SetProperty(ref nextPaymentDue, value);
            }
        }

        private int minimumPaymentDue;
        public int MinimumPaymentDue {
            get {
                return minimumPaymentDue;
            }

            set {
                SetProperty(ref minimumPaymentDue, value);
            }
        }

        private int estimatedInterest;
        public int EstimatedInterest {
            get {
                return estimatedInterest;
            }

            set {
                SetProperty(ref estimatedInterest, value);
            }
        }

        private PaymentCommandNew paymentCommand;
        public PaymentCommandNew PaymentCommand {
            get { return paymentCommand; }
            set { SetProperty(ref paymentCommand, value); }
        }

        public StatementViewModel(IMessengerHub hub, int currentBalance) : base(hub)
        {
            CurrentBalance = currentBalance;
            ForwardChangeEvent(nameof(Date), nameof(TabDate), nameof(Title));
            ForwardChangeEvent(nameof(IsNew), nameof(TabDate));
            // The lambda reads CurrentBalance each time it is invoked instead of capturing its
            // value at construction.
            PaymentCommand = new PaymentCommandNew(hub, ()=> CurrentBalance);
        }

        public async Task PopulateAsync(ILanmerixApi api)
        {
            await TryRequest(api, async () =>
            {
                // The check sits inside the TryRequest callback, so a second call after a
                // successful load makes no requests.
                if (populated)
                {
                    return;
                }

                IsLoading = true;

                try
                {
                    var productId = await LanmerixApiSingleProduct.GetSingleProductId(api);

                    // Both requests start before either is awaited, so they run concurrently, and
                    // WhenAll waits for both to finish.
                    var summaryTask = api.GetStatementSummary(productId, Id);
                    var transactionsTask = api.GetStatementTransactions(productId, this.Id);

                    await Task.WhenAll(summaryTask, transactionsTask);

                    // Reading Result does not block here because WhenAll has already completed
                    // both tasks; if SetSummary throws, the transactions are not set and populated
                    // stays false.
                    SetSummary(summaryTask.Result.TryGetResult());
                    SetTransactions(transactionsTask.Result.TryGetResult());

                    populated = true;
                }
                finally
                {
                    // IsLoading is reset whether the load succeeds or fails.
                    IsLoading = false;
                }
            });
        }

        private void SetSummary(StatementSummary summary)
        {
            Balance = summary.Balance;
            MinimumPaymentDue = summary.MinimumPaymentDue;
            BalanceCarriedForwards = summary.BalanceCarriedForward;
            DebitsToAccount = summary.DebitsToAccount;
            CreditsToAccount = summary.CreditsToAccount;
            EstimatedInterest = summary.EstimatedInterest;
            NextPaymentDue = FormatPaymentDate(summary.NextPaymentDueDate);
            // The same PaymentCommand instance is announced as changed so that bound views read it
            // again after the balances update.
            OnPropertyChanged(nameof(PaymentCommand));
            // The year appears only once and is taken from the period end, so a period that
            // crosses a year boundary shows only the ending year.
            Period = $"({summary.ReportingPeriodStart:d MMM} – {summary.ReportingPeriodEnd:d MMM} {summary.ReportingPeriodEnd:yyyy})";
        }

        private string FormatPaymentDate(DateTimeOffset date)
        {
            // DateTimeOffset.MinValue is treated as having no due date and gives an empty string
            // rather than a formatted date.
            if (date == DateTimeOffset.MinValue)
            {
                return String.Empty;
            }
            return date.ToString(Strings.StatementDueDateFormat);
        }

        private void SetTransactions(IEnumerable<Common.Domain.Transaction> trannies)
        {
            originalTransactions = trannies;
            // Select is deferred, so TransactionItem.FromTransaction runs again each time
            // Transactions is enumerated.
            Transactions = trannies.Select(x => TransactionItem.FromTransaction(x));
        }

        /// <summary>
        /// Only Id, Balance and Date are set here, IsNew keeps its default of false, and the other
        /// figures remain zero until PopulateAsync runs.
        /// </summary>
        public static StatementViewModel FromStatement(IMessengerHub hub, Statement statement, int currentBalance)
        {
            Logger.Info("StatementViewModel: creating FromStatement");
            var vm = new StatementViewModel(hub, currentBalance)
            {
                Id = statement.Id,
                Balance = statement.Balance,
                Date = statement.Date,
            };

            return vm;
        }
    }
}
