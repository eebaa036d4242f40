/*
 * Exposes a Java class through JNI: a constructor that creates the Java instance, two static
 * profiling calls that hand an IProfilingCompletionListener to Java, and four InitTMXConfig
 * overloads. The overloads differ by an optional pinning certificate string and an optional Java
 * Boolean. Each static method converts managed strings or lists into JNI local references and
 * packs the arguments in signature order into a stack-allocated array. It then invokes the method
 * through _members.StaticMethods using an id of the form name.signature. A finally block deletes
 * the local references it created and keeps the managed arguments alive until the Java call
 * returns.
 */
using System;
using Android.Content;
using Android.Runtime;
using Java.Interop;

namespace Com.Lanmerix.Threatmetrixbindingdroid {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.lanmerix.threatmetrixbindingdroid']/class[@name='ThreatMetrixBindingJava']"
	[global::Android.Runtime.Register ("com/lanmerix/threatmetrixbindingdroid/ThreatMetrixBindingJava", DoNotGenerateAcw=true)]
	public class ThreatMetrixBindingJava : global::Java.Lang.Object {

		/// <summary>
		/// Resolves the Java class by its JNI name and caches method IDs keyed by the __id strings,
		/// so every constructor and method call goes through this one shared instance.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =
			new XAPeerMembers ("com/lanmerix/threatmetrixbindingdroid/ThreatMetrixBindingJava", typeof (ThreatMetrixBindingJava));

