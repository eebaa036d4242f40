// Stand-in for Android.Content.Res.Resources (Mono.Android): the screen's metrics and the app's
// resources. The app's resource files ship beside the program (Resources/<type>/<name>.xml, as in
// the project) and are found by the ids of its Resource designer class (ResourceConstant).
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Util;

namespace Android.Content.Res;

public class Resources : Java.Lang.Object
{
	internal static readonly Resources Instance = new();

	/// <summary>android:dimen/status_bar_height, which Android sets to 24dp.</summary>
	const int StatusBarHeight = 0x01050000;

	/// <summary>A phone screen of 1080 x 2340 pixels at 420 dpi.</summary>
	public DisplayMetrics DisplayMetrics { get; } = new() { WidthPixels = 1080, HeightPixels = 2340, Density = 2.625f, ScaledDensity = 2.625f };

	/// <summary>The id of a resource by name, 0 when there is none.</summary>
	public int GetIdentifier(string name, string defType, string defPackage) =>
		defPackage == "android" ? (defType == "dimen" && name == "status_bar_height" ? StatusBarHeight : 0) : IdOf(defType, name);

	public int GetDimensionPixelSize(int id) => id == StatusBarHeight
		? (int)Math.Round(24 * DisplayMetrics.Density)
		: throw new NotFoundException($"Resource ID #0x{id:x}");

	/// <summary>The XML file of an app resource (a layout, an xml resource or a drawable).</summary>
	internal XElement Xml(int id)
	{
		var (type, name) = NameOf(id);
		var path = Path.Combine(AppContext.BaseDirectory, "Resources", type, name + ".xml");
		return File.Exists(path) ? XDocument.Load(path).Root! : throw new NotFoundException($"Resource ID #0x{id:x} ({type}/{name}): no file {path}");
	}

	static Type[] Types => typeof(_Microsoft.Android.Resource.Designer.ResourceConstant).GetNestedTypes();

	static int IdOf(string type, string name) =>
		Types.FirstOrDefault(t => t.Name.Equals(type, StringComparison.OrdinalIgnoreCase))?.GetField(name)?.GetValue(null) as int? ?? 0;

	static (string Type, string Name) NameOf(int id) => Types
		.SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.Static), (t, f) => (t.Name.ToLowerInvariant(), f.Name, (int)f.GetValue(null)!))
		.Where(x => x.Item3 == id).Select(x => (x.Item1, x.Name)).FirstOrDefault() is { Name: not null } found
			? found
			: throw new NotFoundException($"Resource ID #0x{id:x}");

	public class Theme : Java.Lang.Object
	{
	}

	public class NotFoundException(string message) : Java.Lang.Exception(message);
}
