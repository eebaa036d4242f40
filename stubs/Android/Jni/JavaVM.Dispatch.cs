// Stand-in for the Java VM under Mono.Android's JNI layer: method calls and field access.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using Android.Runtime;
using Java.Interop;

namespace Jni;

/// <summary>A JNI method signature: its parameter descriptors and return descriptor.</summary>
internal sealed record JniSignature(string[] Params, string Return);

internal static unsafe partial class JavaVM
{
	static readonly ConcurrentDictionary<string, JniSignature> signatures = new();
	static readonly ConcurrentDictionary<(Type, string, string, bool), MethodBase?> methods = new();
	static readonly ConcurrentDictionary<(Type, string, string), MethodInfo?> registered = new();
	static readonly List<(string Name, string Sig)> methodIds = [];

	// ---- Calls from binding code (JniPeerMembers, JNIEnv): arguments and a Java exception converted.

	public static object? InvokeStatic(string cls, string encodedMember, JniArgumentValue* args)
	{
		var (name, sig) = Split(encodedMember);
		var a = ReadArgs(sig, args);
		return Bound(() => CallStatic(cls, name, sig, a));
	}

	public static object? InvokeInstance(IJavaPeerable self, string encodedMember, JniArgumentValue* args)
	{
		var (name, sig) = Split(encodedMember);
		var target = Deref(self.PeerReference.Handle) ?? throw new ObjectDisposedException(self.GetType().FullName);
		var a = ReadArgs(sig, args);
		return Bound(() => Call(target, name, sig, a));
	}

	/// <summary>
	/// Unlike JNI's GetMethodID, which works per class and fails with NoSuchMethodError for a
	/// method the class lacks, an id here is only the 1-based position of the name and signature in
	/// one list shared by all classes, handed out without any lookup; the method is first looked
	/// for when the id is called.
	/// </summary>
	public static nint MethodId(string name, string sig)
	{
		lock (methodIds) {
			var i = methodIds.IndexOf((name, sig));
			if (i < 0)
				methodIds.Add((name, sig));
			return i < 0 ? methodIds.Count : i + 1;
		}
	}

	public static object? InvokeById(nint obj, nint methodId, JniArgumentValue* args)
	{
		(string name, string sig) m;
		lock (methodIds)
			m = methodIds[(int)methodId - 1];
		var target = Deref(obj) ?? throw new NullReferenceException($"JNI: call of {m.name} on null");
		var a = ReadArgs(m.sig, args);
		return Bound(() => Call(target, m.name, m.sig, a));
	}

	public static JniObjectReference NewInstance(string cls, string sig, JniArgumentValue* args)
	{
		var a = ReadArgs(sig, args);
		var type = StandIn(cls) ?? throw Missing(cls, "<init>", sig);
		var ctor = (ConstructorInfo?)methods.GetOrAdd((type, ".ctor", sig, false), k => k.Item1.GetConstructors().FirstOrDefault(c => Fits(Parse(k.Item3).Params, c.GetParameters())))
			?? throw Missing(cls, "<init>", sig);
		return LocalRef(Bound(() => Invoke(ctor, null, a)));
	}

	public static object? GetField(IJavaPeerable? self, string cls, string encodedMember)
	{
		var name = Split(encodedMember).Name;
		return Bound(() => Field(self, cls, name, out var target).GetValue(target));
	}

	public static void SetField(IJavaPeerable? self, string cls, string encodedMember, object? value)
	{
		var name = Split(encodedMember).Name;
		Bound(() => { Field(self, cls, name, out var target).SetValue(target, value); return null; });
	}

	// ---- Calls between Java objects (stand-ins call each other and call back into managed peers).

	/// <summary>A static method of a Java class.</summary>
	public static object? CallStatic(string cls, string name, string sig, params object?[] args)
	{
		var type = StandIn(cls) ?? throw Missing(cls, name, sig);
		var m = methods.GetOrAdd((type, name, sig, true), k => FindMethod(k.Item1, k.Item2, k.Item3, true)) ?? throw Missing(cls, name, sig);
		return Invoke(m, null, args);
	}

