// Stand-in for Android.App.Service and the [Service] / [IntentFilter] / [Activity] attributes (Mono.Android):
// an app component without a screen; the attributes become manifest entries in an Android build (the
// phone, stubs/Device, reads the activity's intent filters to hand it the links they take).
using System;

namespace Android.App;

public partial class Service : Android.Content.ContextWrapper
{
	public virtual void OnCreate()
	{
	}
}

[AttributeUsage(AttributeTargets.Class)]
public sealed class ServiceAttribute : Attribute
{
	public bool Exported { get; set; }
}

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public sealed class IntentFilterAttribute(string[] actions) : Attribute
{
	public string[] Actions { get; } = actions;
	public bool AutoVerify { get; set; }
	public string[]? Categories { get; set; }
	public string? DataScheme { get; set; }
	public string? DataHost { get; set; }
	public string[]? DataPaths { get; set; }
}

/// <summary>Marks the app's activity: a manifest entry in an Android build.</summary>
[AttributeUsage(AttributeTargets.Class)]
public sealed class ActivityAttribute : Attribute
{
	public bool MainLauncher { get; set; }
	public string? Theme { get; set; }
	public Android.Content.PM.LaunchMode LaunchMode { get; set; }
}

/// <summary>Marks the app's Application class: a manifest entry in an Android build.</summary>
[AttributeUsage(AttributeTargets.Class)]
public sealed class ApplicationAttribute : Attribute
{
}
