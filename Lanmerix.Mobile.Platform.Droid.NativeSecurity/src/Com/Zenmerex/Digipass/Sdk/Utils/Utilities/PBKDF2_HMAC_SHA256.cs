/*
 * Binds a Java class and exposes its generateDerivedKey method, which takes a password array, a
 * salt array, an iteration count and an output length and returns a byte array. GenerateDerivedKey
 * calls into Java. n_GenerateDerivedKey_arrayBarrayBII routes a call arriving from Java to the
 * virtual GenerateDerivedKey on the managed wrapper. In both directions the byte arrays are copied
 * into the other side's memory and copied back afterwards, so changes made by the callee show up
 * in the caller's arrays. The handler delegate that connects the Java method to the managed one is
 * built once and cached in a static field.
 */
using System;
using Android.Runtime;
using Java.Interop;
namespace Com.Zenmerex.Digipass.Sdk.Utils.Utilities
{
	/// <java-name>
	/// com/zenmerex/digipass/sdk/utils/utilities/PBKDF2_HMAC_SHA256
	/// </java-name>
	[global::Android.Runtime.Register ("com/zenmerex/digipass/sdk/utils/utilities/PBKDF2_HMAC_SHA256", DoNotGenerateAcw=true)]
	public class PBKDF2_HMAC_SHA256 : global::Java.Lang.Object {
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Wraps an existing Java reference without creating a new Java object; being protected, it
		/// is open to subclasses.
		/// </summary>
		protected PBKDF2_HMAC_SHA256 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.utilities']/class[@name='PBKDF2_HMAC_SHA256']/constructor[@name='PBKDF2_HMAC_SHA256' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe PBKDF2_HMAC_SHA256 () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is normally unset because the base was given IntPtr.Zero; if it is already
			// set, a Java peer exists and no second one is created.
			if (Handle != IntPtr.Zero)
				return;

			var __o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Null until GetGenerateDerivedKey_arrayBarrayBIIHandler first runs, after which the same
		/// delegate is handed out on every later request.
		/// </summary>
		static Delegate? cb_generateDerivedKey_arrayBarrayBII;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on GenerateDerivedKey; it wraps
		/// n_GenerateDerivedKey_arrayBarrayBII in a delegate of the matching native signature.
		/// </summary>
		static Delegate GetGenerateDerivedKey_arrayBarrayBIIHandler ()
		{
			if (cb_generateDerivedKey_arrayBarrayBII == null)
				cb_generateDerivedKey_arrayBarrayBII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLII_L) n_GenerateDerivedKey_arrayBarrayBII);
			return cb_generateDerivedKey_arrayBarrayBII;
		}

		static IntPtr n_GenerateDerivedKey_arrayBarrayBII (IntPtr jnienv, IntPtr native__this, IntPtr native_password, IntPtr native_salt, int iterationCounter, int outputLength)
		{
			// DoNotTransfer leaves ownership of the Java this reference with the caller; the
			// wrapper only borrows it.
			global::Com.Zenmerex.Digipass.Sdk.Utils.Utilities.PBKDF2_HMAC_SHA256? __this = global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Utils.Utilities.PBKDF2_HMAC_SHA256> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetArray copies each Java byte array into a new managed array.
			byte[] __password = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_password, JniHandleOwnership.DoNotTransfer, typeof (byte));
			byte[] __salt = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_salt, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// The managed result is copied into a new Java array whose handle is returned to the
			// Java caller.
			var __ret = JNIEnv.NewArray (__this.GenerateDerivedKey (__password!, __salt!, iterationCounter, outputLength));
			// Copies any changes the managed method made to the password and salt arrays back into
			// the Java arrays; an array that came through as null is skipped.
			if (__password is not null)
				JNIEnv.CopyArray (__password, native_password);
			if (__salt is not null)
				JNIEnv.CopyArray (__salt, native_salt);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.utilities']/class[@name='PBKDF2_HMAC_SHA256']/method[@name='generateDerivedKey' and count(parameter)=4 and parameter[1][@type='[B'] and parameter[2][@type='[B'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("generateDerivedKey", "([B[BII)[B", "GetGenerateDerivedKey_arrayBarrayBIIHandler")]
		public virtual unsafe byte[] GenerateDerivedKey (byte[] password, byte[] salt, int iterationCounter, int outputLength)
		{
			const string __id = "generateDerivedKey.([B[BII)[B";
			// Both managed arrays are copied into new Java arrays whose local references are freed
			// in the finally block.
			IntPtr native_password = JNIEnv.NewArray (password);
			IntPtr native_salt = JNIEnv.NewArray (salt);
			try {
				// The four argument slots follow the JNI signature ([B[BII)[B: password, salt,
				// then the two ints passed unchanged, so an outputLength of 32 arrives in Java as
				// 32.
				var __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_password);
				__args [1] = new JniArgumentValue (native_salt);
				__args [2] = new JniArgumentValue (iterationCounter);
				__args [3] = new JniArgumentValue (outputLength);
				// Virtual dispatch, so an override of generateDerivedKey in a Java subclass is the
				// one that runs.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// TransferLocalRef lets GetArray release the returned local reference once the
				// bytes are copied into the managed array.
				return (byte[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte))!;
			} finally {
				// Runs even when the Java call throws. It copies the Java arrays back into
				// password and salt, so changes made on the Java side reach the caller, then
				// deletes each local reference; the null checks skip arrays that were not passed.
				if (password != null) {
					JNIEnv.CopyArray (native_password, password);
					JNIEnv.DeleteLocalRef (native_password);
				}
				if (salt != null) {
					JNIEnv.CopyArray (native_salt, salt);
					JNIEnv.DeleteLocalRef (native_salt);
				}
				// Keeps both managed arrays reachable until the copies back have finished.
				global::System.GC.KeepAlive (password);
				global::System.GC.KeepAlive (salt);
			}
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenmerex/digipass/sdk/utils/utilities/PBKDF2_HMAC_SHA256", typeof (PBKDF2_HMAC_SHA256));
	}
}
