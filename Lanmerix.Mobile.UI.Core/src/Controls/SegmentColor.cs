namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// Enumeration of available colours that may be displayed by a SegmentedControlSegment.
/// </summary>
public enum SegmentColor
{
    /// <summary>
    /// Primary is the zero value, so a segment with no colour set uses Primary.
    /// </summary>
    Primary,
    Secondary
}
