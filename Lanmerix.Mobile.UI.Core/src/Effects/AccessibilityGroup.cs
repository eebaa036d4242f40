namespace Lanmerix.Mobile.UI.Core.Effects;

/// <summary>
/// Allows child elements to be grouped for the purposes of accessibility
/// </summary>
public enum AccessibilityGroup
{
    /// <summary>
    /// Do not perform grouping
    /// </summary>
    None,

    /// <summary>
    /// Combine any accessibility text from child elements into a single piece of accessibility text
    /// </summary>
    GroupChildren,

    /// <summary>
    /// Combine any labels from child elements into a single piece of accessibility text by attempting to get the first, bolded Label on a TableViewCell. This enum does not do RTF stripping.
    /// </summary>
    CombineChildLabels
}
