// Stand-in for the parts of Android a person meets on the phone besides the app: what Android itself puts
// on the screen over the app (the permission dialog), which the phone (stubs/Device) draws and whose
// choice it hands back, the fingerprint sensor the phone puts a finger on, a finger enrolled in Android's
// settings, and another app's activity started for a result (Google Pay's sheet), which the person's next
// command answers.
using System;
using System.Collections.Generic;

namespace Android.App;

public static class SystemUI
{
	/// <summary>Set by the phone: shows a system dialog (its title and choices) and calls back with the choice made, null for the back key.</summary>
	public static Action<string, IReadOnlyList<string>, Action<string?>>? ShowDialog { get; set; }

	/// <summary>A finger on the fingerprint sensor, the enrolled one or another; false when nothing listens for one.</summary>
	public static bool Touch(bool enrolled) => Hardware.Fingerprint.FingerprintSensor.Touch(enrolled);

	/// <summary>A person enrols another finger in Android's settings.</summary>
	public static void AddFinger() => Hardware.Fingerprint.FingerprintSensor.AddFinger();

	static Action<bool>? inFront;

	/// <summary>Another app's activity, started by the app's activity for a result: the phone shows it over the app (StartedActivities), and its answer to the person (accepted, or back) is the activity's result for the request code.</summary>
	internal static void StartForResult(Activity activity, Content.Intent intent, int requestCode, Func<bool, Result> answer)
	{
		activity.StartActivityForResult(intent, requestCode);
		inFront = accepted => activity.PerformActivityResult(requestCode, answer(accepted), null);
	}

	/// <summary>The person's next command to the app started for a result in front of the app: back (not accepted) or anything else; false when no such app waits for one.</summary>
	public static bool Answer(bool accepted)
	{
		var answer = inFront;
		inFront = null;
		answer?.Invoke(accepted);
		return answer != null;
	}
}
