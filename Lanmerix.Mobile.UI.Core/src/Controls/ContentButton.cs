using System.Windows.Input;

namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// A rounded view that acts as a button for whatever it contains: a tap (from the platform, or
/// the tap gesture) raises Clicked and then runs Command with CommandParameter.
/// </summary>
public class ContentButton : RoundedContentView
{
    public static readonly BindableProperty CommandProperty =
        BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(ContentButton));

    public static readonly BindableProperty CommandParameterProperty =
        BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(ContentButton));

    public ContentButton()
    {
        GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(FireOnClick) });
    }

    public event EventHandler Clicked;

    public ICommand Command
    {
        get => (ICommand)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }

    public object CommandParameter
    {
        get => GetValue(CommandParameterProperty);
        set => SetValue(CommandParameterProperty, value);
    }

    public void FireOnClick()
    {
        if (!IsEnabled)
            return;

        Clicked?.Invoke(this, EventArgs.Empty);
        if (Command?.CanExecute(CommandParameter) == true)
            Command.Execute(CommandParameter);
    }
}
