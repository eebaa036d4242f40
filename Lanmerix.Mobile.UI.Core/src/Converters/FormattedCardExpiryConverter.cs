using System.Globalization;
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.UI.Core.Converters;

/// <summary>
/// Shows a card expiry as "MM/YY"; an empty expiry shows as empty text.
/// </summary>
public class FormattedCardExpiryConverter : ValueConverter<ExpiryDate, string>
{
    public override string Convert(ExpiryDate value, Type targetType, object parameter, CultureInfo culture) =>
        value.IsEmpty ? string.Empty : $"{value.Month:00}/{value.Year % 100:00}";

    public override ExpiryDate ConvertBack(string value, Type targetType, object parameter, CultureInfo culture) =>
        throw new NotImplementedException();
}
