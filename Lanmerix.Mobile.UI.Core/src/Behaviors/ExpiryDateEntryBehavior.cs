/*
 * Sets up a LanmerixEntry for expiry-date input: while attached, the text is capped at 5
 * characters and formatted by DateConverter. Detaching resets the limit to -1 and clears the
 * formatter.
 */
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Core.Converters;

namespace Lanmerix.Mobile.UI.Core.Behaviors;
	
public class ExpiryDateEntryBehavior : Behavior<LanmerixEntry>
{	
	protected override void OnAttachedTo(LanmerixEntry bindable)
	{
		base.OnAttachedTo(bindable);
		bindable.MaximumLength = 5;
		bindable.Formatter = new DateConverter();
	}

	protected override void OnDetachingFrom(LanmerixEntry bindable)
	{
		base.OnDetachingFrom(bindable);
		bindable.MaximumLength = -1;
		bindable.Formatter = null;
	}
}
