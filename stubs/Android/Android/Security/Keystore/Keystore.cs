// Stand-in for Android.Security.Keystore (Mono.Android): what an Android key store key is made with.
using System;
using Java.Security.Spec;

namespace Android.Security.Keystore;

[Flags]
public enum KeyStorePurpose
{
	Encrypt = 1,
	Decrypt = 2,
}

public static class KeyProperties
{
	public const string DigestSha256 = "SHA-256";
	public const string DigestSha512 = "SHA-512";
	public const string EncryptionPaddingRsaOaep = "OAEPPadding";
	public const string KeyAlgorithmRsa = "RSA";
}

public sealed class KeyGenParameterSpec : Java.Lang.Object, IAlgorithmParameterSpec
{
	public string KeystoreAlias { get; private init; } = "";
	public KeyStorePurpose Purposes { get; private init; }
	public int KeySize { get; private init; }
	public bool IsUserAuthenticationRequired { get; private init; }

	public sealed class Builder(string keystoreAlias, KeyStorePurpose purposes) : Java.Lang.Object
	{
		int keySize = 2048;
		bool authenticationRequired;

		public Builder SetKeySize(int size)
		{
			keySize = size;
			return this;
		}

		/// <summary>
		/// This and the next two setters ignore their arguments, and the built spec never holds
		/// them; Android's builder records paddings, digests and the authentication validity
		/// duration.
		/// </summary>
		public Builder SetEncryptionPaddings(params string[] paddings) => this;

		public Builder SetDigests(params string[] digests) => this;

		public Builder SetUserAuthenticationValidityDurationSeconds(int seconds) => this;

		public Builder SetUserAuthenticationRequired(bool required)
		{
			authenticationRequired = required;
			return this;
		}

		public KeyGenParameterSpec Build() => new() { KeystoreAlias = keystoreAlias, Purposes = purposes, KeySize = keySize, IsUserAuthenticationRequired = authenticationRequired };
	}
}

/// <summary>The key can no longer be used (e.g. a new fingerprint was enrolled).</summary>
public class KeyPermanentlyInvalidatedException(string? message) : Java.Security.InvalidKeyException(message);
