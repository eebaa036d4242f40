/*
 * Exposes two attached boolean properties for horizontal and vertical scroll-indicator visibility,
 * which any View can set from code or XAML through the static Get/Set pairs. Both default to true,
 * so the shared callback runs only once a differing value such as false is set. A change to either
 * property goes through that one callback, which hands the view and a single shared effect
 * instance to the inherited CheckAddEffect.
 */
using Microsoft.Maui.Controls;

namespace Lanmerix.Mobile.UI.Core.Effects {

    public class ScrollViewEffect: BaseEffect {

        /// <inheritdoc cref="ShowHorizontalScrollIndicatorProperty"/>
        public static bool GetShowHorizontalScrollIndicator(BindableObject bindable) => (bool)bindable.GetValue(ShowHorizontalScrollIndicatorProperty);

        /// <inheritdoc cref="ShowHorizontalScrollIndicatorProperty"/>
        public static void SetShowHorizontalScrollIndicator(BindableObject bindable, bool value) => bindable.SetValue(ShowHorizontalScrollIndicatorProperty, value);

        /// <inheritdoc cref="ShowVerticalScrollIndicatorProperty"/>
        public static bool GetShowVerticalScrollIndicator(BindableObject bindable) => (bool)bindable.GetValue(ShowVerticalScrollIndicatorProperty);

        /// <inheritdoc cref="ShowVerticalScrollIndicatorProperty"/>
        public static void SetShowVerticalScrollIndicator(BindableObject bindable, bool value) => bindable.SetValue(ShowVerticalScrollIndicatorProperty, value);

        /// <summary>
        /// Defines if to show the horizontal scroll indicator.
        /// </summary>
        public static readonly BindableProperty ShowHorizontalScrollIndicatorProperty = BindableProperty.Create("ShowHorizontalScrollIndicator", typeof(bool), typeof(View), true, BindingMode.OneWay, null, OnShowScrollIndicatorChanged);

        /// <summary>
        /// Defines if to show the vertical scroll indicator.
        /// </summary>
        public static readonly BindableProperty ShowVerticalScrollIndicatorProperty = BindableProperty.Create("ShowVerticalScrollIndicator", typeof(bool), typeof(View), true, BindingMode.OneWay, null, OnShowScrollIndicatorChanged);

        /// <summary>
        /// Every view whose indicator property changes is handed this same instance, not a new one.
        /// </summary>
        private static readonly ScrollViewEffect scrollViewEffect = new();

        /// <summary>
        /// The predicate returns true whatever the new value is, so setting an indicator to false
        /// still passes true. A bindable that is not a View reaches CheckAddEffect as null because
        /// of the as-cast.
        /// </summary>
        private static void OnShowScrollIndicatorChanged(BindableObject bindable, object oldValue, object newValue) => CheckAddEffect<View, ScrollViewEffect>(bindable as View, scrollViewEffect, () => true);
    }

}
