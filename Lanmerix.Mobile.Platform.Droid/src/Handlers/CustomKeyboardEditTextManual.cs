/*
 * Subclasses of Android's EditText that pass native focus changes on to a MAUI Entry. On gaining
 * focus, the base class focuses the entry and selects all of its text if nothing is selected. On
 * losing focus, it unfocuses the entry and clears the selection. The manual subclass also turns
 * off suggestions, long-press selection and the copy and paste bar.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using Microsoft.Maui.Controls;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.Platform.Droid.Handlers
{
    internal class CustomKeyboardEditTextManual : CustomKeyboardEditText
    {
        public CustomKeyboardEditTextManual(Context context, Entry entry) : base(context, entry)
        {
            InputType = Android.Text.InputTypes.TextFlagNoSuggestions;
            // Disables long press to select gesture
            LongClickable = false;
            SetTextIsSelectable(false);

            // Disables long press to show copy and paste action bar
            CustomSelectionActionModeCallback = new ActionModeCallback();
        }
    }

    internal class CustomKeyboardEditText : global::Android.Widget.EditText
    {
        private readonly Entry entry;

        public CustomKeyboardEditText(Context context, Entry entry) : base(context)
        {
            this.entry = entry;
        }

        protected override void OnFocusChanged(bool gainFocus, [GeneratedEnum] FocusSearchDirection direction, Android.Graphics.Rect previouslyFocusedRect)
        {
            base.OnFocusChanged(gainFocus, direction, previouslyFocusedRect);

            // A FlatEntry behind a web view skips all syncing, so its focus and selection stay
            // native-only.
            if (entry is FlatEntry flatEntry && flatEntry.IsBehindWebView)
                return;

            if (gainFocus)
            {
                entry.Focus();

                // An existing selection is kept. Otherwise all text is selected, so "1234" gets a
                // length of 4.
                if (entry.SelectionLength == 0)
                {
                    if (Text?.Length > 0)
                        entry.SelectionLength = Text.Length;
                }
            }
            else
            {
                entry.Unfocus();
                // The selection is cleared so that the next gain of focus selects everything
                // again.
                entry.SelectionLength = 0;
            }
        }
    }
}
