/*
 * The provisioning status code, description and pass-through value, read from snake_case keys,
 * plus event args for wallet status changes that carry no data.
 */
namespace Lanmerix.Mobile.Common.Domain.Wallet;

using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Lanmerix.Mobile.Common.Network;

public class WalletProvisioningResult
{
    [JsonProperty("status_code")]
    public string StatusCode { get; set; }
    [JsonProperty("status_description")]
    public string StatusDescription { get; set; }
    [JsonProperty("pass_thruidisdk")]
    public string PassthruIdiSdk { get; set; }
}

public class WalletServiceStatusChangedEventArgs : EventArgs
{

}
