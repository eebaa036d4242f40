using System.Globalization;

namespace Lanmerix.Mobile.UI.Core.Converters;

/// <summary>
/// Shows a payment date as day, month name and year, e.g. "5 March 2024".
/// </summary>
public class PaymentDateTimeConverter : ValueConverter<DateTime, string>
{
    public override string Convert(DateTime value, Type targetType, object parameter, CultureInfo culture) =>
        value.ToString("d MMMM yyyy", culture ?? CultureInfo.CurrentCulture);

    public override DateTime ConvertBack(string value, Type targetType, object parameter, CultureInfo culture) =>
        DateTime.ParseExact(value, "d MMMM yyyy", culture ?? CultureInfo.CurrentCulture);
}
