/*
 * Gives three page backgrounds; Default is the zero value that an unset field holds.
 */
namespace Lanmerix.Mobile.UI.Core.Controls;

public enum PageBackground
{
    Default,
    BrandedBlue,
    BrandedWhite
}
