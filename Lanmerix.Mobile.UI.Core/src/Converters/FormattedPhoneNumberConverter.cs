using System.Globalization;

namespace Lanmerix.Mobile.UI.Core.Converters;

/// <summary>
/// Groups the digits of a UK phone number as 5-3-3, "07700900123" as "07700 900 123", and reads
/// back the digits alone. A leading '+' is kept.
/// </summary>
public class FormattedPhoneNumberConverter : ValueConverter<string, string>
{
    public override string Convert(string value, Type targetType, object parameter, CultureInfo culture)
    {
        var number = ConvertBack(value, targetType, parameter, culture);
        var plus = number.StartsWith('+') ? "+" : string.Empty;
        var digits = number.TrimStart('+');
        var groups = new[] { digits[..Math.Min(5, digits.Length)], digits.Length > 5 ? digits[5..Math.Min(8, digits.Length)] : "", digits.Length > 8 ? digits[8..] : "" };
        return plus + string.Join(" ", groups.Where(g => g.Length > 0));
    }

    public override string ConvertBack(string value, Type targetType, object parameter, CultureInfo culture) =>
        new string((value ?? string.Empty).Where((c, i) => char.IsDigit(c) || (c == '+' && i == 0)).ToArray());
}
