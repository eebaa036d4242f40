/*
 * Walks Android view hierarchies. Children lists a ViewGroup's direct children by index, and
 * DescendantsOfType uses it to search the whole subtree depth-first for views of one type.
 */
using Android.Views;
using View = Android.Views.View;

namespace Lanmerix.Mobile.Platform.Droid.Extensions
{
    public static class ViewExtensions
    {
        /// <summary>
        /// Both methods are iterators, so the null check runs only when enumeration starts, not at
        /// the call.
        /// </summary>
        public static IEnumerable<T> DescendantsOfType<T>(this ViewGroup view) where T : View
        {
            if (view == null)
                throw new ArgumentNullException(nameof(view));

            foreach (var subview in view.Children())
            {
                // A match is returned before its own descendants. A ViewGroup that is also a T is
                // both returned and searched.
                if (subview is T matchingView)
                    yield return matchingView;
                if (subview is ViewGroup viewGroup)
                {
                    var descendants = viewGroup.DescendantsOfType<T>();
                    foreach (var descendant in descendants)
                    {
                        yield return descendant;
                    }
                }
            }
        }

        public static IEnumerable<View> Children(this ViewGroup viewGroup)
        {
            if (viewGroup == null)
                throw new ArgumentNullException(nameof(viewGroup));

            // ChildCount is read again on every iteration, so changing the children while
            // enumerating changes what is returned.
            for (int i = 0; i < viewGroup.ChildCount; i++)
            {
                yield return viewGroup.GetChildAt(i);
            }
        }
    }
}
