// Stand-in for Android.Runtime.JNINativeWrapper (Mono.Android): wraps a managed method Java may call
// natively. Java stand-ins call managed objects by their [Register]ed methods, so the delegate is used as is.
using System;

namespace Android.Runtime;

public static class JNINativeWrapper
{
	public static Delegate CreateDelegate(Delegate dlg) => dlg;
}
