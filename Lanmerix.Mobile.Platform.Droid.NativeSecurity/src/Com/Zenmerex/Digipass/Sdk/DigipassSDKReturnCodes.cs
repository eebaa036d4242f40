/*
 * Exposes the integer status codes of a Java class to C# as compile-time const fields. They sit
 * inside a sealed Java.Lang.Object binding that carries only the peer plumbing needed to tie the
 * managed type to that Java class. Zero means success, and every other value is negative: -4001 to
 * -4087 with gaps, plus -4999 for the catch-all code. The class-handle, threshold and peer-member
 * properties all read from one static peer-members object. Reading a constant needs no JNI call
 * and no instance, because C# inlines const values into the calling code at compile time.
 */
using System;
using Android.Runtime;

namespace Com.Zenmerex.Digipass.Sdk
{
	/// <summary>
	/// Binds this type to the named Java class, and DoNotGenerateAcw=true stops the build from
	/// emitting an Android Callable Wrapper for it. Two pairs of constants share values:
	/// SerialNumberSuffixNull and SerialNumberNull are both -4009, and
	/// SerialNumberSuffixIncorrectLength and SerialNumberIncorrectLength are both -4010, with the
	/// suffix names marked obsolete. A switch that uses both members of a pair as case labels fails
	/// to compile as a duplicate label, so map codes to messages through the non-obsolete names. No
	/// constant here uses -4040 to -4043, -4046 to -4050, -4057, -4058 or -4060 to -4062.
	/// </summary>
	[global::Android.Runtime.Register ("com/zenmerex/digipass/sdk/DigipassSDKReturnCodes", DoNotGenerateAcw=true)]
	public sealed class DigipassSDKReturnCodes : global::Java.Lang.Object {
		/// <summary>
		/// Raw JNI class handle for the bound Java class, visible only inside this assembly. It
		/// needs no instance because it reads the static _members field rather than any per-object
		/// state.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				// Follows _members to its JniPeerType and returns the handle of that type's peer
				// reference. ThresholdClass returns the same value, so the two always name the
				// same Java class as long as both keep reading from _members.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hidden from debugger variable views and from editor completion because it is runtime
		/// plumbing, not part of the class's usable surface; callers only need the constants.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Every instance returns the one static _members object. Per-instance member lookups
			// and the static class_ref therefore share the same class information.
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, this tells the Java.Lang.Object base which Java class and
		/// which managed type mark this binding's level in the type hierarchy. Because the class is
		/// sealed, no managed subclass can sit below that level.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Returns the same JNI class handle as class_ref, drawn from the same _members source.
			// If either property is changed to read from somewhere else, the two can start to
			// disagree about the bound class.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Hidden from the debugger and from completion like the other peer plumbing above.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Returns the managed type stored in _members, which is typeof(DigipassSDKReturnCodes)
			// as passed to the XAPeerMembers constructor below.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Built once during type initialization and shared by all instances and static accessors.
		/// The Java class name string here must match the one in the Register attribute on the
		/// class character for character, slashes included. If the two differ, lookups through
		/// _members use a different name than the one the type is registered under.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =
			new XAPeerMembers ("com/zenmerex/digipass/sdk/DigipassSDKReturnCodes", typeof (DigipassSDKReturnCodes));

