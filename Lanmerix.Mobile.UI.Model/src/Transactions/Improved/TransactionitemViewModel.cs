/*
 * Builds the rows of a transaction list. An abstract base holds the tap command, an optional
 * appearing command and a last-in-group flag that raises change notification, and each subclass
 * fills these in its constructor. Transaction rows take their display text, a GBP amount and a row
 * height from a Transaction, and open its detail view when tapped. Header rows show a month name
 * or a recent or pending label, and banner rows open another page while posting an analytics
 * activity.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.Transactions.Improved;

public abstract class TransactionListItemViewModel : ViewModelBase
{
    private bool isLastInGroup;
    public ICommand AppearingCommand { get; protected set; }
    public ICommand Command { get; protected set; }

    public bool IsLastInGroup
    {
        get => isLastInGroup;
        set => SetProperty(ref isLastInGroup, value);
    }
}

public class TransactionItemViewModel : TransactionListItemViewModel
{
    public TransactionItemViewModel(IMessengerHub messenger, Transaction transaction, TransactionListItemType listItemType)
    {
        this.Transaction = transaction;
        ItemType = listItemType;
        // The description is upper-cased so that the substring checks below, whose constants are
        // upper case, match whatever the original casing was. When neither check matches, this
        // upper-cased text is what gets displayed.
        PrimaryDescription = transaction.Description.ToUpper();
        GridHeight = 55;

        // The pending check runs first, so a description containing both markers counts as
        // pending. Either match replaces the text with a fixed label and raises the row height
        // from 55 to 60.
        if (PrimaryDescription.Contains(PendingPayitCheck))
        {
            PrimaryDescription = Strings.PayitPendingTransactionText.ToUpper(CultureInfo.InvariantCulture);
            IsPayitPayment = true;
            GridHeight = 60;
        }
        else if (PrimaryDescription.Contains(ProcessedPayitCheck))
        {
            PrimaryDescription = Strings.PayitProcessedTransactionText.ToUpper(CultureInfo.InvariantCulture);
            IsPayitPayment = true;
            GridHeight= 60;
        }

        // The posted date is used when present; a transaction without one is dated by its
        // effective date, shown as a two-digit day, full month name and four-digit year.
        var transactionDate = transaction.PostedDate != null ? transaction.PostedDate.Value : transaction.EffectiveDate;
        SecondaryDescription = transactionDate.ToString("dd MMMM yyyy");
        // The signed amount is passed as is, so CurrencyFormatter decides how negative values are
        // shown.
        Amount = CurrencyFormatter.FormatAmount(transaction.SignedAmount, Currency.GBP);
        this.Command = new LockingAsyncCommand(_ =>
        {
            // The viewed-detail notification goes out through the synchronous Broadcast before the
            // awaited navigation. The lambda reads this.Transaction at tap time and hands it to
            // the detail view model.
            messenger.Broadcast(new DidViewTransactionDetailMessage());
            return messenger.BroadcastAsync(
                OpenViewMessage.For<TransactionDetailViewModel>(
                    vm => vm.SetTransaction(this.Transaction)));
        });
    }

    public TransactionListItemType ItemType { get; }
    public string PayitText { get; set; } = Strings.PayitLogoText;
    public Transaction Transaction { get; }

    public string PrimaryDescription { get; }

    public string SecondaryDescription { get; }

    public string Amount { get; }
    public bool DidViewTransaction { get; set; }
    public bool IsPayitPayment { get; set; }
    public int GridHeight { get; set; }
    public const string PendingPayitCheck = "FASTER PAYMENT";
    public const string ProcessedPayitCheck = "PAYMENT RECEIVED - PAYIT";
}

public class TransactionHeaderViewModel : TransactionListItemViewModel
{
    public TransactionHeaderViewModel(int month, int year)
    {
        // Only the current month and year, read from DateTime.Now, get the recent label. Any other
        // pair shows the month name in the current culture without the year, so month 3 of any
        // earlier year shows just that culture's name for March.
        if (month != DateTime.Now.Month || year != DateTime.Now.Year)
        {
            PrimaryDescription = CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(month);
        }
        else
        {
            PrimaryDescription = Strings.TransactionsRecent;
        }
    }

    public string PrimaryDescription { get; }
}

public class TransactionPendingHeaderViewModel : TransactionListItemViewModel
{
    public string PrimaryDescription => Strings.TransactionsPendingHeader;
}

public class MemberGetMemberItemViewModel : TransactionListItemViewModel
{
    public MemberGetMemberItemViewModel(IMessengerHub messenger, ILanmerixApi api)
    {
        // The navigation broadcast and the analytics post start together, and Task.WhenAll
        // finishes only when both do. The activity labels come from nameof on enum members, so the
        // strings sent are the member names.
        this.Command = new LockingAsyncCommand(_ => Task.WhenAll(messenger.BroadcastAsync(OpenViewMessage.For<MemberGetMemberViewModel>(null)),
                                                                api.PostMiActivity(new Common.Domain.Activity { Category = nameof(ActivityCategoryType.ReferAFriend), Screen = nameof(ActivityScreenType.Transactions), Component = nameof(ActivityComponentType.Banner), Action = "Click" })));
    }
}
/// <summary>
/// Adds no members, so Command and AppearingCommand stay null unless set elsewhere.
/// </summary>
public class DebitCardPayAlertViewModel : TransactionListItemViewModel
{ }

public class LoansItemViewModel : TransactionListItemViewModel
{
    /// <summary>
    /// Analytics labels shared by the click and show events built in the constructor.
    /// </summary>
    private string MiCategory = "Loans";
    private string MiScreen = "Transactions";
    private string MiComponent = "Loan banner";
    public LoansItemViewModel(IMessengerHub messenger, ILanmerixApi lanmerixApi)
    {
        this.Command = new LockingAsyncCommand(_ => Task.WhenAll(messenger.BroadcastAsync(OpenViewMessage.For<LoansViewModel>(null)),
                                                                lanmerixApi.PostMiActivity(new Common.Domain.Activity { Category = MiCategory, Screen = MiScreen, Component = MiComponent, Action = "Click" })));
        // Posts the same labels with action "Show", so each appearance and each tap send separate
        // activities that differ only in their action.
        this.AppearingCommand = new LockingAsyncCommand(_ => lanmerixApi.PostMiActivity(new Common.Domain.Activity { Category = MiCategory, Screen = MiScreen, Component = MiComponent, Action = "Show" }), _ => true);
    }
}
