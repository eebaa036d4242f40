/*
 * Describes one slice of a doughnut chart as a bindable object: its fraction of the whole, its
 * colours and whether its edges are rounded. The colour to draw resolves in layers. SegmentColor
 * picks the primary or secondary colour, and a non-null DynamicColor overrides both.
 */
namespace Lanmerix.Mobile.UI.Core.Controls;

public class DoughnutSegment : BindableObject
{
    public static BindableProperty IdProperty = BindableProperty.Create(nameof(Id), typeof(string), typeof(DoughnutSegment), default(string), BindingMode.OneWay);
    public string Id
    {
        get => (string)GetValue(IdProperty);
        set => SetValue(IdProperty, value);
    }

    public static BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(double), typeof(DoughnutSegment), default(double), BindingMode.OneWay);
    public double Value
    {
        get => (double)GetValue(ValueProperty);
        set
        {
            // Value is a fraction of the whole, from 0 to 1 inclusive. For example, 0.25 is
            // stored, while 1.2 or -0.1 throws before SetValue runs, so the previous value stays.
            if (value < 0 || value > 1)
            {
                throw new ArgumentOutOfRangeException(nameof(Value));
            }

            SetValue(ValueProperty, value);
        }
    }

    public static BindableProperty PrimaryColorProperty = BindableProperty.Create(nameof(PrimaryColor), typeof(Color), typeof(DoughnutSegment), Colors.Transparent, BindingMode.OneWay);
    public Color PrimaryColor
    {
        get => (Color)GetValue(PrimaryColorProperty);
        set => SetValue(PrimaryColorProperty, value);
    }

    /// <summary>
    /// Backed by a plain field rather than a bindable property. It starts null, which means no
    /// override.
    /// </summary>
    private Color dynamicColor;
    public Color DynamicColor
    {
        get => dynamicColor;
        set
        {
            // Change events fire only when the new colour differs from the current one.
            if (dynamicColor != value)
            {
                OnPropertyChanging(nameof(DynamicColor));
                dynamicColor = value;
                OnPropertyChanged(nameof(DynamicColor));
            }
        }
    }

    public static BindableProperty SecondaryColorProperty = BindableProperty.Create(nameof(SecondaryColor), typeof(Color), typeof(DoughnutSegment), Colors.Transparent, BindingMode.OneWay);
    public Color SecondaryColor
    {
        get => (Color)GetValue(SecondaryColorProperty);
        set => SetValue(SecondaryColorProperty, value);
    }

    public static BindableProperty SegmentColorProperty = BindableProperty.Create(nameof(SegmentColor), typeof(SegmentColor), typeof(DoughnutSegment), SegmentColor.Primary, BindingMode.OneWay);
    public SegmentColor SegmentColor
    {
        get => (SegmentColor)GetValue(SegmentColorProperty);
        set => SetValue(SegmentColorProperty, value);
    }

    /// <summary>
    /// Primary selects PrimaryColor; any other SegmentColor value selects SecondaryColor.
    /// </summary>
    public Color CurrentSegmentColor => SegmentColor == SegmentColor.Primary ? PrimaryColor : SecondaryColor;
    /// <summary>
    /// A non-null DynamicColor wins with its alpha forced to 1, so a half-transparent red draws as
    /// opaque red.
    /// </summary>
    public Color CurrentColor => DynamicColor is null ? CurrentSegmentColor : DynamicColor.WithAlpha(1.0f);

    public static BindableProperty HasRoundedEdgesProperty = BindableProperty.Create(nameof(HasRoundedEdges), typeof(bool), typeof(DoughnutSegment), false, BindingMode.OneWay);
    public bool HasRoundedEdges
    {
        get => (bool)GetValue(HasRoundedEdgesProperty);
        set => SetValue(HasRoundedEdgesProperty, value);
    }
}
