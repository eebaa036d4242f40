/*
 * Turns the next PropertyChanged event for one property name into a task that can be awaited.
 */
using System.ComponentModel;
using System.Threading.Tasks;

namespace Lanmerix.Mobile.Common
{
    public static class PropertyChangedExtensions
    {
        public static Task PropertyChangedAsync(this INotifyPropertyChanged target, string propertyName)
        {
            var tcs = new TaskCompletionSource<object>();

            PropertyChangedEventHandler handler = null;

            // The handler removes itself on the first matching name, so the task completes once.
            // If that property is never raised, the task never completes.
            handler = (sender, e) =>
            {
                if (e.PropertyName != propertyName)
                {
                    return;
                }

                target.PropertyChanged -= handler;

                tcs.TrySetResult(null);
            };

            target.PropertyChanged += handler;

            return tcs.Task;
        }
    }
}
