/*
 * Renders an ExtendedEditor as a multiline EditText that keeps the system soft keyboard from
 * opening on focus and instead shows or hides the shared LanmerixKeyboard for the element. Text
 * flows both ways: the renderer watches the native text and writes changes into the element's
 * Text, while element Text changes are written to the control with the caret moved to the end.
 * Font, text colour, hint and a maximum-length filter come from the element on attach and again
 * when the matching properties change. Text colour switches to the placeholder colour whenever the
 * control is empty.
 */
namespace Lanmerix.Mobile.Platform.Droid.Renderers
{
    using Android.Content;
    using Android.Graphics;
    using Android.Text;
    using Android.Views;
    using Android.Widget;
    using Java.Lang;
    using Microsoft.Maui.Controls;
    using Microsoft.Maui.Controls.Compatibility.Platform.Android;
    using Microsoft.Maui.Controls.Handlers.Compatibility;
    using Microsoft.Maui.Controls.Platform;
    using System.ComponentModel;
    using System.Linq;
    using VEntry = Lanmerix.Mobile.UI.Core.Controls.ExtendedEditor;

    public class EditorRenderer : Microsoft.Maui.Controls.Handlers.Compatibility.ViewRenderer<VEntry, EditorRenderer.CustomKeyboardEditText>, ITextWatcher
    {
        /// <summary>
        /// Used to set Text from the renderer side when the native text changes.
        /// </summary>
        IEditorController ElementController => Element;

        public EditorRenderer(Context context) : base(context) => AutoPackage = false;

        void ITextWatcher.AfterTextChanged(IEditable s)
        {
        }

        void ITextWatcher.BeforeTextChanged(ICharSequence s, int start, int count, int after)
        {
        }

        /// <summary>
        /// Only this callback does work; the other two exist because ITextWatcher requires them.
        /// </summary>
        void ITextWatcher.OnTextChanged(ICharSequence s, int start, int before, int count)
        {
            // Skips empty-to-empty changes so a null Text is not replaced by an empty string.
            if (string.IsNullOrEmpty(Element.Text) && s.Length() == 0)
            {
                return;
            }

            // This check ends the round trip: UpdateText writing Element.Text into the control
            // fires this callback, and equal values stop there.
            if (Element.Text != s.ToString())
            {
                ElementController.SetValueFromRenderer(Editor.TextProperty, s.ToString());  
            }
        }

        protected override CustomKeyboardEditText CreateNativeControl()
        {
            // The control holds the element so gaining focus can open the keypad for it.
            return new CustomKeyboardEditText(Context, Element);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<VEntry> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                var nativeControl = Control;

                if (nativeControl == null)
                {
                    nativeControl = CreateNativeControl();
                    SetNativeControl(nativeControl);

                    // The listener is added only when the control is created, so a reused control
                    // keeps one listener.
                    nativeControl.AddTextChangedListener(this);
                }

                // A reused control shows the keypad for the element it now renders.
                nativeControl.entry = e.NewElement;

                // Multiline, top-aligned and wrapping instead of scrolling sideways.
                nativeControl.SetSingleLine(false);
                nativeControl.Gravity = GravityFlags.Top;
                nativeControl.SetHorizontallyScrolling(false);

                // UpdateText runs before UpdateFont because UpdateFont picks the colour from
                // whether the control has text.
                UpdateText();
                UpdateFont();
                SetPlaceholder();
                UpdateKeyboard();
                SetMaxCharacters();

                Control.SetBackgroundColor(Android.Graphics.Color.Transparent);
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // A Text change also reapplies the font because going between empty and non-empty
            // changes which colour is used.
            if (e.PropertyName == Editor.TextProperty.PropertyName)
            {
                UpdateText();
                UpdateFont();
            }
            else if (e.PropertyName == Editor.FontFamilyProperty.PropertyName ||
                    e.PropertyName == Editor.FontSizeProperty.PropertyName ||
                    e.PropertyName == Editor.TextColorProperty.PropertyName ||
                    e.PropertyName == Editor.FontAttributesProperty.PropertyName ||
                    e.PropertyName == VEntry.PlaceholderFontFamilyProperty.PropertyName ||
                    e.PropertyName == VEntry.PlaceholderFontSizeProperty.PropertyName ||
                    e.PropertyName == VEntry.PlaceholderTextColourProperty.PropertyName)
            {
                UpdateFont();
            }
            else if (e.PropertyName == VEntry.PlaceholderProperty.PropertyName)
            {
                SetPlaceholder();
            }
        }

