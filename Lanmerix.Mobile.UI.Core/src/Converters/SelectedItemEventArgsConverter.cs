using System.Globalization;

namespace Lanmerix.Mobile.UI.Core.Converters;

/// <summary>
/// Hands a command the item of a list selection or tap event.
/// </summary>
public class SelectedItemEventArgsConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value switch
    {
        SelectedItemChangedEventArgs selected => selected.SelectedItem,
        ItemTappedEventArgs tapped => tapped.Item,
        _ => value
    };

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
}
