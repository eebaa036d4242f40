/*
 * Kinds of rows in the transaction list: purchase, payment, pending and pending payment.
 */
namespace Lanmerix.Mobile.UI.Model.Transactions.Improved;

public enum TransactionListItemType
{
    Purchase,
    Payment,
    Pending,
    PendingPayment
}
