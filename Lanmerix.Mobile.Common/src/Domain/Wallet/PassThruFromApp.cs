/*
 * Pass-through payload with a wallet type, wallet data and card data; the two constants are the
 * known wallet type values. The card data is held as a string, not as a PassThruCardDataFromApp
 * object.
 */
namespace Lanmerix.Mobile.Common.Domain.Wallet;

using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Lanmerix.Mobile.Common.Network;

public class PassThruFromApp
{
    public const string ApplePayWalletType = "Apple_Pay";
    public const string GooglePayWalletType = "Google_Pay";
    [JsonProperty(PropertyName = "walletType")]
    public string WalletType { get; set; }
    [JsonProperty(PropertyName = "walletData")]
    public string WalletData { get; set; }
    [JsonProperty(PropertyName = "passthruCardDataFromApp")]
    public string PassThruCardDataFromApp { get; set; }
}
