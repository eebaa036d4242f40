/*
 * Maps the app's FontWeight values to Android system sans-serif typefaces. Several weights share
 * one family: Ultralight and Thin both use thin, Medium and Semibold both use medium, and Heavy
 * and Black both use black. Bold is the only case that uses the Bold style, on the regular family.
 * Any value without its own case, such as the normal weight, falls back to the regular family with
 * the Normal style.
 */
using Android.Graphics;

using Lanmerix.Mobile.UI.Core.Effects;
using FontWeight = Lanmerix.Mobile.UI.Core.Effects.FontWeight;

namespace Lanmerix.Mobile.Platform.Droid.Extensions
{
    internal static class FontWeightExtensions
    {
        public static Typeface? ToTypeface(this FontWeight fontWeight)
        {
            switch (fontWeight)
            {
                case FontWeight.Ultralight:
                    return Typeface.Create("sans-serif-thin", TypefaceStyle.Normal);
                case FontWeight.Thin:
                    return Typeface.Create("sans-serif-thin", TypefaceStyle.Normal);
                case FontWeight.Light:
                    return Typeface.Create("sans-serif-light", TypefaceStyle.Normal);
                case FontWeight.Medium:
                    return Typeface.Create("sans-serif-medium", TypefaceStyle.Normal);
                case FontWeight.Semibold:
                    return Typeface.Create("sans-serif-medium", TypefaceStyle.Normal);
                case FontWeight.Bold:
                    return Typeface.Create("sans-serif-regular", TypefaceStyle.Bold);
                case FontWeight.Heavy:
                    return Typeface.Create("sans-serif-black", TypefaceStyle.Normal);
                case FontWeight.Black:
                    return Typeface.Create("sans-serif-black", TypefaceStyle.Normal);
                default:
                    return Typeface.Create("sans-serif-regular", TypefaceStyle.Normal);
            }
        }
    }
}
