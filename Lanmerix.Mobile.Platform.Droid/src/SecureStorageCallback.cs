using Android.Runtime;
using AndroidX.Fragment.App;
using Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.Initialization;
using ISecureStorage = Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.ISecureStorage;
using SecureStorageSDKException = Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.SecureStorageSDKException;

namespace Lanmerix.Mobile.Platform.Droid
{
    /// <summary>
    /// Results are stored in static properties, so the last callback from any instance wins; each
    /// result clears the other, so they always tell of the last open.
    /// </summary>
    public class SecureStorageCallback : Java.Lang.Object, ISecureStorageInitCallback
    {
        public static ISecureStorage? SecureStorageVal { get; set; }
        public static SecureStorageSDKException? SecureStorageSDKExceptionVal { get; set; }

        public SecureStorageCallback()
        {
        }

        /// <summary>
        /// Never assigned, so it stays null.
        /// </summary>
        public FragmentActivity FragmentActivity { get; }

        public void OnInitFailed(SecureStorageSDKException secureStorageException)
        {
            SecureStorageSDKExceptionVal = secureStorageException;
            SecureStorageVal = null;
        }

        public void OnInitSuccess(ISecureStorage? secureStorage)
        {
            SecureStorageVal = secureStorage;
            SecureStorageSDKExceptionVal = null;
        }
    }
}
