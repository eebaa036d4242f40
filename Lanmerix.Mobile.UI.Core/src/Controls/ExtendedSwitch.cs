using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Lanmerix.Mobile.UI.Core.Controls
{
    /// <summary>
    /// Extended switch control.
    /// </summary>
    public class ExtendedSwitch : Switch
    {
        /// <summary>
        /// Tint colour bindable property.
        /// </summary>
        public static readonly BindableProperty TintColorProperty = BindableProperty.Create(nameof(TintColor), typeof(Color), typeof(ExtendedSwitch), new Color());

        /// <summary>
        /// Tint colour.
        /// </summary>
        public Color TintColor
        {
            // Defaults to a new Color instance rather than null, so reading an unset tint never
            // returns null.
            get => (Color)GetValue(TintColorProperty);
            set => SetValue(TintColorProperty, value);
        }
    }
}