        private void UpdateText()
        {
            string newText = Element.Text ?? "";

            // When the change came from typing, the control already holds the text, so this branch
            // is skipped and the caret is not moved.
            if (Control.Text != newText)
            {
                Control.Text = newText;
                // Puts the caret after the last character, e.g. at 5 for "hello".
                Control.SetSelection(newText.Length);
            }
        }

        private void UpdateKeyboard()
        {
            // API 21 and later stop the soft keyboard on focus directly; older versions clear the
            // raw input type instead.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 21)
            {
                Control.ShowSoftInputOnFocus = false;
            }
            else
            {
                Control.SetRawInputType(InputTypes.Null);
            }
        }

        private void UpdateFont()
        {
            // Both branches set the same typeface and size; only the colour differs, text colour
            // when there is text and PlaceholderTextColour when the hint is showing.
            if (Control.Text.Length > 0)
            {
                Typeface typeface = Typeface.Create(Element.FontFamily, TypefaceStyle.Normal);
                Control.SetTypeface(typeface, TypefaceStyle.Normal);
                Control.SetTextSize(Android.Util.ComplexUnitType.Sp, (float)Element.FontSize);
                Control.SetTextColor(Element.TextColor.ToAndroid());
            }
            else
            {
                Typeface typeface = Typeface.Create(Element.FontFamily, TypefaceStyle.Normal);
                Control.SetTypeface(typeface, TypefaceStyle.Normal);
                Control.SetTextSize(Android.Util.ComplexUnitType.Sp, (float)Element.FontSize);
                Control.SetTextColor(Element.PlaceholderTextColour.ToAndroid());
            }
        }

        private void SetPlaceholder()
        {
            Control.Hint = Element.Placeholder;
        }

        private void SetMaxCharacters()
        {
            // A value of -1 or less means no limit.
            if (Element.MaxCharacters > -1)
            {
                var currentFilters = Control.GetFilters();
                // Keeps every existing filter except a length filter; a null filter array starts
                // from an empty list.
                var newFilters = currentFilters == null ? new System.Collections.Generic.List<IInputFilter>() : new System.Collections.Generic.List<IInputFilter>(currentFilters.Where(x => !(x is InputFilterLengthFilter)));
                // Each call replaces any existing length filter with one for the current limit.
                newFilters.Add(new InputFilterLengthFilter(Element.MaxCharacters));
                Control.SetFilters(newFilters.ToArray());
            }
            else
            {
                // Removing the length filter lifts the limit while other filters stay.
                Control.SetFilters(Control.GetFilters().Where(x => !(x is InputFilterLengthFilter)).ToArray());
            }
        }

        /// <summary>
        /// EditText that shows the shared keypad for its entry while focused and hides it when
        /// focus is lost.
        /// </summary>
        public class CustomKeyboardEditText : EditText
        {
            /// <summary>
            /// Internal so the renderer can point a reused control at a new element.
            /// </summary>
            internal VEntry entry;

            public CustomKeyboardEditText(Context context, VEntry entry)
                : base(context)
            {
                this.entry = entry;
            }

            protected override void OnFocusChanged(bool gainFocus, FocusSearchDirection direction, Rect previouslyFocusedRect)
            {
                // Base focus handling runs before the keypad is shown or hidden.
                base.OnFocusChanged(gainFocus, direction, previouslyFocusedRect);

                if (gainFocus)
                {
                    LanmerixKeyboard.Instance.Show(entry);
                }
                else
                {
                    LanmerixKeyboard.Instance.Hide();
                }
            }
        }
    }
}
