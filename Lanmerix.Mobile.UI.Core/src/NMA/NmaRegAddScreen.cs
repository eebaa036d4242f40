/*
 * Page that picks its store button image by platform and keeps the back button from leaving it.
 */
namespace Lanmerix.Mobile.UI.Core.NMA;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class NmaRegAddScreen : ContentPage
{
	public NmaRegAddScreen()
	{
		InitializeComponent();
		// Android gets the first image; every other platform gets the second.
		StoreBtn.Source = DeviceInfo.Platform == DevicePlatform.Android ? "nmagplaystore.png" : "nmaappstore.png";
	}

	/// <summary>
	/// Returning true marks the press as handled, so the page is not popped.
	/// </summary>
	protected override bool OnBackButtonPressed()
	{
		//Disable back button
		return true;
	}
}
