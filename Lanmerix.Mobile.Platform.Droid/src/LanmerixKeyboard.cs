/*
 * Provides an in-app soft keyboard that edits whichever EditText has window focus, in place of the
 * system keyboard. Setup creates one shared instance per activity, which loads three key layouts
 * from XML and inflates a LanmerixKeyboardView that starts invisible. Show chooses the numeric or
 * qwerty layout from a MAUI input's keyboard type, and key presses come back through the listener
 * callbacks. The activity must forward its touches to DispatchActivityTouchEvent: a tap on the
 * keyboard is routed into the keyboard view, and a tap outside clears focus from the EditText and
 * hides the system input method.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.Core.App;
using Java.Interop;
using System;
using Newtonsoft.Json.Linq;
using Java.Lang;
using Android.InputMethodServices;
using Microsoft.Maui.Controls;
using Enum = System.Enum;

namespace Lanmerix.Mobile.Platform.Droid
{
    public class LanmerixKeyboard: Java.Lang.Object, KeyboardView.IOnKeyboardActionListener
    {
        /// <summary>
        /// These key codes must match the codes in the keyboard XML layouts. Negative values are
        /// control keys, and SPACE is the character code of a space.
        /// </summary>
        public const int SPACE = 32;
        public const int SHIFT = -10;
        public const int DONE = -3;
        public const int BACKSPACE = -5;
        public const int SWITCH_MODE = -2;

        /// <summary>
        /// Null until Setup runs; each call to Setup replaces the instance with a new keyboard for
        /// the given activity.
        /// </summary>
        public static LanmerixKeyboard Instance { get; private set; }

        public static void Setup(Activity activity)
        {
            Instance = new LanmerixKeyboard(activity);
        }

        public LanmerixKeyboardView KeyboardView { get; }
        public bool IsVisible => KeyboardView.Visibility == ViewStates.Visible;

        readonly Android.Views.Window window;
        readonly Android.InputMethodServices.Keyboard qwertyKeyboard;
        readonly Android.InputMethodServices.Keyboard symbolKeyboard;
        readonly Android.InputMethodServices.Keyboard numericKeyboard;

        LanmerixKeyboard(Activity activity)
        {
            this.window = activity.Window;
            qwertyKeyboard = new Android.InputMethodServices.Keyboard(
                window.Context, Resource.Xml.LanmerixKeyboardQwert);
            symbolKeyboard = new Android.InputMethodServices.Keyboard(
                window.Context, Resource.Xml.LanmerixKeyboardSymbol);
            numericKeyboard = new Android.InputMethodServices.Keyboard(
                window.Context, Resource.Xml.LanmerixKeyboardNumeric);

            // Inflated with no root, so the view stays detached until something adds it to a
            // layout.
            KeyboardView = (LanmerixKeyboardView)activity.LayoutInflater.Inflate(Resource.Layout.LanmerixKeyboardView, null);
            KeyboardView.Keyboard = qwertyKeyboard;
            KeyboardView.OnKeyboardActionListener = this;
            KeyboardView.Visibility = ViewStates.Invisible;
        }

        public bool DispatchActivityTouchEvent(MotionEvent ev)
        {
            // Only Up events are handled. A tap inside the visible keyboard goes to the shared
            // instance's view and is consumed with true; every other event returns false so the
            // activity still processes it.
            if (ev.Action == MotionEventActions.Up && IsPointWithinKeyboard(ev.RawX, ev.RawY))
            {
                Instance.KeyboardView.DispatchTouchEvent(ev);
                return true;
            }
            else if (ev.Action == MotionEventActions.Up && !IsPointWithinKeyboard(ev.RawX, ev.RawY))
            {
                //Entry or Editor dasn't receive TouchOutside Event. We manage to call ClearFocus by ourself when touch outside event happen.
                var focus = window.CurrentFocus;
                // Focus is cleared only when the tap lands outside both the keyboard and the
                // focused EditText's own bounds.
                if (focus is EditText editText && !IsPointWithinEditText(ev.RawX, ev.RawY, editText))
                {
                    editText.ClearFocus();
                    var keyboard = Android.App.Application.Context.GetSystemService(Context.InputMethodService) as InputMethodManager;
                    keyboard.HideSoftInputFromWindow(focus.WindowToken, 0);
                }
            }

            return false;
        }

        /// <summary>
        /// Edges count as inside here, unlike IsPointWithinKeyboard. For example, an EditText at
        /// screen (100,200) with size 300x50 accepts x from 100 to 400 and y from 200 to 250.
        /// </summary>
        bool IsPointWithinEditText(float x, float y, EditText editText)
        {
            int[] location = new int[2];
            editText.GetLocationOnScreen(location);
            var xStart = location[0];
            var yStart = location[1];
            var xEnd = xStart + editText.Width;
            var yEnd = yStart + editText.Height;
            return x >= xStart && x <= xEnd && y >= yStart && y <= yEnd;
        }

        public void Show(InputView entry)
        {
            if (entry == null)
                throw new ArgumentNullException(nameof(entry));

            var inputType = GetInputType(entry);
            KeyboardView.Keyboard = KeyboardForInputType(inputType);
            KeyboardView.Show();
        }

        /// <summary>
        /// With no input to inspect, this overload always shows the numeric layout.
        /// </summary>
        public void Show()
        {
            KeyboardView.Keyboard = KeyboardForInputType(Android.Text.InputTypes.ClassNumber);
            KeyboardView.Show();
        }

        public void Hide()
        {
            KeyboardView.Hide();
        }

        public void HideAndUnfocus()
        {
            Hide();
            window.CurrentFocus?.ClearFocus();
        }

        public void OnKey(Keycode primaryCode, Keycode[] keyCodes)
        {
            // Keys are ignored unless the focused view is an EditText.
            if (!(window.CurrentFocus is EditText focusedEditText))
                return;

            var editable = focusedEditText.EditableText;
            var start = focusedEditText.SelectionStart;

            switch (primaryCode)
            {
                case (Keycode)SHIFT:
                    // Redrawing all keys makes the shift key's on/off artwork in
                    // LanmerixKeyboardView.OnDraw update.
                    KeyboardView.Keyboard.SetShifted(!KeyboardView.Keyboard.IsShifted);
                    KeyboardView.InvalidateAllKeys();
                    break;
                case (Keycode)BACKSPACE:
                    if (focusedEditText.HasSelection)
                    {
                        DeleteSelection(focusedEditText);
                    }
                    else if (start > 0)
                    {
                        // With no selection, this removes the one character before the cursor; at
                        // position 0 nothing is deleted.
                        editable.Delete(start - 1, start);
                    }
                    break;
                case (Keycode)SWITCH_MODE:
                    // From qwerty this goes to symbols; from symbols or numeric it goes to qwerty.
                    KeyboardView.Keyboard = KeyboardView.Keyboard == qwertyKeyboard ? symbolKeyboard : qwertyKeyboard;
                    break;
                case (Keycode)DONE:
                    HideAndUnfocus();
                    break;
                default:

                    // Typed text replaces any selection, then is inserted at the selection start.
                    if(focusedEditText.HasSelection)
                    {
                        DeleteSelection(focusedEditText);
                    }

                    // Shift is one-shot: it capitalises one letter and then turns itself off.
                    if (KeyboardView.Keyboard.IsShifted && IsLetter(primaryCode))
                    {
                        // For example, code 97 becomes "a" and then "A".
                        editable.Insert(start, new Java.Lang.String(JavaString(primaryCode).ToUpperCase()));
                        KeyboardView.Keyboard.SetShifted(false);
                    }
                    else
                    {
                        editable.Insert(start, JavaString(primaryCode));
                    }
                    break;
            }
        }

        void DeleteSelection(EditText editText)
        {
            editText.EditableText.Delete(editText.SelectionStart, editText.SelectionEnd);
        }

        public void OnPress(Keycode primaryCode)
        {
            // Preview is shown only for printable keys, meaning positive codes other than space.
            KeyboardView.PreviewEnabled = ShouldShowPreview(primaryCode);
        }

        /// <summary>
        /// These members are required by IOnKeyboardActionListener and do nothing here.
        /// </summary>
        public void OnRelease(Keycode primaryCode)
        { }
        public void OnText(ICharSequence text)
        { }
        public void SwipeDown()
        { }
        public void SwipeLeft()
        { }
        public void SwipeRight()
        { }
        public void SwipeUp()
        { }


        bool IsPointWithinKeyboard(float x, float y)
        {
            // A hidden or gone keyboard contains no point, so every Up tap counts as outside.
            if (!IsVisible)
                return false;

            int[] location = new int[2];
            KeyboardView.GetLocationOnScreen(location);
            var xStart = location[0];
            var yStart = location[1];
            var xEnd = xStart + KeyboardView.Width;
            var yEnd = yStart + KeyboardView.Height;
            // Strict comparisons, so a touch exactly on the keyboard's edge counts as outside.
            return x > xStart && x < xEnd && y > yStart && y < yEnd;
        }

        /// <summary>
        /// Any input type carrying the ClassNumber bit (value 2) gets the numeric layout, which
        /// includes ClassPhone (value 3). Everything else gets qwerty.
        /// </summary>
        Android.InputMethodServices.Keyboard KeyboardForInputType(Android.Text.InputTypes inputTypes) =>
            inputTypes.HasFlag(Android.Text.InputTypes.ClassNumber) ? numericKeyboard : qwertyKeyboard;


        static Android.Text.InputTypes GetInputType(InputView input)
        {
            // Password entries are mapped here directly, so a numeric password gets the numeric
            // layout and any other password gets a text class.
            if (input is Entry { IsPassword: true })
            {
                return input.Keyboard == Microsoft.Maui.Keyboard.Numeric ?
                    Android.Text.InputTypes.ClassNumber | Android.Text.InputTypes.NumberVariationPassword :
                    Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationPassword;
            }

            return Microsoft.Maui.Platform.KeyboardExtensions.ToInputType(input.Keyboard);
        }

        /// <summary>
        /// Each key code is treated as one UTF-16 character.
        /// </summary>
        static Java.Lang.String JavaString(Keycode keyCode) => new Java.Lang.String(new[] { Convert.ToChar(keyCode) });
        /// <summary>
        /// Only codes 97 through 172 inclusive are uppercased while shift is on.
        /// </summary>
        static bool IsLetter(Keycode code) => (int)code >= 97 && (int)code <= 172;
        static bool ShouldShowPreview(Keycode code) => (int)code > 0 && code != (Keycode)SPACE;
    }
}
