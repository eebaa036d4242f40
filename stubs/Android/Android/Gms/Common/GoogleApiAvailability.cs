// Stand-in for Android.Gms.Common.GoogleApiAvailability and ConnectionResult (Xamarin.GooglePlayServices.Base):
// this phone has Google Play services.
using Android.Content;

namespace Android.Gms.Common;

public class GoogleApiAvailability : Java.Lang.Object
{
	public static GoogleApiAvailability Instance { get; } = new();

	public int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.Success;
}

public class ConnectionResult : Java.Lang.Object
{
	public const int Success = 0;
	public const int ServiceMissing = 1;
}
