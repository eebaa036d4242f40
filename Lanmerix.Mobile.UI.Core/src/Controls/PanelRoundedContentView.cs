/*
 * Holds the border settings of a rounded panel as bindable properties: corner radii, border color,
 * border width and a clear-on-redraw flag. Each public property only reads or writes its static
 * BindableProperty through GetValue and SetValue. Every property defaults to the TwoWay binding
 * mode.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// Rounded content view with border
/// </summary>
public class PanelRoundedContentView : ContentView
{
    /// <summary>
    /// Corner radius
    /// </summary>
    public static BindableProperty BorderRadiusProperty =
        BindableProperty.Create(
            nameof(BorderRadius),
            typeof(CornerRadii),
            typeof(RoundedContentView),
            default(CornerRadii),
            BindingMode.TwoWay);

    /// <summary>
    /// %inheritdoc%
    /// </summary>
    public CornerRadii BorderRadius
    {
        // The cast expects a stored CornerRadii; if the property was never set, it yields
        // default(CornerRadii).
        get => (CornerRadii)GetValue(BorderRadiusProperty);
        // Because the default mode is TwoWay, a value set here is also pushed back to a bound
        // source.
        set => SetValue(BorderRadiusProperty, value);
    }

    /// <summary>
    /// Border color
    /// </summary>
    public static BindableProperty BorderColorProperty =
        BindableProperty.Create(
            nameof(BorderColor),
            typeof(Color),
            typeof(RoundedContentView),
            Colors.Transparent,
            BindingMode.TwoWay);

    /// <summary>
    /// %inheritdoc%
    /// </summary>
    public Color BorderColor
    {
        // If never set, this returns Colors.Transparent.
        get => (Color)GetValue(BorderColorProperty);
        set => SetValue(BorderColorProperty, value);
    }

    /// <summary>
    /// Border width
    /// </summary>
    public static BindableProperty BorderWidthProperty =
        BindableProperty.Create(
            nameof(BorderWidth),
            typeof(double),
            typeof(RoundedContentView),
            0.0,
            BindingMode.TwoWay);

    /// <summary>
    /// %inheritdoc%
    /// </summary>
    public double BorderWidth
    {
        // Defaults to 0.0, and no range check runs, so a negative width is stored as given.
        get => (double)GetValue(BorderWidthProperty);
        set => SetValue(BorderWidthProperty, value);
    }

    /// <summary>
    /// Clear on redraw
    /// </summary>
    public static BindableProperty ClearOnRedrawProperty =
        BindableProperty.Create(
            nameof(ClearOnRedraw),
            typeof(bool),
            typeof(RoundedContentView),
            false,
            BindingMode.TwoWay);

    /// <summary>
    /// %inheritdoc%
    /// </summary>
    public bool ClearOnRedraw
    {
        // Returns false until something sets it.
        get => (bool)GetValue(ClearOnRedrawProperty);
        set => SetValue(ClearOnRedrawProperty, value);
    }
}
