/*
 * Sets a LanmerixEntry up for sort-code input: attaching caps MaximumLength at 8 and installs a
 * SortCodeConverter formatter, and detaching sets MaximumLength back to -1 and clears the
 * formatter.
 */
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Core.Converters;

namespace Lanmerix.Mobile.UI.Core.Behaviors;

public class SortCodeEntryBehavior : Behavior<LanmerixEntry>
{
    protected override void OnAttachedTo(LanmerixEntry bindable)
    {
        base.OnAttachedTo(bindable);

        bindable.MaximumLength = 8;
        bindable.Formatter = new SortCodeConverter();
    }

    protected override void OnDetachingFrom(LanmerixEntry bindable)
    {
        base.OnDetachingFrom(bindable);

        bindable.MaximumLength = -1;
        bindable.Formatter = null;
    }
}
