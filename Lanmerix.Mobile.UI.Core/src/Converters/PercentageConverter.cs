using System.Globalization;

namespace Lanmerix.Mobile.UI.Core.Converters;

/// <summary>
/// Shows a whole percentage as "5%" and reads the number back; text without a number gives 0.
/// </summary>
public class PercentageConverter : ValueConverter<int, string>
{
    public override string Convert(int value, Type targetType, object parameter, CultureInfo culture) => $"{value}%";

    public override int ConvertBack(string value, Type targetType, object parameter, CultureInfo culture) =>
        int.TryParse(value?.Replace("%", string.Empty).Trim(), out var percentage) ? percentage : 0;
}
