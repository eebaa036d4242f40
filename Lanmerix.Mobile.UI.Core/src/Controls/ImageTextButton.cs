/*
 * Builds a horizontal row of an image and a label as the content of a ContentButton. Both are
 * bound to this button's properties, so Source, Text, TextColor and FontSize can change at any
 * time. Taps come from ContentButton.
 */
namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// A rounded button with an image before its text.
/// </summary>
public class ImageTextButton : ContentButton
{
    public static readonly BindableProperty SourceProperty =
        BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(ImageTextButton));

    /// <summary>
    /// Text defaults to the empty string rather than null.
    /// </summary>
    public static readonly BindableProperty TextProperty =
        BindableProperty.Create(nameof(Text), typeof(string), typeof(ImageTextButton), string.Empty);

    public static readonly BindableProperty TextColorProperty =
        BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(ImageTextButton), Colors.Black);

    /// <summary>
    /// The default is written as a double literal to match the double property type that
    /// BindableProperty.Create checks.
    /// </summary>
    public static readonly BindableProperty FontSizeProperty =
        BindableProperty.Create(nameof(FontSize), typeof(double), typeof(ImageTextButton), 16.0);

    public ImageTextButton()
    {
        // The height is fixed at 24 with aspect fit, so the image's width follows its aspect
        // ratio.
        var image = new Image { Aspect = Aspect.AspectFit, HeightRequest = 24, VerticalOptions = LayoutOptions.Center };
        image.SetBinding(Image.SourceProperty, new Binding(nameof(Source), source: this));
        var label = new Label { VerticalOptions = LayoutOptions.Center };
        label.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
        label.SetBinding(Label.TextColorProperty, new Binding(nameof(TextColor), source: this));
        label.SetBinding(Label.FontSizeProperty, new Binding(nameof(FontSize), source: this));
        // The row centres itself inside the button and leaves 8 units between the image and the
        // text.
        Content = new HorizontalStackLayout { Spacing = 8, HorizontalOptions = LayoutOptions.Center, Children = { image, label } };
    }

    public ImageSource Source
    {
        get => (ImageSource)GetValue(SourceProperty);
        set => SetValue(SourceProperty, value);
    }

    public string Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    public Color TextColor
    {
        get => (Color)GetValue(TextColorProperty);
        set => SetValue(TextColorProperty, value);
    }

    public double FontSize
    {
        get => (double)GetValue(FontSizeProperty);
        set => SetValue(FontSizeProperty, value);
    }
}
