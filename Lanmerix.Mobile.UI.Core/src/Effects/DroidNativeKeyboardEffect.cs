/*
 * Attached MatchKeyboard property that adds a DroidNativeKeyboardEffect to a VisualElement when
 * set to true and removes it when set back to false.
 */
using Microsoft.Maui.Controls;

namespace Lanmerix.Mobile.UI.Core.Effects
{
    public class DroidNativeKeyboardEffect : BaseEffect
    {
        public static readonly BindableProperty MatchKeyboardProperty = BindableProperty.Create(
            propertyName: "MatchKeyboard",
            returnType: typeof(bool),
            defaultValue: false,
            declaringType: typeof(VisualElement),
            propertyChanged: OnMatchHeightChanged);

        private static readonly DroidNativeKeyboardEffect droidNativeKeyboardEffect = new DroidNativeKeyboardEffect();

        public static bool GetMatchKeyboard(BindableObject bindable)
        {
            return (bool)bindable.GetValue(MatchKeyboardProperty);
        }

        public static void SetMatchKeyboard(BindableObject bindable, bool value)
        {
            bindable.SetValue(MatchKeyboardProperty, value);
        }

        private static void OnMatchHeightChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Uses newValue directly, and a bindable that is not a VisualElement becomes null and
            // is ignored by CheckAddEffect. A fresh instance is created on every call but is
            // attached only when none exists.
            CheckAddEffect<VisualElement, DroidNativeKeyboardEffect>(bindable as VisualElement, new DroidNativeKeyboardEffect(), () => (bool)newValue);
        }
    }
}
