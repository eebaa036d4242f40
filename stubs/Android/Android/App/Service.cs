// Stand-in for Android.App.Service and the [Service] / [IntentFilter] attributes (Mono.Android): an
// app component without a screen; the attributes become manifest entries in an Android build.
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
}

/// <summary>Marks the app's activity: a manifest entry in an Android build.</summary>
[AttributeUsage(AttributeTargets.Class)]
public sealed class ActivityAttribute : Attribute
{
	public bool MainLauncher { get; set; }
	public string? Theme { get; set; }
}

/// <summary>Marks the app's Application class: a manifest entry in an Android build.</summary>
[AttributeUsage(AttributeTargets.Class)]
public sealed class ApplicationAttribute : Attribute
{
}
