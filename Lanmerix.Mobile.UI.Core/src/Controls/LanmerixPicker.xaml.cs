/*
 * Draws a wheel-style picker on a SkiaSharp canvas. Row 0 is the placeholder and row i ≥ 1 shows
 * PickerData[i - 1]; rows are stacked itemSpacing pixels apart and shifted by scrollValue.
 * Dragging moves scrollValue directly, with logarithmic damping past either end. On release the
 * picker either simulates a fling and animates to the landing row or settles back on the current
 * row. Every repaint recomputes layout from the canvas and font sizes and sets SelectedItemIndex
 * from the scroll, which then updates SelectedItemValue and the accessibility name. An external
 * SelectedItemValue is matched in PickerData and, after the first paint, snapped into view.
 */
using Mopups.Services;
using Colors = Microsoft.Maui.Graphics.Colors;
using Lanmerix.Mobile.UI.Core.Controls.Physics;
using Microsoft.Maui.Graphics;
using Lanmerix.Mobile.Common;
using SkiaSharp;
using SkiaSharp.Views.Maui;
using SkiaSharp.Views.Maui.Controls;

namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// Represents a page that allows users to select a value.
/// </summary>
public partial class LanmerixPicker
{
    public static readonly BindableProperty PickerDataProperty = BindableProperty.Create(nameof(PickerData),
        typeof(List<string>), typeof(LanmerixPicker));

    /// <summary>
    /// Index 0 stands for the placeholder and index n for PickerData[n - 1]; every change rewrites
    /// SelectedItemValue.
    /// </summary>
    public static readonly BindableProperty SelectedItemIndexProperty =
        BindableProperty.Create(nameof(SelectedItemIndex), typeof(int), typeof(LanmerixPicker), 0,
            BindingMode.TwoWay, null, SelectedItemIndexChanged);

    /// <summary>
    /// An incoming value is looked up in PickerData and scrolled to, unless the picker is moving.
    /// </summary>
    public static readonly BindableProperty SelectedItemValueProperty =
        BindableProperty.Create(nameof(SelectedItemValue), typeof(string), typeof(LanmerixPicker), null,
            BindingMode.TwoWay, null, SelectedItemValueChanged);

    public static readonly BindableProperty FontSizeProperty =
        BindableProperty.Create(nameof(FontSize), typeof(double), typeof(LanmerixPicker), 18d);

    /// <summary>
    /// A multiplier of the text size; the row gap in pixels is textSize * ItemSpacing, e.g. 18 *
    /// 2.5 = 45 at a pixel scale of 1.
    /// </summary>
    public static readonly BindableProperty ItemSpacingProperty =
        BindableProperty.Create(nameof(ItemSpacing), typeof(double), typeof(LanmerixPicker), 2.5d);

    public static readonly BindableProperty PlaceHolderProperty =
        BindableProperty.Create(nameof(PlaceHolderText), typeof(string), typeof(LanmerixPicker), "Please select");

    public static readonly BindableProperty SelectedColorProperty =
        BindableProperty.Create(nameof(SelectedColor), typeof(Color), typeof(LanmerixPicker),
            Color.FromRgb(0, 110, 184));

    public static readonly BindableProperty InMotionProperty =
        BindableProperty.Create(nameof(InMotion), typeof(bool), typeof(LanmerixPicker), false);

    public static readonly BindableProperty DisabledProperty =
        BindableProperty.Create(nameof(Disabled), typeof(bool), typeof(LanmerixPicker), false);


    /// <summary>
    /// Touch samples with timestamps, added on press and move and read on release to measure flick
    /// speed; cleared after every release.
    /// </summary>
    private readonly RingBuffer<TouchHistory> history = new(5);

    public class TouchHistory
    {
        public SKPoint Point { get; set; }

        public long TimeStamp { get; set; }
    }

    /// <summary>
    /// Key under which the scroll animation is committed, queried and aborted.
    /// </summary>
    private const string AnimationId = "lanmerixpicker.scrollanimation";

    /// <summary>
    /// Adjusts downward <see cref="scrollValue" /> by translating in y.
    /// </summary>
    private float scrollValue;

