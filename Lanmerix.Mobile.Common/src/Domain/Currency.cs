namespace Lanmerix.Mobile.Common.Domain;

/// <summary>
/// Only GBP is supported.
/// </summary>
public enum Currency
{
    /// <summary>
    /// The GBP currency.
    /// </summary>
    GBP,
}
