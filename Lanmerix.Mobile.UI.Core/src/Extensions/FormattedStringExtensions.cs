/*
 * Turns a string with single-character markers into a FormattedString. Each marker ends the
 * current span and toggles a style on a running template Span, so text between paired markers
 * takes that style. The two colors are read from the application resources when the class is first
 * used, so App.Current and those keys must exist by then.
 */
using Microsoft.Maui.Controls;
using System.Collections.Generic;
using System.Linq;

namespace Lanmerix.Mobile.UI.Core.Extensions
{
    public static class FormattedStringExtensions
    {
        private static readonly global::Microsoft.Maui.Graphics.Color _globalColorTextBranded =
            (global::Microsoft.Maui.Graphics.Color)App.Current.Resources["GlobalColorTextBranded"];
        private static readonly global::Microsoft.Maui.Graphics.Color _globalColorTextImportant =
            (global::Microsoft.Maui.Graphics.Color)App.Current.Resources["GlobalColorValidationFailed"];

        private static readonly FormatBlockCollection _blocks = new FormatBlockCollection
        {
            { '|', new ForegroundColorBlock(_globalColorTextImportant) },
            { '_', new ForegroundColorBlock(_globalColorTextBranded) },
            { '*', new FontAttributesBlock(FontAttributes.Bold) }
        };

        public static FormattedString FormatAttributedString(this string str, double fontSize = -1, string fontFamily = null, FormatBlockCollection customBlocks = null)
        {
            IDictionary<char, IFormatBlock> blocks = _blocks;
            if (customBlocks?.Count > 0)
            {
                // Custom blocks override defaults that use the same marker, and the other defaults
                // are kept.
                blocks = customBlocks.Concat(_blocks.Where(x => !customBlocks.ContainsKey(x.Key))).ToDictionary(x => x.Key, x => x.Value);
            }

            var formattedString = new global::Microsoft.Maui.Controls.FormattedString();
            if (string.IsNullOrEmpty(str)) return formattedString;

            // Carriage returns are stripped before positions are computed.
            str = str.Replace("\r", "");

            int pos = 0, last = 0;
            var attributes = new global::Microsoft.Maui.Controls.Span();
            if (fontSize > 0) attributes.FontSize = fontSize;
            if (fontFamily != null) attributes.FontFamily = fontFamily;

            foreach (var c in str)
            {
                bool lastChar = pos == str.Length - 1;

                // Example: "a*b*c" yields the spans "a", bold "b" and "c". The marker characters
                // never appear in the output, and a marker with no text before it adds an empty
                // span.
                if (blocks.ContainsKey(c))
                {
                    var strBefore = str.Substring(last, pos - last);
                    formattedString.Spans.Add(CreateSpan(strBefore, attributes));
                    blocks[c].Toggle(attributes);
                    last = pos + 1;
                }
                else if (lastChar)
                {
                    // Trailing text after the last marker is emitted only here, at the final
                    // character; if the string ends with a marker, nothing more is added.
                    var strBefore = str.Substring(last);
                    attributes.TextColor = (Microsoft.Maui.Graphics.Color)global::Microsoft.Maui.Controls.Application.Current?.Resources["GlobalColorTextDefault"];
                    formattedString.Spans.Add(CreateSpan(strBefore, attributes));
                }

                pos++;
            }

            return formattedString;
        }

        public static void CopyPropertiesToSpans(this Label label)
        {
            // Only FontSize is copied, and FormattedText must be non-null.
            foreach (var span in label.FormattedText.Spans)
                span.FontSize = label.FontSize;
        }

        private static Span CreateSpan(string text, Span attributes)
        {
            // Copies the template's current values, so later toggles do not change spans already
            // added.
            return new Span
            {
                Text = text,
                TextColor = attributes.TextColor,
                BackgroundColor = attributes.BackgroundColor,
                FontAttributes = attributes.FontAttributes,
                FontSize = attributes.FontSize,
                FontFamily = attributes.FontFamily
            };
        }
    }
}
