/*
 * A billing address of two lines, city, state, country and postal code, mapped to camelCase keys.
 * OpcResponse carries it under "userAddress".
 */
namespace Lanmerix.Mobile.Common.Domain.Wallet;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Lanmerix.Mobile.Common.Network;

public class BillingAddress
{
    [JsonProperty(PropertyName = "line1")]
    public string Line1 { get; set; }
    [JsonProperty(PropertyName = "line2")]
    public string Line2 { get; set; }
    [JsonProperty(PropertyName = "city")]
    public string City { get; set; }
    [JsonProperty(PropertyName = "state")]
    public string State { get; set; }
    [JsonProperty(PropertyName = "country")]
    public string Country { get; set; }
    [JsonProperty(PropertyName = "postalCode")]
    public string PostalCode { get; set; }
}
