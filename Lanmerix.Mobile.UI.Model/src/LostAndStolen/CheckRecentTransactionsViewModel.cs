/*
 * Shows the customer's recent transactions, newest first, and asks whether they recognise them.
 * Either answer files the lost-and-stolen report with the loss details held in the base class; the
 * two answers differ only in the outcome sent. The customer moves on only when the report returns
 * true: to the card-blocked screen if the transactions are recognised, and to the fraud call
 * screen if not. The activity post for each button runs alongside the report.
 */
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.Transactions.Improved;

namespace Lanmerix.Mobile.UI.Model.LostAndStolen;

public class CheckRecentTransactionsViewModel : LostAndStolenBaseViewModel
{
    private string _introParagraph;
    public override string AutoTrackedScreenName => "L&SCheckRecentTransactions";
    public ObservableCollectionEx<TransactionListItemViewModel> Items { get; } = new();

    public CheckRecentTransactionsViewModel(IMessengerHub messenger, IPlatformService platformService, ILanmerixApi api) 
        : base(messenger, platformService, api)
    {
    }

    /// <summary>
    /// Items is cleared before refilling, so appearing again does not duplicate rows; the intro
    /// text is set afterwards, so it counts the new items.
    /// </summary>
    public override async Task OnAppearingAsync()
    {
        await base.OnAppearingAsync();

        var transactionViewModels = ProcessTransactions(RecentTransactions);

        Items.Clear();
        Items.AddRange(transactionViewModels);

        IntroParagraph = GetIntroParagraph(Items.Count);
    }

    /// <summary>
    /// Exactly one gives the singular text; any other count, zero included, gives the plural text,
    /// which takes its number from Items.Count rather than from the argument.
    /// </summary>
    public string GetIntroParagraph(int numberOfTransactions) =>
        numberOfTransactions == 1 ?
            $"Here is your recent transaction, please review this and let us know if you don't recognise it." :
            $"Here are your {Items.Count} recent transactions, please review these and let us know if you don't recognise any of them.";

    public string IntroParagraph
    {
        get => _introParagraph;
        protected set => SetProperty(ref _introParagraph, value);
    }

    private List<TransactionListItemViewModel> ProcessTransactions(IEnumerable<Transaction> transactions)
    {
        var viewModels = new List<TransactionListItemViewModel>();

        // Sorted by PostedDate descending, so the latest posting comes first.
        foreach (var transaction in transactions.OrderByDescending(t => t.PostedDate))
        {
            // Incoming payments are shown as Lanmerix payments; everything else is treated as a
            // merchant transaction.
            var typeOfTransaction = transaction.Direction == PaymentDirection.Credit ?
                TransactionListItemType.Payment : TransactionListItemType.Purchase;

            viewModels.Add(new TransactionItemViewModel(Messenger, transaction, typeOfTransaction));
        }

        return viewModels;
    }
    
    public ICommand RecogniseCommand => new LockingAsyncCommand(async _ =>
    {
        // Outcome is NoDisputedTransactions; the other fields are copied from the base class.
        var request = new LostAndStolenRequest
        {
            LossType = LossType,
            Outcome = LostAndStolenOutcome.NoDisputedTransactions,
            PinCompromised = PinCompromised,
            DateOfLoss = DateOfLoss
        };

        var tasks = ReportLostAndStolen(request);
        var postMITask = PostMIActivityAsync("RecogniseTheseButton", "click");
        // Both tasks are awaited together; if either throws, WhenAll rethrows and no page opens.
        await Task.WhenAll(tasks, postMITask);

        // The report task has already finished, so awaiting it again only reads its boolean; false
        // leaves the customer on this screen.
        if (!await tasks)
        {
            return;
        }

        await Messenger.BroadcastAsync(OpenViewMessage.For<YourCardIsBlockedViewModel>(x => x.SetModel(this)));
    });

    public ICommand DontRecogniseCommand => new LockingAsyncCommand(async _ =>
    {
        var request = new LostAndStolenRequest
        {
            LossType = LossType,
            Outcome = LostAndStolenOutcome.DisputedTransactions,
            PinCompromised = PinCompromised,
            DateOfLoss = DateOfLoss
        };

        // Same request as the recognise path apart from the outcome; after it succeeds, the
        // customer is sent to the fraud call screen instead.
        var tasks = ReportLostAndStolen(request);
        var postMITask = PostMIActivityAsync("DontRecogniseTheseButton", "click");
        await Task.WhenAll(tasks, postMITask);

        if (!await tasks)
        {
            return;
        }

        await Messenger.BroadcastAsync(OpenViewMessage.For<CallUsFraudViewModel>(x => x.SetModel(this)));
    });
}
