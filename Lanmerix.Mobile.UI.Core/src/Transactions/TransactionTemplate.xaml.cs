/*
 * Code-behind for a transaction row view with two color bindable properties. Their
 * property-changed callbacks push each new value onto a named child element: the indicator's
 * background color and the amount's text color. Because of this, setting either property in XAML,
 * through a binding or in code updates the visuals directly.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;

namespace Lanmerix.Mobile.UI.Core.Transactions;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class TransactionTemplate
{
    /// <summary>
    /// Defaults to transparent. The callback runs only when the value actually changes, so the
    /// indicator keeps its own background until a color other than transparent is set.
    /// </summary>
    public static readonly BindableProperty IndicatorColorProperty =
        BindableProperty.Create(nameof(IndicatorColor),
                                typeof(Color),
                                typeof(TransactionTemplate),
                                Colors.Transparent,
                                propertyChanged: IndicatorColorChanged);

    public static readonly BindableProperty AmountColorProperty =
        BindableProperty.Create(nameof(AmountColor),
                                typeof(Color),
                                typeof(TransactionTemplate),
                                Colors.Black,
                                propertyChanged: AmountColorChanged);

    public TransactionTemplate()
    {
        // Creates the named elements `indicator` and `amount` that both change callbacks write to.
        InitializeComponent();
    }

    public Color IndicatorColor
    {
        get => (Color)GetValue(IndicatorColorProperty);
        set => SetValue(IndicatorColorProperty, value);
    }

    private static void IndicatorColorChanged(BindableObject bindable, object oldValue, object newValue) => ((TransactionTemplate)bindable).indicator.BackgroundColor = (Color)newValue;

    public Color AmountColor
    {
        get => (Color)GetValue(AmountColorProperty);
        set => SetValue(AmountColorProperty, value);
    }
    public Color PayitTransactionColor
    {
        get => (Color)GetValue(AmountColorProperty);
        set => SetValue(AmountColorProperty, Colors.Black);
    }

    private static void AmountColorChanged(BindableObject bindable, object oldValue, object newValue) => ((TransactionTemplate)bindable).amount.TextColor = (Color)newValue;
}
