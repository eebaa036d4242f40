using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.Accessibility;
using Android.Views.InputMethods;
using Android.Widget;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;
using System;
using System.Collections.Generic;
using System.Linq;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.UI.Core.Controls;
using Application = Android.App.Application;
using View = Android.Views.View;

namespace Lanmerix.Mobile.Platform.Droid.Handlers
{
    /// <summary>
    /// Maps a FlatEntry onto an Android EditText. Each mapper entry below re-applies one property
    /// whenever it changes on the entry.
    /// </summary>
    public class FlatEntryHandler : ViewHandler<FlatEntry, Android.Widget.EditText>
    {
        bool disableTextUpdates;
#if !ANDROID
        // The context MAUI's Android handlers have (net10.0 MAUI's handlers have none).
        Context Context => Application.Context;
#endif

        /// <summary>
        /// ClassId value that selects the variant with copy and paste blocked, used for
        /// one-time-code fields.
        /// </summary>
        const string DisableCopyPasteForOTPEntry = "OTPLanmerixEntry";

        public FlatEntryHandler()
            : base(FlatEntryMapper)
        {
        }

        /// <summary>
        /// Only an entry whose ClassId equals the OTP marker gets the manual variant. Every other
        /// entry gets the plain custom EditText.
        /// </summary>
        protected override Android.Widget.EditText CreatePlatformView()
        {
            if (VirtualView.ClassId != DisableCopyPasteForOTPEntry)
            {
                return new CustomKeyboardEditText(Context, VirtualView);
            }

            return new CustomKeyboardEditTextManual(Context, VirtualView);
        }

        protected override void ConnectHandler(Android.Widget.EditText platformView)
        {
            base.ConnectHandler(platformView);

            // Entries behind a web view get a decimal number keypad, and all others get plain
            // text.
            if (VirtualView.IsBehindWebView)
                platformView.InputType = InputTypes.ClassNumber | InputTypes.NumberFlagDecimal;
            else
                platformView.InputType = InputTypes.ClassText;

            // Every native edit goes through OnTextChanged, which reformats the text and pushes
            // the result back to the entry.
            platformView.TextChanged += delegate (object sender, Android.Text.TextChangedEventArgs e)
            {
                if (sender is Android.Widget.EditText editText)
                {
                    OnTextChanged(editText, e.Text, e.Start, e.BeforeCount, e.AfterCount);
                }
            };
            // Focus handling is detached again in DisconnectHandler. The TextChanged delegate is
            // anonymous, so it cannot be removed the same way.
            platformView.FocusChange += PlatformView_FocusChange;

            SetGravity(platformView, VirtualView);

            SetText(platformView, VirtualView, disableTextUpdates);
            SetPlaceholder(platformView, VirtualView);
            SetBackgroundColor(platformView, VirtualView);
            SetTextColor(platformView, VirtualView);
            SetPlaceholderColor(platformView, VirtualView);
            SetFont(platformView, VirtualView);
            SetMaximumLength(platformView, VirtualView);

            // Remove Underline
            platformView.SetBackgroundColor(Android.Graphics.Color.Transparent);
            // Padding is cleared along with the underline background, so the text starts at the
            // view's edge.
            platformView.SetPadding(0, 0, 0, 0);
        }

        /// <summary>
        /// Shows the soft keyboard on every gain of focus. ShowFlags.Forced keeps it open until it
        /// is hidden explicitly.
        /// </summary>
        private void PlatformView_FocusChange(object sender, View.FocusChangeEventArgs args)
        {
            if (args.HasFocus)
            {
                InputMethodManager inputMethodManager = (InputMethodManager)Application.Context.GetSystemService(Context.InputMethodService);
                inputMethodManager.ShowSoftInput(PlatformView, ShowFlags.Forced);
            }
        }

        protected override void DisconnectHandler(Android.Widget.EditText platformView)
        {
            platformView.FocusChange -= PlatformView_FocusChange;
            base.DisconnectHandler(platformView);
            platformView.Dispose();
        }

        static void MapKeyboard(FlatEntryHandler handler, FlatEntry entry)
            => SetKeyboard(handler.PlatformView, entry);

        static void MapBackgroundColor(FlatEntryHandler handler, FlatEntry entry)
            => SetBackgroundColor(handler.PlatformView, entry);

        static void MapText(FlatEntryHandler handler, FlatEntry entry)
            => SetText(handler.PlatformView, entry);

        static void MapTextColor(FlatEntryHandler handler, FlatEntry entry)
            => SetTextColor(handler.PlatformView, entry);

        static void MapPlaceholder(FlatEntryHandler handler, FlatEntry entry)
            => SetPlaceholder(handler.PlatformView, entry);

        static void MapPlaceholderColor(FlatEntryHandler handler, FlatEntry entry)
            => SetPlaceholderColor(handler.PlatformView, entry);

        static void MapFont(FlatEntryHandler handler, FlatEntry entry)
            => SetFont(handler.PlatformView, entry);

        static void MapSelectionLength(FlatEntryHandler handler, FlatEntry entry)
            => SetSelectionLength(handler.PlatformView, entry);

