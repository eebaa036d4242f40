/*
 * A footer item placed after the pending transactions, showing a fixed note on how long payments
 * take to process.
 */
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.UI.Model.Transactions.Improved
{
    public class PendingTransactionsPostscriptViewModel : TransactionListItemViewModel
    {
        public string Text => "Payments can take up to 2 working days to process.";

        public PendingTransactionsPostscriptViewModel()
        {
        }
    }
}