		/// <summary>
		/// Declared new to hide the inherited member; it returns the Java class handle held by
		/// _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers   JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// These two overrides report this binding's Java class and managed type to the
		/// Java.Lang.Object base class.
		/// </summary>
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
		/// Used to wrap an existing Java handle; transfer says whether this wrapper takes ownership
		/// of the passed reference.
		/// </summary>
		protected ThreatMetrixBindingJava (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.lanmerix.threatmetrixbindingdroid']/class[@name='ThreatMetrixBindingJava']/constructor[@name='ThreatMetrixBindingJava' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ThreatMetrixBindingJava () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			// The handle is already set when the managed object is being created for an existing
			// Java instance, and returning here avoids creating a second Java object.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// The runtime type is passed so that a managed subclass gets its own Java
				// instance; SetHandle with TransferLocalRef takes ownership of the local reference
				// before FinishCreateInstance completes construction.
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lanmerix.threatmetrixbindingdroid']/class[@name='ThreatMetrixBindingJava']/method[@name='doProfiling' and count(parameter)=1 and parameter[1][@type='com.lanmerix.threatmetrixbindingdroid.IProfilingCompletionListener']]"
		[global::Android.Runtime.Register ("doProfiling", "(Lcom/lanmerix/threatmetrixbindingdroid/IProfilingCompletionListener;)V", "")]
		public static unsafe void DoProfiling (global::Com.Lanmerix.Threatmetrixbindingdroid.IProfilingCompletionListener? listener)
		{
			// The name plus JNI signature is the cache key _members uses to find the static method
			// ID.
			const string __id = "doProfiling.(Lcom/lanmerix/threatmetrixbindingdroid/IProfilingCompletionListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Null becomes a Java null reference, but a non-null listener must derive from
				// Java.Lang.Object, otherwise the cast throws InvalidCastException.
				__args [0] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// Only the raw handle reaches Java, so KeepAlive stops the managed listener and
				// its reference from being collected until the call has returned.
				global::System.GC.KeepAlive (listener);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lanmerix.threatmetrixbindingdroid']/class[@name='ThreatMetrixBindingJava']/method[@name='doProfilingWithCustomAttributes' and count(parameter)=2 and parameter[1][@type='java.util.List'] and parameter[2][@type='com.lanmerix.threatmetrixbindingdroid.IProfilingCompletionListener']]"
		[global::Android.Runtime.Register ("doProfilingWithCustomAttributes", "(Ljava/util/List;Lcom/lanmerix/threatmetrixbindingdroid/IProfilingCompletionListener;)V", "")]
		public static unsafe void DoProfilingWithCustomAttributes (global::System.Collections.Generic.IList<string?>? attributes, global::Com.Lanmerix.Threatmetrixbindingdroid.IProfilingCompletionListener? listener)
		{
			const string __id = "doProfilingWithCustomAttributes.(Ljava/util/List;Lcom/lanmerix/threatmetrixbindingdroid/IProfilingCompletionListener;)V";
			// Copies attributes into a new Java list and returns a local reference owned by this
			// method; for example, ["a", "b"] becomes a two-element java.util.List.
			IntPtr native_attributes = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (attributes);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_attributes);
				// Same listener rule as DoProfiling: null passes a Java null, and other listeners
				// must be Java.Lang.Object instances.
				__args [1] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// Deleting in finally frees the list reference even when the Java call throws, so
				// repeated calls do not exhaust the local reference table.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_attributes);
				global::System.GC.KeepAlive (attributes);
				global::System.GC.KeepAlive (listener);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lanmerix.threatmetrixbindingdroid']/class[@name='ThreatMetrixBindingJava']/method[@name='initTMXConfig' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("initTMXConfig", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public static unsafe void InitTMXConfig (global::Android.Content.Context? context, string? serverUrl, string? threatMetrixOrgId)
		{
			const string __id = "initTMXConfig.(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V";
			IntPtr native_serverUrl = JNIEnv.NewString (serverUrl);
			IntPtr native_threatMetrixOrgId = JNIEnv.NewString (threatMetrixOrgId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// Context is borrowed rather than converted, so only a KeepAlive is needed for it,
				// not a delete.
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_serverUrl);
				__args [2] = new JniArgumentValue (native_threatMetrixOrgId);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// Both string references were created here and are deleted whether or not the call
				// succeeded.
				JNIEnv.DeleteLocalRef (native_serverUrl);
				JNIEnv.DeleteLocalRef (native_threatMetrixOrgId);
				global::System.GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lanmerix.threatmetrixbindingdroid']/class[@name='ThreatMetrixBindingJava']/method[@name='initTMXConfig' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.Boolean']]"
		[global::Android.Runtime.Register ("initTMXConfig", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Boolean;)V", "")]
		public static unsafe void InitTMXConfig (global::Android.Content.Context? context, string? serverUrl, string? threatMetrixOrgId, global::Java.Lang.Boolean? isDevelopmentMode)
		{
			// The flag is a boxed Java Boolean, so null reaches Java as a null reference, which is
			// distinct from false.
			const string __id = "initTMXConfig.(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Boolean;)V";
			IntPtr native_serverUrl = JNIEnv.NewString (serverUrl);
			IntPtr native_threatMetrixOrgId = JNIEnv.NewString (threatMetrixOrgId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_serverUrl);
				__args [2] = new JniArgumentValue (native_threatMetrixOrgId);
				// A value must be a Java.Lang.Boolean wrapper instance, for example new
				// Java.Lang.Boolean(true), because only its handle is passed.
				__args [3] = new JniArgumentValue (isDevelopmentMode == null ? IntPtr.Zero : ((global::Java.Lang.Object) isDevelopmentMode).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_serverUrl);
				JNIEnv.DeleteLocalRef (native_threatMetrixOrgId);
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (isDevelopmentMode);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lanmerix.threatmetrixbindingdroid']/class[@name='ThreatMetrixBindingJava']/method[@name='initTMXConfig' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("initTMXConfig", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public static unsafe void InitTMXConfig (global::Android.Content.Context? context, string? serverUrl, string? threatMetrixOrgId, string? local_pinningCertificate)
		{
			// This overload and the Boolean one both take four arguments, so a literal null as the
			// fourth argument is ambiguous in C# and needs a cast to choose one.
			const string __id = "initTMXConfig.(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V";
			IntPtr native_serverUrl = JNIEnv.NewString (serverUrl);
			IntPtr native_threatMetrixOrgId = JNIEnv.NewString (threatMetrixOrgId);
			IntPtr native_local_pinningCertificate = JNIEnv.NewString (local_pinningCertificate);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_serverUrl);
				__args [2] = new JniArgumentValue (native_threatMetrixOrgId);
				// The certificate is sent as a plain Java string in fourth position, matching the
				// signature.
				__args [3] = new JniArgumentValue (native_local_pinningCertificate);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_serverUrl);
				JNIEnv.DeleteLocalRef (native_threatMetrixOrgId);
				JNIEnv.DeleteLocalRef (native_local_pinningCertificate);
				global::System.GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lanmerix.threatmetrixbindingdroid']/class[@name='ThreatMetrixBindingJava']/method[@name='initTMXConfig' and count(parameter)=5 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.Boolean']]"
		[global::Android.Runtime.Register ("initTMXConfig", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Boolean;)V", "")]
		public static unsafe void InitTMXConfig (global::Android.Content.Context? context, string? serverUrl, string? threatMetrixOrgId, string? local_pinningCertificate, global::Java.Lang.Boolean? isDevelopmentMode)
		{
			// Combines both optional arguments; the certificate string comes before the Boolean,
			// as in the JNI signature.
			const string __id = "initTMXConfig.(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Boolean;)V";
			IntPtr native_serverUrl = JNIEnv.NewString (serverUrl);
			IntPtr native_threatMetrixOrgId = JNIEnv.NewString (threatMetrixOrgId);
			IntPtr native_local_pinningCertificate = JNIEnv.NewString (local_pinningCertificate);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_serverUrl);
				__args [2] = new JniArgumentValue (native_threatMetrixOrgId);
				__args [3] = new JniArgumentValue (native_local_pinningCertificate);
				// A null flag again becomes a Java null reference rather than false.
				__args [4] = new JniArgumentValue (isDevelopmentMode == null ? IntPtr.Zero : ((global::Java.Lang.Object) isDevelopmentMode).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				// All three strings created here are freed, while context and isDevelopmentMode
				// are only kept alive, because this method does not own their references.
				JNIEnv.DeleteLocalRef (native_serverUrl);
				JNIEnv.DeleteLocalRef (native_threatMetrixOrgId);
				JNIEnv.DeleteLocalRef (native_local_pinningCertificate);
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (isDevelopmentMode);
			}
		}
	}
}
