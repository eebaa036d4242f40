/*
 * Chooses which logo file LanmerixSpinner shows.
 */
namespace Lanmerix.Mobile.UI.Core.Controls;

public enum SpinnerStyle {
    Default,
    White,
}
