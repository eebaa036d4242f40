// Stand-in for Android.Content.Intent (Mono.Android): what to start and its extras, kept as set.
using System;
using System.Collections.Generic;

namespace Android.Content;

public class Intent : Java.Lang.Object
{
	public const string ActionInsert = "android.intent.action.INSERT";
	public const string ActionMain = "android.intent.action.MAIN";
	public const string ActionView = "android.intent.action.VIEW";
	public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
	public const string CategoryDefault = "android.intent.category.DEFAULT";

	readonly Dictionary<string, object?> extras = [];

	public Intent(string action, Android.Net.Uri? uri = null)
	{
		Action = action;
		Data = uri;
	}

	/// <summary>
	/// Ignores packageContext; Android builds a ComponentName from the context's package and this
	/// class.
	/// </summary>
	public Intent(Context packageContext, Type type) => Component = type;

	public string? Action { get; }

	public Android.Net.Uri? Data { get; }

	/// <summary>The activity class an explicit intent names.</summary>
	public Type? Component { get; }

	/// <summary>
	/// Live and never null; Android's Extras is a Bundle copy, null without extras.
	/// </summary>
	public IReadOnlyDictionary<string, object?> Extras => extras;

	Intent Put(string name, object? value)
	{
		extras[name] = value;
		return this;
	}

	public Intent PutExtra(string name, bool value) => Put(name, value);
	public Intent PutExtra(string name, int value) => Put(name, value);
	public Intent PutExtra(string name, long value) => Put(name, value);
	public Intent PutExtra(string name, string? value) => Put(name, value);
	public Intent PutExtra(string name, Java.Lang.Object? value) => Put(name, value);

	public bool HasExtra(string name) => extras.ContainsKey(name);

	public int GetIntExtra(string name, int defaultValue) => extras.GetValueOrDefault(name) is int i ? i : defaultValue;

	public string? GetStringExtra(string name) => extras.GetValueOrDefault(name) as string;

	public Java.Lang.Object? GetParcelableExtra(string name) => extras.GetValueOrDefault(name) as Java.Lang.Object;
}
