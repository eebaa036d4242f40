/*
 * Models one account transaction and the two lists that hold them, posted and pending, which
 * differ only in their embedded key name. Description has no value of its own; it reads and writes
 * Merchant.Description.
 */
using System.CodeDom.Compiler;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.Common.Domain;

[MagicBoxEmbeddedHalKeyName("transaction", MagicBoxEmbeddedHalKeyNameAttribute.SerialisationModeType.Normal)]
public class TransactionList : List<Transaction>
{
}

[MagicBoxEmbeddedHalKeyName("pending_transaction", MagicBoxEmbeddedHalKeyNameAttribute.SerialisationModeType.Normal)]
public class PendingTransactionList : List<Transaction>
{
}

public class Transaction
{
    public string Id { get; set; }
    public Category Category { get; set; }
    public int Amount { get; set; }
    [JsonConverter(typeof(StringEnumConverter))]
    public Currency Currency { get; set; }

    [JsonConverter(typeof(StringEnumConverter))]
    [JsonProperty("transaction_type")]
    public TransactionType Type { get; set; }

    [JsonConverter(typeof(IsoDateTimeConverter))]
    [JsonProperty("posted_date")]
    public DateTimeOffset? PostedDate { get; set; }

    [JsonConverter(typeof(IsoDateTimeConverter))]
    [JsonProperty("effective_date")]
    public DateTimeOffset EffectiveDate { get; set; }
    /// <summary>
    /// Starts as an empty Merchant, so Description can be read or set before any merchant data is
    /// assigned; setting Merchant to null makes Description throw NullReferenceException.
    /// </summary>
    public Merchant Merchant {
        get;
        set;
    } = new Merchant();

    public string Description { get => Merchant.Description; set => Merchant.Description = value; } 
    public string Location { get; set; }
    public string Country { get; set; }

    [JsonConverter(typeof(StringEnumConverter))]
    public PaymentDirection Direction { get; set; }

    /// <summary>
    /// Debits become negative and any other direction keeps Amount's sign: a debit of 250 gives
    /// -250 and a credit of 250 gives 250. It is derived, so it is left out of JSON.
    /// </summary>
    [JsonIgnore]
    public int SignedAmount => Direction == PaymentDirection.Debit ? -Amount : Amount;
}
