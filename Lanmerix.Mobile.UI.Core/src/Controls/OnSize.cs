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

/// <summary>
/// The markup form, {vc:OnSize Tiny=.., Small=.., Medium=.., Large=..}: picks the value for the page
/// height as OnSize&lt;T&gt; does and converts it to the type of the property (or setter) it is set on.
/// </summary>
public class OnSizeExtension : IMarkupExtension
{
	public string Tiny { get; set; }
	public string Small { get; set; }
	public string Medium { get; set; }
	public string Large { get; set; }

	public object ProvideValue(IServiceProvider serviceProvider)
	{
		var value = OnSize<string>.GetValueForPageHeight(Tiny, Small, Medium, Large);
		var target = serviceProvider?.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
		var property = target?.TargetObject is Setter setter ? setter.Property : target?.TargetProperty as BindableProperty;
		return property == null || property.ReturnType == typeof(string)
			? value
			: System.ComponentModel.TypeDescriptor.GetConverter(property.ReturnType).ConvertFromInvariantString(value);
	}
}
