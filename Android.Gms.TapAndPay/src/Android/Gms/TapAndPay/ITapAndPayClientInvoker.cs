/*
 * Lets C# call a Java TapAndPayClient object through the ITapAndPayClient interface. The
 * constructor first checks that the handle really is a TapAndPayClient. Each member then packs its
 * arguments into a stack-allocated JNI argument array in signature order and invokes the Java
 * method virtually by its name-and-signature string; for Task-returning calls it wraps the
 * returned local reference. Arguments are released in finally blocks: Java strings made for the
 * call are deleted, and managed wrappers are kept alive until the call returns. The two Task
 * helpers and ActivityTokenCall hold the marshalling that several members share.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Gms.TapAndPay {

	[global::Android.Runtime.Register ("com/google/android/gms/tapandpay/TapAndPayClient", DoNotGenerateAcw=true)]
	internal partial class ITapAndPayClientInvoker : global::Java.Lang.Object, ITapAndPayClient {

		/// <summary>
		/// Method IDs are cached by their name-and-signature strings, so each string must match the
		/// Java method exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/android/gms/tapandpay/TapAndPayClient", typeof (ITapAndPayClientInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return java_class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Validate runs before the base constructor adopts the handle, so a wrong object type
		/// fails here rather than on the first method call.
		/// </summary>
		public ITapAndPayClientInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer) {}

		static IntPtr Validate (IntPtr handle)
		{
			// Example: a handle to any Java object that does not implement TapAndPayClient throws
			// InvalidCastException naming its real Java class.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException ("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance (handle) + "' to type 'com.google.android.gms.tapandpay.TapAndPayClient'.");
			return handle;
		}

		unsafe global::Android.Gms.Tasks.Task Task (string __id)
		{
			// In the no-argument form, passing null as the argument array means the method takes
			// no arguments. TransferLocalRef lets the wrapper release the returned reference.
			return global::Java.Lang.Object.GetObject<global::Android.Gms.Tasks.Task> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		unsafe global::Android.Gms.Tasks.Task Task (string __id, global::Java.Lang.Object p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null argument is sent to Java as a null reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				return global::Java.Lang.Object.GetObject<global::Android.Gms.Tasks.Task> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps p0, and with it its Java handle, from being collected before the native
				// call has finished.
				global::System.GC.KeepAlive (p0);
			}
		}

		public global::Android.Gms.Tasks.Task ActiveWalletId {
			get { return Task ("getActiveWalletId.()Lcom/google/android/gms/tasks/Task;"); }
		}

		public global::Android.Gms.Tasks.Task Environment {
			get { return Task ("getEnvironment.()Lcom/google/android/gms/tasks/Task;"); }
		}

		public global::Android.Gms.Tasks.Task StableHardwareId {
			get { return Task ("getStableHardwareId.()Lcom/google/android/gms/tasks/Task;"); }
		}

		public global::Android.Gms.Tasks.Task CreatePushProvisionSession (global::Android.Gms.TapAndPay.CreatePushProvisionSessionRequest p0)
		{
			return Task ("createPushProvisionSession.(Lcom/google/android/gms/tapandpay/issuer/CreatePushProvisionSessionRequest;)Lcom/google/android/gms/tasks/Task;", p0);
		}

		public unsafe void CreateWallet (global::Android.App.Activity p0, int p1)
		{
			try {
				// Two slots are filled in the order of the Java signature: the activity handle
				// first, then the int.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("createWallet.(Landroid/app/Activity;I)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		public unsafe global::Android.Gms.Tasks.Task GetLinkingToken (string p0)
		{
			// The Java string is created before the try, so the finally only deletes a string that
			// exists; it is freed even when the call throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				return global::Java.Lang.Object.GetObject<global::Android.Gms.Tasks.Task> (_members.InstanceMethods.InvokeAbstractObjectMethod ("getLinkingToken.(Ljava/lang/String;)Lcom/google/android/gms/tasks/Task;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		public unsafe global::Android.Gms.Tasks.Task GetTokenStatus (int p0, string p1)
		{
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Order follows the signature (int, String): p0 goes first and the converted p1
				// second.
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				return global::Java.Lang.Object.GetObject<global::Android.Gms.Tasks.Task> (_members.InstanceMethods.InvokeAbstractObjectMethod ("getTokenStatus.(ILjava/lang/String;)Lcom/google/android/gms/tasks/Task;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		public global::Android.Gms.Tasks.Task IsTokenized (global::Android.Gms.TapAndPay.IsTokenizedRequest p0)
		{
			return Task ("isTokenized.(Lcom/google/android/gms/tapandpay/issuer/IsTokenizedRequest;)Lcom/google/android/gms/tasks/Task;", p0);
		}

		public global::Android.Gms.Tasks.Task ListTokens ()
		{
			return Task ("listTokens.()Lcom/google/android/gms/tasks/Task;");
		}

		public unsafe void PushTokenize (global::Android.App.Activity p0, global::Android.Gms.TapAndPay.PushTokenizeRequest p1, int p2)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (p2);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("pushTokenize.(Landroid/app/Activity;Lcom/google/android/gms/tapandpay/issuer/PushTokenizeRequest;I)V", this, __args);
			} finally {
				// Both object arguments are kept alive, because each one contributes a handle to
				// the argument array.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		public global::Android.Gms.Tasks.Task RegisterDataChangedListener (global::Android.Gms.TapAndPay.TapAndPay.IDataChangedListener p0)
		{
			// The listener is cast to Java.Lang.Object. An implementation that is an IJavaObject
			// but not a Java.Lang.Object throws InvalidCastException here, while null passes
			// through as a Java null reference.
			return Task ("registerDataChangedListener.(Lcom/google/android/gms/tapandpay/TapAndPay$DataChangedListener;)Lcom/google/android/gms/tasks/Task;", (global::Java.Lang.Object) p0);
		}

		public global::Android.Gms.Tasks.Task RemoveDataChangedListener (global::Android.Gms.TapAndPay.TapAndPay.IDataChangedListener p0)
		{
			return Task ("removeDataChangedListener.(Lcom/google/android/gms/tapandpay/TapAndPay$DataChangedListener;)Lcom/google/android/gms/tasks/Task;", (global::Java.Lang.Object) p0);
		}

		public unsafe void RequestDeleteToken (global::Android.App.Activity p0, string p1, int p2, int p3)
		{
			ActivityTokenCall ("requestDeleteToken.(Landroid/app/Activity;Ljava/lang/String;II)V", p0, p1, p2, p3);
		}

		public unsafe void RequestSelectToken (global::Android.App.Activity p0, string p1, int p2, int p3)
		{
			ActivityTokenCall ("requestSelectToken.(Landroid/app/Activity;Ljava/lang/String;II)V", p0, p1, p2, p3);
		}

		/// <summary>
		/// Shared by RequestDeleteToken and RequestSelectToken, whose Java signatures are identical
		/// (Activity, String, int, int); only the method id string differs between them.
		/// </summary>
		unsafe void ActivityTokenCall (string __id, global::Android.App.Activity p0, string p1, int p2, int p3)
		{
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Deletes the string's local reference first, then keeps the activity alive up to
				// this point.
				JNIEnv.DeleteLocalRef (native_p1);
				global::System.GC.KeepAlive (p0);
			}
		}

		public unsafe void ServerPushProvision (global::Android.App.Activity p0, global::Android.Gms.TapAndPay.ServerPushProvisionRequest p1, int p2)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// Same layout as PushTokenize: the activity handle, then the request handle, then
				// the int.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (p2);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("serverPushProvision.(Landroid/app/Activity;Lcom/google/android/gms/tapandpay/issuer/ServerPushProvisionRequest;I)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		public unsafe void Tokenize (global::Android.App.Activity p0, string p1, int p2, string p3, int p4, int p5)
		{
			// Both Java strings exist before the try and are deleted in finally. Only the activity
			// needs KeepAlive, because the strings are raw handles rather than managed wrappers.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p3 = JNIEnv.NewString (p3);
			try {
				// Six slots match (Activity, String, int, String, int, int): handles go at 0, 1
				// and 3, and ints at 2, 4 and 5.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (native_p3);
				__args [4] = new JniArgumentValue (p4);
				__args [5] = new JniArgumentValue (p5);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("tokenize.(Landroid/app/Activity;Ljava/lang/String;ILjava/lang/String;II)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p3);
				global::System.GC.KeepAlive (p0);
			}
		}

		public global::Android.Gms.Tasks.Task ViewToken (global::Android.Gms.TapAndPay.ViewTokenRequest p0)
		{
			// Passes the request as the single object argument of the shared Task helper.
			return Task ("viewToken.(Lcom/google/android/gms/tapandpay/issuer/ViewTokenRequest;)Lcom/google/android/gms/tasks/Task;", p0);
		}
	}
}
