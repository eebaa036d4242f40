namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// Represents the different key types.
/// </summary>
public enum KeypadButtonType
{
    /// <summary>
    /// Numeric Digit
    /// </summary>
    Digit,
    /// <summary>
    /// Bottom Left Key
    /// </summary>
    BottomLeft,
    /// <summary>
    /// Bottom Right Key
    /// </summary>
    BottomRight
}
