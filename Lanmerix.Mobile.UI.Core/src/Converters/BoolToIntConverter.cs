using System.Globalization;

namespace Lanmerix.Mobile.UI.Core.Converters;

/// <summary>
/// True gives 1 and false gives 0 (used for opacity).
/// </summary>
public class BoolToIntConverter : ValueConverter<bool, int>
{
    public override int Convert(bool value, Type targetType, object parameter, CultureInfo culture) => value ? 1 : 0;

    public override bool ConvertBack(int value, Type targetType, object parameter, CultureInfo culture) => value != 0;
}
