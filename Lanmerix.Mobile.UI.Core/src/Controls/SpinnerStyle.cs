namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// Used to style the appearance of the spinner (Default grey/black circle with white background or blue circle and white background for Login spinner)
/// </summary>
public enum SpinnerStyle
{
    /// <summary>
    /// Default is the zero value, so an unset spinner style shows the default appearance.
    /// </summary>
    Default,
    Login
}
