/*
 * On each text change, reduces a LanmerixEntry's text to ASCII letters and digits and upper-cases
 * it. For example, "ab1 2cd" becomes "AB12CD".
 */
using System.Text.RegularExpressions;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Behaviors;

public class PostcodeEntryBehavior : Behavior<LanmerixEntry>
{
    private readonly Regex _allowedCharRegex = new Regex("[^A-Za-z0-9]");
    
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

    public void TextChanged(object sender, TextChangedEventArgs args)
    {
        if (!(sender is Entry entry) || args.NewTextValue == null)
            return;
        
        var cleaned = _allowedCharRegex.Replace(args.NewTextValue, string.Empty);
        // string.ToUpper uses the current culture's casing rules.
        cleaned = cleaned.ToUpper();

        // The write raises TextChanged again. The text is already stripped and upper-case by then,
        // so the second pass writes nothing.
        if (cleaned != args.NewTextValue)
            entry.Text = cleaned;
    }
}
