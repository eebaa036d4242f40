using System.Globalization;

namespace Lanmerix.Mobile.UI.Core.Converters;

/// <summary>
/// Hands a date picker the local date and time of a DateTimeOffset, and back.
/// </summary>
public class DateTimeOffsetToDateTimeConverter : ValueConverter<DateTimeOffset, DateTime>
{
    public override DateTime Convert(DateTimeOffset value, Type targetType, object parameter, CultureInfo culture) => value.LocalDateTime;

    public override DateTimeOffset ConvertBack(DateTime value, Type targetType, object parameter, CultureInfo culture) => new DateTimeOffset(value);
}
