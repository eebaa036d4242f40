/*
 * Lists the states of an account's central view; Normal is zero and so the default value.
 */
namespace Lanmerix.Mobile.UI.Model.Account
{
    public enum CentralView
    {
        Normal,
        CloseToLimit,
        OverLimit,
        MissedPayment,
        PromiseToPay,
        PaymentArrangement
    }
}