    /// <summary>
    /// Saved values of <see cref="scrollValue" /> when the the touch was pressed.<br />
    /// <see cref="scrollValue" /> is adjusted during the touch move phase by the
    /// difference in location since the start of the touch.
    /// </summary>
    private float beginScrollValue;

    /// <summary>
    /// The standard spacing between picker options.
    /// </summary>
    private float itemSpacing;

    /// <summary>
    /// The pixel scale of the touch surface.
    /// </summary>
    private float pixelScale;

    /// <summary>
    /// The horizontal centre point of the touch surface.
    /// </summary>
    private float centerX;

    /// <summary>
    /// The vertical centre point of the touch surface.
    /// </summary>
    private float centerY;

    /// <summary>
    /// The text size.
    /// </summary>
    private float textSize;

    /// <summary>
    /// The largest measured string width in the data set.
    /// </summary>
    private float largestTextWidth;

    /// <summary>
    /// Location of the press; each move scrolls by its vertical distance from this point.
    /// </summary>
    private SKPoint touchStartedPoint;

    /// <summary>
    /// This component initializes twice. The scroll is only calculated the second time.
    /// </summary>
    private bool hasInitialized;

    public LanmerixPicker()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The picker options data.
    /// </summary>
    public List<string> PickerData
    {
        get => (List<string>)GetValue(PickerDataProperty);
        set => SetValue(PickerDataProperty, value);
    }

    /// <summary>
    /// The picker index of the value selected by the user.
    /// </summary>
    public int SelectedItemIndex
    {
        get => (int)GetValue(SelectedItemIndexProperty);
        set => SetValue(SelectedItemIndexProperty, value);
    }

    /// <summary>
    /// The actual value selected by the user.
    /// </summary>
    public string SelectedItemValue
    {
        get => (string)GetValue(SelectedItemValueProperty);
        set => SetValue(SelectedItemValueProperty, value);
    }

    /// <summary>
    /// Standard FontSize property.
    /// </summary>
    public double FontSize
    {
        get => (double)GetValue(FontSizeProperty);
        set => SetValue(FontSizeProperty, value);
    }

    /// <summary>
    /// Relative space between each picker option
    /// </summary>
    public double ItemSpacing
    {
        get => (double)GetValue(ItemSpacingProperty);
        set => SetValue(ItemSpacingProperty, value);
    }

    /// <summary>
    /// Text shown in the initial picker option.
    /// </summary>
    public string PlaceHolderText
    {
        get => (string)GetValue(PlaceHolderProperty);
        set => SetValue(PlaceHolderProperty, value);
    }

    /// <summary>
    /// The color of the centre option.
    /// </summary>
    public Color SelectedColor
    {
        get => (Color)GetValue(SelectedColorProperty);
        set => SetValue(SelectedColorProperty, value);
    }

    /// <summary>
    /// If the picker options are currently moving.
    /// </summary>
    public bool InMotion
    {
        get => (bool)GetValue(InMotionProperty);
        set => SetValue(InMotionProperty, value);
    }

    /// <summary>
    /// If the picker should be disabled
    /// </summary>
    public bool Disabled
    {
        get => (bool)GetValue(DisabledProperty);
        set => SetValue(DisabledProperty, value);
    }

    /// <summary>
    /// Index 0 gives null for the placeholder; any other index gives PickerData[index - 1], so
    /// index 2 yields the second entry. The item text also becomes the canvas's accessibility name.
    /// </summary>
    public static void SelectedItemIndexChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var picker = (LanmerixPicker)bindable;

        picker.SelectedItemValue =
            picker.SelectedItemIndex == 0 ? null : picker.PickerData[picker.SelectedItemIndex - 1];
        
