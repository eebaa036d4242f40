// Stand-in for Android.Gms.Common.Internal.SafeParcel.AbstractSafeParcelable (Xamarin.GooglePlayServices.Basement):
// base of Play services value classes.
using System;
using Android.OS;
using Android.Runtime;
using Java.Interop;

namespace Android.Gms.Common.Internal.SafeParcel;

[Register("com/google/android/gms/common/internal/safeparcel/AbstractSafeParcelable", DoNotGenerateAcw = true)]
public abstract partial class AbstractSafeParcelable : Java.Lang.Object, IParcelable
{
	protected AbstractSafeParcelable(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
	{
	}

	[Register("describeContents", "()I", "")]
	public virtual unsafe int DescribeContents() => JniPeerMembers.InstanceMethods.InvokeVirtualInt32Method("describeContents.()I", this, null);

	[Register("writeToParcel", "(Landroid/os/Parcel;I)V", "")]
	public virtual unsafe void WriteToParcel(Parcel? dest, [GeneratedEnum] ParcelableWriteFlags flags)
	{
		JniArgumentValue* __args = stackalloc JniArgumentValue[2];
		__args[0] = new JniArgumentValue(dest == null ? IntPtr.Zero : dest.Handle);
		__args[1] = new JniArgumentValue((int)flags);
		JniPeerMembers.InstanceMethods.InvokeVirtualVoidMethod("writeToParcel.(Landroid/os/Parcel;I)V", this, __args);
	}
}
