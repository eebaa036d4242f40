/*
 * Persists one bearer token under a fixed key in a single persistent-storage file, opened and
 * written with the device fingerprint. Writing, reading and wiping all wait on the same async
 * lock, so none of them overlap, and their storage work runs through Task.Run. If a write fails,
 * the file is wiped and the write is tried once more.
 */
using System;
using System.Threading.Tasks;

namespace Lanmerix.Mobile.Common.Network.Security
{
    public class BearerTokenStorage : IBearerTokenStorage
    {
        private readonly IPlatformService platform;
        private readonly IPersistentStorage storage;

        private const string BearerTokenFilename = "Session.dat";
        private const string BearerTokenKey = "Bear";

        /// <summary>
        /// The lock is shared by reads too, so a read never sees a file that is half written or
        /// half wiped.
        /// </summary>
        private readonly AsyncLock writeLock = new AsyncLock(null);

        public BearerTokenStorage(IPlatformService platform, IPersistentStorage storage)
        {
            if (platform == null) {
                throw new ArgumentNullException(nameof(platform));
            }
            if (storage == null) {
                throw new ArgumentNullException(nameof(storage));
            }

            this.platform = platform;
            this.storage = storage;
        }

        /// <summary>
        /// The null check sits inside Task.Run, so a null token surfaces as a faulted task rather
        /// than an exception thrown at the call site.
        /// </summary>
        public Task<bool> WriteBearerTokenAsync(string token)
        {
            return Task.Run(async () => {
                if (token == null) {
                    throw new ArgumentNullException(nameof(token));
                }

                using (await writeLock.LockAsync()) {
                    // Write the bearer token to disk
                    if (await WriteBearerTokenAsyncInternal(token)) {
                        return true;
                    }

                    // Initial attempt to write failed.
                    // maybe corrupt file, nuke it and try again
                    await storage.NukeAsync(BearerTokenFilename);
                    // The retry runs under the same lock hold, and its result is returned as is; a
                    // second failure returns false with no further attempt.
                    return await WriteBearerTokenAsyncInternal(token);
                }
            });
        }

        /// <summary>
        /// Returns false if the file can't be opened or the value can't be put. The file is written
        /// back only after a successful put, and the return value reflects the put alone.
        /// </summary>
        private async Task<bool> WriteBearerTokenAsyncInternal(string token)
        {
            var opened = await storage
                .OpenAsync(BearerTokenFilename, platform.DeviceFingerprint)
                .ConfigureAwait(false);
            if (opened) {
                var done = await storage
                    .PutDataAsync(BearerTokenFilename, BearerTokenKey, token)
                    .ConfigureAwait(false);
                if (done) {
                    await storage.WriteAsync(BearerTokenFilename, platform.DeviceFingerprint)
                        .ConfigureAwait(false);
                }

                return done;
            }

            return false;
        }

        /// <summary>
        /// Returns null when the file can't be opened; otherwise it returns whatever value storage
        /// holds under the key.
        /// </summary>
        public async Task<string> GetBearerTokenAsync()
        {
            using (await writeLock.LockAsync()) {
                var output = await Task.Run(async () => {
                    var opened = await storage
                        .OpenAsync(BearerTokenFilename, platform.DeviceFingerprint)
                        .ConfigureAwait(false);
                    if (opened) {
                        var value = await storage
                            .GetDataAsync<string>(BearerTokenFilename, BearerTokenKey)
                            .ConfigureAwait(false);
                        return value;
                    }

                    return null;
                });

                return output;
            }
        }

        public async Task NukeAsync()
        {
            // The file is opened before it is wiped, under the lock, so the wipe can't interleave
            // with a write in progress.
            using (await writeLock.LockAsync()) {
                await Task.Run(async () => {
                    await storage
                        .OpenAsync(BearerTokenFilename, platform.DeviceFingerprint)
                        .ConfigureAwait(false);
                    await storage.NukeAsync(BearerTokenFilename)
                        .ConfigureAwait(false);
                });
            }
        }
    }
}
