using Newtonsoft.Json;

namespace Lanmerix.Mobile.Common.Domain.Wallet.Entities;

/// <summary>
/// The bank's answer to a wallet provisioning request; ForWalletSdk is the Base64 payload for the
/// wallet SDK.
/// </summary>
public class WalletResponse
{
    [JsonProperty(PropertyName = "forWalletSdk")]
    public string ForWalletSdk { get; set; }
}
