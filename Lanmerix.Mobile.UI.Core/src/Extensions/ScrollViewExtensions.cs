/*
 * Returns a task that completes once both the wait for a ContentSize property change and the
 * application's layout-cycle task have completed.
 */
using Microsoft.Maui.Controls;
using System.Threading.Tasks;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Core.Extensions
{
    public static class ScrollViewExtensions
    {
        public static Task ContentSizeUpdated(this ScrollView scrollView)
        {
            var taskVisibilityChanged = scrollView.PropertyChangedAsync(nameof(ScrollView.ContentSize));
            var taskLayout = App.Current.RunLayoutCycleAsync();
            return Task.WhenAll(taskVisibilityChanged, taskLayout);
        }
    }
}
