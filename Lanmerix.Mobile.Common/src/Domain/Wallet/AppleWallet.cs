/*
 * Holds the AppleWallet certificates, nonce and signature as strings, mapped to the camelCase keys
 * walletCertificates, walletNonce and walletSignature.
 */
namespace Lanmerix.Mobile.Common.Domain.Wallet;

using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Lanmerix.Mobile.Common.Network;

public class AppleWallet
{
    [JsonProperty(PropertyName = "walletCertificates")]
    public string WalletCertificates { get; set; }
    [JsonProperty(PropertyName = "walletNonce")]
    public string WalletNonce { get; set; }
    [JsonProperty(PropertyName = "walletSignature")]
    public string WalletSignature { get; set; }
}
