// Stand-in for Android.Gms.Common.Apis.ApiException (Xamarin.GooglePlayServices.Base): bound to
// com.google.android.gms.common.api.ApiException, the error a failed Play services task carries.
using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Gms.Common.Apis;

[Register("com/google/android/gms/common/api/ApiException", DoNotGenerateAcw = true)]
public partial class ApiException : Java.Lang.Exception
{
	static readonly JniPeerMembers _members = new XAPeerMembers("com/google/android/gms/common/api/ApiException", typeof(ApiException));

	public override JniPeerMembers JniPeerMembers => _members;

	protected ApiException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
	{
	}

	public virtual unsafe int StatusCode {
		[Register("getStatusCode", "()I", "")]
		get => _members.InstanceMethods.InvokeVirtualInt32Method("getStatusCode.()I", this, null);
	}
}
