// Stand-in for Java.Util.AbstractCollection (Mono.Android): a java.util collection (e.g. the token
// list a Tap and Pay task completes with).
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Util;

[Register("java/util/AbstractCollection", DoNotGenerateAcw = true)]
public partial class AbstractCollection : Java.Lang.Object
{
	static readonly JniPeerMembers _members = new XAPeerMembers("java/util/AbstractCollection", typeof(AbstractCollection));

	public override JniPeerMembers JniPeerMembers => _members;

	protected AbstractCollection(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
	{
	}

	[Register("size", "()I", "")]
	public virtual unsafe int Size() => _members.InstanceMethods.InvokeVirtualInt32Method("size.()I", this, null);

	[Register("toArray", "()[Ljava/lang/Object;", "")]
	public virtual unsafe Java.Lang.Object[]? ToArray() =>
		(Java.Lang.Object[]?)JNIEnv.GetArray(_members.InstanceMethods.InvokeVirtualObjectMethod("toArray.()[Ljava/lang/Object;", this, null).Handle, JniHandleOwnership.TransferLocalRef, typeof(Java.Lang.Object));
}
