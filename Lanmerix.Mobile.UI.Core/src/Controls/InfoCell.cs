/*
 * Makes a two-label form row. The title expands at the start and the value's text is aligned to
 * the end; each label is bound to this cell's Title or Value.
 */
namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// A form row showing a title and its value.
/// </summary>
public class InfoCell : FormCell
{
    public static readonly BindableProperty TitleProperty =
        BindableProperty.Create(nameof(Title), typeof(string), typeof(InfoCell));

    public static readonly BindableProperty ValueProperty =
        BindableProperty.Create(nameof(Value), typeof(string), typeof(InfoCell));

    public InfoCell()
    {
        // StartAndExpand gives the title the spare width, so the value is pushed to the end of the
        // row.
        var title = new Label { VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.StartAndExpand };
        title.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));
        var value = new Label { VerticalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.End };
        value.SetBinding(Label.TextProperty, new Binding(nameof(Value), source: this));
        // The order in which the labels are added puts the title on the left and the value on the
        // right.
        Children.Add(title);
        Children.Add(value);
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
}
