// Stand-in for Javax.Crypto (Mono.Android): RSA/ECB/OAEPWithSHA-256AndMGF1Padding, done with .NET's RSA.
// A key store key that needs the user's authentication works once per fingerprint the cipher was authorised by
// (Android.Hardware.Fingerprint.FingerprintSensor); before that, Android's key store refuses the operation. A key
// invalidated by a finger's enrolment can't be used at all (Init throws KeyPermanentlyInvalidatedException).
using System.Security.Cryptography;
using Java.Security;
using Java.Security.Spec;

namespace Javax.Crypto
{
	public enum CipherMode
	{
		EncryptMode = 1,
		DecryptMode = 2,
	}

	public class Cipher : Java.Lang.Object
	{
		CipherMode mode;
		RsaKey? key;
		bool authorised;

		Cipher()
		{
		}

		public static Cipher GetInstance(string transformation) => transformation == "RSA/ECB/OAEPWithSHA-256AndMGF1Padding"
			? new()
			: throw new GeneralSecurityException($"Cipher {transformation} not found");

		public void Init(CipherMode opmode, IKey? key) => Init(opmode, key, null);

		public void Init(CipherMode opmode, IKey? key, IAlgorithmParameterSpec? @params)
		{
			mode = opmode;
			this.key = key as RsaKey ?? throw new InvalidKeyException("No RSA key");
			if (this.key.Invalidated)
				throw new Android.Security.Keystore.KeyPermanentlyInvalidatedException("Key permanently invalidated");
			authorised = false;
		}

		/// <summary>The user authenticated with this cipher as the crypto object: it may do one operation.</summary>
		internal void Authorise() => authorised = true;

		public byte[] DoFinal(byte[] input)
		{
			if (key!.UserAuthenticationRequired && !authorised)
				throw new IllegalBlockSizeException("Key user not authenticated");
			authorised = false;
			using var rsa = RSA.Create(key.Parameters);
			return mode == CipherMode.EncryptMode ? rsa.Encrypt(input, RSAEncryptionPadding.OaepSHA256) : rsa.Decrypt(input, RSAEncryptionPadding.OaepSHA256);
		}
	}

	public class IllegalBlockSizeException(string? message) : GeneralSecurityException(message);
}

namespace Javax.Crypto.Spec
{
	public class OAEPParameterSpec(string mdName, string mgfName, IAlgorithmParameterSpec mgfSpec, PSource pSrc) : Java.Lang.Object, IAlgorithmParameterSpec
	{
		public string DigestAlgorithm { get; } = mdName;
		public string MGFAlgorithm { get; } = mgfName;
		public IAlgorithmParameterSpec MGFParameters { get; } = mgfSpec;
		public PSource PSource { get; } = pSrc;
	}

	public class PSource : Java.Lang.Object
	{
		public sealed class PSpecified : PSource
		{
			public static PSpecified Default { get; } = new();
		}
	}
}
