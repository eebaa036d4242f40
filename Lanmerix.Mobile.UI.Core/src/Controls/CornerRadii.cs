using System.ComponentModel;
using System.Globalization;

namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// The radius of each corner of a rounded view. In XAML one number sets all four corners and four
/// numbers set top-left, top-right, bottom-left and bottom-right, e.g. "30,30,0,0".
/// </summary>
[TypeConverter(typeof(CornerRadiiTypeConverter))]
public struct CornerRadii
{
    public CornerRadii(float radius) : this(radius, radius, radius, radius)
    {
    }

    public CornerRadii(float topLeft, float topRight, float bottomLeft, float bottomRight)
    {
        TopLeft = topLeft;
        TopRight = topRight;
        BottomLeft = bottomLeft;
        BottomRight = bottomRight;
    }

    public float TopLeft { get; }
    public float TopRight { get; }
    public float BottomLeft { get; }
    public float BottomRight { get; }

    public bool CornersAreEqual => TopLeft == TopRight && TopRight == BottomLeft && BottomLeft == BottomRight;
}

public class CornerRadiiTypeConverter : TypeConverter
{
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string);

    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
        var radii = ((string)value).Split(',').Select(x => float.Parse(x.Trim(), CultureInfo.InvariantCulture)).ToArray();
        return radii.Length == 4 ? new CornerRadii(radii[0], radii[1], radii[2], radii[3]) : new CornerRadii(radii[0]);
    }
}
