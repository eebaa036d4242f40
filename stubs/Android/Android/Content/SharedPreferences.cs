// Stand-in for Android.Content.ISharedPreferences (Mono.Android): a named set of preferences, kept
// in the app data folder ($ANDROID_STUB_DATA/shared_prefs/<name>.json) as Android keeps them in
// shared_prefs/<name>.xml, so they last across runs.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Android.Content;

public interface ISharedPreferences
{
	bool GetBoolean(string key, bool defValue);
	string? GetString(string key, string? defValue);
	ISharedPreferencesEditor Edit();
}

public interface ISharedPreferencesEditor
{
	ISharedPreferencesEditor PutBoolean(string key, bool value);
	ISharedPreferencesEditor PutString(string key, string? value);
	ISharedPreferencesEditor Remove(string key);
	void Apply();
	bool Commit();
}

internal sealed class SharedPreferences : ISharedPreferences
{
	static readonly Dictionary<string, SharedPreferences> open = [];
	readonly string path;
	readonly Dictionary<string, JsonElement> values;

	SharedPreferences(string path)
	{
		this.path = path;
		values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path)) ?? [] : [];
	}

	public static SharedPreferences Open(string name)
	{
		var path = Path.Combine(Jni.Classes.AppData.Folder("shared_prefs"), name + ".json");
		lock (open) {
			if (!open.TryGetValue(path, out var prefs))
				open[path] = prefs = new SharedPreferences(path);
			return prefs;
		}
	}

	/// <summary>
	/// A key holding another type gives defValue here, where Android's getBoolean throws
	/// ClassCastException.
	/// </summary>
	public bool GetBoolean(string key, bool defValue)
	{
		lock (values)
			return values.TryGetValue(key, out var v) && v.ValueKind is JsonValueKind.True or JsonValueKind.False ? v.GetBoolean() : defValue;
	}

	/// <summary>
	/// Likewise a non-string value gives defValue here rather than Android's ClassCastException.
	/// </summary>
	public string? GetString(string key, string? defValue)
	{
		lock (values)
			return values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defValue;
	}

	public Editor Edit() => new Editor(this);

	ISharedPreferencesEditor ISharedPreferences.Edit() => Edit();

	/// <summary>A value of any JSON-serialisable type, as Essentials' preferences keep theirs.</summary>
	internal bool TryGet<T>(string key, out T value)
	{
		lock (values) {
			var found = values.TryGetValue(key, out var v);
			value = found ? v.Deserialize<T>()! : default!;
			return found;
		}
	}

	internal bool Contains(string key)
	{
		lock (values)
			return values.ContainsKey(key);
	}

	internal void Set<T>(string key, T value) => Edit().PutValue(key, JsonSerializer.SerializeToElement(value)).Commit();

	internal void Clear()
	{
		lock (values) {
			values.Clear();
			File.WriteAllText(path, "{}");
		}
	}

	internal sealed class Editor(SharedPreferences prefs) : ISharedPreferencesEditor
	{
		readonly Dictionary<string, JsonElement?> changes = [];

		public ISharedPreferencesEditor PutBoolean(string key, bool value) => Set(key, JsonSerializer.SerializeToElement(value));
		public ISharedPreferencesEditor PutString(string key, string? value) => Set(key, value == null ? null : JsonSerializer.SerializeToElement(value));
		public ISharedPreferencesEditor Remove(string key) => Set(key, null);

		internal Editor PutValue(string key, JsonElement value)
		{
			changes[key] = value;
			return this;
		}

		ISharedPreferencesEditor Set(string key, JsonElement? value)
		{
			changes[key] = value;
			return this;
		}

		/// <summary>
		/// Writes the file at once on the calling thread; Android's apply writes to disk in the
		/// background.
		/// </summary>
		public void Apply() => Commit();

		/// <summary>
		/// A failed write throws here, where Android's commit returns false.
		/// </summary>
		public bool Commit()
		{
			lock (prefs.values) {
				foreach (var (key, value) in changes)
					if (value is { } v)
						prefs.values[key] = v;
					else
						prefs.values.Remove(key);
				File.WriteAllText(prefs.path, JsonSerializer.Serialize(prefs.values));
			}
			return true;
		}
	}
}
