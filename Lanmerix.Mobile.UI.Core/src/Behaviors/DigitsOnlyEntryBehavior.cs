/*
 * Keeps a LanmerixEntry's text to the ASCII digits 0 to 9 by handling its TextChanged event while
 * the behavior is attached.
 */
using System.Text.RegularExpressions;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Behaviors
{
    public class DigitsOnlyEntryBehavior : Behavior<LanmerixEntry>
    {
        private Regex noDigitsRegex = new Regex("[^0-9]");
        
        protected override void OnAttachedTo(LanmerixEntry bindable)
        {
            base.OnAttachedTo(bindable);
            // The handler is removed again in OnDetachingFrom, so the entry is no longer filtered
            // once the behavior is detached.
            bindable.TextChanged += TextChanged;
        }

        protected override void OnDetachingFrom(LanmerixEntry bindable)
        {
            base.OnDetachingFrom(bindable);
            bindable.TextChanged -= TextChanged;
        }
        private void TextChanged(object sender, TextChangedEventArgs args)
        {
            // Every character that is not a digit is removed. A null new text is left as it is.
            if (args.NewTextValue == null)
                return;
            // For example, "12-3a" becomes "123".
            var cleaned = noDigitsRegex.Replace(args.NewTextValue, string.Empty);

            // Setting Text raises TextChanged again, and that pass finds nothing to remove, so
            // this check ends the cycle.
            if (cleaned != args.NewTextValue)
                (sender as Entry).Text = cleaned;
        }
    }
}
