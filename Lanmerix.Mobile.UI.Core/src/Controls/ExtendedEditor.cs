using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Lanmerix.Mobile.UI.Core.Controls
{
    /// <summary>
    /// Extended editor control.
    /// </summary>
    public class ExtendedEditor : Editor
    {
        #region Bindable Properties

        /// <summary>
        /// Placeholder bindable property.
        /// </summary>
        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(ExtendedEditor), string.Empty);

        /// <summary>
        /// Placeholder font family bindable property.
        /// </summary>
        public static readonly BindableProperty PlaceholderFontFamilyProperty = BindableProperty.Create(nameof(PlaceholderFontFamily), typeof(string), typeof(ExtendedEditor), string.Empty);

        /// <summary>
        /// Placeholder font size bindable property.
        /// </summary>
        public static readonly BindableProperty PlaceholderFontSizeProperty = BindableProperty.Create(nameof(PlaceholderFontSize), typeof(float), typeof(ExtendedEditor), 15f);

        /// <summary>
        /// Placeholder text colour bindable property.
        /// </summary>
        public static readonly BindableProperty PlaceholderTextColourProperty = BindableProperty.Create(nameof(PlaceholderTextColour), typeof(Color), typeof(ExtendedEditor), Colors.Black);

        /// <summary>
        /// Max characters bindable property.
        /// </summary>
        public static readonly BindableProperty MaxCharactersProperty = BindableProperty.Create(nameof(MaxCharacters), typeof(int), typeof(ExtendedEditor), 300);

        /// <summary>
        /// Has default focus bindable property.
        /// </summary>
        public static readonly BindableProperty HasDefaultFocusProperty = BindableProperty.Create(nameof(HasDefaultFocus), typeof(bool), typeof(ExtendedEditor), false);

        #endregion
        
        /// <summary>
        /// Placeholder.
        /// </summary>
        public string Placeholder
        {
            // Defaults to an empty string rather than null, so reading it before binding still
            // returns a string.
            get => (string)GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
        }

        /// <summary>
        /// Placeholder font family.
        /// </summary>
        public string PlaceholderFontFamily
        {
            // Defaults to an empty string. This class only stores the value and applies no font.
            get => (string)GetValue(PlaceholderFontFamilyProperty);
            set => SetValue(PlaceholderFontFamilyProperty, value);
        }

        /// <summary>
        /// Placeholder font size.
        /// </summary>
        public float PlaceholderFontSize
        {
            // Typed as float, so values set in code must be floats. A double is rejected by the
            // bindable property type check. Defaults to 15.
            get => (float)GetValue(PlaceholderFontSizeProperty);
            set => SetValue(PlaceholderFontSizeProperty, value);
        }

        /// <summary>
        /// Placeholder text colour.
        /// </summary>
        public Color PlaceholderTextColour
        {
            // Defaults to black, whatever the editor's own text colour is.
            get => (Color)GetValue(PlaceholderTextColourProperty);
            set => SetValue(PlaceholderTextColourProperty, value);
        }

        /// <summary>
        /// Max characters.
        /// </summary>
        public int MaxCharacters
        {
            // Defaults to 300. Nothing in this class trims Text, so the limit only takes effect
            // where this value is read.
            get => (int)GetValue(MaxCharactersProperty);
            set => SetValue(MaxCharactersProperty, value);
        }

        /// <summary>
        /// Has default focus.
        /// </summary>
        public bool HasDefaultFocus
        {
            // Defaults to false. This class only stores the flag and never requests focus itself.
            get => (bool)GetValue(HasDefaultFocusProperty);
            set => SetValue(HasDefaultFocusProperty, value);
        }
    }
}
