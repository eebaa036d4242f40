/*
 * A rounded button whose content is a single Label bound to the button's own Text, TextColor,
 * FontSize and HorizontalTextAlignment properties, with optional toggle behaviour. When CanToggle
 * is true, each click flips IsSelected. The IsSelected change callback then swaps Style between
 * SelectedStyle and deselectedStyle, which OnPropertyChanged records as the last style assigned
 * while deselected. Changes to Text are also copied into the automation name, so assistive tools
 * read the same words the label shows.
 */
using Microsoft.Maui.Graphics;
using Application = Microsoft.Maui.Controls.Application;
using AutomationProperties = Microsoft.Maui.Controls.AutomationProperties;
using Label = Microsoft.Maui.Controls.Label;

namespace Lanmerix.Mobile.UI.Core.Controls;


public class LanmerixButton : ContentButton
{
    /// <summary>
    /// Last Style assigned while IsSelected was false, restored on deselection. It stays null if no
    /// style was set beforehand, so deselecting then sets Style to null.
    /// </summary>
    private Style deselectedStyle;
    
    private readonly Label text = new();
    
    public LanmerixButton()
    {
        BorderRadius = new CornerRadii(12);
        // The binding context is the button itself, so the paths below resolve against its
        // bindable properties rather than any inherited binding context.
        text.BindingContext = this;
        text.HorizontalOptions = LayoutOptions.Fill;
        text.VerticalOptions = LayoutOptions.Fill;
        text.VerticalTextAlignment = TextAlignment.Center;
        text.SetBinding(Label.TextProperty, "Text");
        text.SetBinding(Label.TextColorProperty, "TextColor");
        text.SetBinding(Label.FontSizeProperty, "FontSize");
        text.SetBinding(Label.HorizontalTextAlignmentProperty, "HorizontalTextAlignment");
        // With CanToggle false a click leaves IsSelected untouched, so selection can then change
        // only by setting the property.
        Clicked += (sender, e) =>
        {
            if (CanToggle) IsSelected = !IsSelected;
        };
        Content = text;
    }

    protected override void OnPropertyChanged(string propertyName = null)
    {
        base.OnPropertyChanged(propertyName);

        // Only styles applied while deselected are recorded. When selecting, the callback assigns
        // SelectedStyle after IsSelected is already true, so it never overwrites the saved style.
        if (propertyName == nameof(Style) && IsSelected == false)
        {
            deselectedStyle = Style;
        }

        if (propertyName == nameof(Text))
            AutomationProperties.SetName(this, Text);
    }

    public string Text
    {
        get { return (string)GetValue(TextProperty); }
        set { SetValue(TextProperty, value); }
    }

    public Color TextColor
    {
        get { return (Color)GetValue(TextColorProperty); }
        set { SetValue(TextColorProperty, value); }
    }

    public double FontSize
    {
        get { return (double)GetValue(FontSizeProperty); }
        set { SetValue(FontSizeProperty, value); }
    }

    public TextAlignment HorizontalTextAlignment
    {
        get { return (TextAlignment)GetValue(HorizontalTextAlignmentProperty); }
        set { SetValue(HorizontalTextAlignmentProperty, value); }
    }

    public bool CanToggle
    {
        get => (bool)GetValue(CanToggleProperty);
        set => SetValue(CanToggleProperty, value);
    }
    
    public Style SelectedStyle
    {
        get { return (Style)GetValue(SelectedStyleProperty); }
        set { SetValue(SelectedStyleProperty, value); }
    }

    public bool IsSelected
    {
        get { return (bool)GetValue(IsSelectedProperty); }
        set { SetValue(IsSelectedProperty, value); }
    }

    public static BindableProperty TextProperty = BindableProperty.Create(
        propertyName: nameof(Text),
        returnType: typeof(string),
        declaringType: typeof(LanmerixButton),
        defaultValue: string.Empty,
        defaultBindingMode: BindingMode.OneWay);

    public static BindableProperty TextColorProperty = BindableProperty.Create(
        propertyName: nameof(TextColor),
        returnType: typeof(Color),
        declaringType: typeof(LanmerixButton),
        defaultValue: (Color)Application.Current.Resources["PositiveGreen"],
        defaultBindingMode: BindingMode.OneWay);

    public static BindableProperty FontSizeProperty = BindableProperty.Create(
        propertyName: nameof(FontSize),
        returnType: typeof(double),
        declaringType: typeof(LanmerixButton),
        defaultValue: 16.0,
        defaultBindingMode: BindingMode.OneWay);

    public static BindableProperty HorizontalTextAlignmentProperty = BindableProperty.Create(
        propertyName: nameof(HorizontalTextAlignment),
        returnType: typeof(TextAlignment),
        declaringType: typeof(LanmerixButton),
        defaultValue: TextAlignment.Center,
        defaultBindingMode: BindingMode.OneWay);

    public static BindableProperty CanToggleProperty = BindableProperty.Create(
        propertyName: nameof(CanToggle),
        returnType: typeof(bool),
        declaringType: typeof(LanmerixButton),
        defaultValue: false,
        defaultBindingMode: BindingMode.OneWay);
    
    public static BindableProperty SelectedStyleProperty = BindableProperty.Create(
        propertyName: nameof(SelectedStyle),
        returnType: typeof(Style),
        declaringType: typeof(LanmerixButton),
        defaultValue: null,
        defaultBindingMode: BindingMode.OneWay);

    public static BindableProperty IsSelectedProperty = BindableProperty.Create(
        propertyName: nameof(IsSelected),
        returnType: typeof(bool),
        declaringType: typeof(LanmerixButton),
        defaultValue: false,
        defaultBindingMode: BindingMode.OneWay,
        propertyChanged: IsSelectedChanged);

    /// <summary>
    /// BindableProperty needs a static callback, so this forwards to the instance method and
    /// ignores bindables of any other type.
    /// </summary>
    private static void IsSelectedChanged(BindableObject bindable, object oldValue, object newValue)
    {
        (bindable as LanmerixButton)?.IsSelectedChanged((bool)oldValue, (bool)newValue);
    }

    /// <summary>
    /// Runs after the new value is stored. For example, with style A set and SelectedStyle B,
    /// IsSelected true gives Style B and IsSelected false restores A. If SelectedStyle is null,
    /// selecting keeps whatever style is current.
    /// </summary>
    private void IsSelectedChanged(bool oldValue, bool newValue)
    {
        if (newValue == false)
        {
            Style = deselectedStyle;
        }
        else if (SelectedStyle != null)
        {
            Style = SelectedStyle;
        }
    }
}
