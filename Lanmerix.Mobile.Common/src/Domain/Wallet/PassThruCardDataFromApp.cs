/*
 * Card nickname, payment network and cardholder name that the app passes through, under camelCase
 * keys.
 */
namespace Lanmerix.Mobile.Common.Domain.Wallet;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Lanmerix.Mobile.Common.Network;

public class PassThruCardDataFromApp
{
    [JsonProperty(PropertyName = "cardNickname")]
    public string CardNickname { get; set; }
    [JsonProperty(PropertyName = "paymentNetwork")]
    public string PaymentNetwork { get; set; }
    [JsonProperty(PropertyName = "cardholderName")]
    public string CardholderName { get; set; }
}
