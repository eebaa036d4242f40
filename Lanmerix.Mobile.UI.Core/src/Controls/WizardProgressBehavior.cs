namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// Describes how to handle the progress calculation for WizardPages.
/// </summary>
public enum WizardProgressBehavior
{
    /// <summary>
    /// Include all pages when calculating progress. If the last page is not the last wizard page, progress will not show 100% even when the last wizard page is reached.
    /// </summary>
    IncludeAll,
    /// <summary>
    /// Skip the final page of wizard when calculating progress. Progress will show 100% when the final page of wizard is reached.
    /// </summary>
    SkipLastPage,
    /// <summary>
    /// Hide and ignore progress. The wizard title will still show the correct page numbers or page names however.
    /// </summary>
    NoProgress
}
