/*
 * How often, or on which amount basis, a CPA repeats.
 */
namespace Lanmerix.Mobile.Common.Domain;

public enum CpaRecurrence
{
    PaymentDueDate,
    RecommendedPayment,
    Weekly,
    Biweekly,
    FourWeekly,
    Monthly,
    MinimumPayment
}
