using Lanmerix.Mobile.UI.Core.Converters;

namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// An entry drawn without an underline. Formatter formats the text as it is typed (the platform
/// shows Formatter.Convert of the text and keeps Formatter.ConvertBack of it); CenterText centres
/// it and IsBehindWebView asks for the number keypad.
/// </summary>
public class FlatEntry : Entry
{
    public static readonly BindableProperty FormatterProperty =
        BindableProperty.Create(nameof(Formatter), typeof(ValueConverter<string, string>), typeof(FlatEntry));

    public static readonly BindableProperty CenterTextProperty =
        BindableProperty.Create(nameof(CenterText), typeof(bool), typeof(FlatEntry), false,
            propertyChanged: (bindable, _, newValue) => ((FlatEntry)bindable).HorizontalTextAlignment = (bool)newValue ? TextAlignment.Center : TextAlignment.Start);

    public static readonly BindableProperty IsBehindWebViewProperty =
        BindableProperty.Create(nameof(IsBehindWebView), typeof(bool), typeof(FlatEntry), false);

    public ValueConverter<string, string> Formatter
    {
        get => (ValueConverter<string, string>)GetValue(FormatterProperty);
        set => SetValue(FormatterProperty, value);
    }

    public bool CenterText
    {
        get => (bool)GetValue(CenterTextProperty);
        set => SetValue(CenterTextProperty, value);
    }

    public bool IsBehindWebView
    {
        get => (bool)GetValue(IsBehindWebViewProperty);
        set => SetValue(IsBehindWebViewProperty, value);
    }

    /// <summary>The entry's MaxLength, under the name the pages set.</summary>
    public int MaximumLength
    {
        get => MaxLength;
        set => MaxLength = value;
    }
}
