/*
 * Makes a Java listener interface with a single onComplete(String, int) callback usable from .NET,
 * in both directions. For Java objects seen only through the interface,
 * IProfilingCompletionListenerInvoker validates the handle, keeps a global reference to the
 * object's runtime class, and calls onComplete through a lazily looked-up method ID. For managed
 * implementations called from Java, the handler named in the interface's Register attribute builds
 * and caches a delegate to n_OnComplete_Ljava_lang_String_I. That method resolves the managed
 * peer, converts the Java string and forwards to OnComplete.
 */
using System;
using Android.Runtime;

namespace Com.Lanmerix.Threatmetrixbindingdroid {
	/// <summary>
	/// The third argument names the invoker type, which is used when a Java object implementing
	/// this interface must be wrapped as IProfilingCompletionListener.
	/// </summary>
	[global::Android.Runtime.Register ("com/lanmerix/threatmetrixbindingdroid/IProfilingCompletionListener", "", "Com.Lanmerix.Threatmetrixbindingdroid.IProfilingCompletionListenerInvoker")]
	public interface IProfilingCompletionListener : global::Android.Runtime.IJavaObject {
		/// <summary>
		/// The connector string names the handler method and the type and assembly holding it, so
		/// renaming GetOnComplete_Ljava_lang_String_IHandler or the invoker breaks callback
		/// registration.
		/// </summary>
		[global::Android.Runtime.Register ("onComplete", "(Ljava/lang/String;I)V", "GetOnComplete_Ljava_lang_String_IHandler:Com.Lanmerix.Threatmetrixbindingdroid.IProfilingCompletionListenerInvoker, ThreatMetrix.Droid.SlimBinding")]
		void OnComplete (string? p0, int p1);
	}

	/// <summary>
	/// DoNotGenerateAcw=true stops a Java wrapper class being generated, since this type only wraps
	/// Java objects that already exist.
	/// </summary>
	[global::Android.Runtime.Register ("com/lanmerix/threatmetrixbindingdroid/IProfilingCompletionListener", DoNotGenerateAcw=true)]
	internal class IProfilingCompletionListenerInvoker : global::Java.Lang.Object, IProfilingCompletionListener {
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/lanmerix/threatmetrixbindingdroid/IProfilingCompletionListener", typeof (IProfilingCompletionListenerInvoker));

		/// <summary>
		/// Handle of the interface's own Java class, used only by Validate for the instance-of
		/// check.
		/// </summary>
		static nint java_class_ref => _members.JniPeerType.PeerReference.Handle;

		/// <summary>
		/// Global reference to the wrapped object's concrete class, owned by this instance;
		/// OnComplete looks up method IDs against it and Dispose releases it.
		/// </summary>
		nint class_ref;
		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;
		protected override nint ThresholdClass => class_ref;
		protected override global::System.Type ThresholdType => _members.ManagedPeerType;

		public static new global::Com.Lanmerix.Threatmetrixbindingdroid.IProfilingCompletionListener? GetObject (nint handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Lanmerix.Threatmetrixbindingdroid.IProfilingCompletionListener> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base constructor call, so a handle whose object does not implement the
		/// interface throws InvalidCastException before any wrapper state is set up.
		/// </summary>
		static nint Validate (nint handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException ("Unable to convert instance of type '" + global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle) + "' to type 'com.lanmerix.threatmetrixbindingdroid.IProfilingCompletionListener'.");
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != global::System.IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			// Zeroing after the delete makes a second Dispose skip the release instead of deleting
			// the same global reference twice.
			this.class_ref = global::System.IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IProfilingCompletionListenerInvoker (nint handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that dies with the current JNI frame, so it
			// is promoted to a global reference and the local one is freed.
			IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
			this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Static, so the delegate is built once and stays reachable for as long as the native side
		/// may call through it.
		/// </summary>
		static Delegate? cb_onComplete_Ljava_lang_String_I;
#pragma warning disable 0169
		static Delegate GetOnComplete_Ljava_lang_String_IHandler ()
		{
			if (cb_onComplete_Ljava_lang_String_I == null)
				cb_onComplete_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_OnComplete_Ljava_lang_String_I);
			return cb_onComplete_Ljava_lang_String_I;
		}

		/// <summary>
		/// Entry point for Java calls; DoNotTransfer is used because the JNI caller still owns the
		/// receiver and string references passed in.
		/// </summary>
		static void n_OnComplete_Ljava_lang_String_I (nint jnienv, nint native__this, nint native_p0, int p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Lanmerix.Threatmetrixbindingdroid.IProfilingCompletionListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.OnComplete (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance cache of the method ID; zero means it has not been looked up yet.
		/// </summary>
		IntPtr id_onComplete_Ljava_lang_String_I;
		public unsafe void OnComplete (string? p0, int p1)
		{
			if (id_onComplete_Ljava_lang_String_I == IntPtr.Zero)
				id_onComplete_Ljava_lang_String_I = JNIEnv.GetMethodID (class_ref, "onComplete", "(Ljava/lang/String;I)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Arguments go in the order of the JNI signature "(Ljava/lang/String;I)V": string
			// first, then int.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod (Handle, id_onComplete_Ljava_lang_String_I, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

	}

}

/// <summary>
/// Parameters match what n_OnComplete_Ljava_lang_String_I receives: JNI environment, receiver,
/// string handle and the int argument.
/// </summary>
internal delegate void _JniMarshal_PPLI_V (nint jnienv, nint klass, nint p0, int p1);
