// Stand-in for Android.Content.PM.LaunchMode (Mono.Android): how Android starts an activity that already
// runs; single-top hands a new intent to the running one (OnNewIntent).
namespace Android.Content.PM;

public enum LaunchMode
{
	Multiple = 0,
	SingleTop = 1,
}
