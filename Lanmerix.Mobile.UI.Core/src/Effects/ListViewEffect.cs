/*
 * Attached AllowSelection property whose effect is inverted: a ListView gets the ListViewEffect
 * only while selection is disallowed.
 */
using Microsoft.Maui.Controls;
using System.Runtime.CompilerServices;

namespace Lanmerix.Mobile.UI.Core.Effects
{
    public class ListViewEffect : BaseEffect
    {
        /// <summary>
        /// The default of true means no effect; setting false attaches it and setting true again
        /// removes it.
        /// </summary>
        public static readonly BindableProperty AllowSelectionProperty = BindableProperty.Create(
            propertyName: "AllowSelection",
            returnType: typeof(bool),
            defaultValue: true,
            declaringType: typeof(View),
            propertyChanged: OnAllowSelectionChanged);

        private static readonly ListViewEffect listViewEffect = new ListViewEffect();

        public static bool GetAllowSelection(BindableObject bindable)
        {
            return (bool)bindable.GetValue(AllowSelectionProperty);
        }

        public static void SetAllowSelection(BindableObject bindable, bool value)
        {
            bindable.SetValue(AllowSelectionProperty, value);
        }

        private static void OnAllowSelectionChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Passes the single static listViewEffect for every ListView, and targets of other
            // types are ignored because the cast yields null.
            CheckAddEffect<ListView, ListViewEffect>(bindable as ListView, listViewEffect, () => !(bool)newValue);
        }
    }
}
