/*
 * Gives two circle sizing modes, Fit and Fill; Fit is the default zero value.
 */
namespace Lanmerix.Mobile.UI.Core.Controls;

public enum CircleSizeMode
{
    Fit,
    Fill
}
