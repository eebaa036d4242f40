/*
 * Rebuilds Background as a LinearGradientBrush each time Colors or Orientation changes, spacing
 * the colours evenly from the brush's start point to its end point.
 */
namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// A view filled with a linear gradient through Colors, left to right or, when Vertical, top to
/// bottom.
/// </summary>
public class GradientView : BoxView
{
    public static readonly BindableProperty ColorsProperty =
        BindableProperty.Create(nameof(Colors), typeof(Color[]), typeof(GradientView), Array.Empty<Color>(),
            propertyChanged: (bindable, _, _) => ((GradientView)bindable).UpdateBackground());

    public static readonly BindableProperty OrientationProperty =
        BindableProperty.Create(nameof(Orientation), typeof(GradientOrientation), typeof(GradientView), GradientOrientation.Horizontal,
            propertyChanged: (bindable, _, _) => ((GradientView)bindable).UpdateBackground());

    public Color[] Colors
    {
        get => (Color[])GetValue(ColorsProperty);
        set => SetValue(ColorsProperty, value);
    }

    public GradientOrientation Orientation
    {
        get => (GradientOrientation)GetValue(OrientationProperty);
        set => SetValue(OrientationProperty, value);
    }

    private void UpdateBackground()
    {
        var stops = new GradientStopCollection();
        // Offsets are evenly spaced from 0 to 1: three colours give 0, 0.5 and 1. A single colour
        // sits at 0, and an empty array gives a brush with no stops.
        for (var i = 0; i < Colors.Length; i++)
            stops.Add(new GradientStop(Colors[i], Colors.Length == 1 ? 0 : (float)i / (Colors.Length - 1)));
        // The points are relative to the view's bounds: (0,0) to (1,0) runs left to right, and
        // (0,0) to (0,1) runs top to bottom.
        Background = new LinearGradientBrush(stops, new Point(0, 0), Orientation == GradientOrientation.Vertical ? new Point(0, 1) : new Point(1, 0));
    }
}
