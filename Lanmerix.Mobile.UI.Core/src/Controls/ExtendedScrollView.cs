using System;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;

namespace Lanmerix.Mobile.UI.Core.Controls
{
    /// <summary>
    /// Extended scroll view control.
    /// </summary>
    public class ExtendedScrollView : ScrollView
    {
        /// <summary>
        /// Single-use: once completed it stays completed, so only the first layout is ever awaited.
        /// </summary>
        private TaskCompletionSource<bool> laidOutTcs = new TaskCompletionSource<bool>();

        /// <summary>
        /// Constructor.
        /// </summary>
        public ExtendedScrollView() { }

        /// <summary>
        /// Scroll started event.
        /// </summary>
        public event EventHandler ScrollStarted;

        /// <summary>
        /// Raises the scroll started event.
        /// </summary>
        internal void OnScrollStarted()
        {
            if (this.ScrollStarted != null)
            {
                this.ScrollStarted(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Sets the is laid out.
        /// </summary>
        public void SetIsLaidOut()
        {
            // TrySetResult makes repeated calls harmless, where SetResult would throw on the
            // second call.
            this.laidOutTcs.TrySetResult(true);
        }

        /// <summary>
        /// Scroll aynchronously to a view.
        /// </summary>
        /// <param name="view"><see cref="View"/>.</param>
        /// <param name="animated">If true animated.</param>
        public async Task ScrollIntoViewAsync(View view, bool animated = false)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }
            // If SetIsLaidOut is never called, this await never completes.
            await this.laidOutTcs.Task;
            // Yields at least once before reading positions, even when layout has already been
            // signalled.
            await Task.Delay(1);

            if (IsFullyVisible(view))
            {
                return;
            }

            await this.ScrollToAsync(view, ScrollToPosition.MakeVisible, animated);
        }

        /// <summary>
        /// Checks if is fully visible.
        /// </summary>
        /// <returns>True if visible, otherwise false.</returns>
        /// <param name="view"><see cref="View"/>.</param>
        private bool IsFullyVisible(View view)
        {
            // Only the horizontal axis is checked, so a view hidden vertically still counts as
            // visible.
            if (view.X < this.ScrollX)
            {
                return false;
            }

            var rightSideOfView = view.X + view.Width;
            var rightSideOfScreen = this.ScrollX + this.Width;
            // The edge test is inclusive, so a view ending exactly at the right edge still
            // scrolls. For example, X 100 and width 50 against ScrollX 0 and width 150 gives 150
            // >= 150.
            if (rightSideOfView >= rightSideOfScreen)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Scroll x from end.
        /// </summary>
        public double ScrollXFromEnd => this.ContentSize.Width - this.ScrollX - this.Width;
    }
}
