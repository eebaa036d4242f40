using System.Globalization;
using Lanmerix.Mobile.UI.Core.Extensions;

namespace Lanmerix.Mobile.UI.Core.Converters;

/// <summary>
/// Turns text with format markers ('*' bold, '_' branded, '|' important, a literal \n a line break)
/// into formatted text; for a plain text target the text without the markers.
/// </summary>
public class FormattedStringConverter : ValueConverter<string, object>
{
    public override object Convert(string value, Type targetType, object parameter, CultureInfo culture)
    {
        var formatted = (value?.Replace("\\n", "\n")).FormatAttributedString();
        return targetType == typeof(string) ? formatted.ToString() : formatted;
    }

    public override string ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
        throw new NotImplementedException();
}
