// Stand-in for Android.OS.Parcel, IParcelable, IParcelableCreator and ParcelableWriteFlags (Mono.Android),
// the parcel types the Play services bindings name.
using System;
using Android.Runtime;

namespace Android.OS;

[Register("android/os/Parcel", DoNotGenerateAcw = true)]
public sealed partial class Parcel : Java.Lang.Object
{
	/// <summary>
	/// Unlike Android's Parcel, this stub has no Obtain, Read or Write methods.
	/// </summary>
	internal Parcel(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
	{
	}
}

[Register("android/os/Parcelable", "", "Android.OS.IParcelableInvoker")]
public partial interface IParcelable : IJavaObject
{
	int DescribeContents();

	void WriteToParcel(Parcel? dest, [GeneratedEnum] ParcelableWriteFlags flags);
}

[Register("android/os/Parcelable$Creator", "", "Android.OS.IParcelableCreatorInvoker")]
public partial interface IParcelableCreator : IJavaObject
{
}

[Flags]
public enum ParcelableWriteFlags
{
	None = 0,
	ReturnValue = 1,
}
