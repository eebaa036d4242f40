// Stand-in for the parts of Android a person meets on the phone besides the app: what Android itself puts
// on the screen over the app (the permission dialog), which the phone (stubs/Device) draws and whose
// choice it hands back, and the fingerprint sensor the phone puts a finger on.
using System;
using System.Collections.Generic;

namespace Android.App;

public static class SystemUI
{
	/// <summary>Set by the phone: shows a system dialog (its title and choices) and calls back with the choice made, null for the back key.</summary>
	public static Action<string, IReadOnlyList<string>, Action<string?>>? ShowDialog { get; set; }

	/// <summary>A finger on the fingerprint sensor, the enrolled one or another; false when nothing listens for one.</summary>
	public static bool Touch(bool enrolled) => Hardware.Fingerprint.FingerprintSensor.Touch(enrolled);
}
