/*
 * Each format block toggles one aspect of a Span. FormattedStringExtensions keeps the blocks in a
 * FormatBlockCollection keyed by marker character and toggles the current style each time it meets
 * a marker.
 */
#nullable enable

using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System.Collections.Generic;

namespace Lanmerix.Mobile.UI.Core.Extensions
{
    /// <summary>
    /// Applying this block twice restores a color-less span. When the span already has this color,
    /// its color is cleared.
    /// </summary>
    public class ForegroundColorBlock : IFormatBlock
    {
        public ForegroundColorBlock(Color blockColor)
        {
            _blockColor = blockColor;
        }
        public void Toggle(Span span)
        {
            // The static Equals also handles a span whose TextColor is null.
            if(Equals(span.TextColor, _blockColor))
            {
                span.TextColor = null!;
            }
            else
            {
                span.TextColor = _blockColor;
            }
        }

        private Color _blockColor;
    }

    public class FormatBlockCollection : Dictionary<char, IFormatBlock>
    {
        public FormatBlockCollection()
        { 
        }
    }

    public class FontAttributesBlock : IFormatBlock
    {
        public FontAttributesBlock(FontAttributes attributes)
        {
            _attributes = attributes;
        }

        public void Toggle(Span span)
        {
            // XOR flips only the given flags: Bold on a plain span gives Bold, and a second toggle
            // clears it, leaving other attributes untouched.
            span.FontAttributes ^= _attributes;
        }

        private FontAttributes _attributes;
    }

    public class CompositeBlock : IFormatBlock
    {
        public CompositeBlock(params IFormatBlock[] blocks)
        {
            this.blocks = blocks;
        }

        public void Toggle(Span span)
        {
            // Blocks are toggled in array order.
            foreach (var b in blocks)
            {
                b.Toggle(span);
            }
        }

        private IFormatBlock[] blocks;
    }
}
