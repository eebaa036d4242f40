/*
 * Pushes the device's Firebase instance-ID token to a callback supplied through Init. The token is
 * sent once during Init when Google Play services report success, and again on every token
 * refresh. Because the callback lives in a field, a refresh that arrives before Init sends
 * nothing. The task the callback returns is handed to LogIfFaulted instead of being awaited.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Gms.Common;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Util;
using Firebase;
using Firebase.Iid;
using Firebase.Messaging;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.Platform.Droid
{
    [Service(Exported = true)]
    [IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" })]
    public class LanmerixFirebaseService : FirebaseInstanceIdService
    {
        // Null until Init runs, so SendDeviceToken silently does nothing before then.
        Func<string, PlatformType, Task> updateToken;

        public void Init(Func<string, PlatformType, Task> updateToken)
        {
            this.updateToken = updateToken;
            int resultCode = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(Android.App.Application.Context);
            // Any result other than Success skips the immediate send, but the stored callback
            // still fires on later refreshes.
            if (resultCode == ConnectionResult.Success)
            {
                SendDeviceToken();
            }
        }

        public override void OnCreate()
        {
            base.OnCreate();
            Log.Error("Lanmerix", "Service created");
        }

        public override void OnTokenRefresh()
        {
            Log.Error("Lanmerix", "Token refreshed");

            SendDeviceToken();
        }

        /// <summary>
        /// it only sends token if it is not null
        /// </summary>
        void SendDeviceToken()
        {
            string token = FirebaseInstanceId.GetInstance(FirebaseApp.Instance).Token;
            if (token == null)
                return;
            // The null-conditional call skips sending when Init has not supplied a callback.
            updateToken?.Invoke(token, PlatformType.Android).LogIfFaulted();
        }

    }
}
