using Android.Runtime;

namespace Com.Zenmerex.Digipass.Sdk {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']"
	[Register ("com/zenmerex/digipass/sdk/DigipassSDKConstants", "", "Com.Zenmerex.Digipass.Sdk.IDigipassSDKConstantsInvoker")]
	public interface IDigipassSDKConstants : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='CIPHER_MECHANISM_AES']"
		[Register ("CIPHER_MECHANISM_AES")]
		public const sbyte CipherMechanismAes = (sbyte) 3;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='CIPHER_MECHANISM_DES']"
		[Register ("CIPHER_MECHANISM_DES")]
		public const sbyte CipherMechanismDes = (sbyte) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='CIPHER_MECHANISM_DES3']"
		[Register ("CIPHER_MECHANISM_DES3")]
		public const sbyte CipherMechanismDes3 = (sbyte) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='CIPHER_MODE_CBC']"
		[Register ("CIPHER_MODE_CBC")]
		public const sbyte CipherModeCbc = (sbyte) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='CIPHER_MODE_CFB']"
		[Register ("CIPHER_MODE_CFB")]
		public const sbyte CipherModeCfb = (sbyte) 3;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='CIPHER_MODE_CTR']"
		[Register ("CIPHER_MODE_CTR")]
		public const sbyte CipherModeCtr = (sbyte) 4;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='CIPHER_MODE_ECB']"
		[Register ("CIPHER_MODE_ECB")]
		public const sbyte CipherModeEcb = (sbyte) 1;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='CRYPTO_APPLICATION_INDEX_APP_1']"
		[Register ("CRYPTO_APPLICATION_INDEX_APP_1")]
		public const int CryptoApplicationIndexApp1 = (int) 1;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='CRYPTO_APPLICATION_INDEX_APP_2']"
		[Register ("CRYPTO_APPLICATION_INDEX_APP_2")]
		public const int CryptoApplicationIndexApp2 = (int) 2;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='CRYPTO_APPLICATION_INDEX_APP_3']"
		[Register ("CRYPTO_APPLICATION_INDEX_APP_3")]
		public const int CryptoApplicationIndexApp3 = (int) 3;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='CRYPTO_APPLICATION_INDEX_APP_4']"
		[Register ("CRYPTO_APPLICATION_INDEX_APP_4")]
		public const int CryptoApplicationIndexApp4 = (int) 4;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='CRYPTO_APPLICATION_INDEX_APP_5']"
		[Register ("CRYPTO_APPLICATION_INDEX_APP_5")]
		public const int CryptoApplicationIndexApp5 = (int) 5;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='CRYPTO_APPLICATION_INDEX_APP_6']"
		[Register ("CRYPTO_APPLICATION_INDEX_APP_6")]
		public const int CryptoApplicationIndexApp6 = (int) 6;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='CRYPTO_APPLICATION_INDEX_APP_7']"
		[Register ("CRYPTO_APPLICATION_INDEX_APP_7")]
		public const int CryptoApplicationIndexApp7 = (int) 7;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='CRYPTO_APPLICATION_INDEX_APP_8']"
		[Register ("CRYPTO_APPLICATION_INDEX_APP_8")]
		public const int CryptoApplicationIndexApp8 = (int) 8;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='HASH_MD5']"
		[Register ("HASH_MD5")]
		public const sbyte HashMd5 = (sbyte) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='HASH_SHA_1']"
		[Register ("HASH_SHA_1")]
		public const sbyte HashSha1 = (sbyte) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='HASH_SHA_256']"
		[Register ("HASH_SHA_256")]
		public const sbyte HashSha256 = (sbyte) 3;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='HASH_SM3']"
		[Register ("HASH_SM3")]
		public const sbyte HashSm3 = (sbyte) 4;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='JAILBREAK_STATUS_NA']"
		[Register ("JAILBREAK_STATUS_NA")]
		public const sbyte JailbreakStatusNa = (sbyte) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='JAILBREAK_STATUS_SAFE']"
		[Register ("JAILBREAK_STATUS_SAFE")]
		public const sbyte JailbreakStatusSafe = (sbyte) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='JAILBREAK_STATUS_UNSAFE']"
		[Register ("JAILBREAK_STATUS_UNSAFE")]
		public const sbyte JailbreakStatusUnsafe = (sbyte) 2;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='LENGTH_DATA_FIELD_MAX']"
		[Register ("LENGTH_DATA_FIELD_MAX")]
		public const int LengthDataFieldMax = (int) 16;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='LENGTH_DATA_FIELD_MAX_ENHANCED_SECURITY']"
		[Register ("LENGTH_DATA_FIELD_MAX_ENHANCED_SECURITY")]
		public const int LengthDataFieldMaxEnhancedSecurity = (int) 32000;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='LENGTH_ENCRYPTION_KEY']"
		[Register ("LENGTH_ENCRYPTION_KEY")]
		public const int LengthEncryptionKey = (int) 16;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='LENGTH_SERVER_PUBLIC_KEY_MAX']"
		[Register ("LENGTH_SERVER_PUBLIC_KEY_MAX")]
		public const int LengthServerPublicKeyMax = (int) 1024;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='LENGTH_SHARED_SECRET_MAX']"
		[Register ("LENGTH_SHARED_SECRET_MAX")]
		public const int LengthSharedSecretMax = (int) 512;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='SCORE_MAX']"
		[Register ("SCORE_MAX")]
		public const sbyte ScoreMax = (sbyte) 7;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='SCORE_MIN']"
		[Register ("SCORE_MIN")]
		public const sbyte ScoreMin = (sbyte) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='SECURE_CHANNEL_MESSAGE_PROTECTION_HMAC']"
		[Register ("SECURE_CHANNEL_MESSAGE_PROTECTION_HMAC")]
		public const sbyte SecureChannelMessageProtectionHmac = (sbyte) 17;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='SECURE_CHANNEL_MESSAGE_PROTECTION_HMAC_AESCTR']"
		[Register ("SECURE_CHANNEL_MESSAGE_PROTECTION_HMAC_AESCTR")]
		public const sbyte SecureChannelMessageProtectionHmacAesctr = (sbyte) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='SECURE_CHANNEL_MESSAGE_PROTECTION_NONE']"
		[Register ("SECURE_CHANNEL_MESSAGE_PROTECTION_NONE")]
		public const sbyte SecureChannelMessageProtectionNone = (sbyte) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='SECURE_CHANNEL_MESSAGE_TYPE_DEACTIVATION']"
		[Register ("SECURE_CHANNEL_MESSAGE_TYPE_DEACTIVATION")]
		public const sbyte SecureChannelMessageTypeDeactivation = (sbyte) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='SECURE_CHANNEL_MESSAGE_TYPE_INFORMATION_MESSAGE']"
		[Register ("SECURE_CHANNEL_MESSAGE_TYPE_INFORMATION_MESSAGE")]
		public const sbyte SecureChannelMessageTypeInformationMessage = (sbyte) 36;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='SECURE_CHANNEL_MESSAGE_TYPE_INSTANCE_ACTIVATION']"
		[Register ("SECURE_CHANNEL_MESSAGE_TYPE_INSTANCE_ACTIVATION")]
		public const sbyte SecureChannelMessageTypeInstanceActivation = (sbyte) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='SECURE_CHANNEL_MESSAGE_TYPE_LICENSE_ACTIVATION']"
		[Register ("SECURE_CHANNEL_MESSAGE_TYPE_LICENSE_ACTIVATION")]
		public const sbyte SecureChannelMessageTypeLicenseActivation = (sbyte) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='SECURE_CHANNEL_MESSAGE_TYPE_REQUEST']"
		[Register ("SECURE_CHANNEL_MESSAGE_TYPE_REQUEST")]
		public const sbyte SecureChannelMessageTypeRequest = (sbyte) 3;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='SECURE_CHANNEL_MESSAGE_TYPE_RESPONSE']"
		[Register ("SECURE_CHANNEL_MESSAGE_TYPE_RESPONSE")]
		public const sbyte SecureChannelMessageTypeResponse = (sbyte) 4;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='STATUS_ACTIVATED']"
		[Register ("STATUS_ACTIVATED")]
		public const sbyte StatusActivated = (sbyte) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='STATUS_GENERATE_INVALID_OTP']"
		[Register ("STATUS_GENERATE_INVALID_OTP")]
		public const sbyte StatusGenerateInvalidOtp = (sbyte) 3;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='STATUS_LOCKED']"
		[Register ("STATUS_LOCKED")]
		public const sbyte StatusLocked = (sbyte) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='STATUS_NOT_ACTIVATED']"
		[Register ("STATUS_NOT_ACTIVATED")]
		public const sbyte StatusNotActivated = (sbyte) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk']/interface[@name='DigipassSDKConstants']/field[@name='STATUS_PRE_ACTIVATED']"
		[Register ("STATUS_PRE_ACTIVATED")]
		public const sbyte StatusPreActivated = (sbyte) 4;
	}
}
