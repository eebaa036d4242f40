/*
 * Keeps the user's PIN retrievable only after a fingerprint scan. Enrolling first wipes earlier
 * state. It then creates an RSA key pair in the Android keystore whose private key needs user
 * authentication on each use, draws a random 64-byte passphrase, stores it RSA-encrypted in the
 * Biometric.dat storage file and hands the PIN with the Base64 passphrase to the passcode service.
 * Checking builds a decrypting cipher, lets a fingerprint scan unlock it, decrypts the passphrase
 * and asks the passcode service for the PIN. An invalidated key makes checking return Error and
 * HaveBiometricsChangedAsync return true.
 */
using System.Security.Cryptography;
using Android;
using Android.Security.Keystore;
using AndroidX.Core.Content;
using AndroidX.Core.Hardware.Fingerprint;
using Common = Lanmerix.Mobile.Common;
using Javax.Crypto;
using Javax.Crypto.Spec;
using Java.Security;
using Java.Security.Spec;
using Lanmerix.Mobile.UI.Core.Controls;
using Android.App;
using AndroidX.Core.OS;

namespace Lanmerix.Mobile.Platform.Droid.Biometric;

public class BiometricService : Common.IBiometricService
{
    private const string ANDROID_KEY_STORE = "AndroidKeyStore";
    private const string KEY_NAME = "LanmerixLoginKey";
    private const string FINGERPRINT_SETTINGS_FILE_NAME = "Biometric.dat";
    private const string PASSPHRASE_DATA_KEY = "LoginPassphrase";
    private static readonly string CIPHER_TRANSFORMATION = "RSA/ECB/OAEPWithSHA-256AndMGF1Padding";

    private readonly FingerprintManagerCompat fingerprintManager;
    private readonly Common.IPersistentStorage persistentStorage;
    private readonly Common.IPlatformService platformService;
    private readonly Common.IPasscodeService passcodeService;
    private readonly KeyStore keyStore;

    public BiometricService(
        Common.IPersistentStorage persistentStorage,
        Common.IPlatformService platformService,
        Common.IPasscodeService passcodeService)
    {
        this.persistentStorage = persistentStorage ?? throw new ArgumentNullException(nameof(persistentStorage));
        this.platformService = platformService ?? throw new ArgumentNullException(nameof(platformService));
        this.passcodeService = passcodeService ?? throw new ArgumentNullException(nameof(passcodeService));

        // The keystore must be loaded before any entry can be read or created; AndroidKeyStore
        // takes no stream, hence null.
        fingerprintManager = FingerprintManagerCompat.From(Android.App.Application.Context);
        keyStore = KeyStore.GetInstance(ANDROID_KEY_STORE);
        keyStore.Load(null);
    }

    /// <summary>
    /// Scanning needs both fingerprint hardware and at least one enrolled finger.
    /// </summary>
    public bool IsBiometricScanningAvailable() => fingerprintManager is not null &&
        fingerprintManager.IsHardwareDetected &&
        fingerprintManager.HasEnrolledFingerprints;

    public Common.BiometricType GetBiometricType()
    {
        if(!IsBiometricScanningAvailable())
        {
            return Common.BiometricType.None;
        }
        return Common.BiometricType.FingerPrint;
    }

    public Task<Common.BiometricResult> EnrolBiometricsAsync(string pin, string reason)
    {
        if (pin == null) throw new ArgumentNullException(nameof(pin));

        return Task.Run(async () =>
        {
            try
            {
                // Clearing first removes any previous key, passcode and storage file, so a new key
                // is never paired with an old stored passphrase.
                await NukeAsyncImpl();
                GenerateAndStoreKey();

                // 64 bytes fit in one RSA-2048 OAEP SHA-256 block, which holds at most 256 − 2×32
                // − 2 = 190 bytes.
                byte[] passphrase = GeneratePassphrase();
                await StorePassphraseAsync(passphrase);

                // The PIN is saved last, so if an earlier step throws, no passcode is left stored
                // and the method returns Failure.
                await passcodeService.SavePasscodeAsync(pin, Convert.ToBase64String(passphrase));

                return Common.BiometricResult.Success;
            }
            catch (Exception ex)
            {
                Common.Logger.Crit("Failed to enrol fingerprints");
                Common.Logger.Exception(ex);
                return Common.BiometricResult.Failure;
            }
        });
    }

