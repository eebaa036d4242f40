// Stand-in for _Microsoft.Android.Resource.Designer.ResourceConstant, which the .NET Android build
// generates from the app's Resources folder (Lanmerix.Mobile.Platform.Droid/Resources): one constant
// per resource, numbered as aapt2 numbers them (package 0x7f, then the type, then the entry in name order).
namespace _Microsoft.Android.Resource.Designer;

public partial class ResourceConstant
{
	public partial class Drawable
	{
		public const int LanmerixKeyboardShiftArrowOff = 0x7f010000;
		public const int LanmerixKeyboardShiftArrowOn = 0x7f010001;
		public const int LanmerixKeyboardSpaceKeyOff = 0x7f010002;
		public const int LanmerixKeyboardSpaceKeyOn = 0x7f010003;
	}

	public partial class Layout
	{
		public const int LanmerixKeyboardView = 0x7f020000;
	}

	public partial class Xml
	{
		public const int LanmerixKeyboardNumeric = 0x7f030000;
		public const int LanmerixKeyboardQwert = 0x7f030001;
		public const int LanmerixKeyboardSymbol = 0x7f030002;
	}
}
