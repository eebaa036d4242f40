/*
 * Base for key-value storage files that sends every public operation through one semaphore, so at
 * most one runs at any time across all files. Subclasses implement the Impl methods and keep their
 * per-file state in storageFiles. Serialise and Deserialise give subclasses JSON conversion that
 * returns null or default on serialisation errors instead of throwing. Callers open a file with
 * its passphrase, get or put data, then write it with the passphrase, as the push-token code does.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Lanmerix.Mobile.Common
{
    public abstract class PersistentStorageBase : IPersistentStorage, IDisposable
    {
        private readonly JsonSerializerSettings serialiserSettings;

        /// <summary>
        /// A count of one makes this a mutex over all operations. SemaphoreSlim is not re-entrant,
        /// so an Impl method that called a public method of this class would wait forever.
        /// </summary>
        protected readonly SemaphoreSlim semaphore;

        /// <summary>
        /// Per-file state owned by subclasses; Dispose disposes every value that implements
        /// IDisposable, then empties the dictionary.
        /// </summary>
        protected readonly Dictionary<string, object> storageFiles;

        protected PersistentStorageBase()
        {
            // Properties that hold their default value are left out of the JSON, and the output
            // stays on a single line.
            serialiserSettings = new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore, Formatting = Formatting.None };
            semaphore = new SemaphoreSlim(1);
            storageFiles = new Dictionary<string, object>();
        }

        public void Dispose()
        {
            foreach (var kvp in storageFiles)
            {
                if (kvp.Value is IDisposable val)
                {
                    val.Dispose();
                }
            }

            storageFiles.Clear();
        }

        public Task<bool> OpenAsync(string storageFileName, string storagePassphrase)
        {
            return EnqueueAsync(() => OpenImplAsync(storageFileName, storagePassphrase));
        }

        public Task NukeAsync(string storageFileName)
        {
            return EnqueueAsync(() => NukeImplAsync(storageFileName));
        }

        public Task<T> GetDataAsync<T>(string storageFileName, string key)
        {
            return EnqueueAsync(() => GetDataImplAsync<T>(storageFileName, key));
        }

        public Task RemoveDataAsync(string storageFileName, string key)
        {
            return EnqueueAsync(() => RemoveDataImplAsync(storageFileName, key));
        }

        public Task<bool> PutDataAsync<T>(string storageFileName, string key, T data)
        {
            return EnqueueAsync(() => PutDataImplAsync(storageFileName, key, data));
        }

        public Task WriteAsync(string storageFileName, string storagePassphrase)
        {
            return EnqueueAsync(() => WriteImplAsync(storageFileName, storagePassphrase));
        }

        public Task<bool> StorageFileExists(string storageFileName)
        {
            return EnqueueAsync(() => StorageFileExistsImplAsync(storageFileName));
        }

        /// <summary>
        /// Runs the work while holding the semaphore and logs and rethrows any failure. The finally
        /// block releases the semaphore, so one failing call does not block every later one.
        /// </summary>
        private async Task<T> EnqueueAsync<T>(Func<Task<T>> work)
        {
            await semaphore.WaitAsync();

            try
            {
                return await work();
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
                throw ex;
            }
            finally
            {
                semaphore.Release();
            }
        }

        /// <summary>
        /// Same as the generic overload, for work that yields no result.
        /// </summary>
        private async Task EnqueueAsync(Func<Task> work)
        {
            await semaphore.WaitAsync();

            try
            {
                await work();
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
                throw ex;
            }
            finally
            {
                semaphore.Release();
            }
        }

        /// <summary>
        /// Returns null instead of throwing when Json.NET raises JsonSerializationException; other
        /// exception types still propagate.
        /// </summary>
        protected string Serialise<T>(T data)
        {
            try
            {
                return JsonConvert.SerializeObject(data, serialiserSettings);
            }
            catch (JsonSerializationException)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns default(T), such as null or 0, on a serialisation error, so a failed read looks
        /// the same as a stored default value.
        /// </summary>
        protected T Deserialise<T>(string data)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(data, serialiserSettings);
            }
            catch (JsonSerializationException)
            {
                return default;
            }
        }

        protected abstract Task<bool> OpenImplAsync(string storageFileName, string storagePassphrase);

        protected abstract Task NukeImplAsync(string storageFileName);

        protected abstract Task<T> GetDataImplAsync<T>(string storageFileName, string key);

        protected abstract Task RemoveDataImplAsync(string storageFileName, string key);

        protected abstract Task<bool> PutDataImplAsync<T>(string storageFileName, string key, T data);

        protected abstract Task WriteImplAsync(string storageFileName, string storagePassphrase);

        protected abstract Task<bool> StorageFileExistsImplAsync(string storageFileName);
    }
}
