/*
 * Gives two gradient directions, Horizontal and Vertical; Horizontal is the default value.
 */
namespace Lanmerix.Mobile.UI.Core.Controls;

public enum GradientOrientation
{
    Horizontal,
    Vertical
}
