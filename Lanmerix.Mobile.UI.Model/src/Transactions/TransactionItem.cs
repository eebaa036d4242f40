using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.UI.Model.Transactions;

public class RefreshingItem : TransactionListItem
{
    /// <summary>
    /// Shared instance, so one refreshing placeholder can be reused in any list.
    /// </summary>
    public static readonly RefreshingItem Default = new RefreshingItem();
}

public class TransactionItem : TransactionListItem
{
    /// <summary>
    ///     Gets or sets the transaction identifier.
    /// </summary>
    public string TransactionId { get; set; }

    /// <summary>
    ///     Gets or sets the amount.
    /// </summary>
    public int Amount { get; set; }

	public string AmountString => CurrencyFormatter.FormatAmount(Amount, Currency.GBP);

	/// <summary>
	///     Gets or sets the merchant.
	/// </summary>
	public string Merchant { get; set; }

    /// <summary>
    ///     Creates a new <see cref="TransactionItem" /> from the specified transaction.
    /// </summary>
    /// <param name="transaction">The transaction.</param>
    public static TransactionItem FromTransaction(Transaction transaction)
    {
        // Amount takes SignedAmount in minor units, which makes debits and credits format with
        // their sign.
        return new TransactionItem
        {
            TransactionId = transaction.Id,
            Amount = transaction.SignedAmount,
            Merchant = GetTitle(transaction),
        };
    }

    private static string GetTitle(Transaction transaction)
    {
        // The merchant description is preferred, but only when it has visible text. Blank or
        // whitespace values fall back to the transaction's own description, which may itself be
        // null.
        if (!string.IsNullOrWhiteSpace(transaction?.Merchant?.Description))
        {
            return transaction.Merchant.Description;
        }
        else
        {
            return transaction.Description;
        }
    }
}

public class TransactionListGroupHeader : TransactionListItem
{
    public string Title { get; set; }
}

public abstract class TransactionListItem
{
}
