using System.Globalization;

namespace Lanmerix.Mobile.UI.Core.Converters;

/// <summary>
/// Says when a summary was refreshed, by local calendar day: "today", "yesterday" or "3 days
/// ago"; with SummaryDateFormat.Long as parameter the time follows, "today at 10:53".
/// </summary>
public class SummaryRefreshTimeConverter : ValueConverter<DateTimeOffset, string>
{
    public override string Convert(DateTimeOffset value, Type targetType, object parameter, CultureInfo culture)
    {
        var local = value.ToLocalTime();
        var days = (DateTime.Now.Date - local.Date).Days;
        var day = days switch
        {
            <= 0 => "today",
            1 => "yesterday",
            _ => $"{days} days ago"
        };
        return parameter is SummaryDateFormat.Long ? $"{day} at {local:HH:mm}" : day;
    }

    public override DateTimeOffset ConvertBack(string value, Type targetType, object parameter, CultureInfo culture) =>
        throw new NotImplementedException();
}
