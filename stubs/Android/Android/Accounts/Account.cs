// Stand-in for Android.Accounts.Account (Mono.Android), a parameter type of the Play services bindings.
using System;
using Android.Runtime;

namespace Android.Accounts;

[Register("android/accounts/Account", DoNotGenerateAcw = true)]
public partial class Account : Java.Lang.Object
{
	protected Account(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
	{
	}
}
