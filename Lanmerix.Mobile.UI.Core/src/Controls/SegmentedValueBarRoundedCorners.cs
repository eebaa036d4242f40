namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// Control what parts of a SegmentedValueBar should have rounded edges.
/// </summary>
public enum SegmentedValueBarRoundedCorners
{
    /// <summary>
    /// None is the zero value, so an unset bar has no rounded corners.
    /// </summary>
    None,
    EndsOnly,
    All
}
