using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Preferences;
using Android.Provider;
using AndroidX.Core.App;
using Microsoft.Maui.ApplicationModel;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;
using Application = Android.App.Application;
using Permission = Android.Content.PM.Permission;
using Uri = Android.Net.Uri;

namespace Lanmerix.Mobile.Platform.Droid
{
	public class PermissionsService : PermissionsServiceBase
	{
		private readonly LanmerixFirebaseService firebaseService;
		private readonly IPreferencesDataService preferencesDataService;
		private Random random = new Random();
		private Dictionary<int, TaskCompletionSource<PermissionStatus>> permissionTasks = new Dictionary<int, TaskCompletionSource<PermissionStatus>>();

		public PermissionsService(
			ILanmerixPushNotificationApi api,
			IPersistentStorage storage,
			IPlatformService platform,
			LanmerixFirebaseService firebaseService)
			: base(api, storage, platform)
		{
			this.firebaseService = firebaseService;
		}

		public override bool ShouldShowRequestPermissionRationaleReadPhoneState()
		{
			return ShouldShowRequestPermissionRationale(global::Android.Manifest.Permission.ReadPhoneState);
		}

		public override bool HasReadPhoneStateBeenRequestedPreviously()
		{
			return HasPreviouslyAskedForPermission(global::Android.Manifest.Permission.ReadPhoneState);
		}

		private bool HasPreviouslyAskedForPermission(string permission)
		{
			return PreferenceManager.GetDefaultSharedPreferences(Application.Context).GetBoolean(permission, false);
		}

		private bool ShouldShowRequestPermissionRationale(string permission)
		{
			var activity = GetActivity();
			return activity == null
				? false
				: ActivityCompat.ShouldShowRequestPermissionRationale(activity, permission);
		}


		public override async Task InitialisePushNotifications()
		{
			try
			{
				var status = GetNotificationsStatus();
				await this.UpdatePushNotificationStatus(status);
				firebaseService.Init(this.TokenUpdated);
			}
			catch (Exception e)
			{
				Logger.Exception(e);
			}
		}

		public bool GetNotificationsStatus()
		{
			return NotificationManagerCompat.From(Application.Context).AreNotificationsEnabled();
		}

		private MainActivity GetActivity()
		{
			MainActivity activity = null;
			if (MainActivity.Current.TryGetTarget(out activity))
				return activity;

			return null;
		}

		public override async Task<bool> CheckAndRequestNotificationPermissions()
		{
			await Microsoft.Maui.ApplicationModel.Platform.WaitForActivityAsync();
#if __ANDROID_33__
			if ((int)Android.OS.Build.VERSION.SdkInt >= 33)
			{
				var notificationPermissionStatus = await Microsoft.Maui.ApplicationModel.Permissions.CheckStatusAsync<PostNotificationsPermission>();
			
				if (notificationPermissionStatus == PermissionStatus.Granted)
				{
					return true;
				}

				var permissionRequested = await Microsoft.Maui.ApplicationModel.Permissions.RequestAsync<PostNotificationsPermission>();
				return permissionRequested == PermissionStatus.Granted;
			}
#endif
			return true;
		}

		public override async Task<bool> CheckAndRequestFineLocationPermissions()
		{
			await Microsoft.Maui.ApplicationModel.Platform.WaitForActivityAsync();
			// Wait for a little bit for the UI.
			await Task.Delay(200);
			return await base.CheckAndRequestFineLocationPermissions();
		}
	}
}
