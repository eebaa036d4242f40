/*
 * Builds a form row from three child views, a title label, a value label and an arrow image, each
 * bound to a bindable property on the row itself. Setting any of those properties later restyles
 * or refills the row with no further code. The title takes font size, colour and weight from the
 * row. The value shares only the font size. The arrow's picture and visibility follow ArrowImage
 * and ShowArrow.
 */
using Lanmerix.Mobile.UI.Core.Effects;
using FontWeight = Lanmerix.Mobile.UI.Core.Effects.FontWeight;

namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// A form row: title, value and an arrow; a tap runs Command (see FormCell).
/// </summary>
public class ActionCell : FormCell
{
    public static readonly BindableProperty TitleProperty =
        BindableProperty.Create(nameof(Title), typeof(string), typeof(ActionCell));

    public static readonly BindableProperty ValueProperty =
        BindableProperty.Create(nameof(Value), typeof(string), typeof(ActionCell));

    public static readonly BindableProperty ShowArrowProperty =
        BindableProperty.Create(nameof(ShowArrow), typeof(bool), typeof(ActionCell), true);

    /// <summary>
    /// The default image source is created once, when the type is initialised, and every ActionCell
    /// that does not set its own ArrowImage shares it.
    /// </summary>
    public static readonly BindableProperty ArrowImageProperty =
        BindableProperty.Create(nameof(ArrowImage), typeof(ImageSource), typeof(ActionCell), ImageSource.FromFile("forwardIconGrey.png"));

    /// <summary>
    /// The default is written as a double literal because BindableProperty.Create checks the
    /// default against the property type, and an int such as 16 would not match double.
    /// </summary>
    public static readonly BindableProperty FontSizeProperty =
        BindableProperty.Create(nameof(FontSize), typeof(double), typeof(ActionCell), 16.0);

    public static readonly BindableProperty TitleColorProperty =
        BindableProperty.Create(nameof(TitleColor), typeof(Color), typeof(ActionCell), Colors.Black);

    public static readonly BindableProperty TitleFontWeightProperty =
        BindableProperty.Create(nameof(TitleFontWeight), typeof(FontWeight), typeof(ActionCell), FontWeight.Regular);

    public ActionCell()
    {
        // StartAndExpand lets the title take the spare width at the start of the row, which pushes
        // the value and the arrow towards the end.
        var title = new Label { VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.StartAndExpand };
        title.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));
        title.SetBinding(Label.FontSizeProperty, new Binding(nameof(FontSize), source: this));
        title.SetBinding(Label.TextColorProperty, new Binding(nameof(TitleColor), source: this));
        // The weight reaches the title through the TypographyEffect attached property, not through
        // a Label property, so TitleFontWeight changes go to that effect.
        title.SetBinding(TypographyEffect.FontWeightProperty, new Binding(nameof(TitleFontWeight), source: this));
        // The value has no expand option, so it is sized to its text and sits against the arrow
        // with its text aligned to the end.
        var value = new Label { VerticalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.End };
        value.SetBinding(Label.TextProperty, new Binding(nameof(Value), source: this));
        value.SetBinding(Label.FontSizeProperty, new Binding(nameof(FontSize), source: this));
        // The arrow has a fixed 8 by 13 size, with 12 units of left margin to separate it from the
        // value.
        var arrow = new Image { VerticalOptions = LayoutOptions.Center, HeightRequest = 13, WidthRequest = 8, Margin = new Thickness(12, 0, 0, 0) };
        arrow.SetBinding(Image.SourceProperty, new Binding(nameof(ArrowImage), source: this));
        // ShowArrow defaults to true; setting it false hides the arrow, and the value is then the
        // last visible view in the row.
        arrow.SetBinding(IsVisibleProperty, new Binding(nameof(ShowArrow), source: this));
        // The order in which the children are added sets the left-to-right order: title, value,
        // arrow.
        Children.Add(title);
        Children.Add(value);
        Children.Add(arrow);
    }

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public string Value
    {
        get => (string)GetValue(ValueProperty);
        set => SetValue(ValueProperty, value);
    }

    public bool ShowArrow
    {
        get => (bool)GetValue(ShowArrowProperty);
        set => SetValue(ShowArrowProperty, value);
    }

    public ImageSource ArrowImage
    {
        get => (ImageSource)GetValue(ArrowImageProperty);
        set => SetValue(ArrowImageProperty, value);
    }

    public double FontSize
    {
        get => (double)GetValue(FontSizeProperty);
        set => SetValue(FontSizeProperty, value);
    }

    public Color TitleColor
    {
        get => (Color)GetValue(TitleColorProperty);
        set => SetValue(TitleColorProperty, value);
    }

    public FontWeight TitleFontWeight
    {
        get => (FontWeight)GetValue(TitleFontWeightProperty);
        set => SetValue(TitleFontWeightProperty, value);
    }
}
