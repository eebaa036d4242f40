namespace Lanmerix.Mobile.Common.Domain.ECommerce;

/// <summary>
/// Distinguishes between step ups triggered automatically by the digital methods, and
/// those created manually using a Lanmerix service.
/// </summary>
public enum StepUpJourneyType
{
    /// <summary>
    /// Automatic is 0 and is the default.
    /// </summary>
    Automatic,
    Manual,
    InApp,
    NotInApp,
    Push
}
