// Stand-in for Android.Gms.Tasks.Task (Xamarin.GooglePlayServices.Tasks): bound to
// com.google.android.gms.tasks.Task, an asynchronous Play services result.
using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Gms.Tasks;

[Register("com/google/android/gms/tasks/Task", DoNotGenerateAcw = true)]
public abstract partial class Task : Java.Lang.Object
{
	static readonly JniPeerMembers _members = new XAPeerMembers("com/google/android/gms/tasks/Task", typeof(Task));

	public override JniPeerMembers JniPeerMembers => _members;

	protected Task(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
	{
	}

	public virtual unsafe bool IsComplete {
		[Register("isComplete", "()Z", "")]
		get => _members.InstanceMethods.InvokeVirtualBooleanMethod("isComplete.()Z", this, null);
	}

	public virtual unsafe bool IsSuccessful {
		[Register("isSuccessful", "()Z", "")]
		get => _members.InstanceMethods.InvokeVirtualBooleanMethod("isSuccessful.()Z", this, null);
	}

	public virtual unsafe bool IsCanceled {
		[Register("isCanceled", "()Z", "")]
		get => _members.InstanceMethods.InvokeVirtualBooleanMethod("isCanceled.()Z", this, null);
	}

	public virtual unsafe Java.Lang.Object? Result {
		[Register("getResult", "()Ljava/lang/Object;", "")]
		get => GetObject<Java.Lang.Object>(_members.InstanceMethods.InvokeVirtualObjectMethod("getResult.()Ljava/lang/Object;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
	}

	public virtual unsafe Java.Lang.Exception? Exception {
		[Register("getException", "()Ljava/lang/Exception;", "")]
		get => GetObject<Java.Lang.Exception>(_members.InstanceMethods.InvokeVirtualObjectMethod("getException.()Ljava/lang/Exception;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
	}

	[Register("addOnCompleteListener", "(Lcom/google/android/gms/tasks/OnCompleteListener;)Lcom/google/android/gms/tasks/Task;", "")]
	public virtual unsafe Task AddOnCompleteListener(IOnCompleteListener listener)
	{
		const string __id = "addOnCompleteListener.(Lcom/google/android/gms/tasks/OnCompleteListener;)Lcom/google/android/gms/tasks/Task;";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue[1];
			__args[0] = new JniArgumentValue(listener == null ? IntPtr.Zero : ((Java.Lang.Object)listener).Handle);
			return GetObject<Task>(_members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef)!;
		} finally {
			GC.KeepAlive(listener);
		}
	}
}

[Register("com/google/android/gms/tasks/Task", DoNotGenerateAcw = true)]
internal sealed partial class TaskInvoker(IntPtr handle, JniHandleOwnership transfer) : Task(handle, transfer)
{
}
