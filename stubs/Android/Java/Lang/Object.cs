// Stand-in for Java.Lang.Object (Mono.Android): the managed peer of a Java object. A binding wrapper
// holds a JNI reference to a Java object; an object of a C# subclass is a Java object itself.
using System;
using Android.Runtime;
using Java.Interop;
using Jni;

namespace Java.Lang;

[Register("java/lang/Object", DoNotGenerateAcw = true)]
public partial class Object : IJavaObject, IJavaPeerable, IDisposable
{
	static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Object", typeof(Object));

	IntPtr handle;

	public Object() => handle = JavaVM.NewRef(this);

	public Object(IntPtr handle, JniHandleOwnership transfer)
	{
		if (handle != IntPtr.Zero)
			SetHandle(handle, transfer);
		else if (!JavaVM.IsBound(GetType()))
			this.handle = JavaVM.NewRef(this);
	}

	public IntPtr Handle => handle;

	public JniObjectReference PeerReference => new(handle, JniObjectReferenceType.Global);

	public virtual JniPeerMembers JniPeerMembers => _members;

	protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

	protected virtual Type ThresholdType => typeof(Object);

	protected void SetHandle(IntPtr value, JniHandleOwnership transfer) => handle = JavaVM.Adopt(this, value, transfer);

	public static T? GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject =>
		(T?)JavaVM.GetObject(handle, transfer, typeof(T));

	public static T? GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject =>
		GetObject<T>(handle, transfer);

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	protected virtual void Dispose(bool disposing)
	{
		JavaVM.Release(this, handle);
		handle = IntPtr.Zero;
	}

	/// <summary>
	/// Compares by Java object identity in this stub, whereas Mono.Android's Equals calls Java's
	/// equals(), which a class may override.
	/// </summary>
	public virtual bool Equals(Object? obj) => obj != null && JavaVM.SameObject(handle, obj.Handle);

	public override bool Equals(object? obj) => obj is Object o && Equals(o);

	/// <summary>
	/// Identity hash here, not Java's hashCode() as in Mono.Android.
	/// </summary>
	public override int GetHashCode() => JavaVM.IdentityHash(handle);

	public override string? ToString() => handle == IntPtr.Zero ? base.ToString() : JavaVM.ToJavaString(handle);
}
