/*
 * Keeps key-value storage files through the secure storage SDK, holding each opened file's SDK
 * instance in the base class's storageFiles map under its file name. Opening a file creates the
 * SDK instance and reads the outcome from SecureStorageCallback's static result properties. Get,
 * put, remove and write then act only on a file that is held, and nuking disposes the held
 * instance before deleting the file. Strings are stored as they are, and other values go through
 * the base class's Serialise and Deserialise. Most failures are logged, sent to crash logging and
 * broadcast as an analytics event, then turned into a false or default result.
 */
using Com.Zenmerex.Digipass.Sdk.Utils.Securestorage;
using Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.Initialization;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.FirebaseLytics;
using ISecureStorage = Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage;

namespace Lanmerix.Mobile.Platform.Droid
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Design", "CA1031:Do not catch general exception types", Justification = "Safety first. Can't let storage issues kill the app.")]
    public class PersistentStorage : PersistentStorageBase
    {
        /// <summary>
        /// Receives the analytics event that LogException builds for each logged failure.
        /// </summary>
        private readonly IMessengerHub messenger;
        /// <summary>
        /// Passed to every CreateSecureStorage call. The results read afterwards come from
        /// SecureStorageCallback's static properties, so this must be a SecureStorageCallback for
        /// those reads to reflect the call.
        /// </summary>
        private readonly ISecureStorageInitCallback secureStorageInitCallback;
        /// <summary>
        /// Passphrase used only for the probe open in StorageFileExistsImplAsync, never for a file
        /// that is kept.
        /// </summary>
        private const string INCORRECT_PASSPHRASE = "";
        private readonly IFirebaseCrashlyticsService _firebaseCrashlyticsService;
        /// <summary>
        /// Supplies the DeviceIdentifier sent with crash logs and events. When it is null, the
        /// crash log calls and the Fingerprint property are skipped.
        /// </summary>
        private readonly IPlatformService _platformService;

        public PersistentStorage(IMessengerHub messenger, ISecureStorageInitCallback storageInitCallback, IFirebaseCrashlyticsService firebaseCrashlyticsService, IPlatformService platformService)
        {
            this.messenger = messenger;
            secureStorageInitCallback = storageInitCallback;
            _firebaseCrashlyticsService = firebaseCrashlyticsService;
            _platformService = platformService;
        }

        /// <summary>
        /// Returns a Zenmerex security storage instance if we hold one. Otherwise return
        /// null to indicate no storage.
        /// </summary>
        private ISecureStorage GetStorageInstance(string fileName)
        {
            // A value in storageFiles that is not an ISecureStorage also gives null here, so
            // callers treat that file as not open.
            return storageFiles
                .Where(x => x.Key == fileName)
                .Select(x => x.Value)
                .FirstOrDefault() as ISecureStorage;
        }

        /// <summary>
        /// Application-wide context passed to every SDK call in this class.
        /// </summary>
        private Android.Content.Context Context => Android.App.Application.Context;

        protected async override Task<bool> OpenImplAsync(string storageFileName, string storagePassphrase)
        {
            // Returns true at once for a file already held, which also stops storageFiles from
            // receiving the same name twice.
            if (GetStorageInstance(storageFileName) != null)
                return true;

            try
            {
                // Creates or opens the file. The outcome is not returned here; the init callback
                // leaves it in SecureStorageCallback's static properties, which are read right
                // after, so this relies on the callback having run before CreateSecureStorage
                // returns.
                ISecureStorage.CreateSecureStorage(storageFileName, storagePassphrase, 1, Context, secureStorageInitCallback);

                // On success the instance is stored under the file name. If the callback set
                // neither value, nothing is stored and the method still returns true.
                if (SecureStorageCallback.SecureStorageVal != null)
                    storageFiles.Add(storageFileName, SecureStorageCallback.SecureStorageVal);
                else if(SecureStorageCallback.SecureStorageSDKExceptionVal != null)
                {
                    if (_platformService != null)
                    {
                        _firebaseCrashlyticsService.OneSpanSDKLog(
                            SecureStorageCallback.SecureStorageSDKExceptionVal,
                            storageFileName,
                            string.IsNullOrEmpty(_platformService?.DeviceIdentifier) ? "NoDeviceIdentifier" : _platformService?.DeviceIdentifier);
                    }

                    // An init failure reported through the callback is logged, and the method
                    // returns false.
                    LogException(SecureStorageCallback.SecureStorageSDKExceptionVal, storageFileName, callerName: "OpenImpl");
                    return false;
            }
                    
            }
            catch (Exception e)
            {
                if (_platformService != null)
                {
                    _firebaseCrashlyticsService.OneSpanSDKLog(
                        e,
                        storageFileName,
                        string.IsNullOrEmpty(_platformService?.DeviceIdentifier) ? "NoDeviceIdentifier" : _platformService?.DeviceIdentifier);
                }

                // Exceptions thrown by CreateSecureStorage itself, as opposed to failures reported
                // through the callback, end up here and make the open return false.
                LogException(e, storageFileName, callerName: "OpenImpl");
                Logger.Warn($"PS: Cannot open storage {storageFileName}");
                LogException(e, storageFileName);
                return false;
            }

            return true;
        }

        protected async override Task NukeImplAsync(string storageFileName = null)
        {
            
            // Deleting works with or without a held instance; a held one is first disposed and
            // dropped from storageFiles, so later calls see the file as not open.
            var storageInstance = GetStorageInstance(storageFileName);

            if (storageInstance != null)
            {
                storageInstance.Dispose();
                storageFiles.Remove(storageFileName);
            }

            try
            {
                // Clears a failure left by an earlier open, so a later read of the static property
                // does not take it as this file's state.
                SecureStorageCallback.SecureStorageSDKExceptionVal = null;
                ISecureStorage.Delete(storageFileName, Context);
            }
            catch (SecureStorageSDKException e)
            {
                // Deleting a file that does not exist counts as done. Other SDK errors are logged
                // and swallowed, and exceptions that are not SDK exceptions propagate.
                if (e.ErrorCode == (int)StorageError.StorageDoesNotExist)
                    return;
                if (_platformService != null)
                {
                    _firebaseCrashlyticsService.OneSpanSDKLog(
                       e,
                       storageFileName,
                       string.IsNullOrEmpty(_platformService?.DeviceIdentifier) ? "NoDeviceIdentifier" : _platformService?.DeviceIdentifier);
                }
                LogException(e, storageFileName);
            }
        }

        protected async override Task<T> GetDataImplAsync<T>(string storageFileName, string key)
        {
            // Returns default when the file is not open, the key is absent, the stored value is
            // null, or any step throws; for example, an int read of a missing key gives 0.
            var storage = GetStorageInstance(storageFileName);
            if (storage == null)
                return default;

            try
            {
                if (storage.Contains(key))
                {
                    // Strings come back exactly as stored, with no deserialisation, which matches
                    // how PutDataImplAsync writes them.
                    if (typeof(T) == typeof(string))
                        return (T)(object)storage.GetString(key);

                    var data = storage.GetString(key);

                    if (data != null)
                        return Deserialise<T>(data);
                }
            }
            catch (Exception e)
            {
                if (_platformService != null)
                {
                    _firebaseCrashlyticsService.OneSpanSDKLog(
                       e,
                       storageFileName,
                    string.IsNullOrEmpty(_platformService?.DeviceIdentifier) ? "NoDeviceIdentifier" : _platformService?.DeviceIdentifier);
                }

                LogException(e, storageFileName);
            }
            return default;
        }

        protected async override Task RemoveDataImplAsync(string storageFileName, string key)
        {
            // Does nothing when the file is not open. Unlike the other operations, exceptions from
            // Remove are not caught.
            var storage = GetStorageInstance(storageFileName);
            storage?.Remove(key);
        }

        protected async override Task<bool> PutDataImplAsync<T>(string storageFileName, string key, T data)
        {
            // Returns false when the file is not open or putting into the instance throws, and
            // true otherwise.
            var storage = GetStorageInstance(storageFileName);
            if (storage == null)
                return false;
            try
            {
                // A string goes in raw so GetDataImplAsync<string> can return it unchanged. Any
                // other value, including null, is serialised.
                if (data is string val)
                    storage.PutString(key, data.ToString());
                else
                    storage.PutString(key, Serialise<T>(data));
            }
            catch (Exception e)
            {
                if (_platformService != null)
                {
                    _firebaseCrashlyticsService.OneSpanSDKLog(
                       e,
                       storageFileName,
                       string.IsNullOrEmpty(_platformService?.DeviceIdentifier) ? "NoDeviceIdentifier" : _platformService?.DeviceIdentifier);
                }

                LogException(e, storageFileName);
                return false;
            }

            return true;
        }

        protected async override Task WriteImplAsync(string storageFileName, string storagePassphrase)
        {
            // Saves the held instance with the given passphrase and the same 1 argument used when
            // opening. A file that is not open is skipped, and failures are only logged.
            var storage = GetStorageInstance(storageFileName);
            if (storage == null)
                return;
            try
            {
                storage.Write(storagePassphrase, 1, Context);
            }
            catch (Exception e)
            {
                if (_platformService != null)
                {
                    _firebaseCrashlyticsService.OneSpanSDKLog(
                       e,
                       storageFileName,
                       string.IsNullOrEmpty(_platformService?.DeviceIdentifier) ? "NoDeviceIdentifier" : _platformService?.DeviceIdentifier);
                }

                LogException(e, storageFileName, callerName: "WriteImpl");
            }
        }


        protected async override Task<bool> StorageFileExistsImplAsync(string storageFileName)
        {
            // Probes the file by opening it with INCORRECT_PASSPHRASE. When the callback reports
            // StorageDoesNotExist the result is false; any other init failure gives true, because
            // the file may still exist.
            try
            {
                ISecureStorage.CreateSecureStorage(storageFileName, INCORRECT_PASSPHRASE, 1, Context, secureStorageInitCallback);
                if (SecureStorageCallback.SecureStorageSDKExceptionVal != null)
                {
                    if (SecureStorageCallback.SecureStorageSDKExceptionVal?.ErrorCode == (int)StorageError.StorageDoesNotExist)
                        return false;
                    return true; // we dont know it could be another issue
                }
                    
                else
                    SecureStorageCallback.SecureStorageVal.Delete(Context);
                // Reached only when the probe open succeeded, after the storage it opened has been
                // deleted above.
                return false;
            }
            catch (SecureStorageSDKException e)
            {
                // For thrown SDK errors, a missing file gives false, the three codes below are
                // logged and count as present, and any other code is rethrown to the caller.
                StorageError result = (StorageError)e.ErrorCode;

                if (result == StorageError.StorageDoesNotExist)
                    return false;

                // Swallow storage errors indicating potential tampering...
                if (result == StorageError.StorageUnreadable || result == StorageError.StorageCorrupted || result == StorageError.UnrecoverableKey)
                {
                    if (_platformService != null)
                    {
                        _firebaseCrashlyticsService.OneSpanSDKLog(
                           e,
                           storageFileName,
                           string.IsNullOrEmpty(_platformService?.DeviceIdentifier) ? "NoDeviceIdentifier" : _platformService?.DeviceIdentifier);
                    }

                    LogException(e, storageFileName, callerName: "StorageFileExistsImpl");
                    return true;
                }


                throw;
            }
        }

        /// <summary>
        /// Logs the exception and broadcasts an AndroidSecureStorageException event. callerName
        /// takes the calling member's name unless a caller passes one, so a call from
        /// GetDataImplAsync reports Operation as GetDataImplAsync, while OpenImplAsync passes
        /// OpenImpl.
        /// </summary>
        private void LogException(Exception ex, string storageFileName, string key = null, [System.Runtime.CompilerServices.CallerMemberName] string callerName = "")
        {
            var secExp = ex as SecureStorageSDKException;

            if (secExp != null)
                Logger.Warn($"PS: SecureStorageSDKException Error code: {secExp.ErrorCode}");
            Logger.Exception(ex);
            var msg = new FirebaseMessage() { EventName = "AndroidSecureStorageException" };
            msg.Properties.Add("Operation", callerName);
            msg.Properties.Add("ExceptionName", ex.GetType().Name);
            msg.Properties.Add("File", storageFileName);
            if (_platformService != null)
            {
                msg.Properties.Add("Fingerprint", _platformService?.DeviceIdentifier);
            }
            // Key is added only when one is passed, and none of the calls in this class pass one.
            if (key != null)
                msg.Properties.Add("Key", key);
            if (secExp != null)
                msg.Properties.Add("ErrorCode", secExp.ErrorCode.ToString());
            messenger.Broadcast(msg);
        }

        /// <summary>
        /// SDK error codes, compared by casting against SecureStorageSDKException.ErrorCode.
        /// </summary>
        private enum StorageError
        {
            StorageDoesNotExist = -4304,
            StorageUnreadable = -4305,
            StorageCorrupted = -4316,
            UnrecoverableKey = -4317
        }
    }
}
