/*
 * Runs the promise-to-pay page that shows the customer's upcoming payment. It builds text from
 * AmountLeft and the current due date, and lets the customer add a calendar reminder for that due
 * date. Its continue command passes the payment amount, the promise date and the due date on to
 * the payment method page. Opening the page only posts a "Show" tracking activity.
 */
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using System.Windows.Input;

namespace Lanmerix.Mobile.UI.Model.PromiseToPayV2;

public class YourUpcomingPaymentViewModel : PromiseToPayViewModel
{
    #region Fields

    /// <summary>
    /// Has no change notification. It must be set before PaymentText is first read, which formats
    /// it in pounds sterling.
    /// </summary>
    public int AmountLeft { get; set; }

    private const string yourUpcomingPaymentString = "YourUpcomingPayment";

    private readonly ICalendar _calendar;

    #endregion

    #region Constructors

    public YourUpcomingPaymentViewModel(
        IMessengerHub messenger,
        ILanmerixApi api,
        ICalendar calendar)
        : base(messenger, api)
    {
        _calendar = calendar;
    }

    #endregion

    #region ViewModel

    public override async Task InitAsync() => await PostMIActivityAsync(yourUpcomingPaymentString, "Screen", "Show");

    public string PaymentText => $"Your payment of {FormattedAmountLeft} is due on {FormattedDueDate}. You will need to make this payment to avoid a further charge.";

    public string CalendarText => $"You can add a reminder to your calendar so you don't forget when this payment is due. You'll need to make sure your payment reaches us on time.";

    /// <summary>
    /// Tracking and opening the payment method page run concurrently. The values copied come from
    /// the base class's state.
    /// </summary>
    public ICommand ContinueCommand => new LockingAsyncCommand(_ => Task.WhenAll(
        PostMIActivityAsync(yourUpcomingPaymentString, "ContinueButton"),
        ShowPage<PaymentMethodViewModel>(x =>
        {
            x.PaymentAmount = PaymentAmount;
            x.PromiseDate = PromiseDate;
            x.CurrentPaymentDueDate = CurrentPaymentDueDate;
        })));

    /// <summary>
    /// The reminder goes on CurrentPaymentDueDate, not on the chosen PromiseDate, and is posted
    /// together with the tracking activity.
    /// </summary>
    public ICommand AddCalendarEntryCommand => new AsyncCommand(_ =>
        Task.WhenAll(PostMIActivityAsync(yourUpcomingPaymentString, "AddACalendarReminder"),
        _calendar.AddCalendarEntry(CurrentPaymentDueDate, "Lanmerix Bank: Promise to Pay", $"Your Lanmerix Credit Card payment is due today.")));

    public ICommand BackCommand => new LockingAsyncCommand(_ => Task.WhenAll(
        Messenger.BroadcastAsync(new PopViewMessage()),
        PostMIActivityAsync(yourUpcomingPaymentString, "BackButton")
    ));
    #endregion

    private string FormattedAmountLeft => CurrencyFormatter.FormatAmount(AmountLeft, Currency.GBP);
    /// <summary>
    /// Formats as a two-digit day, the full month name and a four-digit year, following the current
    /// culture's month names.
    /// </summary>
    private string FormattedDueDate => CurrentPaymentDueDate.ToString("dd MMMM yyyy");
}