    public Task<string> GetStoredFingerprintsAsync()
    {
        // No longer supported
        return Task.FromResult(string.Empty);
    }

    public Task<Common.BiometricLoginResult> CheckBiometricsAsync(string reason)
    {
        return Task.Run(async () =>
        {
            try
            {
                // A stored passcode with no Biometric.dat file triggers a re-enrolment of that PIN
                // under a new key before any scan.
                if (await NeedsMigrationFromOldStore())
                {
                    await MigrateFromOldStore();
                }

                Javax.Crypto.Cipher cipher;
                try
                {
                    // Init throws KeyPermanentlyInvalidatedException when the key can no longer be
                    // used, for example after the device's enrolled fingerprints change; the
                    // caller then gets Error without a scan.
                    cipher = GetDecryptionCipher();
                }
                catch (Android.Security.Keystore.KeyPermanentlyInvalidatedException)
                {
                    return Common.BiometricLoginResult.Error;
                }

                // The same cipher goes into the scan, so a successful fingerprint unlocks exactly
                // the cipher that GetPinAsync later calls DoFinal on.
                Common.BiometricResult scanResult = await ScanFingerprintsAsync(cipher);

                if (scanResult != Common.BiometricResult.Success)
                {
                    return Common.BiometricLoginResult.FromBiometricResult(scanResult);
                }

                return Common.BiometricLoginResult.FromData(await GetPinAsync(cipher));
            }
            catch (Exception ex)
            {
                Common.Logger.Crit("Fingerprint scanning failed");
                Common.Logger.Exception(ex);
                return Common.BiometricLoginResult.Error;
            }
        });
    }

    public Task<bool> HaveBiometricsChangedAsync()
    {
        return Task.Run(async () =>
        {
            // Only an existing passcode and key can have changed; otherwise the result is false.
            if (await passcodeService.HasPasscodeStoredAsync() && KeyExists())
            {
                try
                {
                    // Only the invalidation exception signals a change; any other exception from
                    // the cipher setup is not caught here and faults the returned task.
                    GetDecryptionCipher();
                }
                catch (Android.Security.Keystore.KeyPermanentlyInvalidatedException)
                {
                    return true;
                }
            }

            return false;
        });
    }

    public Task NukeAsync()
    {
        return Task.Run(NukeAsyncImpl);
    }

    private async Task NukeAsyncImpl()
    {
        // The order is keystore entry, then stored passcode, then the Biometric.dat file.
        NukeKeystore();
        await passcodeService.ClearPasscodeAsync();
        await persistentStorage.NukeAsync(FINGERPRINT_SETTINGS_FILE_NAME);
    }

    private Task<Common.BiometricResult> ScanFingerprintsAsync(Javax.Crypto.Cipher cipher)
    {
        var cts = new CancellationTokenSource();
        var dialog = new FingerprintDialog();

        // Cancelling the dialog cancels the token, which AuthenticateAsync turns into a cancelled
        // Android scan.
        dialog.Cancelled += (_, __) => cts.Cancel();
        // The dialog is shown on the main thread, while the scan is awaited on the calling task.
        platformService.RunOnMainThread(dialog.Show);

        return ScanFingerprintsImplAsync(dialog, cipher, cts);
    }