	/// <summary>An instance method of any Java object, a managed peer included (a callback).</summary>
	public static object? Call(object target, string name, string sig, params object?[] args)
	{
		if (target is IJavaPeerable peer)
			return CallManaged(peer, name, sig, args);
		var m = methods.GetOrAdd((target.GetType(), name, sig, false), k => FindMethod(k.Item1, k.Item2, k.Item3, false));
		if (m != null)
			return Invoke(m, target, args);
		return (name, sig) switch {
			("toString", "()Ljava/lang/String;") => target.GetType().GetMethod("ToString", Type.EmptyTypes)!.DeclaringType != typeof(object)
				? target.ToString() : $"{ClassName(target).Replace('/', '.')}@{RuntimeHelpers.GetHashCode(target):x}",
			("hashCode", "()I") => target.GetHashCode(),
			("equals", "(Ljava/lang/Object;)Z") => Equals(target, args[0]),
			_ => throw Missing(ClassName(target), name, sig),
		};
	}

	/// <summary>Java calls a method a managed object implements: the one bound by [Register (name, sig ...)].</summary>
	static object? CallManaged(IJavaPeerable peer, string name, string sig, object?[] args)
	{
		var m = registered.GetOrAdd((peer.GetType(), name, sig), k => FindRegistered(k.Item1, k.Item2, k.Item3));
		if (m == null)
			return (name, sig) switch {
				("toString", "()Ljava/lang/String;") => $"{peer.GetType().FullName}@{RuntimeHelpers.GetHashCode(peer):x}",
				("hashCode", "()I") => RuntimeHelpers.GetHashCode(peer),
				("equals", "(Ljava/lang/Object;)Z") => ReferenceEquals(peer, args[0]),
				_ => throw Missing(ClassName(peer), name, sig),
			};
		var ps = m.GetParameters();
		var r = Invoke(m, peer, ps.Select((p, i) => ToManaged(args[i], p.ParameterType)).ToArray());
		return m.ReturnType == typeof(void) ? null : ToJava(r);
	}

