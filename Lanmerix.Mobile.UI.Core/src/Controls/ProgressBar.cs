/*
 * Shows a row of step segments by wrapping a single SegmentedValueBar and rebuilding its segment
 * list whenever any of the five bindable properties changes. Each rebuild makes one segment per
 * step, from 0 to StepCount minus one. Each segment is coloured by comparing its index with
 * CurrentStep, so the control keeps no state of its own beyond the wrapped bar.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Lanmerix.Mobile.UI.Core.Controls;

public class ProgressBar : ContentView
{
    /// <summary>
    /// Created once per control and kept for its whole life; property changes only swap its
    /// Segments collection, so these layout values are set here and nowhere else.
    /// </summary>
    private SegmentedValueBar segmentedBar = new SegmentedValueBar
    {
        RoundedCorners = SegmentedValueBarRoundedCorners.All,
        VerticalOptions = LayoutOptions.End,
        HeightRequest = 10,
        Spacing = 5,
        Padding = 5,
        Margin = new Thickness(16, 0)
    };

    public ProgressBar()
    {
        this.Content = segmentedBar;
    }

    /// <summary>
    /// Every property below uses the same change callback, which rebuilds all segments, so changing
    /// one colour recolours the whole bar at once.
    /// </summary>
    public static readonly BindableProperty StepCompletedColorProperty =
        BindableProperty.Create(
        nameof(StepCompletedColor),
        typeof(Color),
        typeof(ProgressBar),
        Colors.Blue,
        BindingMode.TwoWay,
        propertyChanged: (bindable, oldValue, newValue) =>
        {
            var control = (ProgressBar)bindable;
            control.SetSegments();
        });

    public static readonly BindableProperty StepActiveColorProperty =
        BindableProperty.Create(
        nameof(StepActiveColor),
        typeof(Color),
        typeof(ProgressBar),
        Colors.Red,
        BindingMode.TwoWay,
        propertyChanged: (bindable, oldValue, newValue) =>
        {
            var control = (ProgressBar)bindable;
            control.SetSegments();
        });

    public static readonly BindableProperty StepNotCompletedColorProperty =
        BindableProperty.Create(
        nameof(StepNotCompletedColor),
        typeof(Color),
        typeof(ProgressBar),
        Colors.Red,
        BindingMode.TwoWay,
        propertyChanged: (bindable, oldValue, newValue) =>
        {
            var control = (ProgressBar)bindable;
            control.SetSegments();
        });

    /// <summary>
    /// The default of 0 gives an empty bar until a count is set; a negative count makes
    /// Enumerable.Range throw when the segments are rebuilt.
    /// </summary>
    public static readonly BindableProperty StepCountProperty =
        BindableProperty.Create(
        nameof(StepCount),
        typeof(int),
        typeof(ProgressBar),
        0,
        BindingMode.TwoWay,
        propertyChanged: (bindable, oldValue, newValue) =>
        {
            var control = (ProgressBar)bindable;
            control.SetSegments();
        });

    /// <summary>
    /// Not clamped to the step range: a value at or above StepCount marks every segment completed,
    /// and a negative value marks every segment not completed.
    /// </summary>
    public static readonly BindableProperty CurrentStepProperty =
        BindableProperty.Create(
        nameof(CurrentStep),
        typeof(int),
        typeof(ProgressBar),
        0,
        BindingMode.TwoWay,
        propertyChanged: (bindable, oldValue, newValue) =>
        {
            var control = (ProgressBar)bindable;
            control.SetSegments();
        });

    public Color StepCompletedColor
    {
        get => (Color)GetValue(StepCompletedColorProperty);
        set => SetValue(StepCompletedColorProperty, value);
    }

    public Color StepActiveColor
    {
        get => (Color)GetValue(StepActiveColorProperty);
        set => SetValue(StepActiveColorProperty, value);
    }

    public Color StepNotCompletedColor
    {
        get => (Color)GetValue(StepNotCompletedColorProperty);
        set => SetValue(StepNotCompletedColorProperty, value);
    }

    public int StepCount
    {
        get => (int)GetValue(StepCountProperty);
        set => SetValue(StepCountProperty, value);
    }

    public int CurrentStep
    {
        get => (int)GetValue(CurrentStepProperty);
        set => SetValue(CurrentStepProperty, value);
    }

    private void SetSegments()
    {
        ObservableCollection<Segment> segments = GetSegments();

        // A new collection replaces the old one on each change rather than the existing segments
        // being edited in place.
        segmentedBar.Segments = segments;
    }

    private ObservableCollection<Segment> GetSegments()
    {
        // Example: StepCount 4 and CurrentStep 2 give completed, completed, active and not
        // completed for indices 0 to 3.
        return new ObservableCollection<Segment>(Enumerable.Range(0, StepCount).Select(i => new Segment()
        {
            Color = this.SegmentColor(i)
        }));
    }

    private Color SegmentColor(int index)
    {
        // The equality test comes first so the current step gets the active colour instead of
        // falling through to the not-completed one.
        if (index == CurrentStep)
        {
            return StepActiveColor;
        }

        if (index < CurrentStep)
        {
            return StepCompletedColor;
        }

        return StepNotCompletedColor;
    }
}