    private async Task<Common.BiometricResult> ScanFingerprintsImplAsync(
        FingerprintDialog dialog,
        Javax.Crypto.Cipher cipher,
        CancellationTokenSource cts)
    {
        var result = await fingerprintManager.AuthenticateAsync(
            new FingerprintManagerCompat.CryptoObject(cipher),
            cancellationToken: cts.Token);

        // Each AuthenticateAsync call completes on its first callback only. Help and failed
        // results therefore show a message, cancel the current token, and after 500 ms start a
        // fresh scan with a new token wired to the dialog's Cancelled event. The first success,
        // cancellation or error ends the recursion.
        switch (result)
        {
            case FingerprintResultSucceeded:
                platformService.RunOnMainThread(() => dialog.Hide());
                cts.Cancel();
                return Common.BiometricResult.Success;

            case FingerprintResultCancelled:
                platformService.RunOnMainThread(() => dialog.Hide());
                cts.Cancel();
                return Common.BiometricResult.Cancelled;

            case FingerprintResultHelp fingerprintHelp:
                platformService.RunOnMainThread(() => dialog.ShowHelp(fingerprintHelp.HelpString));
                cts.Cancel();

                cts = new CancellationTokenSource();
                dialog.Cancelled += (_, __) => cts.Cancel();
                await Task.Delay(500);
                return await ScanFingerprintsImplAsync(dialog, cipher, cts);

            // An error leaves the dialog showing the error text and does not cancel the token.
            case FingerprintResultError fingerprintError:
                platformService.RunOnMainThread(() => dialog.ShowError(fingerprintError.ErrorString));
                return Common.BiometricResult.Failure;

            case FingerprintResultFailed _:
                platformService.RunOnMainThread(() => dialog.ShowTryAgain());
                cts.Cancel();

                cts = new CancellationTokenSource();
                dialog.Cancelled += (_, __) => cts.Cancel();
                await Task.Delay(500);
                return await ScanFingerprintsImplAsync(dialog, cipher, cts);
        }

        // Any result type not matched above counts as Failure.
        return Common.BiometricResult.Failure;
    }

    private async Task<string> GetPinAsync(Javax.Crypto.Cipher cipher)
    {
        // The stored ciphertext is 256 bytes for a 2048-bit key, kept as 344 Base64 characters;
        // decrypting returns the 64-byte passphrase.
        byte[] passphrase = await GetByteArrayAsync(PASSPHRASE_DATA_KEY);
        byte[] passphraseBytes = cipher.DoFinal(passphrase);

        return await passcodeService.LoadPasscodeAsync(Convert.ToBase64String(passphraseBytes));
    }

    private void NukeKeystore()
    {
        if (KeyExists())
        {
            keyStore.DeleteEntry(KEY_NAME);
        }
    }

    private bool KeyExists() => keyStore.IsKeyEntry(KEY_NAME);

    private void GenerateAndStoreKey()
    {
        // A validity of -1 together with required authentication means every use of the private
        // key needs a fresh authentication, which the fingerprint scan supplies through the crypto
        // object.
        var keyGenBuilder = new KeyGenParameterSpec.Builder(
                KEY_NAME,
                KeyStorePurpose.Encrypt | KeyStorePurpose.Decrypt)
            .SetKeySize(2048)
            .SetEncryptionPaddings(KeyProperties.EncryptionPaddingRsaOaep)
            .SetDigests(KeyProperties.DigestSha256, KeyProperties.DigestSha512)
            .SetUserAuthenticationValidityDurationSeconds(-1)
            .SetUserAuthenticationRequired(true)
            .Build();

        var keyGenerator = KeyPairGenerator.GetInstance(KeyProperties.KeyAlgorithmRsa, ANDROID_KEY_STORE);
        keyGenerator.Initialize(keyGenBuilder);
        keyGenerator.GenerateKeyPair();
    }