	static MethodInfo? FindRegistered(Type type, string name, string sig)
	{
		foreach (var t in type.GetInterfaces().Prepend(type))
			for (var c = t; c != null; c = c.BaseType) {
				foreach (var m in c.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					if (m.GetCustomAttribute<RegisterAttribute>(false) is { } r && r.Name == name && r.Signature == sig)
						return m;
				foreach (var p in c.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					if (p.GetCustomAttribute<RegisterAttribute>(false) is { } r && r.Name == name && r.Signature == sig)
						return p.GetMethod;
			}
		return null;
	}

	/// <summary>
	/// The VM matches a method by its exact name and descriptor, return type included, and
	/// regardless of access; this takes the first public method whose parameters loosely fit (see
	/// Fits) and ignores the return descriptor.
	/// </summary>
	static MethodInfo? FindMethod(Type type, string name, string sig, bool isStatic)
	{
		var ds = Parse(sig).Params;
		var flags = BindingFlags.Public | (isStatic ? BindingFlags.Static | BindingFlags.FlattenHierarchy : BindingFlags.Instance);
		return type.GetMethods(flags).FirstOrDefault(m => m.Name == name && Fits(ds, m.GetParameters()));
	}

	/// <summary>A stand-in member fits a JNI signature when each parameter takes its Java type.</summary>
	static bool Fits(string[] ds, ParameterInfo[] ps) => ds.Length == ps.Length && ds.Zip(ps).All(x => Fits(x.First, x.Second.ParameterType));

	static bool Fits(string d, Type p) => d switch {
		"Z" => p == typeof(bool), "B" => p == typeof(sbyte), "C" => p == typeof(char), "S" => p == typeof(short),
		"I" => p == typeof(int), "J" => p == typeof(long), "F" => p == typeof(float), "D" => p == typeof(double),
		"Ljava/lang/String;" => p == typeof(string) || p == typeof(object),
		_ => !p.IsPrimitive && (p != typeof(string) || d is "Ljava/lang/CharSequence;" or "Ljava/lang/Object;"),
	};

	static FieldOrProperty Field(IJavaPeerable? self, string cls, string name, out object? target)
	{
		target = self == null ? null : Deref(self.PeerReference.Handle);
		var type = target?.GetType() ?? StandIn(cls);
		var flags = BindingFlags.Public | (target == null ? BindingFlags.Static | BindingFlags.FlattenHierarchy : BindingFlags.Instance);
		if (type != null && target is not IJavaPeerable) {
			if (type.GetField(name, flags) is { } f)
				return new(f, null);
			if (type.GetProperty(name, flags) is { } p)
				return new(null, p);
		}
		throw new NotSupportedException($"no Java class {cls} field {name} (no stand-in of it)");
	}

	sealed record FieldOrProperty(FieldInfo? F, PropertyInfo? P)
	{
		public object? GetValue(object? target) => F != null ? F.GetValue(target) : P!.GetValue(target);
		public void SetValue(object? target, object? value)
		{
			if (F != null)
				F.SetValue(target, value);
			else
				P!.SetValue(target, value);
		}
	}

	static object? Invoke(MethodBase m, object? target, object?[] args)
	{
		try {
			return m is ConstructorInfo c ? c.Invoke(args) : m.Invoke(target, args);
		} catch (TargetInvocationException e) when (e.InnerException != null) {
			ExceptionDispatchInfo.Throw(e.InnerException);
			throw;
		}
	}

	/// <summary>A Java exception thrown out of a bound call surfaces as the binding's exception type.</summary>
	static object? Bound(Func<object?> call)
	{
		try {
			return call();
		} catch (Exception e) when (e is not IJavaPeerable && e.GetType().IsDefined(typeof(JavaClassAttribute), false)) {
			throw (Exception)GetObject(NewRef(e), JniHandleOwnership.TransferLocalRef, typeof(Java.Lang.Throwable))!;
		}
	}

	/// <summary>
	/// An absent class or method gives .NET's NotSupportedException, which Bound passes on
	/// unconverted, where a real VM raises a Java error such as NoSuchMethodError or
	/// NoClassDefFoundError.
	/// </summary>
	static Exception Missing(string cls, string name, string sig) =>
		new NotSupportedException($"no Java class {cls} method {name}{sig} (the Java library has no stand-in for it)");

	static (string Name, string Sig) Split(string encodedMember)
	{
		var dot = encodedMember.IndexOf('.');
		return dot < 0 ? ("<init>", encodedMember) : (encodedMember[..dot], encodedMember[(dot + 1)..]);
	}

	public static JniSignature Parse(string sig) => signatures.GetOrAdd(sig, s => {
		var ps = new List<string>();
		int i = 1;
		while (s[i] != ')') {
			int start = i;
			while (s[i] == '[')
				i++;
			i = s[i] == 'L' ? s.IndexOf(';', i) + 1 : i + 1;
			ps.Add(s[start..i]);
		}
		return new(ps.ToArray(), s[(i + 1)..]);
	});

	static object?[] ReadArgs(string sig, JniArgumentValue* p)
	{
		var ds = sig.StartsWith('(') ? Parse(sig).Params : [];
		var r = new object?[ds.Length];
		for (int i = 0; i < ds.Length; i++)
			r[i] = ds[i][0] switch {
				'Z' => p[i].z, 'B' => p[i].b, 'C' => p[i].c, 'S' => p[i].s,
				'I' => p[i].i, 'J' => p[i].j, 'F' => p[i].f, 'D' => p[i].d,
				_ => Deref(p[i].l),
			};
		return r;
	}
}
