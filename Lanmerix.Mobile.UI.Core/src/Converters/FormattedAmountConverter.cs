using System.Globalization;
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.UI.Core.Converters;

/// <summary>
/// Shows an amount in pence as pounds and reads it back. The parameter "pence|symbol|grouping"
/// (each true or false, all true when absent) says whether pence are always shown, whether the
/// pound sign leads and whether thousands are grouped: 123456 gives "£1,234.56", or "1234.56" with
/// "true|false|false" and "1234.56" or "1234" with "false|false" (pence only when not zero).
/// </summary>
public class FormattedAmountConverter : ValueConverter<int, string>
{
    public override string Convert(int value, Type targetType, object parameter, CultureInfo culture) => Format(value, parameter);

    public override int ConvertBack(string value, Type targetType, object parameter, CultureInfo culture) =>
        string.IsNullOrWhiteSpace(value) ? 0 : value.Replace(",", string.Empty).ConvertFromFormattedAmount();

    internal static string Format(int pence, object parameter)
    {
        var flags = (parameter as string)?.Split('|').Select(x => bool.TryParse(x, out var flag) && flag).ToArray() ?? [];
        bool Flag(int index) => index >= flags.Length || flags[index];

        var format = (Flag(2) ? "#,0" : "0") + (Flag(0) ? ".00" : ".##");
        var text = (Math.Abs(pence) / 100m).ToString(format, CultureInfo.InvariantCulture);
        return (pence < 0 ? "-" : string.Empty) + (Flag(1) ? "£" : string.Empty) + text;
    }
}
