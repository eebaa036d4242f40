/*
 * Card data for wallet provisioning: billing address (from "userAddress"), card network, token
 * provider, display name, last digits, the opc value, cardholder name and phone number. Every
 * member except the address is a string under a camelCase key.
 */
namespace Lanmerix.Mobile.Common.Domain.Wallet;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Lanmerix.Mobile.Common.Network;

public class OpcResponse
{
    [JsonProperty(PropertyName = "userAddress")]
    public BillingAddress BillingAddress { get; set; }
    [JsonProperty(PropertyName = "cardNetwork")]
    public string CardNetwork { get; set; }
    [JsonProperty(PropertyName = "tokenProvider")]
    public string TokenProvider { get; set; }
    [JsonProperty(PropertyName = "displayName")]
    public string DisplayName { get; set; }
    [JsonProperty(PropertyName = "lastDigits")]
    public string LastDigits { get; set; }
    [JsonProperty(PropertyName = "opc")]
    public string Opc { get; set; }
    [JsonProperty(PropertyName = "cardholderName")]
    public string CardholderName { get; set; }
    [JsonProperty(PropertyName = "phoneNumber")]
    public string PhoneNumber { get; set; }

}
