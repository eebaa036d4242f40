namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// A key pressed on a keypad: a digit with its value, or one of the two bottom corner keys.
/// </summary>
public class KeypadPressedEventArgs : EventArgs
{
    public KeypadPressedEventArgs(KeypadButtonType type, string value = null)
    {
        Type = type;
        Value = value;
    }

    public KeypadButtonType Type { get; }

    public string Value { get; }
}
