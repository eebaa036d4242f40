namespace Lanmerix.Mobile.Common.Domain.Wallet;

using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Lanmerix.Mobile.Common.Network;

/// <summary>
/// Holds the WalletPopupViewedKey name string, and a wrapper that carries pass-through data as one
/// string.
/// </summary>
public static class WalletExtensions
{
    public static string WalletPopupViewedKey = "WalletPopupViewed";
}

public class WalletPassthruData
{
    public string PassthruData { get; set; }
}
