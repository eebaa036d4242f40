/*
 * On each text change, rewrites a LanmerixEntry's text with the result of
 * CurrencyFormatter.CleanFormattedAmount.
 */
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Behaviors
{
    public class DecimalPlaceEntryBehavior : Behavior<LanmerixEntry>
    {
        protected override void OnAttachedTo(LanmerixEntry bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.TextChanged += TextChanged;
        }

        protected override void OnDetachingFrom(LanmerixEntry bindable)
        {
            base.OnDetachingFrom(bindable);
            bindable.TextChanged -= TextChanged;
        }

        private void TextChanged(object sender, TextChangedEventArgs args)
        {
            var cleaned = CurrencyFormatter.CleanFormattedAmount(args.NewTextValue);

            // The assignment raises TextChanged again. Comparing first means a value that is
            // already clean is not written back, so the handler does not keep re-setting the same
            // text.
            if (cleaned != args.NewTextValue)
                (sender as Entry).Text = cleaned;
        }
    }
}
