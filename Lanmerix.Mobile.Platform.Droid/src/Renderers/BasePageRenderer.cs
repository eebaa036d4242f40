/*
 * Renders a page and, while touch exploration is on, reworks accessibility for the views inside
 * it. A watcher created in the constructor reports touch-exploration changes. Those changes,
 * element changes and window-content-changed accessibility events all start UpdateAccessibility,
 * and any failure is handed to Logger.LogIfFaulted. After a one-second wait, UpdateAccessibility
 * gives every descendant view that has an AutomationId an AccessibilityEffect and reorders
 * accessibility through that effect; SetAutomationId is suppressed while exploration is on. The
 * renderer also hides the app keyboard when it is attached to a window and, below API 21, requests
 * a layout when the page grows.
 */
using Android.Content;
using Microsoft.Maui.Controls.Platform;
using System.ComponentModel;
using System.Linq;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Platform.Droid.Effects;
using Lanmerix.Mobile.UI.Core.Extensions;
using Microsoft.Maui;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls.Handlers.Compatibility;
using Microsoft.Maui.Controls.Compatibility.Platform.Android;

namespace Lanmerix.Mobile.Platform.Droid.Renderers
{
    public class BasePageRenderer : Microsoft.Maui.Controls.Handlers.Compatibility.VisualElementRenderer<Microsoft.Maui.Controls.Page>
    {
        private bool isUpdatingAccessibility;
        private readonly AccessibilityStateWatcher accessibilityStateWatcher;

        /// <summary>
        /// Starts at MaxValue so the first height change never counts as growth; that change only
        /// records the height.
        /// </summary>
        private double previousHeight = double.MaxValue;

        public BasePageRenderer(Context context) 
            : base(context)
        {
            accessibilityStateWatcher = new AccessibilityStateWatcher(this.Context);
            accessibilityStateWatcher.TouchExplorationStateChanged += OnTouchExplorationStateChanged;
        }

        protected override void OnElementChanged(Microsoft.Maui.Controls.Platform.ElementChangedEventArgs<Microsoft.Maui.Controls.Page> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement == null)
            {
                return;
            }

            Logger.LogIfFaulted(UpdateAccessibility());
        }

        public override bool OnRequestSendAccessibilityEvent(Android.Views.View child, Android.Views.Accessibility.AccessibilityEvent e)
        {
            if (e.EventType == Android.Views.Accessibility.EventTypes.WindowContentChanged)
            {
                Logger.LogIfFaulted(UpdateAccessibility());
            }

            return base.OnRequestSendAccessibilityEvent(child, e);
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Only below API 21: growing from 500 to 700 requests a layout, while shrinking from
            // 700 to 500 only updates previousHeight.
            if (IsPreLollipop && e.PropertyName == Microsoft.Maui.Controls.Page.HeightProperty.PropertyName)
            {
                if (Element.Height > previousHeight)
                {
                    this.RequestLayout();
                }

                previousHeight = Element.Height;
            }
        }

        protected override void OnAttachedToWindow()
        {
            LanmerixKeyboard.Instance.Hide();
            base.OnAttachedToWindow();
        }

        bool IsPreLollipop => (int)Android.OS.Build.VERSION.SdkInt < 21;

        private void OnTouchExplorationStateChanged(object sender, System.EventArgs e)
        {
            Logger.LogIfFaulted(UpdateAccessibility());
        }

        private async System.Threading.Tasks.Task UpdateAccessibility()
        {

            // isUpdatingAccessibility merges bursts of calls. Calls made during the one-second
            // wait return at once, so a flood of content-changed events produces a single pass.
            if (isUpdatingAccessibility || Handle == System.IntPtr.Zero || !accessibilityStateWatcher.IsTouchExplorationEnabled)
            {
                return;
            }

            isUpdatingAccessibility = true;

            await System.Threading.Tasks.Task.Delay(1000);

            // Checked again because the renderer may have been released during the delay.
            if (Handle != System.IntPtr.Zero)
            {
                RemoveAutomationIds();
                AccessibilityEffect.UpdateAccessibilityOrder(Element);
            }

            isUpdatingAccessibility = false;
        }

        private void RemoveAutomationIds()
        {
            // A view gets the effect only once; views that already carry an AccessibilityEffect
            // are skipped.
            foreach (var view in Element.DescendantsOfType<Microsoft.Maui.Controls.View>())
            {
                if (view.AutomationId != null && !view.Effects.OfType<AccessibilityEffect>().Any())
                {
                    view.Effects.Add(new AccessibilityEffect());
                }
            }

            ContentDescription = null;
        }

        /// <summary>
        /// While touch exploration is on, the automation id is not applied to the native view at
        /// all; otherwise the base behavior is kept.
        /// </summary>
        protected override void SetAutomationId(string id)
        {
            if (!accessibilityStateWatcher.IsTouchExplorationEnabled)
            {
                base.SetAutomationId(id);
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                accessibilityStateWatcher.Dispose();
            }
        }
    }
}
