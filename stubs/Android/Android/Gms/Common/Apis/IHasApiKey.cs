// Stand-in for Android.Gms.Common.Apis.IHasApiKey (Xamarin.GooglePlayServices.Base).
using Android.Runtime;

namespace Android.Gms.Common.Apis;

[Register("com/google/android/gms/common/api/HasApiKey", "", "Android.Gms.Common.Apis.IHasApiKeyInvoker")]
public partial interface IHasApiKey : IJavaObject
{
}
