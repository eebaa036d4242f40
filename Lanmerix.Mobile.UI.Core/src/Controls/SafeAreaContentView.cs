/*
 * Adds one bindable boolean, VisibilityCheck, which defaults to true and binds two-way by default;
 * the class stores it but does not act on it itself.
 */
using Microsoft.Maui.Controls;

namespace Lanmerix.Mobile.UI.Core.Controls;

public class SafeAreaContentView : ContentView
{
    public static readonly BindableProperty VisibilityCheckProperty =
        BindableProperty.Create(
        nameof(VisibilityCheck),
        typeof(bool),
        typeof(SafeAreaContentView),
        true,
        BindingMode.TwoWay);

    public bool VisibilityCheck
    {
        get => (bool)GetValue(VisibilityCheckProperty);
        set => SetValue(VisibilityCheckProperty, value);
    }
}
