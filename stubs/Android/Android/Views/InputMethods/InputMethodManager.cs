// Stand-in for Android.Views.InputMethods.InputMethodManager (Mono.Android): the system soft
// keyboard, shown for a view or hidden for a window.
using System;

namespace Android.Views.InputMethods;

[Flags]
public enum ShowFlags
{
	Implicit = 1,
	Forced = 2,
}

public class InputMethodManager : Java.Lang.Object
{
	/// <summary>The view the soft keyboard types into while it shows, else null.</summary>
	public View? ShownFor { get; private set; }

	public bool ShowSoftInput(View view, ShowFlags flags)
	{
		ShownFor = view;
		return true;
	}

	public bool HideSoftInputFromWindow(Android.OS.IBinder? windowToken, int flags)
	{
		if (ShownFor == null || ShownFor.WindowToken != windowToken)
			return false;
		ShownFor = null;
		return true;
	}
}
