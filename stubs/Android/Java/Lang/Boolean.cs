// Stand-in for Java.Lang.Boolean (Mono.Android): bound, like Mono.Android's, to java.lang.Boolean.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang;

[Register("java/lang/Boolean", DoNotGenerateAcw = true)]
public sealed partial class Boolean : Object
{
	static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Boolean", typeof(Boolean));

	public override JniPeerMembers JniPeerMembers => _members;

	internal Boolean(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
	{
	}

	[Register("valueOf", "(Z)Ljava/lang/Boolean;", "")]
	public static unsafe Boolean? ValueOf(bool b)
	{
		JniArgumentValue* __args = stackalloc JniArgumentValue[1];
		__args[0] = new JniArgumentValue(b);
		return GetObject<Boolean>(_members.StaticMethods.InvokeObjectMethod("valueOf.(Z)Ljava/lang/Boolean;", __args).Handle, JniHandleOwnership.TransferLocalRef);
	}

	[Register("booleanValue", "()Z", "")]
	public unsafe bool BooleanValue() => _members.InstanceMethods.InvokeVirtualBooleanMethod("booleanValue.()Z", this, null);
}
