// Stand-in for MAUI's Android-only extension methods in Microsoft.Maui.Platform (android build):
// a MAUI colour as an Android colour, pixels to device-independent units, and a MAUI keyboard as an
// Android input type.
using Android.Content;
using Android.Text;

namespace Microsoft.Maui.Platform;

public static class ColorExtensions
{
	/// <summary>No colour (null) is transparent.</summary>
	public static Android.Graphics.Color ToPlatform(this Microsoft.Maui.Graphics.Color self)
	{
		if (self == null)
			return Android.Graphics.Color.Transparent;
		self.ToRgba(out var r, out var g, out var b, out var a);
		return new Android.Graphics.Color(r, g, b, a);
	}
}

public static class ContextExtensions
{
	public static double FromPixels(this Context? self, double pixels) =>
		pixels / (self ?? Android.App.Application.Context).Resources.DisplayMetrics.Density;
}

public static class KeyboardExtensions
{
	public static InputTypes ToInputType(this Keyboard self) =>
		self == Keyboard.Numeric ? InputTypes.ClassNumber | InputTypes.NumberFlagDecimal
		: self == Keyboard.Telephone ? InputTypes.ClassPhone
		: self == Keyboard.Email ? InputTypes.ClassText | InputTypes.TextVariationEmailAddress
		: self == Keyboard.Chat || self == Keyboard.Text ? InputTypes.ClassText | InputTypes.TextFlagCapSentences | InputTypes.TextFlagAutoCorrect
		: InputTypes.ClassText;
}
