/*
 * Card details for wallet use: embossed name, last four digits, type, issue and expiry dates, and
 * recently-issued and PIN-blocked flags. Every field, flags and dates included, is kept as the raw
 * string from its snake_case key, with no parsing.
 */
namespace Lanmerix.Mobile.Common.Domain.Wallet;

using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Lanmerix.Mobile.Common.Network;

public class CardDetailsResult
{
    [JsonProperty("embossed_name")]
    public string EmbossedName { get; set; }

    [JsonProperty("card_last4digits")]
    public string CardLast4Digits { get; set; }

    [JsonProperty("card_type")]
    public string CardType { get; set; }

    [JsonProperty("is_recentlyissued")]
    public string IsRecentlyIssued { get; set; }

    [JsonProperty("date_ofissue")]
    public string DateOfIssue { get; set; }

    [JsonProperty("expiry_date")]
    public string ExpiryDate { get; set; }

    [JsonProperty("is_pinblocked")]
    public string IsPinBlocked { get; set; }
}
