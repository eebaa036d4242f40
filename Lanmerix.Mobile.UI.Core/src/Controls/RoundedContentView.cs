/*
 * Stores a border radius, colour, width and a redraw flag as bindable properties on a ContentView.
 * The class draws nothing itself and registers no change callbacks for any of them.
 */
using System;
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Lanmerix.Mobile.UI.Core.Controls;

public class RoundedContentView : ContentView
{
    /// <summary>
    /// No default radius is given, so the property starts at the default value of its type.
    /// </summary>
    public static BindableProperty BorderRadiusProperty = BindableProperty.Create(
        nameof(BorderRadius),
        typeof(CornerRadii),
        typeof(RoundedContentView),
        default(CornerRadii),
        BindingMode.TwoWay);

    public static BindableProperty BorderColorProperty = BindableProperty.Create(
        nameof(BorderColor),
        typeof(Color),
        typeof(RoundedContentView),
        Colors.Transparent,
        BindingMode.TwoWay);

    /// <summary>
    /// The default is written as 0.0 because BindableProperty.Create rejects a default whose type
    /// does not match the declared double, and a bare 0 would be an int.
    /// </summary>
    public static BindableProperty BorderWidthProperty = BindableProperty.Create(
        nameof(BorderWidth),
        typeof(Double),
        typeof(RoundedContentView),
        0.0,
        BindingMode.TwoWay);

    public static BindableProperty ClearOnRedrawProperty = BindableProperty.Create(
        nameof(ClearOnRedraw),
        typeof(bool),
        typeof(RoundedContentView),
        false,
        BindingMode.TwoWay);

    public CornerRadii BorderRadius
    {
        get => (CornerRadii)GetValue(BorderRadiusProperty);
        set => SetValue(BorderRadiusProperty, value);
    }

    public Color BorderColor
    {
        get => (Color)GetValue(BorderColorProperty);
        set => SetValue(BorderColorProperty, value);
    }

    public Double BorderWidth
    {
        get => (Double)GetValue(BorderWidthProperty);
        set => SetValue(BorderWidthProperty, value);
    }

    public bool ClearOnRedraw
    {
        get => (bool)GetValue(ClearOnRedrawProperty);
        set => SetValue(ClearOnRedrawProperty, value);
    }
}