    private async Task StorePassphraseAsync(byte[] passphrase)
    {
        var cipher = Javax.Crypto.Cipher.GetInstance(CIPHER_TRANSFORMATION);
        // SHA-256 is the OAEP digest and SHA-1 the MGF1 digest. GetDecryptionCipher passes no
        // parameters, so the keystore's defaults for this transformation have to match these or
        // decryption fails.
        var oaepParameters = new OAEPParameterSpec(
            "SHA-256",
            "MGF1",
            MGF1ParameterSpec.Sha1,
            PSource.PSpecified.Default);

        cipher.Init(Javax.Crypto.CipherMode.EncryptMode, GetPublicKey(), oaepParameters);

        byte[] encryptedData = cipher.DoFinal(passphrase);
        await StoreByteArrayAsync(PASSPHRASE_DATA_KEY, encryptedData);
    }

    /// <summary>
    /// The public key is rebuilt from the certificate's X.509 encoding through a plain KeyFactory
    /// instead of using the keystore's own key object.
    /// </summary>
    private IPublicKey GetPublicKey()
    {
        IPublicKey privateKey = keyStore.GetCertificate(KEY_NAME).PublicKey;

        return KeyFactory.GetInstance(privateKey.Algorithm)
            .GeneratePublic(new X509EncodedKeySpec(privateKey.GetEncoded()));
    }

    private Javax.Crypto.Cipher GetDecryptionCipher()
    {
        var cipher = Javax.Crypto.Cipher.GetInstance(CIPHER_TRANSFORMATION);
        // Init is the step where an invalidated key throws, which both CheckBiometricsAsync and
        // HaveBiometricsChangedAsync rely on.
        cipher.Init(Javax.Crypto.CipherMode.DecryptMode, keyStore.GetKey(KEY_NAME, null));

        return cipher;
    }

    private async Task StoreByteArrayAsync(string key, byte[] arr)
    {
        await StoreValueAsync(key, Convert.ToBase64String(arr));
    }

    private async Task<byte[]> GetByteArrayAsync(string key)
    {
        return Convert.FromBase64String(await GetValueAsync<string>(key));
    }

    private async Task StoreValueAsync<T>(string key, T value)
    {

        // Every read and write opens Biometric.dat with the device fingerprint value. A failed
        // open throws, which enrolment turns into Failure and checking turns into Error.
        if (await persistentStorage.OpenAsync(FINGERPRINT_SETTINGS_FILE_NAME, platformService.DeviceFingerprint))
        {
            await persistentStorage.PutDataAsync(FINGERPRINT_SETTINGS_FILE_NAME, key, value);
            await persistentStorage.WriteAsync(FINGERPRINT_SETTINGS_FILE_NAME, platformService.DeviceFingerprint);
        }
        else
        {
            throw new Exception("Failed to open SecureStorage");
        }
    }

    private async Task<T> GetValueAsync<T>(string key)
    {
        if (await persistentStorage.OpenAsync(FINGERPRINT_SETTINGS_FILE_NAME, platformService.DeviceFingerprint))
        {
            return await persistentStorage.GetDataAsync<T>(FINGERPRINT_SETTINGS_FILE_NAME, key);
        }
        throw new Exception("Failed to open SecureStorage");
    }

    private async Task<bool> NeedsMigrationFromOldStore()
    {
        bool hasPasscodeStored = await passcodeService.HasPasscodeStoredAsync();

        bool hasBiometricStoreFile = await persistentStorage.StorageFileExists(FINGERPRINT_SETTINGS_FILE_NAME);

        return hasPasscodeStored && !hasBiometricStoreFile;
    }

    private async Task MigrateFromOldStore()
    {
        // The PIN is loaded with a null passphrase, then all state is cleared and enrolment runs
        // again with that PIN.
        string pin = await passcodeService.LoadPasscodeAsync(null);
        await NukeAsync();
        await EnrolBiometricsAsync(pin, null);
    }

    public static byte[] GeneratePassphrase()
    {
        // A new 64-byte passphrase is drawn from the cryptographic random generator on every
        // enrolment.
        using (var rngCsp = new RNGCryptoServiceProvider())
        {
            byte[] data = new byte[64];
            rngCsp.GetBytes(data);
            return data;
        }
    }
}
