/*
 * Draws the ring with SkiaSharp through the Draw callback that VectorView takes, and each value
 * setter raises a change notification for Draw. For each segment and for the filled amount, the
 * view keeps a start value next to the target value. The progress field runs from 0 to 1, and
 * every drawn value is start + (target − start) × progress. Outside an animated update each setter
 * keeps the start equal to the target, so new values show at once.
 */
using SkiaSharp;

namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// The account summary's ring: a track in TrackColor with its Segments drawn one after another
/// round it, each over its Value share of the ring; the fill segment is drawn in FillColor. In the
/// Filled state it shows one FillColor arc of the filled amount instead. Values set between
/// BeginAnimatedUpdate and EndAnimatedUpdate grow in together.
/// </summary>
[ContentProperty(nameof(Segments))]
public class DoughnutView : VectorView
{
    public static readonly BindableProperty TrackColorProperty =
        BindableProperty.Create(nameof(TrackColor), typeof(Color), typeof(DoughnutView), Colors.LightGray);

    public static readonly BindableProperty FillColorProperty =
        BindableProperty.Create(nameof(FillColor), typeof(Color), typeof(DoughnutView), Colors.Red);

    public static readonly BindableProperty ThicknessProperty =
        BindableProperty.Create(nameof(Thickness), typeof(float), typeof(DoughnutView), 16f);

    /// <summary>
    /// This is where each segment's animation starts. A segment with no entry here is drawn at its
    /// full Value.
    /// </summary>
    private readonly Dictionary<DoughnutSegment, double> startValues = new();
    private DoughnutState state;
    private double filledAmount;
    private double filledStart;
    /// <summary>
    /// A progress of 1 means the animation is finished: Now then returns the target whatever the
    /// start is.
    /// </summary>
    private double progress = 1;
    /// <summary>
    /// This is true between BeginAnimatedUpdate and EndAnimatedUpdate. While it is set, the setters
    /// change only the targets, so the starts stay where the drawing was.
    /// </summary>
    private bool updating;

    public IList<DoughnutSegment> Segments { get; } = new List<DoughnutSegment>();

    public Color TrackColor
    {
        get => (Color)GetValue(TrackColorProperty);
        set => SetValue(TrackColorProperty, value);
    }

    public Color FillColor
    {
        get => (Color)GetValue(FillColorProperty);
        set => SetValue(FillColorProperty, value);
    }

    public float Thickness
    {
        get => (float)GetValue(ThicknessProperty);
        set => SetValue(ThicknessProperty, value);
    }

    public DoughnutState State
    {
        get => state;
        set
        {
            state = value;
            // The parameterless OnPropertyChanged reports the change under the caller's name,
            // State.
            OnPropertyChanged();
        }
    }

    public override Action<SKCanvas, int, int> Draw => DrawDoughnut;

    public void BeginAnimatedUpdate()
    {
        // Whatever is drawn now is where the animation starts.
        foreach (var segment in Segments)
            startValues[segment] = Shown(segment);
        // For example, start 0.2, target 0.6 and an earlier animation stopped at progress 0.5 give
        // 0.4. That becomes the new start, so the next animation continues from what is on screen.
        filledStart = Now(filledStart, filledAmount);
        // With progress at 0, every drawn value equals its start until EndAnimatedUpdate runs the
        // animation.
        progress = 0;
        updating = true;
    }

    public void EndAnimatedUpdate()
    {
        updating = false;
        // The animation moves progress from 0 to 1 over 500 ms with SinOut easing and notifies
        // Draw on each step.
        new Animation(v =>
        {
            progress = v;
            OnPropertyChanged(nameof(Draw));
        }, 0, 1).Commit(this, "lanmerix.doughnut.grow", length: 500, easing: Easing.SinOut);
    }

    public void SetSegmentValue(string id, double value)
    {
        // First throws InvalidOperationException when no segment has this id.
        var segment = Segments.First(s => s.Id == id);
        segment.Value = value;
        // Outside an update the start follows the value, so Shown returns the value directly at
        // any progress.
        if (!updating)
            startValues[segment] = value;
        OnPropertyChanged(nameof(Draw));
    }

    public void SetFillSegment(string id)
    {
        // Only the segment whose id matches gets FillColor; every other segment's DynamicColor is
        // set to null. This method raises no Draw notification.
        foreach (var segment in Segments)
            segment.DynamicColor = segment.Id == id ? FillColor : null;
    }

    public void SetFilledAmount(double amount)
    {
        filledAmount = amount;
        if (!updating)
            filledStart = amount;
        OnPropertyChanged(nameof(Draw));
    }

    /// <summary>
    /// This is linear interpolation: start 0.25, end 0.75 and progress 0.5 give 0.5.
    /// </summary>
    private double Now(double start, double end) => start + (end - start) * progress;

    private double Shown(DoughnutSegment segment) =>
        Now(startValues.TryGetValue(segment, out var start) ? start : segment.Value, segment.Value);

    /// <summary>
    /// Values are fractions of the full circle; 360 times a shown value gives its sweep in degrees.
    /// </summary>
    private void DrawDoughnut(SKCanvas canvas, int width, int height)
    {
        canvas.Clear();
        // The ring is inset by half the stroke so the stroke stays inside the square. For example,
        // a 200×100 view with Thickness 16 gets size 100 and a ring from (58,8) to (142,92).
        var inset = Thickness / 2;
        var size = Math.Min(width, height);
        var ring = new SKRect((width - size) / 2f + inset, (height - size) / 2f + inset, (width + size) / 2f - inset, (height + size) / 2f - inset);
        using var paint = new SKPaint { Style = SKPaintStyle.Stroke, StrokeWidth = Thickness, IsAntialias = true, Color = TrackColor.ToSKColor() };
        // The full track is drawn first so that the arcs paint over it.
        canvas.DrawOval(ring, paint);

        if (State == DoughnutState.Filled)
        {
            paint.Color = FillColor.ToSKColor();
            // For example, a filled amount of 0.75 with the animation complete sweeps 270 degrees
            // clockwise from the top (−90 degrees).
            canvas.DrawArc(ring, -90, (float)(360 * Now(filledStart, filledAmount)), false, paint);
            return;
        }

        // Segments follow on from each other clockwise from the top.
        float start = -90;
        foreach (var segment in Segments)
        {
            var sweep = (float)(360 * Shown(segment));
            paint.Color = segment.CurrentColor.ToSKColor();
            // A round cap extends the stroke past each end of the arc by half the thickness.
            paint.StrokeCap = segment.HasRoundedEdges ? SKStrokeCap.Round : SKStrokeCap.Butt;
            canvas.DrawArc(ring, start, sweep, false, paint);
            // Each arc starts where the previous one ended, so values that sum to more than 1 wrap
            // past the top and overlap.
            start += sweep;
        }
    }
}
