/*
 * Lists next-payment states, including day countdown members from Upcoming5Days down to
 * Upcoming0Days; PromiseToPay is zero and so the default value.
 */
namespace Lanmerix.Mobile.UI.Model.Account
{
    public enum NextPayment
    {
        PromiseToPay,
        PaymentArrangement,
        OverLimit,
        MissedPayment,
        CoveredByDirectDebit,
        NoUpcomingPayment,
        AllPaid,
        SomePaid,
        UpcomingPayment,
        Upcoming5Days,
        Upcoming4Days,
        Upcoming3Days,
        Upcoming2Days,
        Upcoming1Day,
        Upcoming0Days
    }
}
