// Stand-in for Android.Util (Mono.Android): screen metrics, unit conversion, layout attributes and the log.
using System;
using System.Collections.Generic;

namespace Android.Util;

public class DisplayMetrics : Java.Lang.Object
{
	public int WidthPixels { get; set; }
	public int HeightPixels { get; set; }
	public float Density { get; set; }
	public float ScaledDensity { get; set; }
}

public enum ComplexUnitType
{
	Px = 0,
	Dip = 1,
	Sp = 2,
}

public static class TypedValue
{
	public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics) => unit switch {
		ComplexUnitType.Dip => value * metrics.Density,
		ComplexUnitType.Sp => value * metrics.ScaledDensity,
		_ => value,
	};
}

/// <summary>Stand-in for Android.Util.IAttributeSet: the attributes of a layout element, by name.</summary>
public interface IAttributeSet
{
	string? GetAttributeValue(string? namespaceUri, string name);
}

internal sealed class AttributeSet(IReadOnlyDictionary<string, string> values) : Java.Lang.Object, IAttributeSet
{
	public string? GetAttributeValue(string? namespaceUri, string name) => values.TryGetValue(name, out var v) ? v : null;
}

/// <summary>Stand-in for Android.Util.Log: logcat lines go to standard error.</summary>
public static class Log
{
	public static int Debug(string tag, string msg) => Write("D", tag, msg);
	public static int Error(string tag, string msg) => Write("E", tag, msg);

	static int Write(string level, string tag, string msg)
	{
		Console.Error.WriteLine($"{level}/{tag}: {msg}");
		return msg.Length;
	}
}
