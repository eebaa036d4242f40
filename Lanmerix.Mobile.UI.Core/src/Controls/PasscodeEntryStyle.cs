/*
 * Gives two passcode entry styles, Default and Login; Default is the zero value.
 */
namespace Lanmerix.Mobile.UI.Core.Controls;

public enum PasscodeEntryStyle
{
    Default,
    Login
}
