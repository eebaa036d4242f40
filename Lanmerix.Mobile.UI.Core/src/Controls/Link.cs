/*
 * A label that reacts to taps: the constructor adds two tap recognizers, so each tap both runs the
 * bound Command and raises Clicked.
 */
using System;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core.Controls;

public class Link : Label
{
    /// <summary>
    /// Bindable, so Command can be set through data binding.
    /// </summary>
    public static readonly BindableProperty CommandProperty = BindableProperty.Create(
        nameof(Command),
        typeof(ICommand),
        typeof(Link));

    public ICommand? Command
    {
        get => (ICommand?)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }

    public event EventHandler? Clicked;

    public Link()
    {
        GestureRecognizers.Add(new TapGestureRecognizer
        {
            Command = new Command(_ => ExecuteCommand())
        });

        GestureRecognizers.Add(new TapGestureRecognizer
        {
            Command = new DelegateCommand(_ => ExecuteClicked())
        });
    }

    private void ExecuteCommand()
    {
        // Runs with a null parameter and without checking CanExecute; if no command is bound, the
        // tap does nothing here.
        Command?.Execute(null);
    }

    private void ExecuteClicked()
    {
        // Raised with the link as sender; with no subscribers nothing happens.
        Clicked?.Invoke(this, EventArgs.Empty);
    }
}
