/*
 * Holds the GoogleWallet wallet id and stable hardware id, mapped to camelCase keys.
 */
namespace Lanmerix.Mobile.Common.Domain.Wallet;

using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Lanmerix.Mobile.Common.Network;

public class GoogleWallet
{
    [JsonProperty(PropertyName = "walletId")]
    public string WalletId { get; set; }
    [JsonProperty(PropertyName = "stableHardwareId")]
    public string StableHardwareId { get; set; }
}
