// Stand-in for Android.Resource and Android.Manifest (Mono.Android): the framework's own resource ids
// and permission names the app uses (their values as in the Android SDK).
namespace Android;

public sealed partial class Resource
{
	public sealed class Attribute
	{
		public const int StateChecked = 0x010100a0;
	}

	public sealed class Color
	{
		public const int Transparent = 0x0106000d;
	}

	public sealed class Id
	{
		public const int Content = 0x01020002;
	}

	public sealed class Layout
	{
		public const int SimpleDropDownItem1Line = 0x0109000a;
	}

	/// <summary>The launcher icons: sym_def_app_icon is the icon of an app whose manifest names none.</summary>
	public sealed class Mipmap
	{
		public const int SymDefAppIcon = 0x010d0000;
	}
}

public sealed partial class Manifest
{
	public sealed class Permission
	{
		public const string PostNotifications = "android.permission.POST_NOTIFICATIONS";
		public const string ReadPhoneState = "android.permission.READ_PHONE_STATE";
	}
}
