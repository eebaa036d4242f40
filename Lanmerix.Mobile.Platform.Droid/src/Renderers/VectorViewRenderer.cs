/*
 * Shows a VectorView through a SkiaView. The first element change creates the native SkiaView with
 * the element attached, and later changes just swap in the new element. Any element property
 * change invalidates the SkiaView so it redraws.
 */
using System.ComponentModel;
using Android.Content;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Handlers.Compatibility;
using Microsoft.Maui.Controls.Platform;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.Platform.Droid.Renderers;

public class VectorViewRenderer : ViewRenderer<VectorView, SkiaView>
{
    public VectorViewRenderer(Context context) : base(context)
    {
    }

    protected override void OnElementChanged(ElementChangedEventArgs<VectorView> e)
    {
        base.OnElementChanged(e);
        if (Control == null)
        {
            SetNativeControl(new SkiaView(Context)
            {
                View = Element
            });
            return;
        }
        Control.View = Element;
    }

    protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        base.OnElementPropertyChanged(sender, e);
        // Every property change triggers a redraw, not only visual ones.
        Control.Invalidate();
    }
}
