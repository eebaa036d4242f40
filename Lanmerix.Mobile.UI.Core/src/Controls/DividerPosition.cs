namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// Describes the position of a TableRow Divider.
/// </summary>
public enum DividerPosition
{
    /// <summary>
    /// Both is a separate member, not a flag combination of Top and Bottom.
    /// </summary>
    None,
    Top,
    Bottom,
    Both
}
