/*
 * Makes a Google Play services task awaitable. A TaskCompleteListener wrapping a new
 * TaskCompletionSource is registered on the task, and that source's Task is returned to the
 * caller.
 */
using Android.Gms.Tasks;

using Lanmerix.Mobile.Droid.Utils;

using Task = System.Threading.Tasks.Task;

namespace Lanmerix.Mobile.Platform.Droid.Extensions
{
    public static class TaskExtensions
    {
        public static Task<T> ToAwaitableTask<T>(this Android.Gms.Tasks.Task task) where T : class
        {
            var taskCompletionSource = new TaskCompletionSource<T>();
            var taskListener = new TaskCompleteListener<T>(taskCompletionSource);
            task.AddOnCompleteListener(taskListener);
            return taskCompletionSource.Task;
        }
    }
}
