using System.Collections.Generic;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
namespace Lanmerix.Mobile.UI.Core.Controls
{
    /// <summary>
    /// Row of circles, one star-width column per required digit, coloured from Text. A circle is
    /// filled while its index is below the length of Text.
    /// </summary>
    public class PinEntry : Grid
    {
        /// <summary>
        /// Bindable property for the number of circles to show in the entry
        /// </summary>
        public static readonly BindableProperty DigitsRequiredProperty =
        BindableProperty.Create(
            nameof(DigitsRequired),
            typeof(int),
            typeof(PinEntry),
            default(int),
            BindingMode.OneWay,
            null,
            OnDigitsRequiredChanged);

        /// <summary>
        /// Bindable property for the current entry
        /// </summary>
        public static readonly BindableProperty TextProperty =
        BindableProperty.Create(
            nameof(Text),
            typeof(string),
            typeof(PinEntry),
            string.Empty,
            BindingMode.TwoWay,
            null,
            OnTextChanged);

        /// <summary>
        /// Bindable property for the default color of the circle
        /// </summary>
        public static readonly BindableProperty OutlineColorProperty =
        BindableProperty.Create(
            nameof(OutlineColor),
            typeof(Color),
            typeof(PinEntry),
            Colors.White,
            BindingMode.OneWay,
            null,
            OnOutlineColorChanged);

        /// <summary>
        /// Bindable property for the color to change the circles to when the number is entered
        /// </summary>
        public static readonly BindableProperty FillColorProperty =
        BindableProperty.Create(
            nameof(FillColor),
            typeof(Color),
            typeof(PinEntry),
            Colors.White,
            BindingMode.OneWay,
            null,
            OnFillColorChanged);


        private List<CircleView> circles = new List<CircleView>();
        private IKeyPad entrySource;

        public PinEntry()
        {
            // Fills the available width so the star columns share it evenly.
            HorizontalOptions = LayoutOptions.Fill;
        }

        #region PROPERTIES

        /// <summary>
        /// Gets or sets the number of digits required
        /// </summary>
        public int DigitsRequired
        {
            get => (int)GetValue(DigitsRequiredProperty);
            set => SetValue(DigitsRequiredProperty, value);
        }

        private static void OnDigitsRequiredChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as PinEntry)?.RecreateCircles();
        }

        /// <summary>
        /// Gets or sets the current entry
        /// </summary>
        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        private static void OnTextChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as PinEntry)?.OnTextChanged((string)oldValue, (string)newValue);
        }

        /// <summary>
        /// Recomputes fills from scratch on each change, so removing a digit empties its circle
        /// without tracking which one changed.
        /// </summary>
        private void OnTextChanged(string oldValue, string newValue)
        {
            ClearCircles();

            if (Text == null)
                return;

            // Min keeps the index inside the circles list. With DigitsRequired 4 and Text
            // "123456", only the four circles are filled.
            for (int i = 0; i < System.Math.Min(Text.Length, DigitsRequired); i++)
            {
                circles[i].CircleColor = FillColor;
            }
        }

        /// <summary>
        /// Gets or sets the default outline color
        /// </summary>
        public Color OutlineColor
        {
            get => (Color)GetValue(OutlineColorProperty);
            set => SetValue(OutlineColorProperty, value);
        }

        private static void OnOutlineColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as PinEntry)?.UpdateCircleColors();
        }

        /// <summary>
        /// Gets or sets the color that the circles will change to when a number is entered
        /// </summary>
        public Color FillColor
        {
            get => (Color)GetValue(FillColorProperty);
            set => SetValue(FillColorProperty, value);
        }

        private static void OnFillColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as PinEntry)?.UpdateCircleColors();
        }

        #endregion PROPERTIES

        #region METHODS

        private void ClearCircles()
        {
            foreach (var circle in circles)
                circle.CircleColor = Colors.Transparent;
        }

        /// <summary>
        /// Rebuilds the row whenever DigitsRequired changes. A value of zero or less leaves no
        /// columns and no circles.
        /// </summary>
        private void RecreateCircles()
        {
            // Clear current circles
            Children.Clear();
            ColumnDefinitions.Clear();
            // The list is emptied before Text is reset, so the Text change handler finds no
            // circles from the old row.
            circles.Clear();

            // Reset the text
            Text = string.Empty;

            // Create the new circles
            for (int i = 0; i < DigitsRequired; i++)
            {
                ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                CircleView circle = new CircleView { BorderColor = OutlineColor, BorderThickness = 1f, CircleColor = Colors.Transparent };
                // Each circle goes in its own column (i) on row 0.
                this.Add(circle, i, 0);
                circles.Add(circle);
            }
        }

        /// <summary>
        /// A transparent fill marks an empty circle. Only circles that are not transparent take the
        /// new FillColor, so the entered count is kept.
        /// </summary>
        private void UpdateCircleColors()
        {
            foreach (var circle in circles)
            {
                circle.BorderColor = OutlineColor;

                // Check the circle is and enabled circle
                if (circle.CircleColor != Colors.Transparent)
                    circle.CircleColor = FillColor;
            }
        }

        /// <summary>
        /// Gets or sets the source of the events that dictate when a button has been pressed
        /// </summary>
        public IKeyPad EntrySource
        {
            get => entrySource;
            set
            {
                // Detaches the previous keypad so its presses no longer change this entry.
                if (entrySource != null)
                    entrySource.KeyPressed -= SourceKeyPressed;

                entrySource = value;
                entrySource.KeyPressed += SourceKeyPressed;
            }
        }

        private void SourceKeyPressed(object sender, KeypadPressedEventArgs e)
        {
            // A binding can set Text to null, so it is reset to empty before its Length is read.
            if (Text == null)
                Text = string.Empty;

            // Number presses are ignored once Text has DigitsRequired characters.
            if (e.Type == KeypadButtonType.Digit && Text.Length < DigitsRequired)
            {
                Text += e.Value;
            }
            else if (e.Type == KeypadButtonType.BottomRight && !string.IsNullOrWhiteSpace(Text))
            {
                // BottomRight acts as delete and drops the last character, so "123" becomes "12".
                // The guard avoids Remove on an empty string.
                Text = Text.Remove(Text.Length - 1);
            }
        }

        #endregion METHODS
    }
}
