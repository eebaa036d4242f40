/*
 * Stores the styling of a bar of toggle options as bindable properties: border colour and width,
 * font attributes, and the background and text colours for the selected option and for the others.
 * The class adds no content and does not use these values itself. In the code here they are only
 * set and read back through the property wrappers, so styles and bindings can target them.
 */
namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// The look of a bar of toggle options: border, and the background and text colours of the
/// selected and the other options.
/// </summary>
public class ToggleBar : ContentView
{
    public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(ToggleBar));
    /// <summary>
    /// The default is written as 0d because the default value must already be a double; an int 0
    /// would be rejected when the property is created.
    /// </summary>
    public static readonly BindableProperty BorderWidthProperty = BindableProperty.Create(nameof(BorderWidth), typeof(double), typeof(ToggleBar), 0d);
    /// <summary>
    /// FontAttributes.None means plain text until a style or binding says otherwise.
    /// </summary>
    public static readonly BindableProperty FontAttributesProperty = BindableProperty.Create(nameof(FontAttributes), typeof(FontAttributes), typeof(ToggleBar), FontAttributes.None);
    /// <summary>
    /// The colour properties have no default and stay null until set.
    /// </summary>
    public static readonly BindableProperty SelectedBackgroundColorProperty = BindableProperty.Create(nameof(SelectedBackgroundColor), typeof(Color), typeof(ToggleBar));
    public static readonly BindableProperty SelectedTextColorProperty = BindableProperty.Create(nameof(SelectedTextColor), typeof(Color), typeof(ToggleBar));
    public static readonly BindableProperty DeselectedBackgroundColorProperty = BindableProperty.Create(nameof(DeselectedBackgroundColor), typeof(Color), typeof(ToggleBar));
    public static readonly BindableProperty DeselectedTextColorProperty = BindableProperty.Create(nameof(DeselectedTextColor), typeof(Color), typeof(ToggleBar));

    public Color BorderColor { get => (Color)GetValue(BorderColorProperty); set => SetValue(BorderColorProperty, value); }
    public double BorderWidth { get => (double)GetValue(BorderWidthProperty); set => SetValue(BorderWidthProperty, value); }
    public FontAttributes FontAttributes { get => (FontAttributes)GetValue(FontAttributesProperty); set => SetValue(FontAttributesProperty, value); }
    public Color SelectedBackgroundColor { get => (Color)GetValue(SelectedBackgroundColorProperty); set => SetValue(SelectedBackgroundColorProperty, value); }
    public Color SelectedTextColor { get => (Color)GetValue(SelectedTextColorProperty); set => SetValue(SelectedTextColorProperty, value); }
    public Color DeselectedBackgroundColor { get => (Color)GetValue(DeselectedBackgroundColorProperty); set => SetValue(DeselectedBackgroundColorProperty, value); }
    public Color DeselectedTextColor { get => (Color)GetValue(DeselectedTextColorProperty); set => SetValue(DeselectedTextColorProperty, value); }
}
