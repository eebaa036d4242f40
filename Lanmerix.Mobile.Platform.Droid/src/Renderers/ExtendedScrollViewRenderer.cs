/*
 * Tells an ExtendedScrollView when a touch begins by calling OnScrollStarted on each Down action,
 * and marks the element laid out after every layout pass.
 */
namespace Lanmerix.Mobile.Platform.Droid.Renderers;

using Android.Content;
using Android.Views;
using Microsoft.Maui.Controls.Compatibility.Platform.Android;
using Lanmerix.Mobile.UI.Core.Controls;

public class ExtendedScrollViewRenderer : ScrollViewRenderer
{
    public ExtendedScrollViewRenderer(Context context) : base(context)
    {
    }

    public override bool OnTouchEvent(MotionEvent ev)
    {
        if (Element is ExtendedScrollView view)
        {
            // Fires on every touch-down before the base handles it, whether or not a scroll
            // follows.
            if (ev.Action == MotionEventActions.Down)
            {
                view.OnScrollStarted();
            }
        }

        return base.OnTouchEvent(ev);
    }

    protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
    {
        // Unlike OnTouchEvent, this cast requires the element to be an ExtendedScrollView.
        base.OnLayout(changed, left, top, right, bottom);
        ((ExtendedScrollView)Element).SetIsLaidOut();
    }
}
