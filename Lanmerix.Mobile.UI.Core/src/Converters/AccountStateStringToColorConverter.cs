using System.Globalization;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Core.Converters;

/// <summary>
/// Colours the account summary state: the over-limit state in the warning colour, any other in
/// the light text colour.
/// </summary>
public class AccountStateStringToColorConverter : ValueConverter<string, Color>
{
    public override Color Convert(string value, Type targetType, object parameter, CultureInfo culture) =>
        (Color)Application.Current.Resources[value == Strings.AccountSummaryOverlimitTop ? "WarningColor" : "GlobalColorTextDefaultLight"];

    public override string ConvertBack(Color value, Type targetType, object parameter, CultureInfo culture) =>
        throw new NotImplementedException();
}
