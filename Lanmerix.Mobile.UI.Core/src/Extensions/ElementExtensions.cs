/*
 * Tree and geometry helpers for elements. Parent lookups walk up the Parent chain, and the screen
 * position sums the X and Y of every visual ancestor below the page; the rect, offset and
 * translate helpers build on that. DidLayoutAsync turns the next SizeChanged event into an
 * awaitable task.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System;
using System.Threading.Tasks;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Extensions
{
    public static class ElementExtensions
    {
        public static Page ParentPage(this Element element)
        {
            var parent = element.Parent;
            // Starts at the parent, so the element itself is never returned; the result is null
            // when no Page is above it.
            while (parent != null && !(parent is Page))
            {
                parent = parent.Parent;
            }

            return parent as Page;
        }

        public static T ParentElement<T>(this Element element) where T : Element
        {
            var parent = element.Parent;
            while (parent != null && !(parent is T))
            {
                parent = parent.Parent;
            }

            return parent as T;
        }

        public static Point GetScreenPosition(this Element element)
        {
            // Pages and non-visual elements end the recursion at the origin. Example: a view at
            // (10,20) inside a layout at (5,5) on a page gives (15,25).
            if (element is Page || !(element is VisualElement))
            {
                return new Point(0, 0);
            }

            VisualElement visualElement = (VisualElement)element;
            Point position = new Point(visualElement.X, visualElement.Y);
            if (visualElement.Parent != null)
            {
                var parentPosition = GetScreenPosition(visualElement.Parent);

                position = new Point(position.X + parentPosition.X, position.Y + parentPosition.Y);

                // Children of an ExtendedListView are shifted up by its scroll offset, so scrolled
                // rows report where they currently appear.
                if (visualElement.Parent is ExtendedListView)
                {
                    var listView = visualElement.Parent as ExtendedListView;
                    position = new Point(position.X, position.Y - listView.ScrollPosition);
                }
            }

            return position;
        }

        public static Rect GetScreenRect(this Element element)
        {
            if (element is VisualElement)
            {
                VisualElement visualElement = (VisualElement)element;
                return new Rect(GetScreenPosition(visualElement), new Size(visualElement.Width, visualElement.Height));
            }

            return Rect.Zero;
        }

        public static Point GetScreenOffset(this Element element, Element another)
        {
            Rect from = GetScreenRect(element);
            Rect to = GetScreenRect(another);

            // The offset that would move element's top-left corner onto another's; both corners
            // come from GetScreenPosition.
            return new Point(to.X - from.X, to.Y - from.Y);
        }

        public static void TranslateToElement(this VisualElement element, Element other)
        {
            Point toPos = GetScreenOffset(element, other);
            element.TranslationX = toPos.X;
            element.TranslationY = toPos.Y;
        }

        /// <summary>
        /// Completes on the first SizeChanged after the call and then unsubscribes itself. If the
        /// size never changes, the task never completes, so call this before triggering the layout.
        /// </summary>
        public static Task DidLayoutAsync(this VisualElement element)
        {
            TaskCompletionSource<object> tcs = new TaskCompletionSource<object>();
            EventHandler onSizeChanged = null;
            onSizeChanged = (sender, e) =>
            {
                element.SizeChanged -= onSizeChanged;
                tcs.TrySetResult(null);
            };
            element.SizeChanged += onSizeChanged;

            return tcs.Task;
        }
    }
}
