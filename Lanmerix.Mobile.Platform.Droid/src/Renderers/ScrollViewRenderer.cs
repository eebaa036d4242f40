/*
 * Adds 20 extra pixels to the scroll the base renderer computes when focus moves to an EditText
 * inside this scroll view. The focused view is remembered so the extra offset is applied only once
 * for that field. Clearing child focus records the current focus for the same reason.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Microsoft.Maui.Controls.Compatibility.Platform.Android;
using Rect = Android.Graphics.Rect;
using View = Android.Views.View;

namespace Lanmerix.Mobile.Platform.Droid.Renderers;

public class ScrollViewRenderer : Microsoft.Maui.Controls.Compatibility.Platform.Android.ScrollViewRenderer
{
    private View lastFocus;

    public ScrollViewRenderer(Context context) : base(context)
    {
    }

    protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
    {
        base.OnLayout(changed, left, top, right, bottom);
    }

    protected override int ComputeScrollDeltaToGetChildRectOnScreen(Rect rect)
    {
        var delta = base.ComputeScrollDeltaToGetChildRectOnScreen(rect);
        if (CurrentFocus is EditText && !ReferenceEquals(lastFocus, CurrentFocus) && ContainsDescendant(CurrentFocus))
        {
            lastFocus = CurrentFocus;
            delta += 20;
        }
        return delta;
    }

    public override void ClearChildFocus(View child)
    {
        base.ClearChildFocus(child);
        lastFocus = CurrentFocus;
    }

    private bool ContainsDescendant(View view)
    {
        // Containment is judged by looking up the focused view's id in this view's subtree, not by
        // object identity.
        return FindViewById(view.Id) != null;
    }

    /// <summary>
    /// Focus is read from the hosting MainActivity; any other context yields null, which disables
    /// the extra offset.
    /// </summary>
    private View CurrentFocus => (Context as MainActivity)?.CurrentFocus;
}
