/*
 * Tree helpers for views. Two recursive descendant searches, over ILayoutController and Layout
 * children, yield matching views depth-first in child order. ParentsOfType walks upward and feeds
 * ScrollIntoView, which scrolls every enclosing ScrollView together.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Lanmerix.Mobile.UI.Core.Extensions
{
    public static class ViewExtensions
    {
        public static IEnumerable<T> DescendantsOfType<T>(this ILayoutController view, Func<Element, bool> shouldReturnChildren = null) where T : VisualElement
        {
            if (view == null) {   throw new ArgumentNullException(nameof(view)); }

            foreach (var subview in view.Children)
            {
                // A matching child is yielded before its own descendants, so results come in
                // pre-order.
                if (subview is T)
	            {
		            yield return subview as T;
	            }

                // When the predicate returns false for a child, the whole scan stops there, and
                // neither that child's descendants nor its later siblings are visited. The
                // predicate applies only at this level; nested calls run without it.
                if (shouldReturnChildren != null && !shouldReturnChildren(subview))
                {
                    break;
                }
                else if (subview is ILayoutController)
                {
                    // ILayoutController is tested before Layout, so a child that is both is
                    // searched through this overload.
                    var subviewDescendantsQuery = (subview as ILayoutController).DescendantsOfType<T>();
                    foreach (var result in subviewDescendantsQuery)
                        yield return result;
                }
                else if (subview is Layout)
                {
                    var subviewDescendantsQuery = (subview as Layout).DescendantsOfType<T>();
                    foreach (var result in subviewDescendantsQuery)
                        yield return result;
                }
            }
        }

        /// <summary>
        /// The same traversal without a predicate, reached for Layout children from either
        /// overload.
        /// </summary>
        public static IEnumerable<T> DescendantsOfType<T>(this Layout view) where T : VisualElement
        {
            if (view == null) { throw new ArgumentNullException(nameof(view)); }

            foreach (var subview in view.Children)
            {
                if (subview is T)
                {
                    yield return subview as T;
                }

                if (subview is ILayoutController)
                {
                    var subviewDescendantsQuery = (subview as ILayoutController).DescendantsOfType<T>();
                    foreach (var result in subviewDescendantsQuery)
                        yield return result;
                }
                else if (subview is Layout)
                {
                    var subviewDescendantsQuery = (subview as Layout).DescendantsOfType<T>();
                    foreach (var result in subviewDescendantsQuery)
                        yield return result;
                }
            }
        }

        public static Task ScrollIntoView(this View view, bool animated = true, ScrollToPosition position = ScrollToPosition.Center)
        {
            // Each enclosing ScrollView, nearest first, scrolls to the view; with no ScrollView
            // the returned task is already complete.
            var scrollViewTasks = view.ParentsOfType<ScrollView>()
                .Select(scrollView => scrollView.ScrollToAsync(view, position, animated));
            return Task.WhenAll(scrollViewTasks);
        }

        public static IEnumerable<T> ParentsOfType<T>(this VisualElement visualElement) where T : VisualElement
        {
            if (visualElement == null)
            {
                throw new ArgumentNullException(nameof(visualElement));
            }

            // Starts at the parent, so the element itself is excluded, and results run from
            // nearest to outermost.
            var current = visualElement.Parent;
            while (current != null)
            {
                if (current is T)
                {
                    yield return current as T;
                }

                current = current.Parent;
            }
        }
    }
}
