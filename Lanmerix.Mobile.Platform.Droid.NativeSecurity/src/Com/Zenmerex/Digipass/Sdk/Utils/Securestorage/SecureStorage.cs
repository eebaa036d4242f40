/*
 * Exposes a Java secure-storage class to .NET through JNI, under three names that all reach the
 * same Java class. The deprecated abstract class and the ISecureStorage interface each offer
 * static CreateSecureStorage and Delete calls, and the nested Companion wraps the Java companion
 * object and offers the same two operations as instance calls. Every call follows the same path:
 * Java strings are created from the C# strings and wrapped objects are reduced to their handles.
 * These values are packed into an argument array in signature order, and the call is dispatched
 * through a per-type JniPeerMembers cache keyed by a "name.signature" string. The temporary string
 * references are released in a finally block.
 */
using Android.Runtime;
using System;
using System.Collections.Generic;
using Java.Interop;
using System.Collections;
using Java.Lang;
using static Java.Interop.JniEnvironment.Types;

namespace Com.Zenmerex.Digipass.Sdk.Utils.Securestorage
{
	/// <summary>
	/// Kept only for compatibility; it binds the same Java class as ISecureStorage, and
	/// DoNotGenerateAcw means no Java-side wrapper type is produced for it, so it can only front
	/// the existing Java class.
	/// </summary>
	[Obsolete("Use the 'Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage' type. This class will be removed in a future release.")]
	[global::Android.Runtime.Register("com/zenmerex/digipass/sdk/utils/securestorage/SecureStorage", DoNotGenerateAcw=true)]
	public abstract class SecureStorage : global::Java.Lang.Object
	{
		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage']/class[@name='SecureStorage']/field[@name='FILENAME_MAX_LENGTH']"
		[Register ("FILENAME_MAX_LENGTH")]
		[Obsolete("Use 'Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage.FilenameMaxLength'. This class will be removed in a future release.")]
		public const int FilenameMaxLength = 100;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage']/class[@name='SecureStorage']/field[@name='STORAGE_KEY_MAX_LENGTH']"
		[Register ("STORAGE_KEY_MAX_LENGTH")]
		[Obsolete("Use 'Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage.StorageKeyMaxLength'. This class will be removed in a future release.")]
		public const int StorageKeyMaxLength = 100;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage']/class[@name='SecureStorage']/field[@name='VERSION']"
		[Register ("VERSION")]
		[Obsolete("Use 'Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage.Version'. This class will be removed in a future release.")]

		public const string Version = (string) "5.2.0";

