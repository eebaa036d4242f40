/*
 * Declares two attached properties, Index and Group, whose shared change handler keeps an
 * Accessibility effect on a View exactly while either property differs from its default. The
 * effect itself carries no logic here; it is added or removed through BaseEffect.CheckAddEffect.
 */
using Microsoft.Maui.Controls;

namespace Lanmerix.Mobile.UI.Core.Effects
{
    public class Accessibility : BaseEffect
    {
        /// <summary>
        /// int.MaxValue is the unset value, so any other index is enough on its own to attach the
        /// effect.
        /// </summary>
        public static readonly BindableProperty IndexProperty = BindableProperty.Create(
            propertyName: "Index",
            returnType: typeof(int),
            defaultValue: int.MaxValue,
            declaringType: typeof(View),
            propertyChanged: UpdateEffect);

        public static readonly BindableProperty GroupProperty = BindableProperty.Create(
            propertyName: "Group",
            returnType: typeof(AccessibilityGroup),
            defaultValue: AccessibilityGroup.None,
            declaringType: typeof(View),
            propertyChanged: UpdateEffect);

        private static readonly Accessibility accessibility = new Accessibility();

        public static int GetIndex(BindableObject bindable)
        {
            return (int)bindable.GetValue(IndexProperty);
        }

        public static void SetIndex(BindableObject bindable, int value)
        {
            bindable.SetValue(IndexProperty, value);
        }

        public static AccessibilityGroup GetGroup(BindableObject bindable)
        {
            return (AccessibilityGroup)bindable.GetValue(GroupProperty);
        }

        public static void SetGroup(BindableObject bindable, AccessibilityGroup value)
        {
            bindable.SetValue(GroupProperty, value);
        }

        /// <summary>
        /// Reads both current values from the bindable instead of newValue, so clearing one
        /// property keeps the effect while the other is still set. Example: Index 3 with Group None
        /// adds the effect; Index back to int.MaxValue with Group None removes it.
        /// </summary>
        private static void UpdateEffect(BindableObject bindable, object oldValue, object newValue)
        {
            CheckAddEffect<View, Accessibility>(bindable as View, new Accessibility(), () => (AccessibilityGroup)bindable.GetValue(GroupProperty) != AccessibilityGroup.None || (int)bindable.GetValue(IndexProperty) != int.MaxValue);
        }
    }
}
