/*
 * Exposes a Java class of integer error codes to .NET as C# const int fields. Each field is tied
 * by its Register attribute to the Java static field with the matching upper-case name, so callers
 * can compare a returned code against a named constant instead of a bare number. Every value is
 * negative and falls in one of two gap-free bands with no repeats: names beginning with SRP take
 * -5700 through -5738, and all other names take -4501 through -4534. Fields are listed in the
 * order of their Java names, not by value. Within one input, the codes grow in magnitude from
 * null-or-empty to length to invalid to format; for example the CHS key codes run -4503, -4504,
 * -4505 and the SRP server ephemeral key codes run -5711 through -5714. Below the constants, one
 * static peer-members object carries the Java class name and managed type, the overrides hand it
 * to the Java.Lang.Object base, and an internal constructor wraps existing Java references.
 */
using Android.Runtime;

namespace Com.Zenmerex.Dsapp.Client.Constants
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']"
    [global::Android.Runtime.Register ("com/zenmerex/dsapp/client/constants/DSAPPErrorCodes", DoNotGenerateAcw=true)]
    public sealed class DSAPPErrorCodes : global::Java.Lang.Object {
        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='ACTIVATION_PASSWORD_TOO_LONG']"
        [Register ("ACTIVATION_PASSWORD_TOO_LONG")]
        public const int ActivationPasswordTooLong = (int) -4502;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='CHECKSUM_VALIDATION_FAILED']"
        [Register ("CHECKSUM_VALIDATION_FAILED")]
        public const int ChecksumValidationFailed = (int) -4528;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='CHECK_NONCE_ERROR']"
        [Register ("CHECK_NONCE_ERROR")]
        public const int CheckNonceError = (int) -4524;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='CHS_KEY_INCORRECT_FORMAT']"
        [Register ("CHS_KEY_INCORRECT_FORMAT")]
        public const int ChsKeyIncorrectFormat = (int) -4505;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='CHS_KEY_INCORRECT_LENGTH']"
        [Register ("CHS_KEY_INCORRECT_LENGTH")]
        public const int ChsKeyIncorrectLength = (int) -4504;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='CHS_KEY_NULL_OR_EMPTY']"
        [Register ("CHS_KEY_NULL_OR_EMPTY")]
        public const int ChsKeyNullOrEmpty = (int) -4503;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='CLIENT_NONCE_INCORRECT_FORMAT']"
        [Register ("CLIENT_NONCE_INCORRECT_FORMAT")]
        public const int ClientNonceIncorrectFormat = (int) -4517;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='CLIENT_NONCE_INCORRECT_LENGTH']"
        [Register ("CLIENT_NONCE_INCORRECT_LENGTH")]
        public const int ClientNonceIncorrectLength = (int) -4516;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='CLIENT_NONCE_NULL_OR_EMPTY']"
        [Register ("CLIENT_NONCE_NULL_OR_EMPTY")]
        public const int ClientNonceNullOrEmpty = (int) -4515;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='CLIENT_PRIVATE_KEY_INCORRECT_FORMAT']"
        [Register ("CLIENT_PRIVATE_KEY_INCORRECT_FORMAT")]
        public const int ClientPrivateKeyIncorrectFormat = (int) -4508;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='CLIENT_PRIVATE_KEY_INCORRECT_LENGTH']"
        [Register ("CLIENT_PRIVATE_KEY_INCORRECT_LENGTH")]
        public const int ClientPrivateKeyIncorrectLength = (int) -4507;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='CLIENT_PRIVATE_KEY_NULL_OR_EMPTY']"
        [Register ("CLIENT_PRIVATE_KEY_NULL_OR_EMPTY")]
        public const int ClientPrivateKeyNullOrEmpty = (int) -4506;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='ENCRYPTED_DATA_INCORRECT_FORMAT']"
        [Register ("ENCRYPTED_DATA_INCORRECT_FORMAT")]
        public const int EncryptedDataIncorrectFormat = (int) -4533;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='ENCRYPTED_DATA_NULL_OR_EMPTY']"
        [Register ("ENCRYPTED_DATA_NULL_OR_EMPTY")]
        public const int EncryptedDataNullOrEmpty = (int) -4532;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='ENCRYPTED_NONCES_INCORRECT_FORMAT']"
        [Register ("ENCRYPTED_NONCES_INCORRECT_FORMAT")]
        public const int EncryptedNoncesIncorrectFormat = (int) -4514;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='ENCRYPTED_NONCES_INCORRECT_LENGTH']"
        [Register ("ENCRYPTED_NONCES_INCORRECT_LENGTH")]
        public const int EncryptedNoncesIncorrectLength = (int) -4513;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='ENCRYPTED_NONCES_NULL_OR_EMPTY']"
        [Register ("ENCRYPTED_NONCES_NULL_OR_EMPTY")]
        public const int EncryptedNoncesNullOrEmpty = (int) -4512;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='ENCRYPTED_SERVER_PUBLIC_KEY_INCORRECT_FORMAT']"
        [Register ("ENCRYPTED_SERVER_PUBLIC_KEY_INCORRECT_FORMAT")]
        public const int EncryptedServerPublicKeyIncorrectFormat = (int) -4511;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='ENCRYPTED_SERVER_PUBLIC_KEY_INCORRECT_LENGTH']"
        [Register ("ENCRYPTED_SERVER_PUBLIC_KEY_INCORRECT_LENGTH")]
        public const int EncryptedServerPublicKeyIncorrectLength = (int) -4510;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='ENCRYPTED_SERVER_PUBLIC_KEY_NULL_OR_EMPTY']"
        [Register ("ENCRYPTED_SERVER_PUBLIC_KEY_NULL_OR_EMPTY")]
        public const int EncryptedServerPublicKeyNullOrEmpty = (int) -4509;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='INTERNAL_ERROR']"
        [Register ("INTERNAL_ERROR")]
        public const int InternalError = (int) -4501;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SERVER_INITIAL_VECTOR_INCORRECT_FORMAT']"
        [Register ("SERVER_INITIAL_VECTOR_INCORRECT_FORMAT")]
        public const int ServerInitialVectorIncorrectFormat = (int) -4523;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SERVER_INITIAL_VECTOR_INCORRECT_LENGTH']"
        [Register ("SERVER_INITIAL_VECTOR_INCORRECT_LENGTH")]
        public const int ServerInitialVectorIncorrectLength = (int) -4522;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SERVER_INITIAL_VECTOR_NULL_OR_EMPTY']"
        [Register ("SERVER_INITIAL_VECTOR_NULL_OR_EMPTY")]
        public const int ServerInitialVectorNullOrEmpty = (int) -4521;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SESSION_KEY_INCORRECT_FORMAT']"
        [Register ("SESSION_KEY_INCORRECT_FORMAT")]
        public const int SessionKeyIncorrectFormat = (int) -4531;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SESSION_KEY_INCORRECT_LENGTH']"
        [Register ("SESSION_KEY_INCORRECT_LENGTH")]
        public const int SessionKeyIncorrectLength = (int) -4530;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SESSION_KEY_NULL_OR_EMPTY']"
        [Register ("SESSION_KEY_NULL_OR_EMPTY")]
        public const int SessionKeyNullOrEmpty = (int) -4529;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SHARED_DATA_LENGTH_TOO_LONG']"
        [Register ("SHARED_DATA_LENGTH_TOO_LONG")]
        public const int SharedDataLengthTooLong = (int) -4527;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SHARED_DATA_LENGTH_TOO_SHORT']"
        [Register ("SHARED_DATA_LENGTH_TOO_SHORT")]
        public const int SharedDataLengthTooShort = (int) -4526;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SHARED_DATA_NULL_OR_EMPTY']"
        [Register ("SHARED_DATA_NULL_OR_EMPTY")]
        public const int SharedDataNullOrEmpty = (int) -4525;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SHARED_SECRET_TOO_LONG']"
        [Register ("SHARED_SECRET_TOO_LONG")]
        public const int SharedSecretTooLong = (int) -4534;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_CLIENT_EPHEMERAL_KEY_INCORRECT_FORMAT']"
        [Register ("SRP_CLIENT_EPHEMERAL_KEY_INCORRECT_FORMAT")]
        public const int SrpClientEphemeralKeyIncorrectFormat = (int) -5703;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_CLIENT_EPHEMERAL_KEY_INCORRECT_LENGTH']"
        [Register ("SRP_CLIENT_EPHEMERAL_KEY_INCORRECT_LENGTH")]
        public const int SrpClientEphemeralKeyIncorrectLength = (int) -5701;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_CLIENT_EPHEMERAL_KEY_INVALID']"
        [Register ("SRP_CLIENT_EPHEMERAL_KEY_INVALID")]
        public const int SrpClientEphemeralKeyInvalid = (int) -5702;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_CLIENT_EPHEMERAL_KEY_NULL_OR_EMPTY']"
        [Register ("SRP_CLIENT_EPHEMERAL_KEY_NULL_OR_EMPTY")]
        public const int SrpClientEphemeralKeyNullOrEmpty = (int) -5700;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_CLIENT_MESSAGE_INCORRECT_FORMAT']"
        [Register ("SRP_CLIENT_MESSAGE_INCORRECT_FORMAT")]
        public const int SrpClientMessageIncorrectFormat = (int) -5724;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_CLIENT_MESSAGE_INCORRECT_LENGTH']"
        [Register ("SRP_CLIENT_MESSAGE_INCORRECT_LENGTH")]
        public const int SrpClientMessageIncorrectLength = (int) -5723;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_CLIENT_MESSAGE_NULL_OR_EMPTY']"
        [Register ("SRP_CLIENT_MESSAGE_NULL_OR_EMPTY")]
        public const int SrpClientMessageNullOrEmpty = (int) -5722;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_CLIENT_PRIVATE_KEY_INCORRECT_FORMAT']"
        [Register ("SRP_CLIENT_PRIVATE_KEY_INCORRECT_FORMAT")]
        public const int SrpClientPrivateKeyIncorrectFormat = (int) -5718;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_CLIENT_PRIVATE_KEY_INCORRECT_LENGTH']"
        [Register ("SRP_CLIENT_PRIVATE_KEY_INCORRECT_LENGTH")]
        public const int SrpClientPrivateKeyIncorrectLength = (int) -5716;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_CLIENT_PRIVATE_KEY_INVALID']"
        [Register ("SRP_CLIENT_PRIVATE_KEY_INVALID")]
        public const int SrpClientPrivateKeyInvalid = (int) -5717;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_CLIENT_PRIVATE_KEY_NULL_OR_EMPTY']"
        [Register ("SRP_CLIENT_PRIVATE_KEY_NULL_OR_EMPTY")]
        public const int SrpClientPrivateKeyNullOrEmpty = (int) -5715;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_DATA_NULL_OR_EMPTY']"
        [Register ("SRP_DATA_NULL_OR_EMPTY")]
        public const int SrpDataNullOrEmpty = (int) -5738;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_ENCRYPTED_DATA_INCORRECT_FORMAT']"
        [Register ("SRP_ENCRYPTED_DATA_INCORRECT_FORMAT")]
        public const int SrpEncryptedDataIncorrectFormat = (int) -5735;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_ENCRYPTED_DATA_NULL_OR_EMPTY']"
        [Register ("SRP_ENCRYPTED_DATA_NULL_OR_EMPTY")]
        public const int SrpEncryptedDataNullOrEmpty = (int) -5734;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_ENCRYPTION_COUNTER_INCORRECT_FORMAT']"
        [Register ("SRP_ENCRYPTION_COUNTER_INCORRECT_FORMAT")]
        public const int SrpEncryptionCounterIncorrectFormat = (int) -5733;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_ENCRYPTION_COUNTER_INCORRECT_LENGTH']"
        [Register ("SRP_ENCRYPTION_COUNTER_INCORRECT_LENGTH")]
        public const int SrpEncryptionCounterIncorrectLength = (int) -5732;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_ENCRYPTION_COUNTER_NULL_OR_EMPTY']"
        [Register ("SRP_ENCRYPTION_COUNTER_NULL_OR_EMPTY")]
        public const int SrpEncryptionCounterNullOrEmpty = (int) -5731;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_MAC_INCORRECT_FORMAT']"
        [Register ("SRP_MAC_INCORRECT_FORMAT")]
        public const int SrpMacIncorrectFormat = (int) -5730;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_MAC_INCORRECT_LENGTH']"
        [Register ("SRP_MAC_INCORRECT_LENGTH")]
        public const int SrpMacIncorrectLength = (int) -5729;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_MAC_NULL_OR_EMPTY']"
        [Register ("SRP_MAC_NULL_OR_EMPTY")]
        public const int SrpMacNullOrEmpty = (int) -5728;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_MAC_VERIFICATION_FAILED']"
        [Register ("SRP_MAC_VERIFICATION_FAILED")]
        public const int SrpMacVerificationFailed = (int) -5737;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_MESSAGE_VERIFICATION_FAILED']"
        [Register ("SRP_MESSAGE_VERIFICATION_FAILED")]
        public const int SrpMessageVerificationFailed = (int) -5736;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_PASSWORD_INCORRECT_LENGTH']"
        [Register ("SRP_PASSWORD_INCORRECT_LENGTH")]
        public const int SrpPasswordIncorrectLength = (int) -5707;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_PASSWORD_NULL_OR_EMPTY']"
        [Register ("SRP_PASSWORD_NULL_OR_EMPTY")]
        public const int SrpPasswordNullOrEmpty = (int) -5706;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_SALT_INCORRECT_FORMAT']"
        [Register ("SRP_SALT_INCORRECT_FORMAT")]
        public const int SrpSaltIncorrectFormat = (int) -5710;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_SALT_INCORRECT_LENGTH']"
        [Register ("SRP_SALT_INCORRECT_LENGTH")]
        public const int SrpSaltIncorrectLength = (int) -5709;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_SALT_NULL_OR_EMPTY']"
        [Register ("SRP_SALT_NULL_OR_EMPTY")]
        public const int SrpSaltNullOrEmpty = (int) -5708;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_SERVER_EPHEMERAL_KEY_INCORRECT_FORMAT']"
        [Register ("SRP_SERVER_EPHEMERAL_KEY_INCORRECT_FORMAT")]
        public const int SrpServerEphemeralKeyIncorrectFormat = (int) -5714;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_SERVER_EPHEMERAL_KEY_INCORRECT_LENGTH']"
        [Register ("SRP_SERVER_EPHEMERAL_KEY_INCORRECT_LENGTH")]
        public const int SrpServerEphemeralKeyIncorrectLength = (int) -5712;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_SERVER_EPHEMERAL_KEY_INVALID']"
        [Register ("SRP_SERVER_EPHEMERAL_KEY_INVALID")]
        public const int SrpServerEphemeralKeyInvalid = (int) -5713;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_SERVER_EPHEMERAL_KEY_NULL_OR_EMPTY']"
        [Register ("SRP_SERVER_EPHEMERAL_KEY_NULL_OR_EMPTY")]
        public const int SrpServerEphemeralKeyNullOrEmpty = (int) -5711;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_SERVER_MESSAGE_INCORRECT_FORMAT']"
        [Register ("SRP_SERVER_MESSAGE_INCORRECT_FORMAT")]
        public const int SrpServerMessageIncorrectFormat = (int) -5727;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_SERVER_MESSAGE_INCORRECT_LENGTH']"
        [Register ("SRP_SERVER_MESSAGE_INCORRECT_LENGTH")]
        public const int SrpServerMessageIncorrectLength = (int) -5726;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_SERVER_MESSAGE_NULL_OR_EMPTY']"
        [Register ("SRP_SERVER_MESSAGE_NULL_OR_EMPTY")]
        public const int SrpServerMessageNullOrEmpty = (int) -5725;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_SESSION_KEY_INCORRECT_FORMAT']"
        [Register ("SRP_SESSION_KEY_INCORRECT_FORMAT")]
        public const int SrpSessionKeyIncorrectFormat = (int) -5721;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_SESSION_KEY_INCORRECT_LENGTH']"
        [Register ("SRP_SESSION_KEY_INCORRECT_LENGTH")]
        public const int SrpSessionKeyIncorrectLength = (int) -5720;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_SESSION_KEY_NULL_OR_EMPTY']"
        [Register ("SRP_SESSION_KEY_NULL_OR_EMPTY")]
        public const int SrpSessionKeyNullOrEmpty = (int) -5719;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_USER_ID_INCORRECT_LENGTH']"
        [Register ("SRP_USER_ID_INCORRECT_LENGTH")]
        public const int SrpUserIdIncorrectLength = (int) -5705;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='SRP_USER_ID_NULL_OR_EMPTY']"
        [Register ("SRP_USER_ID_NULL_OR_EMPTY")]
        public const int SrpUserIdNullOrEmpty = (int) -5704;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='XERC_INCORRECT_FORMAT']"
        [Register ("XERC_INCORRECT_FORMAT")]
        public const int XercIncorrectFormat = (int) -4520;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='XFAD_INCORRECT_FORMAT']"
        [Register ("XFAD_INCORRECT_FORMAT")]
        public const int XfadIncorrectFormat = (int) -4519;

        // Metadata.xml XPath constant reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPErrorCodes']/field[@name='XFAD_NULL_OR_EMPTY']"
        [Register ("XFAD_NULL_OR_EMPTY")]
        public const int XfadNullOrEmpty = (int) -4518;

        /// <summary>
        /// Pairs the JNI class path with the managed type, and every member below reads from this
        /// one static instance, so it is built once, when the type is first initialized. Reading a
        /// const field above never triggers that initialization or any JNI call, because C# copies
        /// const values into the calling code at compile time. As a result, a changed code value
        /// reaches other assemblies only after they are rebuilt, and it has to stay equal to the
        /// Java field's value or the two sides will disagree about what a number means. The path
        /// string names the same Java class as the Register attribute on the class, and the two
        /// must match character for character.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/zenmerex/dsapp/client/constants/DSAPPErrorCodes", typeof (DSAPPErrorCodes));

        /// <summary>
        /// Gives other binding code in this assembly the raw JNI handle of the Java class. The new
        /// modifier marks it as hiding an inherited member of the same name, so a lookup made
        /// through this type gets this class's handle rather than one for a base type.
        /// </summary>
        internal static new  nint class_ref {
            // Nothing is cached in this class; each read goes through _members, so the result
            // follows whatever class reference that object holds.
            get {
                // PeerReference is the Java class reference kept by the peer type, and Handle is
                // its raw value; ThresholdClass below returns the same value by the same path.
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// The Java.Lang.Object base uses this override to find the JNI class and member lookups
        /// for this type, in place of the ones for java.lang.Object itself. The three attributes
        /// change no behavior: they hide the property from the debugger and from editor completion,
        /// and they silence trimming warning IL2111 for this member.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2111", Justification = "IJniNameProviderAttribute ensures preservation")]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            // Returns the shared static object instead of building a new one, so every instance
            // and the static class_ref resolve against the same class.
            get { return _members; }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType together tell the base binding code which Java class
        /// and which managed type this wrapper stands for. Generated Java.Lang.Object bindings
        /// compare an object's runtime type with ThresholdType to choose between virtual and
        /// non-virtual JNI dispatch, so these two must describe the same class.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override nint ThresholdClass {
            // The trimming suppression sits on the getter rather than on the property; the value
            // is the same class handle that class_ref returns.
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2111", Justification = "IJniNameProviderAttribute ensures preservation")]
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Hidden from debugger and editor like the properties above; it supplies the managed half
        /// of the pair used with ThresholdClass.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            // ManagedPeerType is the typeof(DSAPPErrorCodes) passed when _members was created, so
            // this getter always returns this exact type. RequiresUnreferencedCode tells trimming
            // analysis that the getter depends on that type being preserved.
            [global::System.Diagnostics.CodeAnalysis.RequiresUnreferencedCode ("Types preserved with 'jni-preserve-type' are preserved")]
            get { return _members.ManagedPeerType; }
        }


        /// <summary>
        /// Wraps a Java object reference that already exists instead of creating a new Java
        /// instance. The transfer argument states who owns the passed handle: for example,
        /// TransferLocalRef lets the wrapper take over and release a local reference, while
        /// DoNotTransfer leaves it with the caller. This is the only constructor and it is
        /// internal, so code outside the assembly cannot create instances; the Android runtime
        /// calls constructors of this shape when it needs to surface a Java instance of this class.
        /// The body is empty because the base constructor does all of the handle bookkeeping.
        /// </summary>
        internal DSAPPErrorCodes (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}
