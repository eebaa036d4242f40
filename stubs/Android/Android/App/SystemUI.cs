// Stand-in for what Android itself puts on the phone's screen over the app (the permission dialog):
// the phone (stubs/Device) draws it and hands back the person's choice.
using System;
using System.Collections.Generic;

namespace Android.App;

public static class SystemUI
{
	/// <summary>Set by the phone: shows a system dialog (its title and choices) and calls back with the choice made, null for the back key.</summary>
	public static Action<string, IReadOnlyList<string>, Action<string?>>? ShowDialog { get; set; }
}
