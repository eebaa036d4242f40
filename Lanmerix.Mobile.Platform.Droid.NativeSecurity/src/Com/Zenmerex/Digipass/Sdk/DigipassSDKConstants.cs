/*
 * Gives C# code the SDK's numeric codes and size limits as compile-time constants, each tied by
 * its Register attribute to the Java field of the same upper-case name. It also supplies an
 * invoker that wraps a Java object handle as IDigipassSDKConstants. The constant holder is
 * abstract and has an internal constructor, so it is only a place to read values from. Every
 * constant carries an Obsolete attribute that points to the member of the same name on
 * IDigipassSDKConstants, so each use raises an obsolete warning. The invoker checks a handle
 * against the Java class before wrapping it, keeps its own global reference to the object's
 * runtime class, and frees that reference on Dispose.
 */
using System;
using Android.Runtime;
using Java.Interop;
namespace Com.Zenmerex.Digipass.Sdk
{
	/// <summary>
	/// DoNotGenerateAcw stops the Android build from emitting a Java wrapper for this type; the
	/// type maps onto the Java class named in Register.
	/// </summary>
	[Register ("com/zenmerex/digipass/sdk/DigipassSDKConstants", DoNotGenerateAcw = true)]
	[global::System.Obsolete ("Use the 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants' type. This class will be removed in a future release.")]
	public abstract class DigipassSDKConstants : global::Java.Lang.Object
	{
		/// <summary>
		/// Because these are const, their values are copied into every assembly that uses them at
		/// build time, so changing a value here only reaches callers once they are rebuilt. The
		/// cipher mechanism codes are DES 1, DES3 2 and AES 3, declared here in name order rather
		/// than value order.
		/// </summary>
		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.CipherMechanismAes'. This class will be removed in a future release.")]
		[Register ("CIPHER_MECHANISM_AES")]
		public const sbyte CipherMechanismAes = (sbyte) 3;

		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.CipherMechanismDes'. This class will be removed in a future release.")]
		[Register ("CIPHER_MECHANISM_DES")]
		public const sbyte CipherMechanismDes = (sbyte) 1;

		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.CipherMechanismDes3'. This class will be removed in a future release.")]
		[Register ("CIPHER_MECHANISM_DES3")]
		public const sbyte CipherMechanismDes3 = (sbyte) 2;

		/// <summary>
		/// The cipher mode codes run ECB 1, CBC 2, CFB 3 and CTR 4. They reuse the same small sbyte
		/// values as the mechanism group, so a bare 2 could mean DES3 or CBC; the parameter it is
		/// passed to decides which.
		/// </summary>
		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.CipherModeCbc'. This class will be removed in a future release.")]
		[Register ("CIPHER_MODE_CBC")]
		public const sbyte CipherModeCbc = (sbyte) 2;

		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.CipherModeCfb'. This class will be removed in a future release.")]
		[Register ("CIPHER_MODE_CFB")]
		public const sbyte CipherModeCfb = (sbyte) 3;

		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.CipherModeCtr'. This class will be removed in a future release.")]
		[Register ("CIPHER_MODE_CTR")]
		public const sbyte CipherModeCtr = (sbyte) 4;

		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.CipherModeEcb'. This class will be removed in a future release.")]
		[Register ("CIPHER_MODE_ECB")]
		public const sbyte CipherModeEcb = (sbyte) 1;

