/*
 * Builds the login page, shrinking the bottom row and the entry's top margin on short screens, and
 * fades the entry and forgotten-passcode button in each time the page appears.
 */
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core
{
    public partial class LoginPage : LanmerixContentPage
    {
        public LoginPage()
        {
            InitializeComponent();

            MainThread.BeginInvokeOnMainThread(() =>
            {
                if (App.Current.PlatformService.IsScreenHeightShort)
                {
                    // we can reduce the gap between the top animation and pin entry
                    bottomRow.Height = 50;
                    // Only the top margin is zeroed; left, right and bottom are kept.
                    entry.Margin = new Thickness(entry.Margin.Left, 0, entry.Margin.Right, entry.Margin.Bottom);
                }
            });
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The fades are not awaited, so both run together over 250 ms.
            entry.FadeTo(1, 250);
            forgotPasscodeButton.FadeTo(1, 250);
        }
    }
}