		/// <summary>
		/// The internal empty constructor and the abstract modifier together leave no way to create
		/// an instance outside this assembly, so callers use only the static members and constants.
		/// </summary>
		internal SecureStorage () {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage']/class[@name='SecureStorage']/method[@name='createSecureStorage' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='android.content.Context'] and parameter[5][@type='com.zenmerex.digipass.sdk.utils.securestorage.initialization.SecureStorageInitCallback']]"
		[Register ("createSecureStorage", "(Ljava/lang/String;Ljava/lang/String;ILandroid/content/Context;Lcom/zenmerex/digipass/sdk/utils/securestorage/initialization/SecureStorageInitCallback;)V", "")]
		[Obsolete("Use 'Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage.CreateSecureStorage'. This class will be removed in a future release.")]
		public unsafe static void CreateSecureStorage (string fileName, string fingerprint, int iterationNumber, global::Android.Content.Context context, global::Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.Initialization.ISecureStorageInitCallback secureStorageInitCallback)
		{
			// NewString makes a new Java string and returns a JNI local reference to it; that
			// reference belongs to this method and is released in the finally block below.
			IntPtr native_fileName = JNIEnv.NewString (fileName);
			IntPtr native_fingerprint = JNIEnv.NewString (fingerprint);
			try {
				// The five slots must stay in the same order as the parameters in the JNI
				// signature passed at the call below; a swap would hand Java arguments of the
				// wrong type.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_fileName);
				__args [1] = new JniArgumentValue (native_fingerprint);
				// The int goes across by value as a Java int, so any range check on the iteration
				// count happens on the Java side, not here.
				__args [2] = new JniArgumentValue (iterationNumber);
				// A null Context becomes a null Java reference rather than throwing here; the cast
				// to Java.Lang.Object only reads the wrapper's handle.
				__args [3] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [4] = new JniArgumentValue ((secureStorageInitCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) secureStorageInitCallback).Handle);
				// The lookup key is the Java method name, a dot, then the exact JNI signature;
				// JniPeerMembers resolves and caches the static method ID from it, so the key must
				// change together with the Register attribute if the Java method does.
				_members.StaticMethods.InvokeVoidMethod ("createSecureStorage.(Ljava/lang/String;Ljava/lang/String;ILandroid/content/Context;Lcom/zenmerex/digipass/sdk/utils/securestorage/initialization/SecureStorageInitCallback;)V", __args);
			} finally {
				// Runs even when the Java call throws, so repeated calls cannot pile up local
				// references in the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_fileName);
				JNIEnv.DeleteLocalRef (native_fingerprint);
				// Keeps the managed wrappers reachable until the Java call has returned, so their
				// handles stay valid while Java may still be using them.
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (secureStorageInitCallback);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage']/class[@name='SecureStorage']/method[@name='delete' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='android.content.Context']]"
		[Register ("delete", "(Ljava/lang/String;Landroid/content/Context;)V", "")]
		[Obsolete("Use 'Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage.Delete'. This class will be removed in a future release.")]
		public unsafe static void Delete (string fileName, global::Android.Content.Context context)
		{
			// Same ownership rule as in CreateSecureStorage: this local string reference is freed
			// in the finally block.
			IntPtr native_fileName = JNIEnv.NewString (fileName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_fileName);
				__args [1] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// Only a file name and a Context go across; what is removed, and what happens when
				// nothing matches, is decided on the Java side.
				_members.StaticMethods.InvokeVoidMethod ("delete.(Ljava/lang/String;Landroid/content/Context;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_fileName);
				global::System.GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Resolved once per type and shared by every call above; it holds the Java class reference
		/// and the method IDs looked up through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenmerex/digipass/sdk/utils/securestorage/SecureStorage", typeof (SecureStorage));
	}

	[Register ("com/zenmerex/digipass/sdk/utils/securestorage/SecureStorage", "", "Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorageInvoker")]
	public partial interface ISecureStorage : IJavaObject, IDisposable, IJavaPeerable {

		/// <summary>
		/// The interface keeps its own cache, flagged as an interface, yet it names the same Java
		/// class as the abstract class, so both call the same Java static methods.
		/// </summary>
		private static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenmerex/digipass/sdk/utils/securestorage/SecureStorage", typeof (ISecureStorage), isInterface: true);

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage']/class[@name='SecureStorage']/field[@name='FILENAME_MAX_LENGTH']"
		[Register ("FILENAME_MAX_LENGTH")]
		public const int FilenameMaxLength = 100;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage']/class[@name='SecureStorage']/field[@name='STORAGE_KEY_MAX_LENGTH']"
		[Register ("STORAGE_KEY_MAX_LENGTH")]
		public const int StorageKeyMaxLength = 100;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage']/class[@name='SecureStorage']/field[@name='VERSION']"
		[Register ("VERSION")]

		public const string Version = (string) "5.2.0";

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage']/class[@name='SecureStorage']/method[@name='createSecureStorage' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='android.content.Context'] and parameter[5][@type='com.zenmerex.digipass.sdk.utils.securestorage.initialization.SecureStorageInitCallback']]"
		[Register ("createSecureStorage", "(Ljava/lang/String;Ljava/lang/String;ILandroid/content/Context;Lcom/zenmerex/digipass/sdk/utils/securestorage/initialization/SecureStorageInitCallback;)V", "")]
		public unsafe static void CreateSecureStorage (string fileName, string fingerprint, int iterationNumber, global::Android.Content.Context context, global::Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.Initialization.ISecureStorageInitCallback secureStorageInitCallback)
		{
			// Same marshalling as the abstract class's version, including the release of both
			// strings and the KeepAlive calls in the finally block.
			IntPtr native_fileName = JNIEnv.NewString (fileName);
			IntPtr native_fingerprint = JNIEnv.NewString (fingerprint);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_fileName);
				__args [1] = new JniArgumentValue (native_fingerprint);
				__args [2] = new JniArgumentValue (iterationNumber);
				__args [3] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [4] = new JniArgumentValue ((secureStorageInitCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) secureStorageInitCallback).Handle);
				// Dispatched as a static call through the interface's own cache, not through the
				// deprecated class.
				_members.StaticMethods.InvokeVoidMethod ("createSecureStorage.(Ljava/lang/String;Ljava/lang/String;ILandroid/content/Context;Lcom/zenmerex/digipass/sdk/utils/securestorage/initialization/SecureStorageInitCallback;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_fileName);
				JNIEnv.DeleteLocalRef (native_fingerprint);
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (secureStorageInitCallback);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage']/class[@name='SecureStorage']/method[@name='delete' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='android.content.Context']]"
		[Register ("delete", "(Ljava/lang/String;Landroid/content/Context;)V", "")]
		public unsafe static void Delete (string fileName, global::Android.Content.Context context)
		{
			// As in the other Delete, the Java copy of the file name is a local reference owned
			// here and released in finally.
			IntPtr native_fileName = JNIEnv.NewString (fileName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_fileName);
				__args [1] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				_members.StaticMethods.InvokeVoidMethod ("delete.(Ljava/lang/String;Landroid/content/Context;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_fileName);
				global::System.GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage']/class[@name='SecureStorage.Companion']"
		[Register ("com/zenmerex/digipass/sdk/utils/securestorage/SecureStorage$Companion", DoNotGenerateAcw=true)]
		public sealed class Companion : global::Java.Lang.Object {

			/// <summary>
			/// The "$" in the Java name marks the companion as a nested class of SecureStorage;
			/// instance calls on this wrapper resolve their method IDs through this cache.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenmerex/digipass/sdk/utils/securestorage/SecureStorage$Companion", typeof (Companion));
			// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage']/class[@name='SecureStorage.Companion']/field[@name='FILENAME_MAX_LENGTH']"
			[Register ("FILENAME_MAX_LENGTH")]
			public const int FilenameMaxLength = 100;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage']/class[@name='SecureStorage.Companion']/field[@name='STORAGE_KEY_MAX_LENGTH']"
			[Register ("STORAGE_KEY_MAX_LENGTH")]
			public const int StorageKeyMaxLength = 100;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage']/class[@name='SecureStorage.Companion']/field[@name='VERSION']"
			[Register ("VERSION")]

			public const string Version = (string) "5.2.0";
			// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage']/class[@name='SecureStorage.Companion']/field[@name='a']"
			[Register ("a")]
			public static global::Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage.Companion A {
				// Each read fetches the Java static field "a" afresh instead of caching a wrapper
				// on the .NET side.
				get {
					// The field read yields a local reference, and TransferLocalRef hands it to
					// the wrapper that GetObject returns, which then owns and later releases it.
					return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage.Companion> (_members.StaticFields.GetObjectValue ("a.Lcom/zenmerex/digipass/sdk/utils/securestorage/SecureStorage$Companion;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Handle of the Java class held by the cache, shared by every Companion instance.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// These overrides tell the Java.Lang.Object base which Java class and which .NET type
			/// this wrapper binds to.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return typeof (Companion); }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Wraps an existing Java object; transfer decides whether the new wrapper takes over
			/// the reference it is given or leaves it with the caller.
			/// </summary>
			internal Companion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage']/class[@name='SecureStorage.Companion']/constructor[@name='SecureStorage.Companion' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe Companion () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A handle is already set when the wrapper is being built for an existing Java
				// object, and creating a second Java object would orphan it.
				if (Handle != IntPtr.Zero)
					return;

				// The three steps run in a fixed order: create the Java object for the "()V"
				// constructor, store its handle with ownership, then finish construction so the
				// Java constructor runs against the stored handle.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage']/class[@name='SecureStorage.Companion']/method[@name='createSecureStorage' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='android.content.Context'] and parameter[5][@type='com.zenmerex.digipass.sdk.utils.securestorage.initialization.SecureStorageInitCallback']]"
			[Register ("createSecureStorage", "(Ljava/lang/String;Ljava/lang/String;ILandroid/content/Context;Lcom/zenmerex/digipass/sdk/utils/securestorage/initialization/SecureStorageInitCallback;)V", "")]
			public unsafe void CreateSecureStorage (string fileName, string fingerprint, int iterationNumber, global::Android.Content.Context context, global::Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.Initialization.ISecureStorageInitCallback secureStorageInitCallback)
			{
				IntPtr native_fileName = JNIEnv.NewString (fileName);
				IntPtr native_fingerprint = JNIEnv.NewString (fingerprint);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [5];
					__args [0] = new JniArgumentValue (native_fileName);
					__args [1] = new JniArgumentValue (native_fingerprint);
					__args [2] = new JniArgumentValue (iterationNumber);
					__args [3] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
					__args [4] = new JniArgumentValue ((secureStorageInitCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) secureStorageInitCallback).Handle);
					// Calls the method nonvirtually on this companion instance, so the Java
					// companion's own implementation runs rather than any override.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("createSecureStorage.(Ljava/lang/String;Ljava/lang/String;ILandroid/content/Context;Lcom/zenmerex/digipass/sdk/utils/securestorage/initialization/SecureStorageInitCallback;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_fileName);
					JNIEnv.DeleteLocalRef (native_fingerprint);
					global::System.GC.KeepAlive (context);
					global::System.GC.KeepAlive (secureStorageInitCallback);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.securestorage']/class[@name='SecureStorage.Companion']/method[@name='delete' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='android.content.Context']]"
			[Register ("delete", "(Ljava/lang/String;Landroid/content/Context;)V", "")]
			public unsafe void Delete (string fileName, global::Android.Content.Context context)
			{
				IntPtr native_fileName = JNIEnv.NewString (fileName);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (native_fileName);
					__args [1] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
					// Same nonvirtual dispatch as CreateSecureStorage, with the file name string
					// freed in finally.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("delete.(Ljava/lang/String;Landroid/content/Context;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_fileName);
					global::System.GC.KeepAlive (context);
				}
			}

		}
	}
}
