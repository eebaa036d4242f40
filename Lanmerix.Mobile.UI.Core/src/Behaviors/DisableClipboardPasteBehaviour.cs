/*
 * Blocks insertions of more than one character at a time, such as pastes, into a LanmerixEntry
 * whose ClassId is "OTPLanmerixEntry". It does this by restoring the previous text. Entries with
 * any other ClassId are left untouched.
 */
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Core.Extensions;

namespace Lanmerix.Mobile.UI.Core.Behaviors;

public class DisableClipboardPasteBehaviour : Behavior<LanmerixEntry>
{
    protected override void OnAttachedTo(LanmerixEntry bindable)
    {
        base.OnAttachedTo(bindable);
        bindable.TextChanged += OnTextChanged;
    }

    protected override void OnDetachingFrom(LanmerixEntry bindable)
    {
        base.OnDetachingFrom(bindable);
        bindable.TextChanged -= OnTextChanged;
    }

    bool _isUpdatingText;
    
    private void OnTextChanged(object sender, TextChangedEventArgs e)
    {
        // The handler looks for the enclosing LanmerixEntry, because TextChanged may be raised by
        // an inner element.
        var lanmerixEntry = ((Element)sender).ParentElement<LanmerixEntry>();

        if (lanmerixEntry.ClassId == "OTPLanmerixEntry")
        {
            // A null old or new text counts as length zero.
            var oldTextLength = e.OldTextValue?.Length ?? 0;
            var newTextLength = e.NewTextValue?.Length ?? 0;

            // For example, old "12" and new "1234" grow by 2, so "12" is restored. Typing one
            // character (growth 1) or deleting is allowed through.
            if (newTextLength - oldTextLength > 1)
            {
                // Unsubscribing around the restore keeps the write from running this handler
                // again.
                lanmerixEntry.TextChanged -= OnTextChanged;
                lanmerixEntry.Text = e.OldTextValue;
                lanmerixEntry.TextChanged += OnTextChanged;
            }
        }
    }
}
