namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// A date picker whose date text comes from FormatConverter (DateTime to string) when one is set.
/// </summary>
public class ExtendedDatePicker : DatePicker
{
    public static readonly BindableProperty FormatConverterProperty =
        BindableProperty.Create(nameof(FormatConverter), typeof(IValueConverter), typeof(ExtendedDatePicker));

    public IValueConverter FormatConverter
    {
        get => (IValueConverter)GetValue(FormatConverterProperty);
        set => SetValue(FormatConverterProperty, value);
    }
}