		/// <summary>
		/// The crypto application indexes are int rather than sbyte and start at 1, not 0, running
		/// from App1 = 1 to App8 = 8, so an index used as a zero-based array slot needs 1
		/// subtracted first.
		/// </summary>
		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.CryptoApplicationIndexApp1'. This class will be removed in a future release.")]
		[Register ("CRYPTO_APPLICATION_INDEX_APP_1")]
		public const int CryptoApplicationIndexApp1 = (int) 1;

		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.CryptoApplicationIndexApp2'. This class will be removed in a future release.")]
		[Register ("CRYPTO_APPLICATION_INDEX_APP_2")]
		public const int CryptoApplicationIndexApp2 = (int) 2;

		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.CryptoApplicationIndexApp3'. This class will be removed in a future release.")]
		[Register ("CRYPTO_APPLICATION_INDEX_APP_3")]
		public const int CryptoApplicationIndexApp3 = (int) 3;

		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.CryptoApplicationIndexApp4'. This class will be removed in a future release.")]
		[Register ("CRYPTO_APPLICATION_INDEX_APP_4")]
		public const int CryptoApplicationIndexApp4 = (int) 4;

		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.CryptoApplicationIndexApp5'. This class will be removed in a future release.")]
		[Register ("CRYPTO_APPLICATION_INDEX_APP_5")]
		public const int CryptoApplicationIndexApp5 = (int) 5;

		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.CryptoApplicationIndexApp6'. This class will be removed in a future release.")]
		[Register ("CRYPTO_APPLICATION_INDEX_APP_6")]
		public const int CryptoApplicationIndexApp6 = (int) 6;

		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.CryptoApplicationIndexApp7'. This class will be removed in a future release.")]
		[Register ("CRYPTO_APPLICATION_INDEX_APP_7")]
		public const int CryptoApplicationIndexApp7 = (int) 7;

		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.CryptoApplicationIndexApp8'. This class will be removed in a future release.")]
		[Register ("CRYPTO_APPLICATION_INDEX_APP_8")]
		public const int CryptoApplicationIndexApp8 = (int) 8;

		/// <summary>
		/// The hash codes run MD5 1, SHA-1 2, SHA-256 3 and SM3 4, with no code 0 in this group.
		/// </summary>
		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.HashMd5'. This class will be removed in a future release.")]
		[Register ("HASH_MD5")]
		public const sbyte HashMd5 = (sbyte) 1;

		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.HashSha1'. This class will be removed in a future release.")]
		[Register ("HASH_SHA_1")]
		public const sbyte HashSha1 = (sbyte) 2;

		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.HashSha256'. This class will be removed in a future release.")]
		[Register ("HASH_SHA_256")]
		public const sbyte HashSha256 = (sbyte) 3;

		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.HashSm3'. This class will be removed in a future release.")]
		[Register ("HASH_SM3")]
		public const sbyte HashSm3 = (sbyte) 4;

		/// <summary>
		/// The jailbreak status codes are NA 0, Safe 1 and Unsafe 2; since NA is 0, an sbyte left
		/// at its default value reads as NA rather than as Safe.
		/// </summary>
		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.JailbreakStatusNa'. This class will be removed in a future release.")]
		[Register ("JAILBREAK_STATUS_NA")]
		public const sbyte JailbreakStatusNa = (sbyte) 0;

		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.JailbreakStatusSafe'. This class will be removed in a future release.")]
		[Register ("JAILBREAK_STATUS_SAFE")]
		public const sbyte JailbreakStatusSafe = (sbyte) 1;

		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.JailbreakStatusUnsafe'. This class will be removed in a future release.")]
		[Register ("JAILBREAK_STATUS_UNSAFE")]
		public const sbyte JailbreakStatusUnsafe = (sbyte) 2;

		/// <summary>
		/// LengthDataFieldMax (16) and LengthDataFieldMaxEnhancedSecurity (32000) are two separate
		/// int limits for the same kind of field; the second is 2000 times the first.
		/// </summary>
		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.LengthDataFieldMax'. This class will be removed in a future release.")]
		[Register ("LENGTH_DATA_FIELD_MAX")]
		public const int LengthDataFieldMax = (int) 16;

		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.LengthDataFieldMaxEnhancedSecurity'. This class will be removed in a future release.")]
		[Register ("LENGTH_DATA_FIELD_MAX_ENHANCED_SECURITY")]
		public const int LengthDataFieldMaxEnhancedSecurity = (int) 32000;

		/// <summary>
		/// LengthEncryptionKey happens to equal LengthDataFieldMax at 16, but the two are
		/// independent constants, so changing one leaves the other as it is.
		/// </summary>
		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.LengthEncryptionKey'. This class will be removed in a future release.")]
		[Register ("LENGTH_ENCRYPTION_KEY")]
		public const int LengthEncryptionKey = (int) 16;

