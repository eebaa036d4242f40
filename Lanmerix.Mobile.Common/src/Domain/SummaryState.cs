/*
 * Lists account summary states with implicit values from 0 to 11, so inserting a member renumbers
 * every later one.
 */
namespace Lanmerix.Mobile.Common.Domain
{
    /// <summary>
    /// Unknown is the default value.
    /// </summary>
    public enum SummaryState
    {
        Unknown,
        UpToDate,
        OverLimit,
        MissedPayment,
        /// <summary>
        /// A single combined state, not a flag union, since 2 | 3 gives 3.
        /// </summary>
        OverLimitMissedPayment,
        PreDeliquent,
        AccountInformation,
        Closed,
        NewCard,
        Reinstatement,
        NoPaymentDue,
        PaymentOverdue
    }
}
