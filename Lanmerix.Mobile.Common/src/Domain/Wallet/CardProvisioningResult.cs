/*
 * The result of provisioning a card: presented and success flags, the token reference id and a
 * TapAndPayResultCode.
 */
namespace Lanmerix.Mobile.Common.Domain.Wallet;

using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Lanmerix.Mobile.Common.Network;

public class CardProvisioningResult
{
    public bool IsPresented { get; set; }
    public bool IsSuccessful { get; set; }
    public string TokenReferenceId { get; set; }
    public TapAndPayResultCode ResultCode { get; set; }
}
