using System.Globalization;
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.UI.Core.Converters;

/// <summary>
/// Shows a card number in groups of four digits, or 4-6-5 for an American Express card (the
/// parameter); other characters, such as masking dashes, count as digits.
/// </summary>
public class FormattedCardConverter : ValueConverter<string, string>
{
    public override string Convert(string value, Type targetType, object parameter, CultureInfo culture)
    {
        var number = (value ?? string.Empty).Replace(" ", string.Empty);
        var groups = parameter is PaymentCardType.AmericanExpress ? new[] { 4, 6, 5 } : new[] { 4, 4, 4, 4, 4 };
        var parts = new List<string>();
        var position = 0;
        foreach (var size in groups)
        {
            if (position >= number.Length)
                break;
            parts.Add(number.Substring(position, Math.Min(size, number.Length - position)));
            position += size;
        }
        return string.Join(" ", parts);
    }

    public override string ConvertBack(string value, Type targetType, object parameter, CultureInfo culture) =>
        (value ?? string.Empty).Replace(" ", string.Empty);
}
