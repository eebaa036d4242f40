/*
 * Tracks the on-screen keyboard and copies its height onto the attached element, so the element
 * can take up the space the keyboard covers. Attaching registers a global-layout listener on the
 * activity's content view. On each layout pass the listener measures how much of that view the
 * visible window frame leaves uncovered, then calls Update, which writes HeightRequest and
 * IsVisible. Detaching removes and disposes the listener, and both steps do nothing while
 * MainActivity.Current is null.
 */
using Android.Graphics;
using Android.Views;

using Android.Widget;

using Java.IO;
using Java.Net;

using Microsoft.Maui.Controls.Compatibility.Platform.Android;
using Microsoft.Maui.Controls.Platform;
using Microsoft.Maui.Platform;

using System;

using Lanmerix.Mobile.UI.Core.Effects;

using Rect = Android.Graphics.Rect;
using View = Android.Views.View;

namespace Lanmerix.Mobile.Platform.Droid.Effects
{
    public class DroidNativeKeyboardEffect : PlatformEffect
    {
        OnGlobalLayoutListener listener;

        protected override void OnAttached()
        {
            // Without a current activity no listener is created; OnDetached returns on the same
            // check, so it does not try to remove a listener that was never added.
            if (MainActivity.Current == null) return;

            var observer = RootView.ViewTreeObserver;
            listener = new OnGlobalLayoutListener(this);
            observer.AddOnGlobalLayoutListener(listener);
        }

        protected override void OnDetached()
        {
            if (MainActivity.Current == null) return;
            RootView.ViewTreeObserver.RemoveOnGlobalLayoutListener(listener);
            // Disposing releases the listener's Java peer, and clearing the field drops its
            // reference to this effect.
            listener.Dispose();
            listener = null;
        }

        void Update(double height, bool isVisible)
        {
            // HeightRequest gets the keyboard height in device-independent units, and IsVisible is
            // false while that height is 100 or less.
            this.Element.SetValue(Microsoft.Maui.Controls.VisualElement.HeightRequestProperty, height);
            this.Element.SetValue(Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, isVisible);
        }

        class OnGlobalLayoutListener : Java.Lang.Object, ViewTreeObserver.IOnGlobalLayoutListener
        {
            private readonly DroidNativeKeyboardEffect effect;

            public OnGlobalLayoutListener(DroidNativeKeyboardEffect effect)
            {
                this.effect = effect;
            }

            public void OnGlobalLayout()
            {
                var context = global::Android.App.Application.Context;
                var rect = new Rect();
                var rootView = RootView;

                rootView.GetWindowVisibleDisplayFrame(rect);

                // Pixels of the content view that lie outside the visible display frame.
                float heightDifference = rootView.Height - rect.Height();

                var resources = context.Resources;
                int resourceId = resources.GetIdentifier("status_bar_height", "dimen", "android");

                // The status bar height is subtracted when the platform dimension exists, and a
                // negative result is clamped to zero.
                if (resourceId > 0) heightDifference -= resources.GetDimensionPixelSize(resourceId);
                if (heightDifference < 0) heightDifference = 0;

                // Example: a 2000 px content view, a 1200 px visible frame and a 60 px status bar
                // give 740 px; at density 2 that is 370 units, above 100, so the element is shown.
                double height = Microsoft.Maui.Platform.ContextExtensions.FromPixels(context, heightDifference);
                bool isVisible = height > 100;
                effect.Update(height, isVisible);
            }
        }

        static Android.Views.View RootView
        {
            get
            {
                // The activity is held through a weak reference and read again on every access.
                MainActivity.Current.TryGetTarget(out MainActivity activity);
                return ((Android.App.Activity)activity).Window.DecorView.FindViewById(global::Android.Resource.Id.Content);
            }
        }
    }
}
