/*
 * A change to any of the three attached properties calls UpdateEffect. UpdateEffect hands
 * CheckAddEffect the view, one shared effect instance and a condition that reads all three current
 * values. The effect therefore follows their combined state, not just the property that changed.
 */
using Microsoft.Maui.Controls;

namespace Lanmerix.Mobile.UI.Core.Effects
{
    /// <summary>
    /// Attached FontWeight, LineHeight and LetterSpacing for text views. The effect is present while
    /// any of them differs from its default (Regular, 0 and 0); the platform effect reads the three
    /// values back.
    /// </summary>
    public class TypographyEffect : BaseEffect
    {
        /// <summary>
        /// The default Regular is the value the condition treats as unset. LineHeight and
        /// LetterSpacing use 0 for the same role.
        /// </summary>
        public static readonly BindableProperty FontWeightProperty = BindableProperty.CreateAttached(
            "FontWeight", typeof(FontWeight), typeof(TypographyEffect), FontWeight.Regular, propertyChanged: UpdateEffect);

        public static readonly BindableProperty LineHeightProperty = BindableProperty.CreateAttached(
            "LineHeight", typeof(double), typeof(TypographyEffect), 0d, propertyChanged: UpdateEffect);

        public static readonly BindableProperty LetterSpacingProperty = BindableProperty.CreateAttached(
            "LetterSpacing", typeof(double), typeof(TypographyEffect), 0d, propertyChanged: UpdateEffect);

        /// <summary>
        /// This single instance is passed for every view instead of one per view.
        /// </summary>
        private static readonly TypographyEffect typographyEffect = new TypographyEffect();

        public static FontWeight GetFontWeight(BindableObject bindable) => (FontWeight)bindable.GetValue(FontWeightProperty);

        public static void SetFontWeight(BindableObject bindable, FontWeight value) => bindable.SetValue(FontWeightProperty, value);

        public static double GetLineHeight(BindableObject bindable) => (double)bindable.GetValue(LineHeightProperty);

        public static void SetLineHeight(BindableObject bindable, double value) => bindable.SetValue(LineHeightProperty, value);

        public static double GetLetterSpacing(BindableObject bindable) => (double)bindable.GetValue(LetterSpacingProperty);

        public static void SetLetterSpacing(BindableObject bindable, double value) => bindable.SetValue(LetterSpacingProperty, value);

        /// <summary>
        /// The condition reads all three values fresh on each change. For example, with
        /// LetterSpacing at 1.5, setting LineHeight back to 0 still leaves the condition true.
        /// </summary>
        private static void UpdateEffect(BindableObject bindable, object oldValue, object newValue)
        {
            // The cast gives null when the target is not a View. The condition is a lambda, so it
            // is evaluated when CheckAddEffect calls it, not here.
            CheckAddEffect<View, TypographyEffect>(bindable as View, typographyEffect, () =>
                GetFontWeight(bindable) != FontWeight.Regular || GetLineHeight(bindable) != 0 || GetLetterSpacing(bindable) != 0);
        }
    }
}
