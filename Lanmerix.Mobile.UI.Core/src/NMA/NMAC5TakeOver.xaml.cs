/*
 * Shows a page with a platform-specific store button image that the device back button cannot
 * leave.
 */
namespace Lanmerix.Mobile.UI.Core.NMA;

public partial class NMAC5TakeOver : ContentPage
{
    public NMAC5TakeOver()
	{
		InitializeComponent();
        // Every platform other than Android gets the App Store image.
        StoreBtn.Source = DeviceInfo.Platform == DevicePlatform.Android ? "nmagplaystore.png" : "nmaappstore.png";
    }

    protected override bool OnBackButtonPressed()
    {
        // make the android device back button disabled
        return true;
    }
}
