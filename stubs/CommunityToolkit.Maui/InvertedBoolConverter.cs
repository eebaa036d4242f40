// Stand-in for CommunityToolkit.Maui.Converters.InvertedBoolConverter (CommunityToolkit.Maui package):
// turns true into false and back; usable as a resource or directly as a markup extension.
using System.Globalization;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Converters")]

namespace CommunityToolkit.Maui.Converters;

public class InvertedBoolConverter : IValueConverter, IMarkupExtension<InvertedBoolConverter>
{
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture) => Invert(value);

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => Invert(value);

    public InvertedBoolConverter ProvideValue(IServiceProvider serviceProvider) => this;

    object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => this;

    private static bool Invert(object? value) =>
        value is bool b ? !b : throw new ArgumentException("Value must be a bool.", nameof(value));
}
