/*
 * Lets a View opt into this effect through one attached boolean, Attached, which defaults to
 * false; each change goes to the inherited CheckAddEffect along with a shared instance.
 */
using Microsoft.Maui.Controls;

namespace Lanmerix.Mobile.UI.Core.Effects {

    public class StatusBarBackgroundColorEffect: BaseEffect {

        /// <inheritdoc cref="AttachedProperty"/>
        public static bool GetAttached(BindableObject bindable) => (bool)bindable.GetValue(AttachedProperty);

        /// <inheritdoc cref="AttachedProperty"/>
        public static void SetAttached(BindableObject bindable, bool value) => bindable.SetValue(AttachedProperty, value);

        /// <summary>
        /// Defines if attach the Effect to the View.
        /// </summary>
        public static readonly BindableProperty AttachedProperty = BindableProperty.Create("Attached", typeof(bool), typeof(View), false, BindingMode.OneWay, null, OnAttachedChanged);

        /// <summary>
        /// This one instance is shared by all views that set Attached.
        /// </summary>
        private static readonly StatusBarBackgroundColorEffect statusBarEffect = new();

        /// <summary>
        /// The predicate passes the new value through, so true yields true and false yields false.
        /// A non-View bindable arrives as null.
        /// </summary>
        private static void OnAttachedChanged(BindableObject bindable, object oldValue, object newValue)
            => CheckAddEffect<View, StatusBarBackgroundColorEffect>(bindable as View, statusBarEffect, () => (bool)newValue);
    }

}
