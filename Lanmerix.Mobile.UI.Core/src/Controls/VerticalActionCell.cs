/*
 * Stacks an optional top divider, the title, the bold value and an optional bottom divider in one
 * vertical column. Both dividers start hidden. A change of Divider runs UpdateDividers, which
 * shows or hides each divider according to the new position.
 */
namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// A form row with the title above the value and dividers where Divider says; a tap runs Command
/// (see FormCell).
/// </summary>
public class VerticalActionCell : FormCell
{
    public static readonly BindableProperty TitleProperty =
        BindableProperty.Create(nameof(Title), typeof(string), typeof(VerticalActionCell));

    public static readonly BindableProperty ValueProperty =
        BindableProperty.Create(nameof(Value), typeof(string), typeof(VerticalActionCell));

    /// <summary>
    /// The callback fires only on a change, so the default None needs no call; the dividers are
    /// created hidden to match it.
    /// </summary>
    public static readonly BindableProperty DividerProperty =
        BindableProperty.Create(nameof(Divider), typeof(DividerPosition), typeof(VerticalActionCell), DividerPosition.None,
            propertyChanged: (bindable, _, _) => ((VerticalActionCell)bindable).UpdateDividers());

    private readonly BoxView topDivider = new() { HeightRequest = 1, Color = Colors.LightGray, IsVisible = false };
    private readonly BoxView bottomDivider = new() { HeightRequest = 1, Color = Colors.LightGray, IsVisible = false };

    public VerticalActionCell()
    {
        Orientation = StackOrientation.Vertical;
        // -1 is the unset size request, so the row's height comes from its contents.
        HeightRequest = -1;
        Padding = new Thickness(16, 0);
        // The 12-unit top margin on the title and bottom margin on the value keep the text off the
        // dividers.
        var title = new Label { Margin = new Thickness(0, 12, 0, 0) };
        title.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));
        var value = new Label { FontAttributes = FontAttributes.Bold, Margin = new Thickness(0, 0, 0, 12) };
        value.SetBinding(Label.TextProperty, new Binding(nameof(Value), source: this));
        Children.Add(topDivider);
        Children.Add(title);
        Children.Add(value);
        Children.Add(bottomDivider);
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

    public DividerPosition Divider
    {
        get => (DividerPosition)GetValue(DividerProperty);
        set => SetValue(DividerProperty, value);
    }

    private void UpdateDividers()
    {
        // Top shows only the top line, Bottom only the bottom, Both shows both, and None shows
        // neither.
        topDivider.IsVisible = Divider is DividerPosition.Top or DividerPosition.Both;
        bottomDivider.IsVisible = Divider is DividerPosition.Bottom or DividerPosition.Both;
    }
}
