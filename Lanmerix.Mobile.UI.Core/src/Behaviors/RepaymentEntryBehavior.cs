/*
 * Reformats an entry's text as a pound amount on each text change. The new text is cleaned, cut
 * down to digits and dots, given a £ prefix and written back to the entry. Attaching subscribes to
 * TextChanged, and detaching unsubscribes.
 */
using System.Text.RegularExpressions;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.UI.Core.Converters;

namespace Lanmerix.Mobile.UI.Core.Behaviors;

public class RepaymentEntryBehavior : Behavior<Entry>
{
    protected override void OnAttachedTo(Entry bindable)
    {
        base.OnAttachedTo(bindable);
        bindable.TextChanged += TextChanged;
    }

    protected override void OnDetachingFrom(Entry bindable)
    {
        base.OnDetachingFrom(bindable);
        bindable.TextChanged -= TextChanged;
    }

    private void TextChanged(object sender, TextChangedEventArgs args)
    {
        var entry = sender as Entry;

        var currentValue = CurrencyFormatter.CleanFormattedAmount(args.NewTextValue);

        if (!string.IsNullOrEmpty(currentValue))
        {
            // Keeps only digits and dots, which also drops any £ sign, so the prefix step below
            // adds it again; for example 12a.5 becomes 12.5 and then £12.5.
            currentValue = Regex.Replace(currentValue, "[^.0-9]", "");
        }

        if (currentValue != args.NewTextValue)
        {
            // The entry is widened whenever the processed text differs from what the event
            // reported.
            entry!.HorizontalOptions = LayoutOptions.FillAndExpand;
        }

        if (currentValue.Length > 0 && currentValue[0] != '£')
        {
            currentValue = $"£{currentValue}";
        }

        if (currentValue.Length == 1 && currentValue[0] == '£')
        {
            currentValue = string.Empty;
        }

        entry!.Text = currentValue;
    }
}
