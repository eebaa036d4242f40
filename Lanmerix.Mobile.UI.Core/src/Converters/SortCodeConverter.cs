using System.Globalization;

namespace Lanmerix.Mobile.UI.Core.Converters;

/// <summary>
/// Shows the digits of a sort code in pairs, "123456" as "12-34-56" (at most six digits); the
/// text reads back as shown, dashes and all, as the view models check and strip them.
/// </summary>
public class SortCodeConverter : ValueConverter<string, string>
{
    public override string Convert(string value, Type targetType, object parameter, CultureInfo culture)
    {
        var digits = new string((value ?? string.Empty).Where(char.IsDigit).Take(6).ToArray());
        return string.Join("-", digits.Chunk(2).Select(pair => new string(pair)));
    }

    public override string ConvertBack(string value, Type targetType, object parameter, CultureInfo culture) => value;
}
