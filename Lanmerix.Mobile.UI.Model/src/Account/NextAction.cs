/*
 * Lists the next actions an account can prompt, from missed-payment and limit states to offers and
 * a repayment plan; None is the default.
 */
namespace Lanmerix.Mobile.UI.Model.Account
{
    public enum NextAction
    {
        None,
        MissedPaymentAndIsOverLimit,
        MissedPaymentNotOverLimit,
        PaymentArrangement,
        PromiseToPay,
        CloseToCreditLimit,
        OverLimit,
        CliOffer,
        BalanceTransferOffer,
        LoansOffer,
        YourRepaymentPlan
    }
}
