/*
 * Builds the transactions page for a single product. A load fetches the product id first, then
 * optionally loan eligibility, then the pending and posted transactions in parallel, and turns
 * them into one flat list of headers, items, footer and promo banner in Items. It then fills the
 * balance, credit limit and available figures from the product details. Posted transactions are
 * kept after their first successful fetch, while pending ones are fetched on every load. A change
 * in pending spend after the first load clears the product-details cache and asks the account view
 * to refresh. A refresh message triggers a reload, and returning from a transaction detail skips
 * the reload on the next appearance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.Transactions.Improved
{
    public class TransactionsViewModel : PageViewModelBase
    {
        /// <summary>
        /// Set during LoadAsync before the list is built, because GetPromo reads it while the
        /// posted transactions are processed.
        /// </summary>
        private bool IsEligibleForLoan;
        private readonly ILanmerixApi api;
        /// <summary>
        /// Total of the pending non-credit amounts from the previous load, compared with the new
        /// total to detect a change.
        /// </summary>
        private int lastPendingSpend;
        /// <summary>
        /// Becomes true after the first list build. It separates "not loaded yet" from "loaded but
        /// empty" and stops the first load from triggering an account refresh.
        /// </summary>
        private bool didInitialLoad = false;
        /// <summary>
        /// Set by DidViewTransactionDetailMessage so that the next OnAppearingAsync skips the
        /// reload once.
        /// </summary>
        private bool didViewTransactionDetail;
        private string productId;
        /// <summary>
        /// Cached posted-transaction list items; once set, they are reused on later loads instead
        /// of being refetched.
        /// </summary>
        private List<TransactionListItemViewModel> nonPendingTransactions;
        private IEnumerable<Transaction> pending;
        private readonly IMessengerHub messenger;
        private TransactionListItemViewModel selectedItem;
        private string creditLimit;
        private string available;
        private string balance;
        private string accountSummaryState;
        /// <summary>
        /// Chooses the pending footer: a debit-card payment alert when true, otherwise the
        /// processing-time note.
        /// </summary>
        public bool isDebitCardPayment { get; set; }

        public ObservableCollectionEx<TransactionListItemViewModel> Items { get; } = new ObservableCollectionEx<TransactionListItemViewModel>();

        public TransactionsViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger)
        {
            this.api = api;
            this.messenger = messenger;
            // Each refresh message starts a full reload of the product, transactions and account
            // figures.
            messenger.Subscribe<RefreshApiMessage>(_ => LoadAsync());
            messenger.Subscribe<DidViewTransactionDetailMessage>(_ => didViewTransactionDetail = true);
        }

        public ICommand SnoopPromoCommand => new LockingAsyncCommand(async _ =>
        {
            await Task.WhenAll(
                messenger.BroadcastAsync(OpenViewMessage.For<SaveWithSnoopViewModel>(x => x.SnoopCalledFrom = SnoopCalledFrom.Transaction)),
                api.PostMiActivity(new Common.Domain.Activity
                {
                    Category = "Snoop",
                    Screen = "Transactions",
                    Component = "SnoopTransactionBanner",
                    Action = "Click"
                }));
        });

        public override async Task OnAppearingAsync()
        {
            // Coming back from a transaction detail keeps the current list; the flag is then reset
            // so the next appearance reloads.
            if (!didViewTransactionDetail)
            {
                await LoadAsync();
            }

            didViewTransactionDetail = false;
            await LoadSnoopPopUp();
            await base.OnAppearingAsync();

            // Short delay to prevent an unwanted intermittent reload on appearing.
            await Task.Delay(500);
            IsLoading = false;
        }

        private async Task LoadSnoopPopUp()
        {
            // The popup is queued only when the Snoop feature is enabled and the build data says
            // it should still be shown.
            if (FeatureExtension.IsEnabled(Feature.Snoop) && BuildData.Instance.ShouldShowPopup("SnoopPopup")) {
                await Messenger.BroadcastAsync(OpenViewMessage.ForQueue<SnoopSplashScreenPopupViewModel>());
            }
        }

        private async Task LoadAsync()
        {
            // Clearing first empties the list while the load runs.
            Items.Clear();

            await TryRequestWithLoadingProgress(api, async () =>
            {
                // The product id must be fetched first, because every later call in this load uses
                // it.
                productId = await LanmerixApiSingleProduct.GetSingleProductId(api);

                // Load if Eligible
                if (FeatureExtension.IsEnabled(Feature.LoanReferralTransactions))
                {
                    var loanResult = await api.GetLoanReferral();
                    IsEligibleForLoan = loanResult.HasResponse && loanResult.Response.Any();
                }

                await UpdateTransactionsAsync();

                var details = await api.GetProductDetails(productId);
                if (details.HasResponse)
                {
                    var state = details.Response.Status;
                    Balance = CurrencyFormatter.FormatAmount(details.Response.CurrentBalance);
                    CreditLimit = CurrencyFormatter.FormatAmount(details.Response.CreditLimit);
                    // Over the limit, Available shows the overlimit amount and the label switches
                    // to the overlimit text; otherwise it shows the available credit.
                    if (state == SummaryState.OverLimit || state == SummaryState.OverLimitMissedPayment)
                    {
                        Available = CurrencyFormatter.FormatAmount(details.Response.OverlimitAmount);
                        AccountSummaryState = Strings.AccountSummaryOverlimitTop;
                    }
                    else
                    {
                        Available = CurrencyFormatter.FormatAmount(details.Response.AvailableCredit);
                        AccountSummaryState = Strings.AccountsAccountLabelAvailable;
                    }
                }
            });
        }

        private async Task UpdateTransactionsAsync()
        {
            var pendingTransactions = GetPendingTransactionsAsync();
            var nonPending = GetNonPendingTransactionsAsync();

            // Both fetches run at once. Pending items come first in the list and posted items
            // follow.
            await Task.WhenAll(pendingTransactions, nonPending);

            Items.Clear();

            var itemList = new List<TransactionListItemViewModel>();
            itemList.AddRange(await pendingTransactions.ConfigureAwait(false));
            itemList.AddRange(await nonPending.ConfigureAwait(false));

            Items.AddRange(itemList);

            didInitialLoad = true;
            // These computed properties depend on Items and didInitialLoad, so the view is told to
            // re-read them.
            OnPropertyChanged(nameof(IsTransactionListEmpty));
            OnPropertyChanged(nameof(IsTransactionLoadedButEmpty));
        }

        private async Task<List<TransactionListItemViewModel>> GetNonPendingTransactionsAsync()
        {
            if (nonPendingTransactions == null)
            {
                var transactions = await api.GetTransactions(productId).TryGetResult();
                // A failed fetch returns an empty list and leaves the cache unset, so the next
                // load tries again.
                if (transactions == null)
                {
                    return new List<TransactionListItemViewModel>();
                }
                nonPendingTransactions = await Task.Run(() => ProcessNonPendingTransactions(transactions));
            }

            return nonPendingTransactions;
        }

        private List<TransactionListItemViewModel> ProcessNonPendingTransactions(IEnumerable<Transaction> transactions)
        {
            if (transactions == null || !transactions.Any())
            {
                return new List<TransactionListItemViewModel>();
            }

            var items = new List<TransactionListItemViewModel>();

            // Sorted newest first; the groups keep that order, so each month/year group appears
            // with its newest transactions first.
            var grouped = transactions
                .OrderByDescending(t => t.PostedDate)
                .GroupBy(t => new
                {
                    t.PostedDate.Value.Month,
                    t.PostedDate.Value.Year
                });

            foreach (var group in grouped)
            {
                items.Add(new TransactionHeaderViewModel(group.Key.Month, group.Key.Year));
                foreach (var t in group)
                {
                    var type = t.Direction == PaymentDirection.Credit ? TransactionListItemType.Payment : TransactionListItemType.Purchase;
                    items.Add(new TransactionItemViewModel(Messenger, t, type));
                }
                // The last item in each group is flagged as the end of its group.
                items.Last().IsLastInGroup = true;
            }

            var promo = GetPromo();
            if (promo != null)
            {
                int promoPosition = 0;
                int count = 0;
                // Promo placement. If a group is in the current month, the promo goes at its count
                // plus one, which is directly after that group's items when it is the first group
                // (header at 0, five items at 1–5, promo at 6). Otherwise it goes right after the
                // third transaction counted across groups; for groups of 2 and 4, the third
                // transaction sits at index 4, so the promo goes at 5. With neither case, the
                // position stays 0 and the promo is appended.
                foreach (var group in grouped)
                {
                    if (group.Key.Month == DateTime.Now.Month)
                    {
                        promoPosition = group.Count() + 1;
                        break;
                    }

                    foreach (var t in group)
                    {
                        count++;
                        if (count == 3)
                        {
                            promoPosition = items.IndexOf(items.Where(i => i is TransactionItemViewModel id && id.Transaction == t).First()) + 1;
                            break;
                        }
                    }

                    if (promoPosition > 0)
                    {
                        break;
                    }
                }

                InsertPromo(items, promo, promoPosition);
            }

            return items;
        }

        private async Task<IEnumerable<TransactionListItemViewModel>> GetPendingTransactionsAsync()
        {
            // The raw result is kept in the pending field, and the items are built off the calling
            // thread.
            pending = await api.GetPendingTransactions(productId).TryGetResult();
            return await Task.Run(() => ProcessPendingTransactions(pending));
        }

        private IEnumerable<TransactionListItemViewModel> ProcessPendingTransactions(IEnumerable<Transaction> pendingTransactions)
        {
            // A failed fetch (null) or an empty sequence returns early.
            if (pendingTransactions == null || !pendingTransactions.Any())
            {
                return Enumerable.Empty<TransactionListItemViewModel>();
            }

            var items = pendingTransactions
                .Select(t => new TransactionItemViewModel(Messenger, t, t.Type == TransactionType.PendingCredit ? TransactionListItemType.PendingPayment : TransactionListItemType.Pending))
                .ToList<TransactionListItemViewModel>();

            items.Insert(0, new TransactionPendingHeaderViewModel());

            if (FeatureExtension.IsEnabled(Feature.ImprovedTransactions))
            {
                // Sums only non-credit amounts. After the first load, a change (for example 40 to
                // 55) clears the product-details cache and broadcasts a refresh so the account
                // figures catch up.
                var totalSpend = pendingTransactions.Where(x => x.Type != TransactionType.PendingCredit).Sum(x => x.Amount);
                if (didInitialLoad && lastPendingSpend != totalSpend)
                {
                    api.ClearProductDetailsCache(productId);
                    messenger.Broadcast(new RefreshAccountViewMessage());
                }
                lastPendingSpend = totalSpend;

                if(isDebitCardPayment)
                {
                    items.Add(new DebitCardPayAlertViewModel());
                }
                else
                {
                    items.Add(new PendingTransactionsPostscriptViewModel());
                }
            }

            // Marks the footer, or the last pending item when there is no footer, as the end of
            // the pending group.
            items.Last().IsLastInGroup = true;
            return items;
        }

        private TransactionListItemViewModel GetPromo()
        {
            // Loan referral takes precedence; the member-get-member banner is used only when the
            // user is not loan-eligible or that feature is off.
            if (FeatureExtension.IsEnabled(Feature.LoanReferralTransactions) && IsEligibleForLoan)
            {
                return new LoansItemViewModel(Messenger, api);
            }

            if (FeatureExtension.IsEnabled(Feature.MemberGetMember))
            {
                // Each time this banner is chosen, a "show" activity is posted; the post is
                // started without being awaited.
                TryRequest(api, async () => await api.PostMiActivity(new Common.Domain.Activity
                {
                    Category = "ReferAFriend",
                    Screen = "Transactions",
                    Component = "Banner",
                    Action = "show"
                }));

                return new MemberGetMemberItemViewModel(Messenger, api);
            }

            return null;
        }

        private static void InsertPromo(List<TransactionListItemViewModel> items, TransactionListItemViewModel promo, int promoPosition)
        {
            // Position 0 means append. The promo becomes the group end, and the item before it,
            // which held that flag, loses it.
            if (promoPosition == 0)
            {
                items.Add(promo);
                promo.IsLastInGroup = true;
                items[items.Count - 2].IsLastInGroup = false;
            }
            else
            {
                items.Insert(promoPosition, promo);
                var itemBefore = items[promoPosition - 1];
                // If the promo lands right after a group's last item, it takes over the
                // end-of-group flag so the group still ends correctly.
                if (itemBefore.IsLastInGroup)
                {
                    itemBefore.IsLastInGroup = false;
                    promo.IsLastInGroup = true;
                }
            }
        }

        public TransactionListItemViewModel SelectedItem
        {
            get => selectedItem;
            // The selected item's command runs, then the selection is reset to null so the same
            // item can be tapped again.
            set
            {
                SetProperty(ref selectedItem, value);
                value?.Command?.Execute(null);
                if (value != null)
                    SelectedItem = null;
            }
        }

        public string CreditLimit
        {
            get => creditLimit;
            set => SetProperty(ref creditLimit, value);
        }

        public string Available
        {
            get => available;
            set => SetProperty(ref available, value);
        }

        public string Balance
        {
            get => balance;
            set => SetProperty(ref balance, value);
        }

        public bool IsTransactionListEmpty => Items.Count == 0;
        /// <summary>
        /// True only once a load has finished and produced no items, so an empty message is not
        /// shown while loading.
        /// </summary>
        public bool IsTransactionLoadedButEmpty => didInitialLoad && IsTransactionListEmpty;
        public string AccountSummaryState
        {
            get { return accountSummaryState; }
            set { SetProperty(ref accountSummaryState, value); }
        }

        public override string AutoTrackedScreenName => "Transactions";
    }
}
