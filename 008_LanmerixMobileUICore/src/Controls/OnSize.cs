using Microsoft.Maui.Devices;

namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// Picks one of four values by page height in device-independent units.
/// </summary>
public class OnSize<T>
{
	public T Tiny { get; set; }
	public T Small { get; set; }
	public T Medium { get; set; }
	public T Large { get; set; }

	public static implicit operator T(OnSize<T> onSize)
	{
		return GetValueForPageHeight(onSize.Tiny, onSize.Small, onSize.Medium, onSize.Large);
	}

	/// <summary>
	/// Bands: below 500 tiny, 500 to 619 small, 620 to 699 medium, 700 and up large.
	/// </summary>
	public static T GetValueForPageHeight(T tiny, T small, T medium, T large)
	{
		if (height < 500)
			return tiny;
		if (height < 620)
			return small;
		if (height < 700)
			return medium;
		return large;
	}

	/// <summary>
	/// Before the main page has a height, falls back to display pixels divided by density; 2400 px
	/// at density 3 gives 800.
	/// </summary>
	static double height => App.Current?.MainPage?.Height > 0
			? App.Current.MainPage.Height
			: DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density;
}
