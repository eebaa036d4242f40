// Stand-in for Android.App.Activity (Mono.Android), the members the app uses: its window, the intent
// that started it, the activity lifecycle calls the phone makes (PerformCreate, PerformNewIntent, as
// Android's performCreate / performNewIntent, and the answers to its permission requests) and the activities it starts, which this phone keeps in a
// list (no other app is installed to open them).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App;

public partial class Activity
{
	Window? window;

	public Window Window => window ??= new Window(this);

	public LayoutInflater LayoutInflater => new(this);

	public View? CurrentFocus => Window.CurrentFocus;

	/// <summary>The intent that started the activity (set by whoever starts it, before OnCreate).</summary>
	public virtual Intent? Intent { get; set; }

	/// <summary>The intents this activity started, with their request codes (-1: no result wanted).</summary>
	public List<(Intent Intent, int RequestCode)> StartedActivities { get; } = [];

	public override void StartActivity(Intent intent) => StartActivityForResult(intent, -1);

	public virtual void StartActivityForResult(Intent intent, int requestCode) => StartedActivities.Add((intent, requestCode));

	/// <summary>Runs OnCreate as Android does when it creates the activity.</summary>
	public void PerformCreate(Bundle? savedInstanceState) => OnCreate(savedInstanceState);

	/// <summary>Hands a new intent to the running activity, as Android does for a single-top one.</summary>
	public void PerformNewIntent(Intent intent) => OnNewIntent(intent);

	/// <summary>Hands a started activity's result back, as Android does when that activity finishes.</summary>
	public void PerformActivityResult(int requestCode, Result resultCode, Intent? data) => OnActivityResult(requestCode, resultCode, data);

	protected virtual void OnCreate(Bundle? savedInstanceState) => ActivityState.Created(this);

	protected virtual void OnNewIntent(Intent? intent)
	{
	}

	protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent? data)
	{
	}

	/// <summary>Android's answer to a permission request the activity made.</summary>
	public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Content.PM.Permission[] grantResults)
	{
	}

	/// <summary>A touch goes to the window's views.</summary>
	public virtual bool DispatchTouchEvent(MotionEvent ev) => Window.DecorView.DispatchTouchEvent(ev);
}

/// <summary>Stand-in for Android.App.Result: an activity's result code.</summary>
public enum Result
{
	Canceled = 0,
	FirstUser = 1,
	Ok = -1,
}

/// <summary>The activity in front (the last one created) and those waiting for one.</summary>
internal static class ActivityState
{
	static readonly List<Action<Activity>> waiting = [];

	public static WeakReference<Activity>? Current { get; private set; }

	public static void Created(Activity activity)
	{
		Action<Activity>[] run;
		lock (waiting) {
			Current = new(activity);
			run = [.. waiting];
			waiting.Clear();
		}
		foreach (var a in run)
			a(activity);
	}

	/// <summary>Calls back with the current activity, or with the next one created.</summary>
	public static void WhenCreated(Action<Activity> callback)
	{
		lock (waiting)
			if (Current == null || !Current.TryGetTarget(out _)) {
				waiting.Add(callback);
				return;
			}
		Current.TryGetTarget(out var a);
		callback(a!);
	}
}
