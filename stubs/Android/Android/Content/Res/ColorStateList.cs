// Stand-in for Android.Content.Res.ColorStateList (Mono.Android): a text colour (one for every state here).
using Android.Graphics;

namespace Android.Content.Res;

public class ColorStateList(Color defaultColor) : Java.Lang.Object
{
	public Color DefaultColor { get; } = defaultColor;
}