		/// <summary>
		/// The only constructor, and it is internal, so code outside this assembly cannot create
		/// instances with new. This (IntPtr, JniHandleOwnership) signature is the one the Android
		/// runtime uses to wrap an existing Java object: javaReference is the JNI handle, and
		/// transfer says what the wrapper does with ownership of that reference. The body is empty
		/// because the base Java.Lang.Object constructor does all the handle bookkeeping. The
		/// constants that follow are not declared in numeric order (for example -4016, -4015 and
		/// -4014 in that order, and -4085 after -4087). Code that lists them by reflection should
		/// therefore sort by value rather than rely on declaration order.
		/// </summary>
		internal DigipassSDKReturnCodes (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='SUCCESS']"
		[global::Android.Runtime.Register ("SUCCESS")]
		public const int Success = 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='XFAD_NULL']"
		[global::Android.Runtime.Register ("XFAD_NULL")]
		public const int XfadNull = -4017;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='XFAD_INCORRECT_LENGTH']"
		[global::Android.Runtime.Register ("XFAD_INCORRECT_LENGTH")]
		public const int XfadIncorrectLength = -4018;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='XFAD_INCORRECT_FORMAT']"
		[global::Android.Runtime.Register ("XFAD_INCORRECT_FORMAT")]
		public const int XfadIncorrectFormat = -4019;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='XERC_INCORRECT_LENGTH']"
		[global::Android.Runtime.Register ("XERC_INCORRECT_LENGTH")]
		public const int XercIncorrectLength = -4020;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='XERC_INCORRECT_FORMAT']"
		[global::Android.Runtime.Register ("XERC_INCORRECT_FORMAT")]
		public const int XercIncorrectFormat = -4021;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='SHARED_SECRET_TOO_LONG']"
		[global::Android.Runtime.Register ("SHARED_SECRET_TOO_LONG")]
		public const int SharedSecretTooLong = -4022;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='ACTIVATION_CODE_INVALID']"
		[global::Android.Runtime.Register ("ACTIVATION_CODE_INVALID")]
		public const int ActivationCodeInvalid = -4023;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='REACTIVATION_LOCK']"
		[global::Android.Runtime.Register ("REACTIVATION_LOCK")]
		public const int ReactivationLock = -4024;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='PASSWORD_NULL']"
		[global::Android.Runtime.Register ("PASSWORD_NULL")]
		public const int PasswordNull = -4025;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='PASSWORD_LENGTH_TOO_SHORT']"
		[global::Android.Runtime.Register ("PASSWORD_LENGTH_TOO_SHORT")]
		public const int PasswordLengthTooShort = -4026;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='PASSWORD_LENGTH_TOO_LONG']"
		[global::Android.Runtime.Register ("PASSWORD_LENGTH_TOO_LONG")]
		public const int PasswordLengthTooLong = -4027;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='PASSWORD_WEAK']"
		[global::Android.Runtime.Register ("PASSWORD_WEAK")]
		public const int PasswordWeak = -4028;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='PASSWORD_WRONG']"
		[global::Android.Runtime.Register ("PASSWORD_WRONG")]
		public const int PasswordWrong = -4029;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='PASSWORD_LOCK']"
		[global::Android.Runtime.Register ("PASSWORD_LOCK")]
		public const int PasswordLock = -4030;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='STATUS_INVALID']"
		[global::Android.Runtime.Register ("STATUS_INVALID")]
		public const int StatusInvalid = -4031;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='CRYPTO_APPLICATION_INDEX_INVALID']"
		[global::Android.Runtime.Register ("CRYPTO_APPLICATION_INDEX_INVALID")]
		public const int CryptoApplicationIndexInvalid = -4032;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='APPLICATION_DISABLED']"
		[global::Android.Runtime.Register ("APPLICATION_DISABLED")]
		public const int ApplicationDisabled = -4033;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='CHALLENGE_NULL']"
		[global::Android.Runtime.Register ("CHALLENGE_NULL")]
		public const int ChallengeNull = -4034;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='CHALLENGE_INCORRECT_LENGTH']"
		[global::Android.Runtime.Register ("CHALLENGE_INCORRECT_LENGTH")]
		public const int ChallengeIncorrectLength = -4035;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='DATA_FIELDS_ARRAY_NULL']"
		[global::Android.Runtime.Register ("DATA_FIELDS_ARRAY_NULL")]
		public const int DataFieldsArrayNull = -4036;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='DATA_FIELDS_NUMBER_INVALID']"
		[global::Android.Runtime.Register ("DATA_FIELDS_NUMBER_INVALID")]
		public const int DataFieldsNumberInvalid = -4037;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='DATA_FIELD_NULL']"
		[global::Android.Runtime.Register ("DATA_FIELD_NULL")]
		public const int DataFieldNull = -4038;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='DATA_FIELD_INCORRECT_LENGTH']"
		[global::Android.Runtime.Register ("DATA_FIELD_INCORRECT_LENGTH")]
		public const int DataFieldIncorrectLength = -4039;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='STATIC_VECTOR_NULL']"
		[global::Android.Runtime.Register ("STATIC_VECTOR_NULL")]
		public const int StaticVectorNull = -4001;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='STATIC_VECTOR_INCORRECT_LENGTH']"
		[global::Android.Runtime.Register ("STATIC_VECTOR_INCORRECT_LENGTH")]
		public const int StaticVectorIncorrectLength = -4002;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='STATIC_VECTOR_INCORRECT_FORMAT']"
		[global::Android.Runtime.Register ("STATIC_VECTOR_INCORRECT_FORMAT")]
		public const int StaticVectorIncorrectFormat = -4003;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='DYNAMIC_VECTOR_NULL']"
		[global::Android.Runtime.Register ("DYNAMIC_VECTOR_NULL")]
		public const int DynamicVectorNull = -4004;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='DYNAMIC_VECTOR_INCORRECT_LENGTH']"
		[global::Android.Runtime.Register ("DYNAMIC_VECTOR_INCORRECT_LENGTH")]
		public const int DynamicVectorIncorrectLength = -4005;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='DYNAMIC_VECTOR_INCORRECT_FORMAT']"
		[global::Android.Runtime.Register ("DYNAMIC_VECTOR_INCORRECT_FORMAT")]
		public const int DynamicVectorIncorrectFormat = -4006;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='ENCRYPTION_KEY_NULL']"
		[global::Android.Runtime.Register ("ENCRYPTION_KEY_NULL")]
		public const int EncryptionKeyNull = -4007;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='ENCRYPTION_KEY_INCORRECT_LENGTH']"
		[global::Android.Runtime.Register ("ENCRYPTION_KEY_INCORRECT_LENGTH")]
		public const int EncryptionKeyIncorrectLength = -4008;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='SERIAL_NUMBER_NULL']"
		[global::Android.Runtime.Register ("SERIAL_NUMBER_NULL")]
		public const int SerialNumberNull = -4009;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='SERIAL_NUMBER_INCORRECT_LENGTH']"
		[global::Android.Runtime.Register ("SERIAL_NUMBER_INCORRECT_LENGTH")]
		public const int SerialNumberIncorrectLength = -4010;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='ACTIVATION_CODE_NULL']"
		[global::Android.Runtime.Register ("ACTIVATION_CODE_NULL")]
		public const int ActivationCodeNull = -4011;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='ACTIVATION_CODE_INCORRECT_LENGTH']"
		[global::Android.Runtime.Register ("ACTIVATION_CODE_INCORRECT_LENGTH")]
		public const int ActivationCodeIncorrectLength = -4012;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='ACTIVATION_CODE_INCORRECT_FORMAT']"
		[global::Android.Runtime.Register ("ACTIVATION_CODE_INCORRECT_FORMAT")]
		public const int ActivationCodeIncorrectFormat = -4013;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='ERC_INVALID']"
		[global::Android.Runtime.Register ("ERC_INVALID")]
		public const int ErcInvalid = -4016;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='ERC_INCORRECT_FORMAT']"
		[global::Android.Runtime.Register ("ERC_INCORRECT_FORMAT")]
		public const int ErcIncorrectFormat = -4015;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='ERC_INCORRECT_LENGTH']"
		[global::Android.Runtime.Register ("ERC_INCORRECT_LENGTH")]
		public const int ErcIncorrectLength = -4014;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='SERIAL_NUMBER_SUFFIX_NULL']"
		[global::Android.Runtime.Register ("SERIAL_NUMBER_SUFFIX_NULL")]
		[global::System.Obsolete ("deprecated")]
		public const int SerialNumberSuffixNull = -4009;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='SERIAL_NUMBER_SUFFIX_INCORRECT_LENGTH']"
		[global::Android.Runtime.Register ("SERIAL_NUMBER_SUFFIX_INCORRECT_LENGTH")]
		[global::System.Obsolete ("deprecated")]
		public const int SerialNumberSuffixIncorrectLength = -4010;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='SERVER_PUBLIC_KEY_INCORRECT_LENGTH']"
		[global::Android.Runtime.Register ("SERVER_PUBLIC_KEY_INCORRECT_LENGTH")]
		public const int ServerPublicKeyIncorrectLength = -4045;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='CHALLENGE_CHARACTER_INVALID']"
		[global::Android.Runtime.Register ("CHALLENGE_CHARACTER_INVALID")]
		public const int ChallengeCharacterInvalid = -4044;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='CRYPTO_MECANISM_INVALID']"
		[global::Android.Runtime.Register ("CRYPTO_MECANISM_INVALID")]
		public const int CryptoMecanismInvalid = -4051;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='CRYPTO_MODE_INVALID']"
		[global::Android.Runtime.Register ("CRYPTO_MODE_INVALID")]
		public const int CryptoModeInvalid = -4052;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='KEY_NULL']"
		[global::Android.Runtime.Register ("KEY_NULL")]
		public const int KeyNull = -4053;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='KEY_INCORRECT_LENGTH']"
		[global::Android.Runtime.Register ("KEY_INCORRECT_LENGTH")]
		public const int KeyIncorrectLength = -4054;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='INPUT_DATA_NULL']"
		[global::Android.Runtime.Register ("INPUT_DATA_NULL")]
		public const int InputDataNull = -4055;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='INPUT_DATA_INCORRECT_LENGTH']"
		[global::Android.Runtime.Register ("INPUT_DATA_INCORRECT_LENGTH")]
		public const int InputDataIncorrectLength = -4056;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='INITIAL_VECTOR_INCORRECT_LENGTH']"
		[global::Android.Runtime.Register ("INITIAL_VECTOR_INCORRECT_LENGTH")]
		public const int InitialVectorIncorrectLength = -4059;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='TOKEN_DERIVATION_NOT_SUPPORTED']"
		[global::Android.Runtime.Register ("TOKEN_DERIVATION_NOT_SUPPORTED")]
		public const int TokenDerivationNotSupported = -4063;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='PLATFORM_FINGERPRINT_NOT_DEFINED']"
		[global::Android.Runtime.Register ("PLATFORM_FINGERPRINT_NOT_DEFINED")]
		public const int PlatformFingerprintNotDefined = -4064;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='DATA_FIELDS_NOT_CONTIGUOUS']"
		[global::Android.Runtime.Register ("DATA_FIELDS_NOT_CONTIGUOUS")]
		public const int DataFieldsNotContiguous = -4065;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='NOT_PASSWORD_PROTECTED']"
		[global::Android.Runtime.Register ("NOT_PASSWORD_PROTECTED")]
		public const int NotPasswordProtected = -4066;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='SECURE_CHANNEL_MESSAGE_NULL']"
		[global::Android.Runtime.Register ("SECURE_CHANNEL_MESSAGE_NULL")]
		public const int SecureChannelMessageNull = -4067;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='SECURE_CHANNEL_MESSAGE_INCORRECT_FORMAT']"
		[global::Android.Runtime.Register ("SECURE_CHANNEL_MESSAGE_INCORRECT_FORMAT")]
		public const int SecureChannelMessageIncorrectFormat = -4068;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='SECURE_CHANNEL_MESSAGE_INCORRECT_LENGTH']"
		[global::Android.Runtime.Register ("SECURE_CHANNEL_MESSAGE_INCORRECT_LENGTH")]
		public const int SecureChannelMessageIncorrectLength = -4069;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='SECURE_CHANNEL_MESSAGE_INCORRECT_TYPE']"
		[global::Android.Runtime.Register ("SECURE_CHANNEL_MESSAGE_INCORRECT_TYPE")]
		public const int SecureChannelMessageIncorrectType = -4070;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='SECURE_CHANNEL_MESSAGE_SIGNATURE_INVALID']"
		[global::Android.Runtime.Register ("SECURE_CHANNEL_MESSAGE_SIGNATURE_INVALID")]
		public const int SecureChannelMessageSignatureInvalid = -4071;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='JAILBREAK_STATUS_INVALID']"
		[global::Android.Runtime.Register ("JAILBREAK_STATUS_INVALID")]
		public const int JailbreakStatusInvalid = -4072;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='SECURE_CHANNEL_MESSAGE_STATIC_VECTOR_INCONSISTENT']"
		[global::Android.Runtime.Register ("SECURE_CHANNEL_MESSAGE_STATIC_VECTOR_INCONSISTENT")]
		public const int SecureChannelMessageStaticVectorInconsistent = -4073;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='PLATFORM_ACTIVATION_KEY_INVALID']"
		[global::Android.Runtime.Register ("PLATFORM_ACTIVATION_KEY_INVALID")]
		public const int PlatformActivationKeyInvalid = -4074;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='MULTI_DEVICE_ACTIVATION_DISABLED']"
		[global::Android.Runtime.Register ("MULTI_DEVICE_ACTIVATION_DISABLED")]
		public const int MultiDeviceActivationDisabled = -4075;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='LICENSE_INCORRECT']"
		[global::Android.Runtime.Register ("LICENSE_INCORRECT")]
		public const int LicenseIncorrect = -4076;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='SECURE_CHANNEL_MESSAGE_INCORRECT_TARGET']"
		[global::Android.Runtime.Register ("SECURE_CHANNEL_MESSAGE_INCORRECT_TARGET")]
		public const int SecureChannelMessageIncorrectTarget = -4077;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='MULTI_DEVICE_ACTIVATION_ENABLED']"
		[global::Android.Runtime.Register ("MULTI_DEVICE_ACTIVATION_ENABLED")]
		public const int MultiDeviceActivationEnabled = -4078;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='SECURE_CHANNEL_DISABLED']"
		[global::Android.Runtime.Register ("SECURE_CHANNEL_DISABLED")]
		public const int SecureChannelDisabled = -4079;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='CLIENT_SCORE_DISABLED']"
		[global::Android.Runtime.Register ("CLIENT_SCORE_DISABLED")]
		public const int ClientScoreDisabled = -4080;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='SCORE_INVALID']"
		[global::Android.Runtime.Register ("SCORE_INVALID")]
		public const int ScoreInvalid = -4081;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='SECURE_CHANNEL_MESSAGE_BODY_NULL_OR_EMPTY']"
		[global::Android.Runtime.Register ("SECURE_CHANNEL_MESSAGE_BODY_NULL_OR_EMPTY")]
		public const int SecureChannelMessageBodyNullOrEmpty = -4082;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='SECURE_CHANNEL_MESSAGE_BODY_INCORRECT_LENGTH']"
		[global::Android.Runtime.Register ("SECURE_CHANNEL_MESSAGE_BODY_INCORRECT_LENGTH")]
		public const int SecureChannelMessageBodyIncorrectLength = -4083;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='SECURE_CHANNEL_MESSAGE_BODY_INCORRECT_FORMAT']"
		[global::Android.Runtime.Register ("SECURE_CHANNEL_MESSAGE_BODY_INCORRECT_FORMAT")]
		public const int SecureChannelMessageBodyIncorrectFormat = -4084;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='PROVIDED_PASSWORD_AS_STRING_LENGTH_TOO_SHORT']"
		[global::Android.Runtime.Register ("PROVIDED_PASSWORD_AS_STRING_LENGTH_TOO_SHORT")]
		public const int ProvidedPasswordAsStringLengthTooShort = -4086;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='PROVIDED_PASSWORD_AS_STRING_LENGTH_TOO_LONG']"
		[global::Android.Runtime.Register ("PROVIDED_PASSWORD_AS_STRING_LENGTH_TOO_LONG")]
		public const int ProvidedPasswordAsStringLengthTooLong = -4087;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='PROTECTION_TYPE_NOT_SUPPORTED']"
		[global::Android.Runtime.Register ("PROTECTION_TYPE_NOT_SUPPORTED")]
		public const int ProtectionTypeNotSupported = -4085;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/class[@name='DigipassSDKReturnCodes']/field[@name='UNKNOWN_ERROR']"
		[global::Android.Runtime.Register ("UNKNOWN_ERROR")]
		public const int UnknownError = -4999;
	}
}
