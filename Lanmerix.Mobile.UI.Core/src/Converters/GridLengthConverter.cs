using System.Globalization;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Converters;

/// <summary>
/// The parameter holds four heights, "tiny,small,medium,large"; the one for the page height
/// becomes an absolute grid length.
/// </summary>
public class GridLengthConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var sizes = ((string)parameter).Split(',').Select(x => double.Parse(x, CultureInfo.InvariantCulture)).ToArray();
        return new GridLength(OnSize<double>.GetValueForPageHeight(sizes[0], sizes[1], sizes[2], sizes[3]));
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
}
