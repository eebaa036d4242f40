/*
 * Extends Label with plain, non-bindable properties for font height, text alignment and line
 * spacing.
 */
using Microsoft.Maui.Controls;

namespace Lanmerix.Mobile.UI.Core.Controls
{
    public class LineSpacingLabel : Label
    {
        public double FontHeight { get; set; }

        public string TextAlignment { get; set; }

        public double LineSpacing { get; set; }
    }
}
