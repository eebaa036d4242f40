// Stand-in for Java.Interop's TypeManager (Mono.Android): the Java-to-managed type tables a binding registers.
using System;
using System.Collections.Generic;

namespace Java.Interop;

public static class TypeManager
{
	static readonly List<(string Package, Converter<string, Type?> Lookup)> packages = [];

	public static void RegisterPackages(string[] packages, Converter<string, Type?>[] lookups)
	{
		lock (TypeManager.packages)
			for (int i = 0; i < packages.Length; i++)
				TypeManager.packages.Add((packages[i], lookups[i]));
	}

	/// <summary>The managed type name of a Java class in a table of "java/Name:Managed.Name" rows.</summary>
	public static string? LookupTypeMapping(string[] mappings, string javaType)
	{
		foreach (var m in mappings)
			if (m.Length > javaType.Length && m[javaType.Length] == ':' && m.StartsWith(javaType, StringComparison.Ordinal))
				return m[(javaType.Length + 1)..].Replace('/', '+');
		return null;
	}

	internal static Type? Lookup(string javaType)
	{
		var package = javaType[..System.Math.Max(0, javaType.LastIndexOf('/'))];
		lock (packages)
			foreach (var p in packages)
				if (p.Package == package && p.Lookup(javaType) is { } t)
					return t;
		return null;
	}
}
