using System.Globalization;

namespace Lanmerix.Mobile.UI.Core.Converters;

/// <summary>
/// Typed base for value converters: a value of another type (or null) is handed on as default(TIn)
/// or default(TOut).
/// </summary>
public abstract class ValueConverter<TIn, TOut> : IValueConverter
{
    public abstract TOut Convert(TIn value, Type targetType, object parameter, CultureInfo culture);

    public abstract TIn ConvertBack(TOut value, Type targetType, object parameter, CultureInfo culture);

    object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
        Convert(value is TIn typed ? typed : default, targetType, parameter, culture);

    object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
        ConvertBack(value is TOut typed ? typed : default, targetType, parameter, culture);
}
