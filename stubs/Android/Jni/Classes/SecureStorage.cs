// Stand-in for the secure storage library behind the security binding's ISecureStorage (Java side): a named store of
// strings, held in memory and written to a file encrypted (AES-GCM) with a key derived (PBKDF2) from a passphrase.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace Jni.Classes;

[JavaClass("com/zenmerex/digipass/sdk/utils/securestorage/SecureStorage")]
internal sealed class SecureStorage(string fileName, Dictionary<string, string> values)
{
	const int UnknownStorage = -4304, UnreadableStorage = -4305, StorageNameIncorrectFormat = -4303, StorageCorruptedHmacInconsistent = -4316;
	const int SaltSize = 16, NonceSize = 12, TagSize = 16;

	/// <summary>Opens the store of that name (a new, empty one if it was never written) and hands it to the callback.</summary>
	public static void createSecureStorage(string fileName, string fingerprint, int iterationNumber, object? context, object callback)
	{
		SecureStorage storage;
		try {
			storage = new(fileName, Read(PathOf(fileName), fingerprint, iterationNumber));
		} catch (SecureStorageSDKException e) {
			JavaVM.Call(callback, "onInitFailed", "(Lcom/zenmerex/digipass/sdk/utils/securestorage/SecureStorageSDKException;)V", e);
			return;
		}
		JavaVM.Call(callback, "onInitSuccess", "(Lcom/zenmerex/digipass/sdk/utils/securestorage/SecureStorage;)V", storage);
	}

	public static void delete(string fileName, object? context)
	{
		var path = PathOf(fileName);
		if (!File.Exists(path))
			throw new SecureStorageSDKException(UnknownStorage);
		File.Delete(path);
	}

	public bool contains(string key) => values.ContainsKey(key);

	public string? getString(string key) => values.GetValueOrDefault(key);

	public void putString(string key, string? value)
	{
		if (value != null)
			values[key] = value;
	}

	public void remove(string key) => values.Remove(key);

	/// <summary>Writes the whole store to its file under the passphrase, with a fresh salt and nonce.</summary>
	public void write(string fingerprint, int iterationNumber, object? context)
	{
		var salt = RandomNumberGenerator.GetBytes(SaltSize);
		var nonce = RandomNumberGenerator.GetBytes(NonceSize);
		var plain = JsonSerializer.SerializeToUtf8Bytes(values);
		var data = new byte[SaltSize + NonceSize + TagSize + plain.Length];
		using (var aes = new AesGcm(Key(fingerprint, salt, iterationNumber), TagSize))
			aes.Encrypt(nonce, plain, data.AsSpan(SaltSize + NonceSize + TagSize), data.AsSpan(SaltSize + NonceSize, TagSize));
		salt.CopyTo(data, 0);
		nonce.CopyTo(data, SaltSize);
		File.WriteAllBytes(PathOf(fileName), data);
	}

	public void delete(object? context) => File.Delete(PathOf(fileName));

	static Dictionary<string, string> Read(string path, string fingerprint, int iterationNumber)
	{
		if (!File.Exists(path))
			return [];
		var data = File.ReadAllBytes(path);
		if (data.Length < SaltSize + NonceSize + TagSize)
			throw new SecureStorageSDKException(UnreadableStorage);
		var plain = new byte[data.Length - SaltSize - NonceSize - TagSize];
		try {
			using var aes = new AesGcm(Key(fingerprint, data[..SaltSize], iterationNumber), TagSize);
			aes.Decrypt(data.AsSpan(SaltSize, NonceSize), data.AsSpan(SaltSize + NonceSize + TagSize), data.AsSpan(SaltSize + NonceSize, TagSize), plain);
		} catch (AuthenticationTagMismatchException) {
			throw new SecureStorageSDKException(StorageCorruptedHmacInconsistent);
		}
		try {
			return JsonSerializer.Deserialize<Dictionary<string, string>>(plain) ?? throw new JsonException();
		} catch (JsonException) {
			throw new SecureStorageSDKException(UnreadableStorage);
		}
	}

	static byte[] Key(string fingerprint, byte[] salt, int iterationNumber) =>
		Rfc2898DeriveBytes.Pbkdf2(Encoding.UTF8.GetBytes(fingerprint ?? ""), salt, Math.Max(1, iterationNumber), HashAlgorithmName.SHA256, 32);

	static string PathOf(string fileName) =>
		string.IsNullOrEmpty(fileName) || Path.GetFileName(fileName) != fileName || fileName is "." or ".."
			? throw new SecureStorageSDKException(StorageNameIncorrectFormat)
			: Path.Combine(AppData.Folder("securestorage"), fileName);
}

[JavaClass("com/zenmerex/digipass/sdk/utils/securestorage/SecureStorageSDKException")]
internal sealed class SecureStorageSDKException(int errorCode) : JavaException($"Secure storage error {errorCode}")
{
	public int getErrorCode() => errorCode;
}