        static void MapMaximumLength(FlatEntryHandler handler, FlatEntry entry)
            => SetMaximumLength(handler.PlatformView, entry);

        /// <summary>
        /// IsPassword takes priority over the keyboard type, and numeric passwords keep the number
        /// class. Email maps to normal text, not an email variation.
        /// </summary>
        static void SetKeyboard(Android.Widget.EditText editText, FlatEntry entry)
        {
            if (entry.IsPassword)
            {
                editText.InputType = entry.Keyboard == Keyboard.Numeric
                    ? InputTypes.ClassNumber | InputTypes.NumberVariationPassword
                    : InputTypes.ClassText | InputTypes.TextVariationPassword;
            }
            else if (entry.Keyboard == Keyboard.Text)
                editText.InputType = InputTypes.ClassText | InputTypes.TextVariationNormal;

            else if (entry.Keyboard == Keyboard.Numeric)
                editText.InputType = InputTypes.ClassNumber | InputTypes.NumberFlagDecimal;

            else if (entry.Keyboard == Keyboard.Email)
                editText.InputType = InputTypes.ClassText | InputTypes.TextVariationNormal;

            else if (entry.Keyboard == Keyboard.Telephone)
                editText.InputType = InputTypes.ClassPhone;

            else
                editText.InputType = InputTypes.ClassText | InputTypes.TextVariationNormal;

            // Android switches password input types to a monospace typeface, so sans-serif is set
            // again after every InputType change.
            UpdateFontStyle(editText);
        }

        private static void UpdateFontStyle(Android.Widget.EditText editText)
        {
            editText.SetTypeface(Typeface.Create("sans-serif", TypefaceStyle.Normal), TypefaceStyle.Normal);
        }

        /// <summary>
        /// A null background is written back to the entry as Transparent, which changes the virtual
        /// view itself.
        /// </summary>
        static void SetBackgroundColor(Android.Widget.EditText editText, FlatEntry entry)
        {
            if (entry.BackgroundColor == null)
                entry.BackgroundColor = Colors.Transparent;

            editText.SetBackgroundColor(entry.BackgroundColor.ToPlatform());
        }

        /// <summary>
        /// When both sides are empty this returns early, so the cursor is not reset by a needless
        /// assignment.
        /// </summary>
        static void SetText(Android.Widget.EditText editText, FlatEntry entry, bool disableTextUpdates = false)
        {
            if (disableTextUpdates || (string.IsNullOrEmpty(entry.Text) && editText.Length() == 0) || editText.Text == entry.Text)
                return;

            var oldCursorText = editText.Text;
            var oldSelection = editText.SelectionStart;

            editText.Text = entry.Text;

            // The cursor is recomputed from the old text and selection, then clamped so it stays
            // within the new text.
            var newCursorPos = CursorHelper.CalculateNewCursorPosition(oldCursorText, editText.Text, oldSelection);
            editText.SetSelection(ClampPosition(editText, newCursorPos));
        }

        static void SetTextColor(Android.Widget.EditText editText, FlatEntry entry)
        {
            if (entry.TextColor == null)
            {
                // A null TextColor re-applies the view's current colour list instead of a fixed
                // colour.
                editText.SetTextColor(editText.TextColors);
                return;
            }

            editText.SetTextColor(entry.TextColor.ToPlatform());
        }

        static void SetPlaceholder(Android.Widget.EditText editText, FlatEntry entry)
        {
            editText.Hint = entry.Placeholder;
            // Long placeholders are cut off with an ellipsis at the end.
            editText.Ellipsize = TextUtils.TruncateAt.End;
        }

        static void SetPlaceholderColor(Android.Widget.EditText editText, FlatEntry entry)
        {
            if (entry.PlaceholderColor == null)
                return;

            editText.SetHintTextColor(entry.PlaceholderColor.ToPlatform());
        }

        static void SetFont(Android.Widget.EditText editText, FlatEntry entry)
        {
            // Size is in scaled pixels, so it follows the system font scale. FontAttributes and
            // FontFamily changes also land here.
            editText.SetTextSize(ComplexUnitType.Sp, (float)entry.FontSize);
        }

        static void SetSelectionLength(Android.Widget.EditText editText, FlatEntry entry)
        {
            var selectionStart = ClampPosition(editText, editText.SelectionStart);
            editText.SetSelection(selectionStart, ClampPosition(editText, selectionStart + entry.SelectionLength));
        }

        /// <summary>
        /// Any existing length filter is replaced rather than stacked, and other filters are kept.
        /// -1 means no limit. For example, 6 allows at most six characters.
        /// </summary>
        static void SetMaximumLength(Android.Widget.EditText editText, FlatEntry entry)
        {
            var currentFilters = new List<IInputFilter>(editText.GetFilters().Where(x => !(x is InputFilterLengthFilter)));

            if (entry.MaximumLength > -1)
                currentFilters.Add(new InputFilterLengthFilter(entry.MaximumLength));

            editText.SetFilters(currentFilters.ToArray());
        }

