// Stand-in for the Java VM under Mono.Android's JNI layer: classes and the Java-to-managed type map.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Runtime;
using Java.Interop;

namespace Jni;

/// <summary>A java.lang.Class object (what FindClass / GetObjectClass hand out).</summary>
internal sealed record JavaClassRef(string Name);

internal static partial class JavaVM
{
	static readonly ConcurrentDictionary<string, JavaClassRef> classRefs = new();
	static readonly ConcurrentDictionary<Type, string[]> javaNames = new();
	static readonly Dictionary<string, Type> standIns = typeof(JavaVM).Assembly.GetTypes()
		.SelectMany(t => t.GetCustomAttributes<JavaClassAttribute>(false).Select(a => (a.Name, t)))
		.ToDictionary(x => x.Name, x => x.t);
	static readonly Dictionary<string, List<Type>> bound = [];
	static readonly HashSet<Assembly> scanned = [];

	public static JavaClassRef ClassRef(string name) => classRefs.GetOrAdd(name, n => new JavaClassRef(n));

	/// <summary>The stand-in of a Java class, or null when the class path has none.</summary>
	public static Type? StandIn(string className) => standIns.GetValueOrDefault(className);

	public static string ClassName(object value) => JavaNames(value)[0];

	public static bool IsInstanceOf(object value, string className) => JavaNames(value).Contains(className);

	/// <summary>The Java classes and interfaces an object is an instance of, most derived first.</summary>
	static string[] JavaNames(object value) => value switch {
		string => ["java/lang/String", "java/lang/CharSequence", "java/lang/Object"],
		JavaClassRef => ["java/lang/Class", "java/lang/Object"],
		Array a => [Descriptor(a.GetType()), "java/lang/Object"],
		_ => javaNames.GetOrAdd(value.GetType(), NamesOf),
	};

	static string[] NamesOf(Type type)
	{
		var names = new List<string>();
		var managed = typeof(IJavaPeerable).IsAssignableFrom(type);
		for (var t = type; t != null; t = t.BaseType) {
			if (managed) {
				if (t.GetCustomAttribute<RegisterAttribute>(false) is { } r)
					names.Add(r.Name);
				names.AddRange(t.GetInterfaces().Select(i => i.GetCustomAttribute<RegisterAttribute>(false)?.Name).OfType<string>());
			} else
				names.AddRange(t.GetCustomAttributes<JavaClassAttribute>(false).Select(a => a.Name));
		}
		names.Add("java/lang/Object");
		return names.Distinct().ToArray();
	}

	static string Descriptor(Type t) =>
		t == typeof(bool) ? "Z" : t == typeof(sbyte) || t == typeof(byte) ? "B" : t == typeof(char) ? "C" : t == typeof(short) ? "S" :
		t == typeof(int) ? "I" : t == typeof(long) ? "J" : t == typeof(float) ? "F" : t == typeof(double) ? "D" :
		t.IsArray ? "[" + Descriptor(t.GetElementType()!) : t == typeof(string) ? "Ljava/lang/String;" : "Ljava/lang/Object;";

	/// <summary>
	/// The managed type that wraps a Java object for a binding asking for <paramref name="wanted"/>:
	/// the bound type of its most derived Java class that fits (as Mono.Android's TypeManager picks),
	/// else the wanted type itself, or its invoker when it is an interface or abstract.
	/// </summary>
	static Type WrapperType(object value, Type wanted)
	{
		foreach (var name in JavaNames(value))
			foreach (var t in BoundTypes(name))
				if (!t.IsAbstract && !t.IsInterface && wanted.IsAssignableFrom(t))
					return t;
		Type? invoker = null;
		if (wanted.IsInterface) {
			var connector = wanted.GetCustomAttribute<RegisterAttribute>(false)?.Connector;
			if (!string.IsNullOrEmpty(connector))
				invoker = wanted.Assembly.GetType(connector.Replace('/', '+'));
		} else if (!wanted.IsAbstract)
			return wanted;
		else
			invoker = wanted.Assembly.GetType(wanted.FullName + "Invoker");
		return invoker ?? throw new NotSupportedException($"JNI: no managed type wraps Java class {ClassName(value)} as {wanted}");
	}

	/// <summary>Managed types bound to a Java class name ([Register] on the type), from every loaded binding.</summary>
	static List<Type> BoundTypes(string className)
	{
		lock (bound) {
			foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
				if (scanned.Add(a) && !a.IsDynamic && (a == typeof(JavaVM).Assembly || a.GetReferencedAssemblies().Any(r => r.Name == "Mono.Android")))
					foreach (var t in LoadableTypes(a))
						if (t.GetCustomAttribute<RegisterAttribute>(false) is { } r && r.Name.Contains('/')) {
							if (!bound.TryGetValue(r.Name, out var list))
								bound[r.Name] = list = [];
							list.Add(t);
						}
			var found = bound.GetValueOrDefault(className) ?? [];
			return TypeManager.Lookup(className) is { } registered ? [registered, .. found] : found;
		}
	}

	static IEnumerable<Type> LoadableTypes(Assembly a)
	{
		try {
			return a.GetTypes();
		} catch (ReflectionTypeLoadException e) {
			return e.Types.OfType<Type>();
		}
	}
}
