/*
 * Declares the fixed lengths the DSAPP client library works with, such as key, nonce, salt,
 * initial vector, shared data and SRP field sizes, as C# constants that mirror Java fields of the
 * same name. Each value is a C# const, so it is copied into callers when they compile. Reading one
 * never crosses into Java, and a changed Java value reaches C# only after this file and its
 * callers are rebuilt. The other members tie the class to its Java counterpart through one static
 * peer-members object, keyed by the Java class name, which backs the class handle and type
 * lookups.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zenmerex.Dsapp.Client.Constants
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPConstants']"
    [global::Android.Runtime.Register("com/zenmerex/dsapp/client/constants/DSAPPConstants", DoNotGenerateAcw=true)]
    public sealed partial class DSAPPConstants : global::Java.Lang.Object
    {

        // Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPConstants']/field[@name='CHS_KEY_LENGTH']"
        [global::Android.Runtime.Register ("CHS_KEY_LENGTH")]
        public const int ChsKeyLength = (int) 32;

        // Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPConstants']/field[@name='ENCRYPTED_NONCES_LENGTH']"
        [global::Android.Runtime.Register ("ENCRYPTED_NONCES_LENGTH")]
        public const int EncryptedNoncesLength = (int) 32;

        // Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPConstants']/field[@name='ENCRYPTED_SERVER_NONCE_LENGTH']"
        [global::Android.Runtime.Register ("ENCRYPTED_SERVER_NONCE_LENGTH")]
        public const int EncryptedServerNonceLength = (int) 32;

        // Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPConstants']/field[@name='INITIAL_VECTOR_LENGTH']"
        [global::Android.Runtime.Register ("INITIAL_VECTOR_LENGTH")]
        public const int InitialVectorLength = (int) 32;

        // Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPConstants']/field[@name='NONCE_LENGTH']"
        [global::Android.Runtime.Register ("NONCE_LENGTH")]
        public const int NonceLength = (int) 8;

        // Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPConstants']/field[@name='PRIVATE_KEY_LENGTH']"
        [global::Android.Runtime.Register ("PRIVATE_KEY_LENGTH")]
        public const int PrivateKeyLength = (int) 64;

        // Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPConstants']/field[@name='PUBLIC_KEY_LENGTH']"
        [global::Android.Runtime.Register ("PUBLIC_KEY_LENGTH")]
        public const int PublicKeyLength = (int) 128;

        // Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPConstants']/field[@name='SESSION_KEY_LENGTH']"
        [global::Android.Runtime.Register ("SESSION_KEY_LENGTH")]
        public const int SessionKeyLength = (int) 32;

        // Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPConstants']/field[@name='SHARED_DATA_MAX_LENGTH']"
        [global::Android.Runtime.Register ("SHARED_DATA_MAX_LENGTH")]
        public const int SharedDataMaxLength = (int) 512;

        // Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPConstants']/field[@name='SHARED_DATA_MIN_LENGTH']"
        [global::Android.Runtime.Register ("SHARED_DATA_MIN_LENGTH")]
        public const int SharedDataMinLength = (int) 4;

        // Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPConstants']/field[@name='SRP_ENCRYPTION_COUNTER_LENGTH']"
        [global::Android.Runtime.Register ("SRP_ENCRYPTION_COUNTER_LENGTH")]
        public const int SrpEncryptionCounterLength = (int) 16;

        // Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPConstants']/field[@name='SRP_EPHEMERAL_KEY_MAX_LENGTH']"
        [global::Android.Runtime.Register ("SRP_EPHEMERAL_KEY_MAX_LENGTH")]
        public const int SrpEphemeralKeyMaxLength = (int) 512;

        // Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPConstants']/field[@name='SRP_EVIDENCE_MESSAGE_LENGTH']"
        [global::Android.Runtime.Register ("SRP_EVIDENCE_MESSAGE_LENGTH")]
        public const int SrpEvidenceMessageLength = (int) 64;

        // Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPConstants']/field[@name='SRP_MAC_LENGTH']"
        [global::Android.Runtime.Register ("SRP_MAC_LENGTH")]
        public const int SrpMacLength = (int) 64;

        // Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPConstants']/field[@name='SRP_PWD_MAX_LENGTH']"
        [global::Android.Runtime.Register ("SRP_PWD_MAX_LENGTH")]
        public const int SrpPwdMaxLength = (int) 64;

        // Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPConstants']/field[@name='SRP_PWD_MIN_LENGTH']"
        [global::Android.Runtime.Register ("SRP_PWD_MIN_LENGTH")]
        public const int SrpPwdMinLength = (int) 4;

        // Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPConstants']/field[@name='SRP_SALT_LENGTH']"
        [global::Android.Runtime.Register ("SRP_SALT_LENGTH")]
        public const int SrpSaltLength = (int) 32;

        // Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPConstants']/field[@name='SRP_SESSION_KEY_LENGTH']"
        [global::Android.Runtime.Register ("SRP_SESSION_KEY_LENGTH")]
        public const int SrpSessionKeyLength = (int) 64;

        // Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPConstants']/field[@name='SRP_USER_ID_MAX_LENGTH']"
        [global::Android.Runtime.Register ("SRP_USER_ID_MAX_LENGTH")]
        public const int SrpUserIdMaxLength = (int) 64;

        // Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.dsapp.client.constants']/class[@name='DSAPPConstants']/field[@name='SRP_USER_ID_MIN_LENGTH']"
        [global::Android.Runtime.Register ("SRP_USER_ID_MIN_LENGTH")]
        public const int SrpUserIdMinLength = (int) 4;

        /// <summary>
        /// Hides the inherited class_ref so code in this assembly gets the JNI handle of this Java
        /// class rather than that of java.lang.Object.
        /// </summary>
        internal new static nint class_ref {
            get {
                // _members resolves the Java peer type on first use and keeps it, so later reads
                // return the same handle without another lookup.
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Hands the base class the shared static _members, so JNI field and method calls made
        /// through this instance are resolved against this Java class.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Extension methods are trim-safe")]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get {
                return _members;
            }
        }

        /// <summary>
        /// Gives the base class the JNI handle of this Java class, the same value class_ref
        /// returns.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Extension methods are trim-safe")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("AOT", "IL3050:RequiresDynamicCode", Justification = "Extension methods are AOT-safe")]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override nint ThresholdClass {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Reports the managed type registered with _members. It is the partner of ThresholdClass
        /// when the base class decides which Java class a call belongs to.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Extension methods are trim-safe")]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            get {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Wraps an existing Java object reference, and transfer says whether the wrapper takes
        /// over that reference or leaves it with the caller. The constructor is internal and the
        /// class is sealed, so no C# code outside this assembly can create an instance. The
        /// constants themselves need no instance at all.
        /// </summary>
        internal DSAPPConstants(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Created once, when the type is first used. The string must match the JNI name in the
        /// Register attribute on the class, or resolving the Java class through _members fails.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/zenmerex/dsapp/client/constants/DSAPPConstants", typeof (DSAPPConstants));
    }
}
