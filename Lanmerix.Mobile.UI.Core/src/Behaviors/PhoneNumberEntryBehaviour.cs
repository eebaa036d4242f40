/*
 * On each text change, limits a LanmerixEntry to digits and spaces with at most 11 digits, and
 * rewrites the text when it breaks either rule.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Behaviors
{
    public class PhoneNumberEntryBehaviour : Behavior<LanmerixEntry>
    {
        /// <summary>
        /// The pattern matches every character that is not a digit or a space, so Replace deletes
        /// them.
        /// </summary>
        private readonly Regex _allowedDigitsRegex = new Regex("[^0-9 ]");
        private const int AllowedNumberOfDigits = 11;
        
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
            if (!(sender is Entry entry) || args.NewTextValue == null)
                return;
            
            var cleaned = _allowedDigitsRegex.Replace(args.NewTextValue, string.Empty);
            var noOfDigits = cleaned.Count(char.IsDigit);
            
            // Drops characters from the end until at most 11 digits remain. Spaces do not count
            // toward the limit. For example, "0123 4567 8901" has 12 digits and becomes "0123 4567
            // 890".
            while (noOfDigits > AllowedNumberOfDigits)
            {
                cleaned = cleaned.Remove(cleaned.Length - 1);
                noOfDigits = cleaned.Count(char.IsDigit);
            }
            
            // The write raises TextChanged again, but the cleaned text then passes through
            // unchanged, which ends the cycle.
            if (cleaned != args.NewTextValue)
                entry.Text = cleaned;
        }
    }
}