        /// <summary>
        /// Applied once at connect and only when CenterText is true. It is never reset.
        /// </summary>
        static void SetGravity(Android.Widget.EditText editText, FlatEntry entry)
        {
            if (entry.CenterText)
                editText.Gravity = GravityFlags.CenterHorizontal;
        }

        #region Formatting helper

        /// <summary>
        /// Keeps a position within 0 to text length. For example, with 10 characters, -1 becomes 0
        /// and 12 becomes 10.
        /// </summary>
        static int ClampPosition(Android.Widget.EditText editText, int position)
            => Math.Min(Math.Max(0, position), editText.Text.Length);

        /// <summary>
        /// Calling SetText here raises TextChanged again. The re-entered call sees text already in
        /// formatted form and takes the "no change" exit, which ends the recursion.
        /// </summary>
        void OnTextChanged(Android.Widget.EditText editText, IEnumerable<char> s, int start, int before, int count)
        {
            // Both the model and the native text are empty, so there is nothing to sync.
            if (string.IsNullOrEmpty(VirtualView.Text) && !s.Any())
                return;

            // Without a formatter, the raw text goes straight to the model.
            if (VirtualView.Formatter == null)
            {
                UpdateModelText(s.ToString());
                return;
            }

            var cursorPos = editText.SelectionStart;
            // The formatter is applied to the whole text, not only to the range that was just
            // edited.
            var formattedText = VirtualView.Formatter.Convert(editText.Text, null, null, null);

            // No change
            if (editText.Text == formattedText)
            {
                UpdateModelTextFromFormatter(formattedText);
                return;
            }

            editText.SetText(formattedText, TextView.BufferType.Normal);

            // These are the characters just typed or pasted. If the formatter removed them, the
            // cursor is left where SetText put it.
            var modifiedRange = s.ToString().Substring(start, count);

            if (!formattedText.Contains(modifiedRange))
                return;

            var newCursorPos = cursorPos;

            // A single typed character that leaves the cursor one short of the end moves it past
            // the last character. For example, "12/3" with the cursor at 3 moves it to 4.
            if (count == 1)
            {
                var lastCurrentPos = Math.Min(newCursorPos - 1, formattedText.Length - 1);
                var replacedCharacter = formattedText[lastCurrentPos];

                if (formattedText.Length - newCursorPos == 1)
                    newCursorPos = newCursorPos + 1;
            }

            editText.SetSelection(ClampPosition(editText, newCursorPos));

            UpdateModelTextFromFormatter(formattedText);
        }

        /// <summary>
        /// The model holds the ConvertBack (unformatted) value. It is written only when it differs,
        /// so MapText is not triggered needlessly.
        /// </summary>
        void UpdateModelTextFromFormatter(string text)
        {
            var converted = VirtualView.Formatter.ConvertBack(text, null, null, null);

            if (converted != VirtualView.Text)
                UpdateModelText(converted);
        }

        void UpdateModelText(string value)
        {
            ((IElementController)VirtualView).SetValueFromRenderer(Entry.TextProperty, value);
        }

        #endregion

        /// <summary>
        /// Keyboard and IsPassword share MapKeyboard because both decide InputType. All three font
        /// properties share MapFont.
        /// </summary>
        public static PropertyMapper<FlatEntry, FlatEntryHandler> FlatEntryMapper = new(ViewMapper)
        {
            [nameof(FlatEntry.Keyboard)] = MapKeyboard,
            [nameof(FlatEntry.IsPassword)] = MapKeyboard,
            [nameof(FlatEntry.BackgroundColor)] = MapBackgroundColor,
            [nameof(FlatEntry.Text)] = MapText,
            [nameof(FlatEntry.TextColor)] = MapTextColor,
            [nameof(FlatEntry.Placeholder)] = MapPlaceholder,
            [nameof(FlatEntry.PlaceholderColor)] = MapPlaceholderColor,
            [nameof(FlatEntry.FontAttributes)] = MapFont,
            [nameof(FlatEntry.FontSize)] = MapFont,
            [nameof(FlatEntry.FontFamily)] = MapFont,
            [nameof(FlatEntry.SelectionLength)] = MapSelectionLength,
            [nameof(FlatEntry.MaximumLength)] = MapMaximumLength,
        };
    }

    /// <summary>
    /// Empties and refuses the text-selection menu. Returning false from OnCreateActionMode cancels
    /// the action mode, so no cut, copy or paste bar appears.
    /// </summary>
    public class ActionModeCallback : Java.Lang.Object, ActionMode.ICallback
    {
        public bool OnCreateActionMode(ActionMode mode, IMenu menu)
        {
            menu.Close();
            menu.Clear();
            return false;
        }

        public bool OnPrepareActionMode(ActionMode mode, IMenu menu)
        {
            menu.Close();
            menu.Clear();
            return false;
        }

        public bool OnActionItemClicked(ActionMode mode, IMenuItem item)
        {
            return false;
        }

        public void OnDestroyActionMode(ActionMode mode)
        {
        }
    }
}
