/*
 * Lays out a minus button, a centred numeric entry and a plus button in three columns. The outer
 * two columns are sized to their buttons and the middle one takes the rest. The buttons only run
 * the bound commands and the control never changes the number itself, so the commands must update
 * whatever Text is bound to. Text flows both ways between the entry, this control and the bound
 * source.
 */
using System.Windows.Input;

namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// A value between a minus and a plus button, which run DecrementCommand and IncrementCommand;
/// the value shows in the error colour while HasError.
/// </summary>
public class StepControl : Grid
{
    public static readonly BindableProperty TextProperty =
        BindableProperty.Create(nameof(Text), typeof(string), typeof(StepControl), string.Empty, BindingMode.TwoWay);

    public static readonly BindableProperty HasErrorProperty =
        BindableProperty.Create(nameof(HasError), typeof(bool), typeof(StepControl), false,
            propertyChanged: (bindable, _, newValue) => ((StepControl)bindable).entry.TextColor =
                (bool)newValue ? (Color)Application.Current.Resources["GlobalColorValidationFailed"] : null);

    public static readonly BindableProperty DecrementCommandProperty =
        BindableProperty.Create(nameof(DecrementCommand), typeof(ICommand), typeof(StepControl));

    public static readonly BindableProperty IncrementCommandProperty =
        BindableProperty.Create(nameof(IncrementCommand), typeof(ICommand), typeof(StepControl));

    /// <summary>
    /// Numeric only picks the on-screen keyboard; Text can still receive any string through the
    /// binding.
    /// </summary>
    private readonly Entry entry = new() { Keyboard = Keyboard.Numeric, HorizontalTextAlignment = TextAlignment.Center };

    public StepControl()
    {
        ColumnDefinitions.Add(new ColumnDefinition(GridLength.Auto));
        ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));
        ColumnDefinitions.Add(new ColumnDefinition(GridLength.Auto));
        // The automation ids give UI tests a fixed way to find the two buttons.
        var decrement = new Button { Text = "-", AutomationId = "StepDecrement" };
        decrement.SetBinding(Button.CommandProperty, new Binding(nameof(DecrementCommand), source: this));
        var increment = new Button { Text = "+", AutomationId = "StepIncrement" };
        increment.SetBinding(Button.CommandProperty, new Binding(nameof(IncrementCommand), source: this));
        entry.SetBinding(Entry.TextProperty, new Binding(nameof(Text), BindingMode.TwoWay, source: this));
        this.Add(decrement, 0);
        this.Add(entry, 1);
        this.Add(increment, 2);
    }

    public string Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    public bool HasError
    {
        get => (bool)GetValue(HasErrorProperty);
        set => SetValue(HasErrorProperty, value);
    }

    public ICommand DecrementCommand
    {
        get => (ICommand)GetValue(DecrementCommandProperty);
        set => SetValue(DecrementCommandProperty, value);
    }

    public ICommand IncrementCommand
    {
        get => (ICommand)GetValue(IncrementCommandProperty);
        set => SetValue(IncrementCommandProperty, value);
    }
}