        AutomationProperties.SetName(picker.canvasView, picker.SelectedItemValue);

    }

    /// <summary>
    /// Skips values absent from PickerData and changes that arrive while the picker is moving, so
    /// updates driven by a drag or animation don't start a snap. Before the first paint only the
    /// index is stored, and the first paint derives the scroll from it.
    /// </summary>
    public static void SelectedItemValueChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if ((string)newValue != (string)oldValue)
        {
            var picker = (LanmerixPicker)bindable;
            if (picker.InMotion) return;
            // FindIndex is zero-based, so one is added to get past the placeholder row.
            var index = picker.PickerData.FindIndex(x => x == (string)newValue);
            if (index != -1)
            {
                if (picker.SelectedItemIndex == index + 1) return;
                picker.SelectedItemIndex = index + 1;
                if (picker.hasInitialized)
                {
                    picker.SnapToIndex(index + 1);
                    picker.canvasView.InvalidateSurface();
                }
            }
        }
    }

    /// <summary>
    /// A disabled picker consumes every touch without moving. Pressed stops any running animation
    /// and records the start, Moved drags, and Released picks between a fling and settling.
    /// </summary>
    void OnTouch(object sender, SKTouchEventArgs e)
    {
        if (Disabled)
        {
            e.Handled = true;
            return;
        }
        
        switch (e.ActionType)
        {
            case SKTouchAction.Pressed:
                if (this.AnimationIsRunning(AnimationId)) this.AbortAnimation(AnimationId);

                touchStartedPoint = e.Location;
                beginScrollValue = scrollValue;
                
                history.Add(new TouchHistory { Point = touchStartedPoint, TimeStamp = DateTime.Now.Ticks });

                break;
            case SKTouchAction.Moved:
                // The new scroll is the value saved at press plus the total vertical offset of the
                // finger, damped beyond the ends and then clamped.
                var dragDistance = e.Location.Y - touchStartedPoint.Y;
                var newScroll = CalculateNewScroll(dragDistance);
                scrollValue = ClampScrollValue(newScroll);

                history.Add(new TouchHistory { Point = e.Location, TimeStamp = DateTime.Now.Ticks });

                canvasView.InvalidateSurface();
                InMotion = true;
                break;
            case SKTouchAction.Released:
                // A release with a single sample, such as a tap with no move, leaves the scroll
                // and InMotion untouched.
                if (history.Count > 1)
                {
                    // Flick strength is the vertical gap between the two latest history entries
                    // over the time between them, in pixels a second. Only a result above 150 in
                    // magnitude counts as a fling.
                    var latestTouchDistance = (history[0].Point.Y - history[1].Point.Y) * TimeSpan.TicksPerSecond /
                                              (history[0].TimeStamp - history[1].TimeStamp);

                    history.Clear();
                    
                    if (Math.Abs(latestTouchDistance) > 150)
                    {

                        var direction = Math.Sign(latestTouchDistance);
                        if (direction == 0)
                        {
                            return; // physics sim fails at distance 0 
                        }
                        
                        // A simulation runs 300 pixels from the current scroll in the flick
                        // direction, and the row nearest its final position becomes the target. If
                        // the simulated time is under 1, the release is dropped.
                        float initialScroll = scrollValue;
                        var sim = ScrollSimulation.Through(initialScroll, initialScroll + direction * 300d,
                            direction * 1.0, direction * 0.1);

                        if (sim.TimeAtX(initialScroll + direction * 300d) < 1) return;
                        var newIndex = GetIndexFromScroll((float)sim.FinalX);

                        ScrollToIndex(newIndex);
                    }
                    else // no physics
                    {
                        // A slow release settles on the row currently nearest the centre.
                        ScrollToIndex(SelectedItemIndex);
                    }

                    InMotion = false;
                }

                history.Clear();
                break;
        }

        e.Handled = true;
    }

    /// <summary>
    /// pixelScale is canvas pixel height over view height. For example, 300 pixels over 100 units
    /// gives 3, so FontSize 18 draws at 54 pixels and ItemSpacing 2.5 gives a 135-pixel row gap.
    /// </summary>
    void OnPaintSurface(object sender, SKPaintSurfaceEventArgs e)
    {
        SKCanvas canvas = e.Surface.Canvas;
        SKImageInfo info = e.Info;

        canvas.Clear();
        if (PickerData == null) return;
        pixelScale = (float)(info.Height / ((SKCanvasView)sender).Height);
        centerX = info.Width / 2f;
        centerY = info.Height / 2f;
        textSize = (float)(FontSize * pixelScale);
        itemSpacing = (float)(textSize * ItemSpacing);

        largestTextWidth = 0;

        // On the first paint, SelectedItemIndex is turned into a scroll value, because itemSpacing
        // is only known once the canvas is measured.
        if (!hasInitialized)
        {
            scrollValue = ScrollForIndex(SelectedItemIndex);
            hasInitialized = true;
        }
        

        using (SKPaint paint = new SKPaint())
        {
            paint.IsAntialias = true;
            paint.SubpixelText = true;
            paint.Typeface = SKTypeface.FromFamilyName("sans-serif");
            paint.TextSize = textSize;
            paint.TextAlign = SKTextAlign.Center;

            for (int i = 0; i < PickerData.Count + 1; i++) // +1 to include the place holder
            {
                // Row i is drawn at centerY + i * itemSpacing + scrollValue, so a scroll of -i *
                // itemSpacing centres row i.
                var point = new SKPoint { X = centerX, Y = centerY + i * itemSpacing + scrollValue };

                // Selection follows the scroll on every paint, so a drag updates SelectedItemIndex
                // and SelectedItemValue as it goes.
                SelectedItemIndex = GetIndexFromCurrentScroll;
                // Rows other than the selected one fade with distance from the centre. The factor
                // 1 - |ItemSpacing / 2 * dy / centerY| is kept within 0.2..1 and multiplied by
                // 256. For example, ItemSpacing 2.5, dy 45 and centerY 150 give 1 - 0.375 = 0.625,
                // which is alpha 160.
                paint.Color = i == SelectedItemIndex
                    ? SelectedColor.ToSKColor()
                    : SKColors.Black.WithAlpha((byte)(int)Math.Floor(Math.Max(0.2f, Math.Min(1,
                                    1 - Math.Abs(ItemSpacing / 2 * (point.Y - centerY) / centerY))) *
                                                        256));
                string text = i == 0 ? PlaceHolderText : PickerData[i - 1];

                SKRect size;
                size = new SKRect();
                paint.MeasureText(text, ref size);

                // The widest text, placeholder included, sets the width of the underline.
                if (size.Size.Width > largestTextWidth)
                {
                    largestTextWidth = size.Size.Width;
                }

                canvas.DrawText(text, point, paint);
            }

            // The underline sits half a text size below the centre and is 10% wider than the
            // widest row text.
            using (SKPaint linePaint = new SKPaint())
            {
                linePaint.Color = SelectedColor.ToSKColor();
                linePaint.Style = SKPaintStyle.Stroke;
                linePaint.StrokeWidth = 1 * pixelScale;

                var yOffset = textSize * 0.5f;
                var xSize = 1.1f * largestTextWidth / 2f;

                var p1 = new SKPoint { X = centerX - xSize, Y = centerY + yOffset };
                var p2 = new SKPoint { X = centerX + xSize, Y = centerY + yOffset };

                canvas.DrawLine(p1, p2, linePaint);
            }
        }
    }

    /// <summary>
    /// Inverse of ScrollForIndex: the value is rounded to the nearest row and held within
    /// 0..PickerData.Count. For example, scroll -100 with spacing 45 gives round(2.22) = 2.
    /// </summary>
    int GetIndexFromScroll(float value)
    {
        return Math.Min(PickerData.Count, Math.Max(0, (int)Math.Round(-value / itemSpacing, 0)));
        // prevent negative indices, or choosing an index above the size of the collection.
    }

    /// <summary>
    /// Sets scroll and index at once, with no animation. An index outside 0..PickerData.Count is
    /// ignored, and the placeholder is replaced by row 1.
    /// </summary>
    void SnapToIndex(int index)
    {
        if (index < 0 || index > PickerData.Count) return;

        if (index == 0) // If the user chooses the placeholder
        {
            scrollValue = ScrollForIndex(1);
            SelectedItemIndex = 1;
            return;
        }

        scrollValue = ScrollForIndex(index);
        SelectedItemIndex = index;
    }

    /// <summary>
    /// Animated counterpart of SnapToIndex; it does nothing when disabled or when the index is out
    /// of range.
    /// </summary>
    void ScrollToIndex(int index)
    {
        if (index < 0 || index > PickerData.Count) return;

        if (Disabled) return;

        ScrollTo(ScrollForIndex(index));
    }

    /// <summary>
    /// Builds a scroll simulation from the current scroll to the target and plays it over the
    /// simulated time, given to Commit as milliseconds. Each frame redraws the canvas, and at the
    /// end the selected row is snapped to exactly.
    /// </summary>
    void ScrollTo(float targetScroll)
    {
        InMotion = true;

        if (Math.Abs(targetScroll - scrollValue) < double.Epsilon) return;

        var direction = targetScroll > scrollValue ? 1 : -1;
        var simulation = ScrollSimulation.Through(scrollValue, targetScroll, direction * 1.0, direction * 0.1);
        var timeToRun = simulation.TimeAtX(targetScroll);

        // Moves whose simulated time is under a millisecond are not animated.
        if (timeToRun < 1) return;

        // An earlier animation under the same key is aborted, so only one drives scrollValue.
        if (this.AnimationIsRunning(AnimationId))
        {
            InMotion = false;
            this.AbortAnimation(AnimationId);
        }

        var animation = new Animation(t =>
            {
                // normalize return 
                var animationTime = timeToRun * t;
                scrollValue = (float)simulation.X(animationTime);
                canvasView.InvalidateSurface();
            }
            , 0.0, 1.0, Easing.Linear);

        // Frames run every 10 ms. On completion, a landing on the placeholder becomes row 1 before
        // the final snap.
        animation.Commit(this, AnimationId, 10, (uint)timeToRun, Easing.Linear, (v, c) =>
        {
            if (SelectedItemIndex == 0)
            {
                SelectedItemIndex = 1;
            }

            SnapToIndex(SelectedItemIndex);
            InMotion = false;
        });
    }

    /// <summary>
    /// Restricts a drag to the range MinScroll..MaxScroll.
    /// </summary>
    float ClampScrollValue(float scroll)
    {
        if (scroll > MaxScroll) return MaxScroll;

        if (scroll < MinScroll) return MinScroll;

        return scroll;
    }

    /// <summary>
    /// An overshoot past either end is damped logarithmically. Above 0 the result is MaxScroll *
    /// log10(1 + s / MaxScroll), so dragging a full MaxScroll past the top moves only log10(2) ≈
    /// 0.3 of it. Below the last row the same curve is applied to the distance past
    /// ScrollForIndex(PickerData.Count + 1), using MinScroll.
    /// </summary>
    float CalculateNewScroll(float dragDistance)
    {
        var potentialScroll = beginScrollValue + dragDistance;

        if (potentialScroll > 0)
        {
            return MaxScroll * (float)Math.Log10(1 + potentialScroll / MaxScroll);
        }

        var minScroll = ScrollForIndex(PickerData.Count + 1);

        var belowBounds = potentialScroll - minScroll;

        if (belowBounds < 0)
        {
            return minScroll + MinScroll * (float)Math.Log10(1 + belowBounds / MinScroll);
        }


        return potentialScroll;
    }

    /// <summary>
    /// Scroll that centres the given row: each index moves the rows up by itemSpacing, so index 3
    /// with spacing 45 gives -135.
    /// </summary>
    float ScrollForIndex(int index)
    {
        return -index * itemSpacing; // The Index relates to where the item should currently be placed in the component.
    }

    /// <summary>
    /// MaxScroll lets the placeholder row drop to half a text size above the canvas bottom.
    /// MinScroll lets the last row rise until its baseline is one text size below the top edge.
    /// </summary>
    float MaxScroll => centerY - ScrollForIndex(0) - 0.5f * textSize;
    float MinScroll => ScrollForIndex(PickerData.Count + 1) - centerY + itemSpacing + textSize;

    float FirstEntryY(float scroll) => centerY + scroll + ScrollForIndex(0);

    float LastEntryY(float scroll) => centerY + scroll - ScrollForIndex(PickerData.Count + 1);

    /// <summary>
    /// Row currently nearest the centre line.
    /// </summary>
    int GetIndexFromCurrentScroll => GetIndexFromScroll(scrollValue);
}
