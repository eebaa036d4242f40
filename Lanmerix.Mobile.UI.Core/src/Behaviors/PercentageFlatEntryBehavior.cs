/*
 * Applies the same 5-to-99 clamp as PercentageEntryBehavior, but to a FlatEntry. On unfocus, the
 * text is parsed as an integer. It is replaced with "5" if the value is at most 5, or with "99" if
 * it is 100 or more.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Behaviors;

public class PercentageFlatEntryBehavior : Behavior<FlatEntry>
{
    protected override void OnAttachedTo(FlatEntry bindable)
    {
        base.OnAttachedTo(bindable);
        bindable.Unfocused += Unfocused;
    }

    protected override void OnDetachingFrom(FlatEntry bindable)
    {
        base.OnDetachingFrom(bindable);
        bindable.Unfocused -= Unfocused;
    }
    private void Unfocused(object sender, FocusEventArgs args)
    {
        var entry = sender as Entry;
        var cleaned = CleanPercentage(entry.Text);

        // Writing only on a change avoids raising TextChanged when the value is already in range.
        if (cleaned != entry.Text)
            entry.Text = cleaned;
    }

    private string CleanPercentage(string value)
    {
        int.TryParse(value, out int intValue);

        if (intValue <= 5)
            return "5";

        if (intValue >= 100)
            return "99";

        return value;
    }
}
