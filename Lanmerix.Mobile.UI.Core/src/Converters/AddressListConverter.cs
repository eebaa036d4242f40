using System.Globalization;

namespace Lanmerix.Mobile.UI.Core.Converters;

/// <summary>
/// Shows a one-line address from the address lookup with each comma-separated part on its own
/// line.
/// </summary>
public class AddressListConverter : ValueConverter<string, string>
{
    public override string Convert(string value, Type targetType, object parameter, CultureInfo culture) =>
        string.Join(Environment.NewLine, (value ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries));

    public override string ConvertBack(string value, Type targetType, object parameter, CultureInfo culture) =>
        throw new NotImplementedException();
}
