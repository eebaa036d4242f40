// Stand-in for Java.Security (Mono.Android) and the Android key store behind it: RSA key pairs made
// and used with .NET's RSA, kept by alias in "AndroidKeyStore", which lives in the phone's data folder
// ($ANDROID_STUB_DATA/system/keystore.json) as Android's lives in its own, so a key lasts across starts.
// A key that needs the user's authentication is permanently invalidated when a finger is enrolled.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json;
using Java.Security.Cert;
using Java.Security.Spec;

namespace Java.Security
{
	public interface IKey
	{
		string Algorithm { get; }
		byte[]? GetEncoded();
	}

	public interface IPublicKey : IKey
	{
	}

	public interface IPrivateKey : IKey
	{
	}

	/// <summary>One half of an RSA key pair; a key store private key may be usable only once the user authenticates, or no more.</summary>
	internal sealed class RsaKey(RSAParameters parameters, bool isPrivate, bool userAuthenticationRequired = false, bool invalidated = false) : Java.Lang.Object, IPublicKey, IPrivateKey
	{
		public RSAParameters Parameters { get; } = parameters;
		public bool IsPrivate { get; } = isPrivate;
		public bool UserAuthenticationRequired { get; } = userAuthenticationRequired;
		public bool Invalidated { get; } = invalidated;
		public string Algorithm => "RSA";

		/// <summary>X.509 SubjectPublicKeyInfo for a public key; Android key store private keys give none.</summary>
		public byte[]? GetEncoded()
		{
			if (IsPrivate)
				return null;
			using var rsa = RSA.Create(Parameters);
			return rsa.ExportSubjectPublicKeyInfo();
		}
	}

	public sealed class KeyPair(IPublicKey @public, IPrivateKey @private) : Java.Lang.Object
	{
		public IPublicKey Public { get; } = @public;
		public IPrivateKey Private { get; } = @private;
	}

	public class KeyStore : Java.Lang.Object
	{
		/// <summary>A key store entry as kept: the private key (PKCS#8), whether using it needs the user's authentication, and whether it is invalidated.</summary>
		sealed record Entry(byte[] Key, bool UserAuthenticationRequired, bool Invalidated = false);

		static readonly object Lock = new();

		static string StorePath => Path.Combine(Jni.Classes.AppData.Folder("system"), "keystore.json");

		static Dictionary<string, Entry> Entries() =>
			File.Exists(StorePath) ? JsonSerializer.Deserialize<Dictionary<string, Entry>>(File.ReadAllText(StorePath)) ?? [] : [];

		static void Save(Dictionary<string, Entry> entries) => File.WriteAllText(StorePath, JsonSerializer.Serialize(entries));

		internal static void Put(string alias, RSA rsa, bool userAuthenticationRequired)
		{
			lock (Lock) {
				var entries = Entries();
				entries[alias] = new(rsa.ExportPkcs8PrivateKey(), userAuthenticationRequired);
				Save(entries);
			}
		}

		/// <summary>A finger was enrolled: every key that needs the user's authentication can no longer be used.</summary>
		internal static void InvalidateUserAuthenticationKeys()
		{
			lock (Lock)
				Save(Entries().ToDictionary(e => e.Key, e => e.Value.UserAuthenticationRequired ? e.Value with { Invalidated = true } : e.Value));
		}

		static KeyPair? Get(string alias)
		{
			lock (Lock) {
				if (!Entries().TryGetValue(alias, out var entry))
					return null;
				using var rsa = RSA.Create();
				rsa.ImportPkcs8PrivateKey(entry.Key, out _);
				return new(new RsaKey(rsa.ExportParameters(false), false), new RsaKey(rsa.ExportParameters(true), true, entry.UserAuthenticationRequired, entry.Invalidated));
			}
		}

		KeyStore()
		{
		}

		public static KeyStore GetInstance(string type) => type == "AndroidKeyStore" ? new() : throw new KeyStoreException($"{type} not found");

		public void Load(ILoadStoreParameter? param)
		{
		}

		public bool IsKeyEntry(string alias)
		{
			lock (Lock)
				return Entries().ContainsKey(alias);
		}

		public void DeleteEntry(string alias)
		{
			lock (Lock) {
				var entries = Entries();
				if (entries.Remove(alias))
					Save(entries);
			}
		}

		public Certificate? GetCertificate(string alias) => Get(alias) is { } pair ? new Certificate(pair.Public) : null;

		public IKey? GetKey(string alias, char[]? password) => Get(alias)?.Private;

		public interface ILoadStoreParameter
		{
		}
	}

	public class KeyPairGenerator : Java.Lang.Object
	{
		Android.Security.Keystore.KeyGenParameterSpec? spec;

		KeyPairGenerator()
		{
		}

		public static KeyPairGenerator GetInstance(string algorithm, string provider) =>
			algorithm == "RSA" && provider == "AndroidKeyStore" ? new() : throw new GeneralSecurityException($"{algorithm} from {provider} not found");

		public void Initialize(IAlgorithmParameterSpec @params) => spec = (Android.Security.Keystore.KeyGenParameterSpec)@params;

		/// <summary>Makes the pair and keeps it in the key store under the spec's alias.</summary>
		public KeyPair GenerateKeyPair()
		{
			using var rsa = RSA.Create(spec!.KeySize);
			KeyStore.Put(spec.KeystoreAlias, rsa, spec.IsUserAuthenticationRequired);
			return new KeyPair(new RsaKey(rsa.ExportParameters(false), false), new RsaKey(rsa.ExportParameters(true), true, spec.IsUserAuthenticationRequired));
		}
	}

	public class KeyFactory : Java.Lang.Object
	{
		KeyFactory()
		{
		}

		public static KeyFactory GetInstance(string algorithm) => algorithm == "RSA" ? new() : throw new GeneralSecurityException($"{algorithm} not found");

		public IPublicKey GeneratePublic(IKeySpec keySpec)
		{
			using var rsa = RSA.Create();
			rsa.ImportSubjectPublicKeyInfo(((X509EncodedKeySpec)keySpec).GetEncoded(), out _);
			return new RsaKey(rsa.ExportParameters(false), false);
		}
	}

	public class GeneralSecurityException(string? message) : Java.Lang.Exception(message);

	public class KeyStoreException(string? message) : GeneralSecurityException(message);

	public class InvalidKeyException(string? message) : GeneralSecurityException(message);
}

namespace Java.Security.Cert
{
	public class Certificate(Java.Security.IPublicKey publicKey) : Java.Lang.Object
	{
		public Java.Security.IPublicKey PublicKey { get; } = publicKey;
	}
}

namespace Java.Security.Spec
{
	public interface IAlgorithmParameterSpec
	{
	}

	public interface IKeySpec
	{
	}

	public class X509EncodedKeySpec(byte[] encodedKey) : Java.Lang.Object, IKeySpec
	{
		public byte[] GetEncoded() => encodedKey;
	}

	public class MGF1ParameterSpec(string digest) : Java.Lang.Object, IAlgorithmParameterSpec
	{
		public static MGF1ParameterSpec Sha1 { get; } = new("SHA-1");
		public string DigestAlgorithm { get; } = digest;
	}
}
