using System.Globalization;

namespace Lanmerix.Mobile.UI.Core.Converters;

/// <summary>
/// Formats a date as it is typed: digits are split by '/' after the day and the month, so
/// "0512" shows as "05/12" and "05122023" as "05/12/2023". The text reads back unchanged.
/// </summary>
public class DateConverter : ValueConverter<string, string>
{
    public override string Convert(string value, Type targetType, object parameter, CultureInfo culture)
    {
        var digits = new string((value ?? string.Empty).Where(char.IsDigit).Take(8).ToArray());
        if (digits.Length <= 2)
            return digits;
        if (digits.Length <= 4)
            return digits[..2] + "/" + digits[2..];
        return digits[..2] + "/" + digits[2..4] + "/" + digits[4..];
    }

    public override string ConvertBack(string value, Type targetType, object parameter, CultureInfo culture) => value;
}
