/*
 * Draws a filled circle with an optional outline, wrapped in a Grid so it can be placed and bound
 * like an ordinary layout. CircleView holds the settings as bindable properties and copies each
 * one onto a private inner Circle when that property changes. The Circle keeps plain fields and
 * hands DrawCircle to its VectorView base as the drawing callback. That callback paints the
 * background, then the fill, then the border.
 */
using SkiaSharp;
using SkiaSharp.Views.Maui;
using SkiaSharp.Views.Maui.Controls;

namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// The inner Circle is its only child, and the bindable properties below are the source of the
/// values it draws with.
/// </summary>
public class CircleView : Grid
{
    public static readonly BindableProperty ClearBackgroundOnDrawProperty = BindableProperty.Create(
        "ClearBackgroundOnDraw",
        typeof(bool),
        typeof(CircleView),
        false);

    public static readonly BindableProperty BorderThicknessProperty =
        BindableProperty.Create("BorderThickness", typeof(float), typeof(CircleView), 0f);

    public static readonly BindableProperty BorderColorProperty = BindableProperty.Create("BorderColor",
        typeof(Color), typeof(CircleView), Colors.Transparent);

    public static readonly BindableProperty CircleColorProperty = BindableProperty.Create(
        "CircleColor",
        typeof(Color),
        typeof(CircleView),
        Colors.Transparent);

    public static readonly BindableProperty SizeModeProperty = BindableProperty.Create("SizeMode",
        typeof(CircleSizeMode), typeof(CircleView), CircleSizeMode.Fit);

    public CircleView()
    {
        // The inner circle starts transparent, and its other fields stay at their defaults until
        // the matching CircleView property changes.
        var circle = new Circle
        {
            BackgroundColor = Colors.Transparent
        };
        // Each change copies only the named property onto the circle. A value that was never
        // changed therefore never reaches it.
        PropertyChanged += (sender, e) =>
        {
            if (e.PropertyName == "BackgroundColor") circle.BackgroundColor = BackgroundColor;
            if (e.PropertyName == "BorderThickness") circle.BorderThickness = BorderThickness;
            if (e.PropertyName == "BorderColor") circle.BorderColor = BorderColor;
            if (e.PropertyName == "CircleColor") circle.CircleColor = CircleColor;
            if (e.PropertyName == "SizeMode") circle.SizeMode = SizeMode;
            if (e.PropertyName == "ClearBackgroundOnDraw") circle.ClearBackgroundOnDraw = ClearBackgroundOnDraw;
        };
        Children.Add(circle);
    }

    public bool ClearBackgroundOnDraw
    {
        get => (bool) GetValue(ClearBackgroundOnDrawProperty);
        set => SetValue(ClearBackgroundOnDrawProperty, value);
    }

    public float BorderThickness
    {
        get => (float) GetValue(BorderThicknessProperty);
        set => SetValue(BorderThicknessProperty, value);
    }

    public Color BorderColor
    {
        get => (Color) GetValue(BorderColorProperty);
        set => SetValue(BorderColorProperty, value);
    }

    public Color CircleColor
    {
        get => (Color) GetValue(CircleColorProperty);
        set => SetValue(CircleColorProperty, value);
    }

    public CircleSizeMode SizeMode
    {
        get => (CircleSizeMode) GetValue(SizeModeProperty);
        set => SetValue(SizeModeProperty, value);
    }
}

/// <summary>
/// Holds the drawing values and raises change notifications from each setter.
/// </summary>
internal class Circle : VectorView
{
    private float borderThickness;
    private Color borderColor;
    private Color circleColor;

    private CircleSizeMode sizeMode;

    /// <summary>
    /// Exposes DrawCircle as the callback the VectorView base uses to draw.
    /// </summary>
    public override Action<SKCanvas, int, int> Draw => DrawCircle;

    public float BorderThickness
    {
        get => borderThickness;
        set
        {
            OnPropertyChanging();
            borderThickness = value;
            OnPropertyChanged();
        }
    }

    public Color BorderColor
    {
        get => borderColor;
        set
        {
            OnPropertyChanging();
            borderColor = value;
            OnPropertyChanged();
        }
    }

    public Color CircleColor
    {
        get => circleColor;
        set
        {
            OnPropertyChanging();
            circleColor = value;
            OnPropertyChanged();
        }
    }

    public CircleSizeMode SizeMode
    {
        get => sizeMode;
        set
        {
            OnPropertyChanging();
            sizeMode = value;
            OnPropertyChanged();
        }
    }

    private void DrawCircle(SKCanvas canvas, int width, int height)
    {
        // Fills the whole canvas with the background colour first, so the circle is drawn over it.
        canvas.DrawColor(BackgroundColor.ToSKColor());

        // center on the canvas
        var xCenter = (float) Width / 2;
        var yCenter = (float) Height / 2;
        // Fit uses the shorter side and any other mode uses the longer side. For example, with
        // Width 100, Height 60 and BorderThickness 4, Fit gives 60/2 - 4 = 26 and the other mode
        // gives 100/2 - 4 = 46.
        var radius = SizeMode == CircleSizeMode.Fit
            ? (float) Math.Min(Width, Height) / 2 - BorderThickness
            : (float) Math.Max(Width, Height) / 2 - BorderThickness;

        // A null colour is replaced through the setter, so the fallback is kept for later draws.
        CircleColor ??= new Color(0.09019608f, 0.15686275f, 0.20392157f, 0.10600082f);

        // Circle colour
        var paint = new SKPaint
        {
            Color = CircleColor.ToSKColor(),
            Style = SKPaintStyle.Fill,
            IsAntialias = true
        };
        canvas.DrawCircle(xCenter, yCenter, radius, paint);

        // The stroke is centred on the same radius, so it spreads half its width on each side of
        // the fill's edge. A null BorderColor is drawn as transparent.
        if (BorderThickness > 0)
        {
            // Border Colour
            var paint2 = new SKPaint
            {
                Color = (BorderColor ?? Colors.Transparent).ToSKColor(),
                IsAntialias = true,
                IsStroke = true,
                StrokeWidth = BorderThickness
            };
            canvas.DrawCircle(xCenter, yCenter, radius, paint2);
        }
    }
}