		/// <summary>
		/// LengthServerPublicKeyMax is 1024 and LengthSharedSecretMax is 512, which is half of it;
		/// both are int maximums, not fixed sizes.
		/// </summary>
		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.LengthServerPublicKeyMax'. This class will be removed in a future release.")]
		[Register ("LENGTH_SERVER_PUBLIC_KEY_MAX")]
		public const int LengthServerPublicKeyMax = (int) 1024;

		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.LengthSharedSecretMax'. This class will be removed in a future release.")]
		[Register ("LENGTH_SHARED_SECRET_MAX")]
		public const int LengthSharedSecretMax = (int) 512;

		/// <summary>
		/// ScoreMin 0 and ScoreMax 7 give the two ends of the score range; a check written as
		/// ScoreMin &lt;= s &amp;&amp; s &lt;= ScoreMax admits the eight values 0 through 7.
		/// </summary>
		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.ScoreMax'. This class will be removed in a future release.")]
		[Register ("SCORE_MAX")]
		public const sbyte ScoreMax = (sbyte) 7;

		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.ScoreMin'. This class will be removed in a future release.")]
		[Register ("SCORE_MIN")]
		public const sbyte ScoreMin = (sbyte) 0;

		/// <summary>
		/// The message protection codes are None 0, HmacAesctr 1 and Hmac 17, so they are not
		/// contiguous; code that loops from 0 up to the largest value would hit fifteen values that
		/// are not defined here. All three fit in sbyte, whose maximum is 127.
		/// </summary>
		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.SecureChannelMessageProtectionHmac'. This class will be removed in a future release.")]
		[Register ("SECURE_CHANNEL_MESSAGE_PROTECTION_HMAC")]
		public const sbyte SecureChannelMessageProtectionHmac = (sbyte) 17;

		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.SecureChannelMessageProtectionHmacAesctr'. This class will be removed in a future release.")]
		[Register ("SECURE_CHANNEL_MESSAGE_PROTECTION_HMAC_AESCTR")]
		public const sbyte SecureChannelMessageProtectionHmacAesctr = (sbyte) 1;

		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.SecureChannelMessageProtectionNone'. This class will be removed in a future release.")]
		[Register ("SECURE_CHANNEL_MESSAGE_PROTECTION_NONE")]
		public const sbyte SecureChannelMessageProtectionNone = (sbyte) 0;

		/// <summary>
		/// The secure channel message types are LicenseActivation 0, InstanceActivation 1,
		/// Deactivation 2, Request 3, Response 4 and InformationMessage 36; the gap after 4 means
		/// these values cannot serve as dense array indexes.
		/// </summary>
		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.SecureChannelMessageTypeDeactivation'. This class will be removed in a future release.")]
		[Register ("SECURE_CHANNEL_MESSAGE_TYPE_DEACTIVATION")]
		public const sbyte SecureChannelMessageTypeDeactivation = (sbyte) 2;

		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.SecureChannelMessageTypeInformationMessage'. This class will be removed in a future release.")]
		[Register ("SECURE_CHANNEL_MESSAGE_TYPE_INFORMATION_MESSAGE")]
		public const sbyte SecureChannelMessageTypeInformationMessage = (sbyte) 36;

		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.SecureChannelMessageTypeInstanceActivation'. This class will be removed in a future release.")]
		[Register ("SECURE_CHANNEL_MESSAGE_TYPE_INSTANCE_ACTIVATION")]
		public const sbyte SecureChannelMessageTypeInstanceActivation = (sbyte) 1;

		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.SecureChannelMessageTypeLicenseActivation'. This class will be removed in a future release.")]
		[Register ("SECURE_CHANNEL_MESSAGE_TYPE_LICENSE_ACTIVATION")]
		public const sbyte SecureChannelMessageTypeLicenseActivation = (sbyte) 0;

		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.SecureChannelMessageTypeRequest'. This class will be removed in a future release.")]
		[Register ("SECURE_CHANNEL_MESSAGE_TYPE_REQUEST")]
		public const sbyte SecureChannelMessageTypeRequest = (sbyte) 3;

		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.SecureChannelMessageTypeResponse'. This class will be removed in a future release.")]
		[Register ("SECURE_CHANNEL_MESSAGE_TYPE_RESPONSE")]
		public const sbyte SecureChannelMessageTypeResponse = (sbyte) 4;

