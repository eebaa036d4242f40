using Android.Views;
using Lanmerix.Mobile.UI.Core;

namespace Lanmerix.Mobile.Platform.Droid;

/// <summary>
/// Asks the activity's window for a layout pass and completes once that pass is over.
/// </summary>
public class LayoutCycleListener : ILayoutCycleListener
{
    public Task RunLayoutCycleAsync()
    {
        var done = new TaskCompletionSource();
        var root = MainActivity.Activity.Window.DecorView;
        root.ViewTreeObserver.AddOnGlobalLayoutListener(new GlobalLayoutListener(root.ViewTreeObserver, done));
        root.RequestLayout();
        return done.Task;
    }

    private class GlobalLayoutListener(ViewTreeObserver observer, TaskCompletionSource done) : Java.Lang.Object, ViewTreeObserver.IOnGlobalLayoutListener
    {
        public void OnGlobalLayout()
        {
            observer.RemoveOnGlobalLayoutListener(this);
            done.TrySetResult();
        }
    }
}
