/*
 * Exposes a Java class of secure-storage error codes to C# through the Android JNI binding layer.
 * The codes are plain C# constants, so reading them needs no Java call. Everything else goes
 * through the one shared _members table: the Instance property reads a Java static field, the
 * type-handle overrides feed the base Java.Lang.Object, and the public constructor creates a new
 * Java object and attaches it.
 */
using System;
using System.Linq;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenmerex.Digipass.Sdk.Utils.Securestorage
{
	/// <summary>
	/// Maps this type to its Java class name; DoNotGenerateAcw stops a Java wrapper class from
	/// being generated, so the existing Java class is used directly.
	/// </summary>
	[Register ("com/zenmerex/digipass/sdk/utils/securestorage/SecureStorageSDKErrorCodes", DoNotGenerateAcw=true)]
	public sealed class SecureStorageSDKErrorCodes : global::Java.Lang.Object {
		// The following are fields from: com.zenmerex.digipass.sdk.utils.securestorage.SecureStorageSDKErrorCodes

		[Register ("BIOMETRIC_AUTHENTICATION_ERROR")]
		public const int BiometricAuthenticationError = -4332;

		/// <summary>
		/// Each value lies between -4333 and -4300. Because these are C# const fields, their values
		/// are copied into any assembly that uses them, so a changed value reaches callers only
		/// when those callers are rebuilt.
		/// </summary>
		[Register ("BIOMETRIC_AUTHENTICATION_FAILED")]
		public const int BiometricAuthenticationFailed = -4327;

		[Register ("BIOMETRIC_AUTH_NOT_ENROLLED_ERROR")]
		public const int BiometricAuthNotEnrolledError = -4328;

		[Register ("BIOMETRIC_KEY_NOT_FOUND")]
		public const int BiometricKeyNotFound = -4331;

		[Register ("BIOMETRIC_NO_HARDWARE_ERROR")]
		public const int BiometricNoHardwareError = -4329;

		[Register ("BIOMETRIC_UNSPECIFIED_ERROR")]
		public const int BiometricUnspecifiedError = -4330;

		[Register ("CONTEXT_NULL")]
		public const int ContextNull = -4306;

		[Register ("ERROR_ANDROID_KEY_STORE")]
		public const int ErrorAndroidKeyStore = -4319;

		[Register ("ERROR_INVALID_ALGORITHM_KEYSTORE")]
		public const int ErrorInvalidAlgorithmKeystore = -4323;

		[Register ("ERROR_IO_KEY_STORE")]
		public const int ErrorIoKeyStore = -4322;

		[Register ("ERROR_LOADING_ANDROID_KEY_STORE")]
		public const int ErrorLoadingAndroidKeyStore = -4320;

		[Register ("ERROR_NO_SUCH_ALGORITHM_KEY_STORE")]
		public const int ErrorNoSuchAlgorithmKeyStore = -4321;

		[Register ("ERROR_NO_SUCH_PROVIDER_KEYSTORE")]
		public const int ErrorNoSuchProviderKeystore = -4324;

		[Register ("INCORRECT_GETTER")]
		public const int IncorrectGetter = -4315;

		[Register ("INITIALIZATION_FRAGMENTACTIVITY_NULL")]
		public const int InitializationFragmentactivityNull = -4333;

		[Register ("INTERNAL_ERROR")]
		public const int InternalError = -4300;

		[Register ("INVALID_TIMEOUT_VALUE")]
		public const int InvalidTimeoutValue = -4326;

		[Register ("ITERATION_COUNT_INCORRECT")]
		public const int IterationCountIncorrect = -4307;

		[Register ("KEY_INCORRECT_FORMAT")]
		public const int KeyIncorrectFormat = -4310;

		[Register ("KEY_INCORRECT_LENGTH")]
		public const int KeyIncorrectLength = -4309;

		[Register ("KEY_NULL")]
		public const int KeyNull = -4308;

		[Register ("STORAGE_CORRUPTED_HMAC_INCONSISTENT")]
		public const int StorageCorruptedHmacInconsistent = -4316;

		[Register ("STORAGE_CORRUPTED_KEY_CORRUPTED")]
		public const int StorageCorruptedKeyCorrupted = -4325;

		[Register ("STORAGE_NAME_INCORRECT_FORMAT")]
		public const int StorageNameIncorrectFormat = -4303;

		[Register ("STORAGE_NAME_INCORRECT_LENGTH")]
		public const int StorageNameIncorrectLength = -4302;

		[Register ("STORAGE_NAME_NULL")]
		public const int StorageNameNull = -4301;

		[Register ("UNKNOWN_KEY")]
		public const int UnknownKey = -4311;

		[Register ("UNKNOWN_STORAGE")]
		public const int UnknownStorage = -4304;

		[Register ("UNREADABLE_STORAGE")]
		public const int UnreadableStorage = -4305;

		[Register ("UNRECOVERABLE_KEY")]
		public const int UnrecoverableKey = -4317;

		[Register ("UNSUPPORTED_VERSION")]
		public const int UnsupportedVersion = -4318;

		[Register ("VALUE_INCORRECT_FORMAT")]
		public const int ValueIncorrectFormat = -4314;

		[Register ("VALUE_NULL")]
		public const int ValueNull = -4312;

		/// <summary>
		/// Each get reads the Java static field INSTANCE through JNI instead of caching it on the
		/// C# side.
		/// </summary>
		[Register ("INSTANCE")]
		public static global::Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.SecureStorageSDKErrorCodes Instance {
			get {
				// The field signature string must match the Java field's name and type exactly or
				// the lookup fails at run time; TransferLocalRef hands the returned local
				// reference to the wrapper, which releases it, and the trailing ! asserts the
				// field is not null.
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.SecureStorageSDKErrorCodes> (_members.StaticFields.GetObjectValue ("INSTANCE.Lcom/zenmerex/digipass/sdk/utils/securestorage/SecureStorageSDKErrorCodes;").Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Handle of the Java class, taken from the same _members table as ThresholdClass.
		/// </summary>
		internal static new nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Single per-type table of JNI class and member lookups that every property and
		/// constructor here goes through.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenmerex/digipass/sdk/utils/securestorage/SecureStorageSDKErrorCodes", typeof (SecureStorageSDKErrorCodes));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override nint ThresholdClass {
			// Lets the base Java.Lang.Object resolve Java members against this class rather than
			// its parent.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the binding runtime to wrap a Java object that already exists; transfer says
		/// whether the wrapper takes ownership of the reference.
		/// </summary>
		internal SecureStorageSDKErrorCodes (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2055", Justification = "_members.JniPeerType.PeerReference.Handle will return the JNI handle for typeof(SecureStorageSDKErrorCodes)")]
		[Register (".ctor", "()V", "")]
		public unsafe SecureStorageSDKErrorCodes () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle was already set during construction, a Java object exists, and creating
			// another would leave two Java objects behind one C# wrapper.
			if (Handle != IntPtr.Zero)
				return;

			// Two-phase creation: StartCreateInstance makes the Java object with the no-argument
			// "()V" constructor, SetHandle binds it to this wrapper, then FinishCreateInstance
			// completes construction; the steps must stay in this order.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}
	}
}
