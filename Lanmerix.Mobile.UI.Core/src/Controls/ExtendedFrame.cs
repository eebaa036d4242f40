using Microsoft.Maui.Controls;

namespace Lanmerix.Mobile.UI.Core.Controls
{
    /// <summary>
    /// Extended frame control.
    /// </summary>
    public class ExtendedFrame : Frame
    {
        /// <summary>
        /// Border radius bindable property.
        /// </summary>
        public static readonly BindableProperty BorderRadiusProperty = BindableProperty.Create(nameof(BorderRadius), typeof(double), typeof(ExtendedFrame), 0d);

        /// <summary>
        /// Border radius.
        /// </summary>
        public double BorderRadius
        {
            // Defaults to 0. This value is separate from Frame.CornerRadius, and nothing here
            // keeps the two in step.
            get => (double)GetValue(BorderRadiusProperty);
            set => SetValue(BorderRadiusProperty, value);
        }
    }
}
