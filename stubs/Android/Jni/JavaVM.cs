// Stand-in for the Java VM under Mono.Android's JNI layer: its reference table and object peers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Jni;

/// <summary>
/// The "Java side" of the JNI layer. A Java object is a plain C# object: a string (java.lang.String),
/// an array, an instance of a stand-in class (<see cref="JavaClassAttribute"/>), a class reference,
/// or a managed peer (a Java.Lang.Object / Throwable made in C#, which is its own Java object, as an
/// Android callable wrapper would be). JNI references are numbers in a table that point at these
/// objects; binding wrappers (Java.Lang.Object subclasses) hold one and are found again by object.
/// Bound calls go through <see cref="InvokeStatic"/>, <see cref="InvokeInstance"/> ... (JavaVM.Dispatch.cs).
/// </summary>
internal static unsafe partial class JavaVM
{
	static readonly object gate = new();
	static readonly Dictionary<nint, object> refs = [];
	static readonly Dictionary<object, IJavaPeerable> peers = new(ReferenceEqualityComparer.Instance);
	static long lastRef = 0x1000;

	/// <summary>A new reference to a Java object (0 for null).</summary>
	public static nint NewRef(object? value)
	{
		if (value == null)
			return 0;
		lock (gate) {
			var h = (nint)(++lastRef);
			refs[h] = value;
			return h;
		}
	}

	public static object? Deref(nint h)
	{
		if (h == 0)
			return null;
		lock (gate)
			return refs.TryGetValue(h, out var v) ? v : throw new InvalidOperationException($"JNI: invalid reference 0x{h:x}");
	}

	public static void DeleteRef(nint h)
	{
		lock (gate)
			refs.Remove(h);
	}

	public static JniObjectReference LocalRef(object? value) => new(NewRef(value), JniObjectReferenceType.Local);

	static void Release(nint h, JniHandleOwnership transfer)
	{
		if (transfer != JniHandleOwnership.DoNotTransfer)
			DeleteRef(h);
	}

	/// <summary>A wrapper takes the reference it is given: its own global reference to the same object.</summary>
	public static nint Adopt(IJavaPeerable peer, nint h, JniHandleOwnership transfer)
	{
		if (h == 0)
			return 0;
		var value = Deref(h)!;
		var own = transfer == JniHandleOwnership.TransferGlobalRef ? h : NewRef(value);
		if (transfer == JniHandleOwnership.TransferLocalRef)
			DeleteRef(h);
		if (!ReferenceEquals(value, peer))
			lock (gate)
				peers[value] = peer;
		return own;
	}

	/// <summary>A wrapper lets go of its reference (Dispose).</summary>
	public static void Release(IJavaPeerable peer, nint h)
	{
		lock (gate) {
			if (h == 0 || !refs.Remove(h, out var value))
				return;
			if (peers.TryGetValue(value, out var p) && ReferenceEquals(p, peer))
				peers.Remove(value);
		}
	}

	/// <summary>
	/// Whether a managed type is bound to an existing Java class (generated binding code); an object
	/// of any other type (a C# subclass) is a Java object of its own, like an Android callable wrapper.
	/// </summary>
	public static bool IsBound(Type type) => type.GetCustomAttribute<RegisterAttribute>(false)?.DoNotGenerateAcw == true;

	/// <summary>Java.Lang.Object.GetObject: the managed peer of a Java object, made on first use.</summary>
	public static object? GetObject(nint h, JniHandleOwnership transfer, Type type)
	{
		if (h == 0)
			return null;
		var value = Deref(h)!;
		IJavaPeerable? peer = value as IJavaPeerable;
		if (peer == null)
			lock (gate)
				peers.TryGetValue(value, out peer);
		if (peer != null && type.IsInstanceOfType(peer) && peer.PeerReference.Handle != 0) {
			Release(h, transfer);
			return peer;
		}
		if (value is IJavaPeerable)
			throw new InvalidCastException($"JNI: {value.GetType()} is not a {type}");
		var wrapper = WrapperType(value, type);
		return Activator.CreateInstance(wrapper, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, [h, transfer], null);
	}

	public static bool SameObject(nint a, nint b) => ReferenceEquals(Deref(a), Deref(b));

	public static int IdentityHash(nint h) => h == 0 ? 0 : RuntimeHelpers.GetHashCode(Deref(h)!);

	/// <summary>java.lang.Object.toString of the object behind a reference.</summary>
	public static string? ToJavaString(nint h) => h == 0 ? null : (string?)Call(Deref(h)!, "toString", "()Ljava/lang/String;", []);

	/// <summary>The message of a Java throwable (null for one made in C#).</summary>
	public static string? MessageOf(nint h)
	{
		lock (gate)
			return refs.TryGetValue(h, out var v) && v is Exception e and not IJavaPeerable ? e.Message : null;
	}

	/// <summary>A Java value as the managed type a binding or callback wants.</summary>
	public static object? ToManaged(object? v, Type t)
	{
		if (v == null)
			return t.IsValueType ? Activator.CreateInstance(t) : null;
		if (t == typeof(string))
			return v as string ?? v.ToString();
		if (t.IsPrimitive)
			return Convert.ChangeType(v, t);
		if (t.IsArray && t.GetElementType()!.IsPrimitive && t.IsInstanceOfType(v))
			return ((Array)v).Clone();
		if (t.IsArray && v is Array a) {
			var e = t.GetElementType()!;
			var r = Array.CreateInstance(e, a.Length);
			for (int i = 0; i < a.Length; i++)
				r.SetValue(ToManaged(a.GetValue(i), e), i);
			return r;
		}
		if (typeof(IJavaPeerable).IsAssignableFrom(t))
			return GetObject(NewRef(v), JniHandleOwnership.TransferLocalRef, t);
		if (t.IsInstanceOfType(v))
			return v;
		throw new InvalidCastException($"JNI: cannot convert Java {ClassName(v)} to {t}");
	}

	/// <summary>A managed value as the Java value a call takes.</summary>
	public static object? ToJava(object? m) => m switch {
		null => null,
		IJavaPeerable p => Deref(p.PeerReference.Handle),
		string or ValueType => m,
		Array a when a.GetType().GetElementType()!.IsPrimitive => a.Clone(),
		Array a => a.Cast<object?>().Select(ToJava).ToArray(),
		_ => throw new InvalidCastException($"JNI: {m.GetType()} is not a Java value"),
	};
}