		/// <summary>
		/// The status codes run NotActivated 0, Activated 1, Locked 2, GenerateInvalidOtp 3 and
		/// PreActivated 4, so an sbyte left at its default value reads as NotActivated.
		/// </summary>
		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.StatusActivated'. This class will be removed in a future release.")]
		[Register ("STATUS_ACTIVATED")]
		public const sbyte StatusActivated = (sbyte) 1;

		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.StatusGenerateInvalidOtp'. This class will be removed in a future release.")]
		[Register ("STATUS_GENERATE_INVALID_OTP")]
		public const sbyte StatusGenerateInvalidOtp = (sbyte) 3;

		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.StatusLocked'. This class will be removed in a future release.")]
		[Register ("STATUS_LOCKED")]
		public const sbyte StatusLocked = (sbyte) 2;

		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.StatusNotActivated'. This class will be removed in a future release.")]
		[Register ("STATUS_NOT_ACTIVATED")]
		public const sbyte StatusNotActivated = (sbyte) 0;

		[global::System.Obsolete ("Use 'Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstants.StatusPreActivated'. This class will be removed in a future release.")]
		[Register ("STATUS_PRE_ACTIVATED")]
		public const sbyte StatusPreActivated = (sbyte) 4;

		/// <summary>
		/// Together with abstract, this internal constructor means code outside this assembly can
		/// neither create nor subclass the type; the constants are its only usable members.
		/// </summary>
		internal DigipassSDKConstants ()
		{
		}
	}

	/// <summary>
	/// Registered under the same Java class name as DigipassSDKConstants, so a Java object of that
	/// class can be handed to C# as an IDigipassSDKConstants through this wrapper.
	/// </summary>
	[Register ("com/zenmerex/digipass/sdk/DigipassSDKConstants", DoNotGenerateAcw = true)]
	internal class IDigipassSDKConstantsInvoker : global::Java.Lang.Object, IDigipassSDKConstants {
		/// <summary>
		/// Holds a global reference to the wrapped object's runtime class. It is owned by this
		/// instance: created in the constructor, deleted in Dispose, and reset to IntPtr.Zero
		/// afterwards.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// This static handle comes from _members and is shared by all instances; Validate uses it
		/// for the type check. It differs from the per-instance class_ref, which is the class the
		/// wrapped object actually has.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the per-instance class_ref, unlike bindings that return the static peer class,
		/// so the object's own class is the one reported here.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The new modifier hides the base static GetObject. transfer states whether the handle's
		/// reference passes to the returned wrapper or stays with the caller.
		/// </summary>
		public static new IDigipassSDKConstants? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IDigipassSDKConstants> (handle, transfer);
		}

		/// <summary>
		/// Runs as the base constructor argument, so a handle whose object is not an instance of
		/// the Java class throws InvalidCastException before any wrapper takes ownership of it. The
		/// message names the handle's actual class and the expected one.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref)) {
				throw new InvalidCastException (
						string.Format (
							"Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle),
							"com.zenmerex.digipass.sdk.DigipassSDKConstants"));
			}
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The check against IntPtr.Zero, together with the reset on the next line, makes a
			// second Dispose skip DeleteGlobalRef instead of deleting the same reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			// The class reference is freed first; the base then releases the wrapped object's own
			// handle.
			base.Dispose (disposing);
		}


		public IDigipassSDKConstantsInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is only valid in the current JNI
			// frame. It is promoted to a global reference so it outlives this call, and the local
			// one is deleted at once so it does not stay in the local reference table.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// The static peer table, built from the Java class path and this managed type, backs
		/// java_class_ref, JniPeerMembers and ThresholdType; the type is initialised before
		/// Validate first reads it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenmerex/digipass/sdk/DigipassSDKConstants", typeof (IDigipassSDKConstantsInvoker));
	}
}
