/*
 * Payment amount choices numbered one to eight explicitly; none is zero, making it the default
 * value.
 */
namespace Lanmerix.Mobile.UI.Model;

public enum PaymentChoice
{
    none = 0,
    StatementBalance = 1,
    CurrentBalance = 2,
    MinimumPayment = 3,
    FullAmountDue = 4,
    MissedPayment = 5,
    OverLimitAmount = 6,
    RecommendedPayment = 7,
    OtherAmount = 8
}
