/*
 * Draws a horizontal bar from an ordered list of Segment items, each with an integer value and a
 * colour. Segments can be filled directly, or from SegmentsSource, whose view models are copied
 * into new Segment objects. Collection edits, segment property changes, and changes to Mode,
 * Spacing, RoundedCorners or the binding context all lead to UpdateSegments. UpdateSegments
 * discards the old Content and builds a new grid. Stacked mode gives each positive segment a
 * column weighted by its value, while Percentage mode fills only the first segment's share of 100.
 * Handlers are moved between collections and items as they come and go, so only the current
 * segments trigger redraws.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Collections.Specialized;
using Grid = Microsoft.Maui.Controls.Compatibility.Grid;
using Microsoft.Maui.Controls.Shapes;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core.Controls;

public class SegmentedValueBar : ContentView
{
    #region Properties
    public enum SegmentedValueBarMode
    {
        Stacked, Percentage
    }

    /// <summary>
    /// The default value creator gives each bar its own empty collection and attaches
    /// SegmentsCollectionChanged itself, so adding to the default collection still redraws the bar.
    /// </summary>
    public static readonly BindableProperty SegmentsProperty =
        BindableProperty.Create(propertyName: nameof(Segments), returnType: typeof(ObservableCollection<Segment>), declaringType: typeof(SegmentedValueBar),
            defaultValue: null, defaultBindingMode: BindingMode.OneWay, propertyChanged: SegmentsChanged, defaultValueCreator: CreateDefaultSegments);

    public ObservableCollection<Segment> Segments
    {
        get { return (ObservableCollection<Segment>)GetValue(SegmentsProperty); }
        set { SetValue(SegmentsProperty, value); }
    }

    /// <summary>
    /// Items are copied into Segments; only CollectionChanged on this collection is watched, so a
    /// re-copy follows adding, removing or replacing view models but not edits to their own
    /// properties.
    /// </summary>
    public static readonly BindableProperty SegmentsSourceProperty =
        BindableProperty.Create(propertyName: nameof(SegmentsSource), returnType: typeof(ObservableCollection<SegmentViewModel>), declaringType: typeof(SegmentedValueBar),
            defaultValue: null, defaultBindingMode: BindingMode.OneWay, propertyChanged: SegmentsSourceChanged);

    public ObservableCollection<SegmentViewModel> SegmentsSource
    {
        get { return (ObservableCollection<SegmentViewModel>)GetValue(SegmentsSourceProperty); }
        set { SetValue(SegmentsSourceProperty, value); }
    }

    public static readonly BindableProperty ModeProperty =
        BindableProperty.Create(propertyName: nameof(Mode), returnType: typeof(SegmentedValueBarMode), declaringType: typeof(SegmentedValueBar),
            defaultValue: SegmentedValueBarMode.Stacked, defaultBindingMode: BindingMode.OneWay, propertyChanged: ModeChanged);

    public SegmentedValueBarMode Mode
    {
        get { return (SegmentedValueBarMode)GetValue(ModeProperty); }
        set { SetValue(ModeProperty, value); }
    }

    /// <summary>
    /// Used as ColumnSpacing between drawn segments in Stacked mode only; Percentage mode does not
    /// read it.
    /// </summary>
    public static readonly BindableProperty SpacingProperty =
        BindableProperty.Create(propertyName: nameof(Spacing), returnType: typeof(double), declaringType: typeof(SegmentedValueBar),
            defaultValue: 2.0, defaultBindingMode: BindingMode.OneWay, propertyChanged: SpacingChanged);

    public double Spacing
    {
        get { return (double)GetValue(SpacingProperty); }
        set { SetValue(SpacingProperty, value); }
    }

    public static readonly BindableProperty RoundedCornersProperty =
       BindableProperty.Create(propertyName: nameof(RoundedCorners), returnType: typeof(SegmentedValueBarRoundedCorners), declaringType: typeof(SegmentedValueBar),
           defaultValue: SegmentedValueBarRoundedCorners.EndsOnly, defaultBindingMode: BindingMode.OneWay, propertyChanged: RoundedCornersChanged);

    public SegmentedValueBarRoundedCorners RoundedCorners
    {
        get { return (SegmentedValueBarRoundedCorners)GetValue(RoundedCornersProperty); }
        set { SetValue(RoundedCornersProperty, value); }
    }

    #endregion
    #region Constructor

    /// <summary>
    /// The padding insets the grid, so the white background shows as a border and through the
    /// spacing between segments.
    /// </summary>
    public SegmentedValueBar()
    {
        Padding = 2;
        BackgroundColor = Colors.White;
    }

    #endregion
    #region Events

    /// <summary>
    /// Moves the collection and per-item handlers from the replaced collection to the new one, so
    /// edits to a collection no longer assigned do not redraw this bar.
    /// </summary>
    private static void SegmentsChanged(BindableObject bindable, object oldValue, object newValue)
    {
        SegmentedValueBar bar = (SegmentedValueBar)bindable;
        ObservableCollection<Segment>? oldCollection = oldValue as ObservableCollection<Segment>;
        ObservableCollection<Segment>? newCollection = newValue as ObservableCollection<Segment>;

        if (oldCollection != null)
        {
            oldCollection.CollectionChanged -= bar.SegmentsCollectionChanged;
            foreach (var item in oldCollection)
            {
                item.PropertyChanged -= bar.SegmentPropertyChanged;
            }
        }

        if (newCollection != null)
        {
            newCollection.CollectionChanged += bar.SegmentsCollectionChanged;
            foreach (var item in newCollection)
            {
                item.PropertyChanged += bar.SegmentPropertyChanged;
            }
        }

        bar.UpdateSegments();
    }

    private static void SegmentsSourceChanged(BindableObject bindable, object oldValue, object newValue)
    {
        SegmentedValueBar bar = (SegmentedValueBar)bindable;
        ObservableCollection<SegmentViewModel>? oldCollection = oldValue as ObservableCollection<SegmentViewModel>;
        ObservableCollection<SegmentViewModel>? newCollection = newValue as ObservableCollection<SegmentViewModel>;

        if (oldCollection != null)
        {
            oldCollection.CollectionChanged -= bar.SegmentsSourceCollectionChanged;
        }
        if (newCollection != null)
        {
            newCollection.CollectionChanged += bar.SegmentsSourceCollectionChanged;
        }
        bar.UpdateSegmentsFromSource();
    }

    /// <summary>
    /// Item handlers are detached before Clear because Clear raises a Reset whose OldItems is null,
    /// so SegmentsCollectionChanged could not detach them.
    /// </summary>
    private void UpdateSegmentsFromSource()
    {
        foreach (var item in Segments)
        {
            item.PropertyChanged -= SegmentPropertyChanged;
        }
        Segments.Clear();

        // A null source leaves Segments empty.
        if (SegmentsSource == null) return;
        foreach (var item in SegmentsSource)
        {
            // Each view model becomes a new Segment; ToFormsColor converts its colour, and Value
            // is copied unchanged.
            Segment segment = new()
            {
                Color = item.Color.ToFormsColor(),
                Value = item.Value
            };
            Segments.Add(segment);
            segment.PropertyChanged += SegmentPropertyChanged;
        }
    }

    private static void ModeChanged(BindableObject bindable, object oldValue, object newValue)
    {
        SegmentedValueBar bar = (SegmentedValueBar)bindable;
        bar.UpdateSegments();
    }

    private static void SpacingChanged(BindableObject bindable, object oldValue, object newValue)
    {
        SegmentedValueBar bar = (SegmentedValueBar)bindable;
        bar.UpdateSegments();
    }

    private static void RoundedCornersChanged(BindableObject bindable, object oldValue, object newValue)
    {
        SegmentedValueBar bar = (SegmentedValueBar)bindable;
        bar.UpdateSegments();
    }

    /// <summary>
    /// Runs when Segments is first read without having been set.
    /// </summary>
    private static ObservableCollection<Segment> CreateDefaultSegments(BindableObject bindable)
    {
        ObservableCollection<Segment> newCollection = [];
        SegmentedValueBar bar = (SegmentedValueBar)bindable;

        newCollection.CollectionChanged += bar.SegmentsCollectionChanged;

        return newCollection;
    }

    /// <summary>
    /// Segment objects are not children of this view, so the bar's binding context is pushed to
    /// each one for bindings declared on segments to resolve; the redraw then picks up the newly
    /// bound values.
    /// </summary>
    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        foreach (var item in Segments)
        {
            item.BindingContext = BindingContext;
        }
        UpdateSegments();
    }

    /// <summary>
    /// Keeps PropertyChanged subscriptions matched to the items added to or removed from the
    /// collection before redrawing.
    /// </summary>
    private void SegmentsCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        if (e.OldItems != null)
        {
            foreach (Segment item in e.OldItems)
            {
                item.PropertyChanged -= SegmentPropertyChanged;
            }
        }
        if (e.NewItems != null)
        {
            foreach (Segment item in e.NewItems)
            {
                item.PropertyChanged += SegmentPropertyChanged;
            }
        }
        UpdateSegments();
    }

    /// <summary>
    /// Any change to the source, even a single add, rebuilds the whole Segments collection from it.
    /// </summary>
    private void SegmentsSourceCollectionChanged(object? sender, EventArgs e)
    {
        UpdateSegmentsFromSource();
    }

    #endregion
    #region Methods

    /// <summary>
    /// A HeightRequest of -1 means none was set, so the bar falls back to 6; both the row height
    /// and the corner radius come from this value.
    /// </summary>
    private double SegmentHeightRequest => HeightRequest == -1 ? 6 : HeightRequest;

    /// <summary>
    /// Each call replaces Content with a freshly built grid, so no layout state survives between
    /// calls; an empty Segments returns before Content is touched.
    /// </summary>
    private void UpdateSegments()
    {
        if (Segments.Count < 1) return;
        // Half the height makes the end caps semicircles, e.g. height 6 gives radius 3.
        float cornerRadius = (float)SegmentHeightRequest / 2;

        if (Mode == SegmentedValueBarMode.Stacked)
        {
            _ = RoundedCorners;
            Grid grid = new() { ColumnSpacing = Spacing, VerticalOptions = LayoutOptions.Fill };
            Content = grid;

            // Column index counts only drawn segments, so a skipped zero or negative segment leaves
            // no column and later segments fill the defined columns in order.
            int column = 0;
            for (int i = 0; i < Segments.Count; i++)
            {
                var segment = Segments[i];
                if (segment.Value > 0)
                {
                    // Star widths split the width by value: segments 2 and 3 get two fifths and
                    // three fifths of the width left after spacing.
                    grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(segment.Value, GridUnitType.Star) });
                    // One fixed-height row is added with the first drawn segment and shared by all
                    // of them.
                    if (grid.RowDefinitions.Count == 0)
                        grid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(SegmentHeightRequest) });
                    BoxView boxView = new() { Color = segment.Color, HeightRequest = SegmentHeightRequest, VerticalOptions = LayoutOptions.Fill };
                    grid.Children.Add(boxView, column, 0);

                    Thickness margin = new();
                    // The EndsOnly test uses i, the position in Segments, not the drawn column, so
                    // the left cap is drawn only when the segment at index 0 is itself positive.
                    if (RoundedCorners == SegmentedValueBarRoundedCorners.All || (RoundedCorners == SegmentedValueBarRoundedCorners.EndsOnly && i == 0))
                    {
                        // A square with side equal to the bar height and radius half of it sits at
                        // the column's start; its left half forms the rounded end, and the BoxView
                        // margin below starts the flat part at its centre. With height 6, the cap
                        // is 6 by 6 and the box starts 3 in, overlapping the cap's right half so
                        // the join shows no gap.
                        grid.Children.Add(new RoundedContentView()
                        {
                            BackgroundColor = segment.Color,
                            BorderRadius = new(cornerRadius),
                            HeightRequest = SegmentHeightRequest,
                            WidthRequest = SegmentHeightRequest,
                            HorizontalOptions = LayoutOptions.Start
                        }, column, 0);
                        margin.Left = cornerRadius;
                    }

                    // Likewise, the right cap is drawn under EndsOnly only when the segment is the
                    // last item in Segments.
                    if (RoundedCorners == SegmentedValueBarRoundedCorners.All || (RoundedCorners == SegmentedValueBarRoundedCorners.EndsOnly && i == Segments.Count - 1))
                    {
                        grid.Children.Add(new RoundedContentView()
                        {
                            BackgroundColor = segment.Color,
                            BorderRadius = new(cornerRadius),
                            HeightRequest = SegmentHeightRequest,
                            WidthRequest = SegmentHeightRequest,
                            HorizontalOptions = LayoutOptions.End
                        }, column, 0);
                        // Insets the flat part at the right by the radius, matching the left cap.
                        margin.Right = cornerRadius;
                    }

                    boxView.Margin = margin;
                    column++;

                }
            }
        }
        else
        {
            // Percentage mode reads only Segments[0] and ignores Spacing and RoundedCorners.
            Grid grid = new();
            // The first segment's value and its remainder to 100 split the width: a value of 30
            // gives columns 30* and 70*, so the fill covers 30 percent.
            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(Segments[0].Value, GridUnitType.Star) });
            // Values above 100 leave this second column at zero width.
            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(Math.Max(0, 100 - Segments[0].Value), GridUnitType.Star) });
            grid.Children.Add(new RoundedContentView() { BackgroundColor = Segments[0].Color, BorderRadius = new(cornerRadius), HeightRequest = SegmentHeightRequest, WidthRequest = 10, HorizontalOptions = LayoutOptions.Fill }, 0, 0);
            Content = grid;
        }
    }

    /// <summary>
    /// A change to any property of any segment, including the BindingContext set on each segment
    /// when the bar's context changes, leads to a full rebuild.
    /// </summary>
    private void SegmentPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        UpdateSegments();
    }

    #endregion
}
