/*
 * Draws an image clipped to a circle centred in the view. Each time a child is drawn, a circular
 * path is built from the view's size, the canvas is clipped to it for that draw, and the clip is
 * then removed. On first attach, devices below API 21 are switched to a software layer.
 */
namespace Lanmerix.Mobile.Platform.Droid.Renderers;

using Android.Content;
using Android.Graphics;
using Microsoft.Maui.Controls.Compatibility.Platform.Android;
using Microsoft.Maui.Controls.Platform;
using System;

public class CircleImageRenderer : ImageRenderer
{
    public CircleImageRenderer(Context context) : base(context)
    {

    }

    protected override void OnElementChanged(ElementChangedEventArgs<Microsoft.Maui.Controls.Image> e)
    {
        base.OnElementChanged(e);

        if (e.OldElement == null)
        {
#pragma warning disable CS0618 // Type or member is obsolete
            // Runs only on first attach, when there is no old element.
            if ((int)Android.OS.Build.VERSION.SdkInt < 21) SetLayerType(Android.Views.LayerType.Software, null);
#pragma warning restore CS0618 // Type or member is obsolete
        }
    }

    protected override bool DrawChild(Canvas canvas, Android.Views.View child, long drawingTime)
    {
        try
        {
            // Integer maths: a 200 by 120 view gives radius 60, less half the 10 stroke width, 55,
            // centred at (100, 60).
            var radius = System.Math.Min(Width, Height) / 2;
            const int strokeWidth = 10;
            radius -= strokeWidth / 2;

            var path = new Android.Graphics.Path();
            path.AddCircle(Width / 2, Height / 2, radius, Android.Graphics.Path.Direction.Ccw);

            // Save and Restore bracket the clip so it applies to this child's drawing only.
            canvas.Save();
            canvas.ClipPath(path);
            var result = base.DrawChild(canvas, child, drawingTime);
            canvas.Restore();
            path.Dispose();

            return result;
        }
        catch (Exception)
        {
        }
        // Any exception in the clipped path falls through to an unclipped draw of the child.
        return base.DrawChild(canvas, child, drawingTime);
    }
}
