namespace Lanmerix.Mobile.UI.Core.Converters;

/// <summary>
/// Convert times to either short or long summary formats. Short format is in the form "3 days ago", "today" and the long format is "3 days ago at 10:53", "today at 10:53", "yesterday 13:00".
/// </summary>
public enum SummaryDateFormat
{
    /// <summary>
    /// Short is the zero value, so an unset format gives the form without the time.
    /// </summary>
    Short,
    Long
}
