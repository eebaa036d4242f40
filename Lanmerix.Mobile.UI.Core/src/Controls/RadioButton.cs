/*
 * Draws one option as a grid of a mark image and wrapping text, and turns a tap anywhere on the
 * view into a run of Command with Tag. Tapping never changes IsChecked. Only a new IsChecked value
 * swaps the mark between the selected and deselected images, so whatever sets IsChecked decides
 * what shows as checked.
 */
using System.Windows.Input;

namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// One option of a choice: a selected or deselected mark and the option's text. A tap runs
/// Command with Tag; the view model decides what is checked.
/// </summary>
public class RadioButton : ContentView
{
    public static readonly BindableProperty TextProperty =
        BindableProperty.Create(nameof(Text), typeof(string), typeof(RadioButton), string.Empty);

    public static readonly BindableProperty TagProperty =
        BindableProperty.Create(nameof(Tag), typeof(string), typeof(RadioButton));

    public static readonly BindableProperty CommandProperty =
        BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(RadioButton));

    /// <summary>
    /// The callback runs only when the value changes, so the default false relies on mark starting
    /// with the deselected image.
    /// </summary>
    public static readonly BindableProperty IsCheckedProperty =
        BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(RadioButton), false,
            propertyChanged: (bindable, _, newValue) => ((RadioButton)bindable).mark.Source = (bool)newValue ? "selected.png" : "deselected.png");

    private readonly Image mark = new() { Source = "deselected.png", WidthRequest = 26, HeightRequest = 26, VerticalOptions = LayoutOptions.Center };

    public RadioButton()
    {
        var label = new Label { VerticalOptions = LayoutOptions.Center, LineBreakMode = LineBreakMode.WordWrap };
        label.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
        // Column 0 is Auto and holds the 26-wide mark, which lands there by default; the label
        // goes to column 1, which takes the remaining width.
        Content = new Grid
        {
            ColumnSpacing = 12,
            ColumnDefinitions = { new ColumnDefinition(GridLength.Auto), new ColumnDefinition(GridLength.Star) },
            Children = { mark }
        };
        ((Grid)Content).Add(label, 1);
        GestureRecognizers.Add(new TapGestureRecognizer
        {
            Command = new Command(() =>
            {
                // With no Command, the null-conditional gives null, which is not true, so the tap
                // does nothing; CanExecute also receives Tag, so a shared command can refuse
                // particular options.
                if (Command?.CanExecute(Tag) == true)
                    Command.Execute(Tag);
            })
        });
    }

    public string Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    public string Tag
    {
        get => (string)GetValue(TagProperty);
        set => SetValue(TagProperty, value);
    }

    public ICommand Command
    {
        get => (ICommand)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }

    public bool IsChecked
    {
        get => (bool)GetValue(IsCheckedProperty);
        set => SetValue(IsCheckedProperty, value);
    }
}
