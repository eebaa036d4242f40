/*
 * Chooses which of the assigned DataTemplates renders each item of a transaction list, by matching
 * the item's runtime type and, for transaction rows, their ItemType. The templates are set from
 * outside through the properties, and any item that matches no specific case gets
 * TransactionTemplate.
 */
using Lanmerix.Mobile.UI.Model.Transactions.Improved;

namespace Lanmerix.Mobile.UI.Core.Transactions;

public class TransactionTemplateSelector : DataTemplateSelector
{
    public DataTemplate TransactionTemplate { get; set; }
    public DataTemplate HeaderTemplate { get; set; }
    public DataTemplate PendingTransactionTemplate { get; set; }
    public DataTemplate PaymentTransactionTemplate { get; set; }
    public DataTemplate MgmTemplate { get; set; }
    public DataTemplate LoansTemplate { get; set; }
    public DataTemplate PendingPostscriptTemplate { get; set; }
    public DataTemplate PendingPaymentTemplate { get; set; }
    public DataTemplate DebitCardPayAlertTemplate { get; set; }

    protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
    {
        switch (item)
        {
            // Both header view model types share one template.
            case TransactionHeaderViewModel:
            case TransactionPendingHeaderViewModel:
                return HeaderTemplate;

            case MemberGetMemberItemViewModel:
                return MgmTemplate;

            case LoansItemViewModel:
                return LoansTemplate;

            // Only Pending, PendingPayment and Payment rows get their own template; any other
            // ItemType breaks out of the switch.
            case TransactionItemViewModel transactionItem:
                if (transactionItem.ItemType == TransactionListItemType.Pending)
                {
                    return PendingTransactionTemplate;
                }

                if (transactionItem.ItemType == TransactionListItemType.PendingPayment)
                {
                    return PendingPaymentTemplate;
                }

                if (transactionItem.ItemType == TransactionListItemType.Payment)
                {
                    return PaymentTransactionTemplate;
                }

                break;

            case PendingTransactionsPostscriptViewModel:
                return PendingPostscriptTemplate;
            
            case DebitCardPayAlertViewModel:
                return DebitCardPayAlertTemplate;
        }

        // Fallback for transaction rows of other kinds, for unmatched types and for a null item,
        // since type patterns never match null.
        return TransactionTemplate;
    }
}
