// Stand-in for Android.Preferences.PreferenceManager (Mono.Android): the app's default preferences.
using Android.Content;

namespace Android.Preferences;

public static class PreferenceManager
{
	public static ISharedPreferences GetDefaultSharedPreferences(Context context) =>
		context.GetSharedPreferences(context.PackageName + "_preferences", FileCreationMode.Private);
}
