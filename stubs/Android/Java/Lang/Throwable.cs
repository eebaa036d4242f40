// Stand-in for Java.Lang.Throwable (Mono.Android): the managed peer of a Java throwable; a .NET
// exception, so a Java exception thrown out of a bound call is caught by its binding type.
using System;
using Android.Runtime;
using Java.Interop;
using Jni;

namespace Java.Lang;

[Register("java/lang/Throwable", DoNotGenerateAcw = true)]
public partial class Throwable : System.Exception, IJavaObject, IJavaPeerable
{
	static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Throwable", typeof(Throwable));

	IntPtr handle;

	public Throwable() => handle = JavaVM.NewRef(this);

	public Throwable(string? message) : base(message) => handle = JavaVM.NewRef(this);

	public Throwable(IntPtr handle, JniHandleOwnership transfer)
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

	protected virtual Type ThresholdType => typeof(Throwable);

	/// <summary>The Java exception's message.</summary>
	public override string Message => JavaVM.MessageOf(handle) ?? base.Message;

	protected void SetHandle(IntPtr value, JniHandleOwnership transfer) => handle = JavaVM.Adopt(this, value, transfer);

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
}
