/*
 * Tracks whether the page is on screen and, on iOS only, attaches a tap recognizer to the page
 * content that raises a shared static event when the content is tapped. Each appearance also
 * applies default focus to the content.
 */
using Lanmerix.Mobile.UI.Core.Extensions;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Controls
{
    public class LanmerixContentPageBase : ContentPage
    {
        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            base.LayoutChildren(x, y, width, height);
        }

        /// <summary>
        /// Static, so taps on any page reach every subscriber; the sender is the tapped page.
        /// </summary>
        public static event EventHandler? UnFocusEntry;

        public LanmerixContentPageBase() { }

        public bool IsPageVisible { get; set; }

        public bool IsTabPage { get; set; }

        private TapGestureRecognizer? tapGestureRecognizer;

        protected override void OnAppearing()
        {
            IsPageVisible = true;

            if (Microsoft.Maui.Devices.DeviceInfo.Platform == Microsoft.Maui.Devices.DevicePlatform.iOS)
            {
                // Created once per page and reused, so repeated appearances do not stack extra
                // Tapped handlers.
                if (tapGestureRecognizer == null)
                {
                    tapGestureRecognizer = new();
                    tapGestureRecognizer.Tapped += (s, e) => { UnFocusEntry?.Invoke(this, EventArgs.Empty); };
                }
                // Skips re-adding on later appearances, but attaches to new content if Content was
                // replaced.
                if (!Content.GestureRecognizers.Contains(tapGestureRecognizer))
                    Content.GestureRecognizers.Add(tapGestureRecognizer);
            }

            SetDefaultFocus();
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            IsPageVisible = false;
            base.OnDisappearing();
        }

        /// <summary>
        /// Derived pages can override this to pick a different focus target.
        /// </summary>
        protected virtual void SetDefaultFocus()
        {
            Content.SetDefaultFocus();
        }
    }

}
