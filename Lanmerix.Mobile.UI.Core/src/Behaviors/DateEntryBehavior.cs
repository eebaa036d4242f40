/*
 * Sets up a LanmerixEntry for date input: while attached, text is limited to 10 characters and
 * shown through DateConverter. Detaching resets the limit to -1 and clears the formatter.
 */
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Core.Converters;

namespace Lanmerix.Mobile.UI.Core.Behaviors;
	
public class DateEntryBehavior : Behavior<LanmerixEntry>
{	
	protected override void OnAttachedTo(LanmerixEntry bindable)
	{
		base.OnAttachedTo(bindable);
		bindable.MaximumLength = 10;
		bindable.Formatter = new DateConverter();
	}

	protected override void OnDetachingFrom(LanmerixEntry bindable)
	{
		base.OnDetachingFrom(bindable);
		bindable.MaximumLength = -1;
		bindable.Formatter = null;
	}
}
