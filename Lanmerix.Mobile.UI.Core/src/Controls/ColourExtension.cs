/*
 * Converts a Colour into a MAUI Color.
 */
using Microsoft.Maui.Graphics;
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.UI.Core.Controls;

public static class ColourExtension
{
    public static Color ToFormsColor(this Colour col)
    {
        // Each channel is divided by 256, so a component of 128 becomes 0.5.
        return new Color((float) (col.R / 256.0), (float) (col.G / 256.0), (float) (col.B / 256.0),
            (float) (col.A / 256.0));
    }
}
