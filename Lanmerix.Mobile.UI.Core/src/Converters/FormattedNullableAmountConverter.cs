using System.Globalization;
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.UI.Core.Converters;

/// <summary>
/// As FormattedAmountConverter for an amount that may be missing: no amount shows as empty text,
/// and empty text reads back as no amount.
/// </summary>
public class FormattedNullableAmountConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
        value is int pence ? FormattedAmountConverter.Format(pence, parameter) : string.Empty;

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
        value is string text && !string.IsNullOrWhiteSpace(text) ? text.Replace(",", string.Empty).ConvertFromFormattedAmount() : null;
}
