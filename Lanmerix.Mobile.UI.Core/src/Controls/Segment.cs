/*
 * Holds one bar segment's data as bindable properties: an integer Value that defaults to 1 and a
 * Color that defaults to transparent. SegmentedValueBar subscribes to each segment's
 * PropertyChanged, so changing either property after the segment is added makes the bar rebuild
 * its grid.
 */
namespace Lanmerix.Mobile.UI.Core.Controls
{
    public class Segment : BindableObject
    {
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(
            propertyName: nameof(Value),
            returnType: typeof(int),
            declaringType: typeof(Segment),
            defaultValue: 1,
            defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Used as a star weight for the segment's column, so in Stacked mode only the ratio
        /// between segments matters, and values of zero or below are not drawn.
        /// </summary>
        public int Value
        {
            get { return (int)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public static readonly BindableProperty ColorProperty = BindableProperty.Create(
            propertyName: nameof(Color),
            returnType: typeof(Color),
            declaringType: typeof(Segment),
            defaultValue: Colors.Transparent,
            defaultBindingMode: BindingMode.OneWay);

        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }
    }
}
