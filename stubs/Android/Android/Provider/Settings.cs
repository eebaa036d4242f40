// Stand-in for Android.Provider.Settings.Global and CalendarContract (Mono.Android): the phone's
// global settings (each at Android's default, as the user left them) and the calendar provider's names.
using Android.Content;

namespace Android.Provider;

public static class Settings
{
	public static class Global
	{
		public const string AnimatorDurationScale = "animator_duration_scale";

		public static float GetFloat(ContentResolver cr, string name, float def) => def;
	}
}

public static class CalendarContract
{
	public const string ExtraEventAllDay = "allDay";
	public const string ExtraEventBeginTime = "beginTime";
	public const string ExtraEventEndTime = "endTime";

	public static class Events
	{
		public static Android.Net.Uri ContentUri { get; } = Android.Net.Uri.Parse("content://com.android.calendar/events");

		public static class InterfaceConsts
		{
			public const string Description = "description";
			public const string Title = "title";
		}
	}
}
