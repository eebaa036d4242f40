/*
 * Stores one passcode in a persistent-storage file named Login.dat under a passphrase. The
 * passphrase defaults to the device fingerprint when none is given. Saving and loading must use
 * the same passphrase, and a FingerprintsChangedMessage from the hub deletes the file.
 */
using System.Threading.Tasks;

namespace Lanmerix.Mobile.Common
{
    public class PasscodeService : IPasscodeService
    {
        private readonly IMessengerHub messengerHub;
        private readonly IPersistentStorage persistentStorage;
        private readonly IPlatformService platform;
        private const string FILE_NAME = "Login.dat";
        private const string DATA_KEY = "Login";

        public PasscodeService(IMessengerHub messengerHub, IPersistentStorage persistentStorage, IPlatformService platform)
        {
            this.messengerHub = messengerHub;
            this.persistentStorage = persistentStorage;
            this.platform = platform;
            this.messengerHub.Subscribe<FingerprintsChangedMessage>(async (_) => await this.ClearPasscodeAsync());
        }

        /// <summary>
        /// Deletes any existing file first, then opens, puts the value and writes it back, so
        /// nothing from an earlier save survives.
        /// </summary>
        public async Task SavePasscodeAsync(string passcode, string passphrase)
        {
            passphrase = passphrase ?? this.platform.DeviceFingerprint;
            await this.persistentStorage.NukeAsync(FILE_NAME);
            await this.persistentStorage.OpenAsync(FILE_NAME, passphrase);
            await this.persistentStorage.PutDataAsync(FILE_NAME, DATA_KEY, passcode);
            await this.persistentStorage.WriteAsync(FILE_NAME, passphrase);
        }

        /// <summary>
        /// Opens the file with the given passphrase before reading the Login key.
        /// </summary>
        public async Task<string> LoadPasscodeAsync(string passphrase)
        {
            passphrase = passphrase ?? this.platform.DeviceFingerprint;
            await this.persistentStorage.OpenAsync(FILE_NAME, passphrase);
            return await this.persistentStorage.GetDataAsync<string>(FILE_NAME, DATA_KEY);
        }

        public Task ClearPasscodeAsync()
        {
            return this.persistentStorage.NukeAsync(FILE_NAME);
        }

        /// <summary>
        /// Checks only that the file exists, not that it opens with a given passphrase.
        /// </summary>
        public async Task<bool> HasPasscodeStoredAsync()
        {
            return await this.persistentStorage.StorageFileExists(FILE_NAME);
        }
    }
}
