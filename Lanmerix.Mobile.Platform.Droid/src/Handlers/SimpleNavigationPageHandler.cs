using System;
using Android.Content;
using Microsoft.Maui.Handlers;
using Lanmerix.Mobile.UI.Core.Controls;
using View = Android.Views.View;

namespace Lanmerix.Mobile.Platform.Droid.Handlers
{
    /// <summary>
    /// Hides the virtual keyboard when the navigation page's current page appears.
    /// </summary>
    public class SimpleNavigationPageHandler : NavigationViewHandler
    {
#if ANDROID
        protected override void ConnectHandler(View platformView)
#else
        protected override void ConnectHandler(object platformView)
#endif
        {
            base.ConnectHandler(platformView);

            if (VirtualView is SimpleNavigationPage navigation)
            {
                var simpleNavigationPage = (Microsoft.Maui.Controls.NavigationPage)(VirtualView as SimpleNavigationPage);
                // Only the page that is current at connect time gets this handler. Pages pushed
                // later are not hooked.
                simpleNavigationPage.CurrentPage.Appearing += ElementAppearing;
                simpleNavigationPage.CurrentPage.Disappearing -= ElementAppearing;
            }
        }

        private void ElementAppearing(object sender, System.EventArgs e)
        {
            // Close any virtual keyboard when the page appears
            LanmerixKeyboard.Instance.Hide();
        }
    }
}
