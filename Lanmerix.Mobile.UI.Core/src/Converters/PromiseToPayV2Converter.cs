using System.Globalization;

namespace Lanmerix.Mobile.UI.Core.Converters;

/// <summary>
/// Shows a promise date in the date picker as weekday, day and month, e.g. "Tuesday 5 March".
/// </summary>
public class PromiseToPayV2Converter : ValueConverter<DateTimeOffset, string>
{
    public override string Convert(DateTimeOffset value, Type targetType, object parameter, CultureInfo culture) =>
        value.ToString("dddd d MMMM", culture ?? CultureInfo.CurrentCulture);

    public override DateTimeOffset ConvertBack(string value, Type targetType, object parameter, CultureInfo culture) =>
        throw new NotImplementedException();
}
