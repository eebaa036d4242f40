/*
 * Stacks a title label above the group's rows with 1 unit of spacing between them; the label is
 * hidden until Title gets text that is not empty.
 */
namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// A titled group of form rows: the title (styled by LabelStyle) above the children.
/// </summary>
public class FormGroup : StackLayout
{
    /// <summary>
    /// A null or empty Title hides the label, so an untitled group shows only its rows.
    /// </summary>
    public static readonly BindableProperty TitleProperty =
        BindableProperty.Create(nameof(Title), typeof(string), typeof(FormGroup),
            propertyChanged: (bindable, _, newValue) => ((FormGroup)bindable).title.IsVisible = !string.IsNullOrEmpty((string)newValue));

    public static readonly BindableProperty LabelStyleProperty =
        BindableProperty.Create(nameof(LabelStyle), typeof(Style), typeof(FormGroup),
            propertyChanged: (bindable, _, newValue) => ((FormGroup)bindable).title.Style = (Style)newValue);

    /// <summary>
    /// The field initialiser runs before the constructor, so the label exists before any
    /// property-changed callback can use it.
    /// </summary>
    private readonly Label title = new() { IsVisible = false, Margin = new Thickness(16, 16, 16, 8) };

    public FormGroup()
    {
        Spacing = 1;
        title.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));
        // The title is added first, so rows added later (for example from XAML) appear below it.
        Children.Add(title);
    }

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public Style LabelStyle
    {
        get => (Style)GetValue(LabelStyleProperty);
        set => SetValue(LabelStyleProperty, value);
    }
}
