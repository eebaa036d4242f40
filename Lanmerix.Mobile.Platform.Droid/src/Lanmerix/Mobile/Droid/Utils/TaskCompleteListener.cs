using Android.Gms.Tasks;

namespace Lanmerix.Mobile.Droid.Utils;

/// <summary>
/// Completes a .NET task source when a Google Play services task finishes: with its result, its
/// exception or as cancelled.
/// </summary>
public class TaskCompleteListener<T> : Java.Lang.Object, IOnCompleteListener where T : class
{
    private readonly TaskCompletionSource<T> taskCompletionSource;

    public TaskCompleteListener(TaskCompletionSource<T> taskCompletionSource)
    {
        this.taskCompletionSource = taskCompletionSource;
    }

    public void OnComplete(Android.Gms.Tasks.Task task)
    {
        if (task.IsCanceled)
            taskCompletionSource.TrySetCanceled();
        else if (task.IsSuccessful)
            taskCompletionSource.TrySetResult(task.Result as T);
        else
            taskCompletionSource.TrySetException(task.Exception);
    }
}
