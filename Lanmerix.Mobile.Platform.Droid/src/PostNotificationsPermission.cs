namespace Lanmerix.Mobile.Platform.Droid;


#if __ANDROID_33__
using System;
using Android;
using Android.Content;
using Google.Android.Material.Snackbar;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using static Microsoft.Maui.ApplicationModel.Permissions;
using AndroidApp = Android.App.Application;
using ActivityCompat = AndroidX.Core.App.ActivityCompat;
using Uri = Android.Net.Uri;

class PostNotificationsPermission : Microsoft.Maui.ApplicationModel.Permissions.BasePlatformPermission
{
	public override (string androidPermission, bool isRuntime)[] RequiredPermissions => new List<(string androidPermission, bool isRuntime)>
		{
			(Android.Manifest.Permission.PostNotifications, true)
		}.ToArray();
}
#endif
