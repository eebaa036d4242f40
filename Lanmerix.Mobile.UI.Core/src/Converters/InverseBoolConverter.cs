using System.Globalization;

namespace Lanmerix.Mobile.UI.Core.Converters;

/// <summary>
/// True becomes false and false becomes true, both ways.
/// </summary>
public class InverseBoolConverter : ValueConverter<bool, bool>
{
    public override bool Convert(bool value, Type targetType, object parameter, CultureInfo culture) => !value;

    public override bool ConvertBack(bool value, Type targetType, object parameter, CultureInfo culture) => !value;
}
