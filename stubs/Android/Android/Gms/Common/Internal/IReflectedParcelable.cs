// Stand-in for Android.Gms.Common.Internal.IReflectedParcelable (Xamarin.GooglePlayServices.Basement).
using Android.OS;
using Android.Runtime;

namespace Android.Gms.Common.Internal;

[Register("com/google/android/gms/common/internal/ReflectedParcelable", "", "Android.Gms.Common.Internal.IReflectedParcelableInvoker")]
public partial interface IReflectedParcelable : IParcelable
{
}
