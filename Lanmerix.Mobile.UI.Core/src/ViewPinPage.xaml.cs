/*
 * Calls the view model's Show while the hold button is pressed and Hide when it is released, and
 * dims the button during the hold: it is disabled on iOS and its text turns dark gray on Android.
 */
namespace Lanmerix.Mobile.UI.Core;

using Lanmerix.Mobile.UI.Model;

using Controls;

using Microsoft.Maui.Graphics;

public partial class ViewPinPage : LanmerixContentPage
{
    /// <summary>
    /// Casts on each access, so BindingContext must hold a ViewPinViewModel before any press, or
    /// the cast throws.
    /// </summary>
    private ViewPinViewModel ViewModel => (ViewPinViewModel)BindingContext;

    public ViewPinPage()
    {
        InitializeComponent();

        TapHoldBtn.Pressed += async (sender, e) =>
        {

            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                if (sender is TapHoldButton button)
                    button.IsEnabled = false;
            }
            else if (DeviceInfo.Platform == DevicePlatform.Android)
            {
                if (sender is TapHoldButton button)
                    button.TextColor = Colors.DarkGray;
            }

            await ViewModel.Show();
        };

        TapHoldBtn.Released += async (sender, e) =>
        {
            // The button's look is restored only after Hide completes, so on iOS it stays disabled
            // until then.
            await ViewModel.Hide();


            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                if (sender is TapHoldButton button)
                    button.IsEnabled = true;
            }
            else if (DeviceInfo.Platform == DevicePlatform.Android)
            {
                if (sender is TapHoldButton button)
                    button.TextColor = Colors.White;
            }
        };
    }
}
