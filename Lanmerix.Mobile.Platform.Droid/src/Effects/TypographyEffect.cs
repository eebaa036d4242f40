/*
 * Applies the line height, letter spacing and font weight set through the shared TypographyEffect
 * attached properties to an Android TextView. Line height and letter spacing are applied only on
 * API 21 and above, on attach and when Text or FormattedText changes. Font weight is re-applied on
 * attach and on every property change. Each update does nothing when the control is not a TextView
 * or its native handle is gone.
 */
using System;
using System.ComponentModel;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Widget;
using Application = Android.App.Application;

using Effect = Microsoft.Maui.Controls.Effect;
using V = Lanmerix.Mobile.UI.Core.Effects;
using Label = Microsoft.Maui.Controls.Label;
using Lanmerix.Mobile.Platform.Droid.Extensions;

namespace Lanmerix.Mobile.Platform.Droid.Effects;

public class TypographyEffect : Microsoft.Maui.Controls.Platform.PlatformEffect
{
    private bool supportsTypographyEffects = (int)Build.VERSION.SdkInt >= 21;

    protected override void OnAttached()
    {
        if (supportsTypographyEffects)
        {
            UpdateLineHeight();
            UpdateLetterSpacing();
        }
        UpdateFontWeight();
    }

    protected override void OnDetached()
    {
    }

    protected override void OnElementPropertyChanged(PropertyChangedEventArgs e)
    {
        if(supportsTypographyEffects)
        {
            if(e.PropertyName == "Text" || e.PropertyName == "FormattedText")
            {
                UpdateLineHeight();
                UpdateLetterSpacing();
            }
        }
        UpdateFontWeight();
    }

    private TextView? TextView => Control as TextView;
    private Label? Label => Element as Label;

    private void UpdateLetterSpacing()
    {
        if (TextView is null || TextView.Handle == IntPtr.Zero)
            return;

        // The attached value is divided by 10 before use as Android letter spacing, which is
        // measured in ems, so 1.5 becomes 0.15 em.
        TextView.LetterSpacing = (float)V.TypographyEffect.GetLetterSpacing(Element) / 10;
    }

    private void UpdateLineHeight()
    {
        if (TextView is null || TextView.Handle == IntPtr.Zero)
            return;

        float requiredHeight = GetRequiredLineHeightPx();
        // A line height of 0 dp or less leaves the spacing untouched.
        if (requiredHeight > 0)
        {
            float fontHeight = TextView.Paint.FontSpacing;
            // The extra is the gap between the wanted height and the font's natural spacing:
            // wanting 24 px with FontSpacing 19 px adds 5 px per line, and a height below the
            // font's gives a negative extra that tightens lines.
            float extraSpace = requiredHeight - fontHeight;

            // Setting this to 0, 1 (extra, multiplier) actually sets the extra to 1... 
            TextView.SetLineSpacing(extraSpace, 1);
        }
    }

    //don't overly override the font Weight as they are inconsistent in ios vs. Android.
    //only override to medium if the default bold font is set as the font for the element.
    private void UpdateFontWeight()
    {
        if (TextView is null || TextView.Handle == IntPtr.Zero)
            return;

        if (TextView.Typeface == Typeface.Default)
        {
            var fontWeight = V.TypographyEffect.GetFontWeight(Element);
            if (fontWeight != V.FontWeight.Bold)
            {
                var typeface = fontWeight.ToTypeface();
                TextView.SetTypeface(typeface, typeface.Style);
            }
        }
        else
        {
            // A text view with a non-default typeface keeps it and is only re-set with that
            // typeface's own style.
            TextView.SetTypeface(TextView.Typeface, TextView.Typeface.Style);
        }
    }

    private float GetRequiredLineHeightPx()
    {
        var elementLineHeightDp = V.TypographyEffect.GetLineHeight(Element);
        // Converts dp to pixels with the screen density, so 20 dp at a density of 2.0 gives 40 px.
        var elementLineHeightPixels = TypedValue.ApplyDimension(
            ComplexUnitType.Dip,
            (float)elementLineHeightDp,
            DisplayMetrics
        );

        return elementLineHeightPixels;
    }


    private static DisplayMetrics DisplayMetrics
    {
        get
        {
            return Application.Context.Resources.DisplayMetrics;
        }
    }
}
