// Stand-in for Android.Gms.Tasks.IOnCompleteListener (Xamarin.GooglePlayServices.Tasks).
using Android.Runtime;

namespace Android.Gms.Tasks;

[Register("com/google/android/gms/tasks/OnCompleteListener", "", "Android.Gms.Tasks.IOnCompleteListenerInvoker")]
public partial interface IOnCompleteListener : IJavaObject
{
	[Register("onComplete", "(Lcom/google/android/gms/tasks/Task;)V", "GetOnComplete_Lcom_google_android_gms_tasks_Task_Handler:Android.Gms.Tasks.IOnCompleteListenerInvoker, Mono.Android")]
	void OnComplete(Task task);
}
