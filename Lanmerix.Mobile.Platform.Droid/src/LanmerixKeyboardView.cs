/*
 * A KeyboardView subclass that raises HeightChanged when it is shown, when it is hidden, and when
 * a resize changes its height. After the base drawing, it paints custom images over the space and
 * shift keys. KeyboardHeight reports zero while the view is gone.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.InputMethodServices;
using Android.OS;
using Android.Util;
using Android.Views;
using AndroidX.Core.Content.Resources;

namespace Lanmerix.Mobile.Platform.Droid
{
    public class LanmerixKeyboardView: KeyboardView
    {
        /// <summary>
        /// A public delegate field, so subscribers attach with += and it is invoked with a null
        /// check.
        /// </summary>
        public EventHandler HeightChanged;
        public LanmerixKeyboardView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public LanmerixKeyboardView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        public LanmerixKeyboardView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        /// <summary>
        /// Returns 0 only when the view is Gone. Invisible still reports a height, and the view
        /// starts Invisible. Below API 21 the measured view height is used; otherwise the current
        /// layout's height is used.
        /// </summary>
        public int KeyboardHeight 
        { 
            get
            {
                if (Visibility == ViewStates.Gone)
                    return 0;
                else if ((int)Build.VERSION.SdkInt < 21)
                    return Height;
                else
                    return Keyboard.Height;
            }
        }
        public override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);
            // Width-only changes do not raise the event.
            if (h != oldh)
                HeightChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Hide()
        {
            Visibility = ViewStates.Gone;
            // Visibility is set before raising the event, so handlers that read KeyboardHeight
            // already see the new value.
            HeightChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Show()
        {
            Visibility = ViewStates.Visible;
            HeightChanged?.Invoke(this, EventArgs.Empty);
        }


        public override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            // The images are drawn after the base so they sit on top of the default keys. Only
            // each key's first code is checked.
            foreach (var key in Keyboard.Keys)
            {
                if (key.Codes[0] == LanmerixKeyboard.SPACE)
                    OverdrawKey(canvas, key, key.On ? Resource.Drawable.LanmerixKeyboardSpaceKeyOn : Resource.Drawable.LanmerixKeyboardSpaceKeyOff);

                if (key.Codes[0] == LanmerixKeyboard.SHIFT)
                    OverdrawKeyCenter(canvas, key, Keyboard.IsShifted ? Resource.Drawable.LanmerixKeyboardShiftArrowOn : Resource.Drawable.LanmerixKeyboardShiftArrowOff);
            }
        }

        void OverdrawKey(Canvas canvas, Android.InputMethodServices.Keyboard.Key key, int resource)
        {
            // The drawable is loaded on every draw, with no theme applied.
            var drawable = ResourcesCompat.GetDrawable(Context.Resources, resource, null);
            drawable.SetBounds(key.X, key.Y, key.X + key.Width, key.Y + key.Height);
            drawable.Draw(canvas);
        }

        void OverdrawKeyCenter(Canvas canvas, Android.InputMethodServices.Keyboard.Key key, int resource)
        {
            var drawable = ResourcesCompat.GetDrawable(Context.Resources, resource, null);
            // For example, a key at X=10 with width 100 gives middleX 60, and a 40-pixel-wide
            // image then spans 40 to 80. Integer division truncates odd sizes.
            int middleX = key.X + key.Width / 2;
            int middleY = key.Y + key.Height / 2;
            int left = middleX - drawable.IntrinsicWidth / 2;
            int top = middleY - drawable.IntrinsicHeight / 2;
            drawable.SetBounds(left, top, left + drawable.IntrinsicWidth, top + drawable.IntrinsicHeight);
            drawable.Draw(canvas);
        }
    }
}
