/*
 * Converts a MAUI Color to a SkiaSharp colour for the drawing code.
 */
using SkiaSharp;

namespace Lanmerix.Mobile.UI.Core.Controls;

internal static class DoughnutExtensions
{
    internal static SKColor ToSKColor(this Color colour)
    {
        // Each channel is scaled by 255 and truncated, so 0.5 becomes 127.
        return new SKColor((byte) (colour.Red * 255), (byte) (colour.Green * 255),
            (byte) (colour.Blue * 255), (byte) (colour.Alpha * 255));
    }
}
