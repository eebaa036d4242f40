/*
 * Applies an ExtendedFrame's BorderRadius to the native frame's corner radius, once on attach and
 * again each time that property changes. Dispose detaches the property handler from the element
 * once.
 */
namespace Lanmerix.Mobile.Platform.Droid.Renderers;

using Android.Content;
using Android.Util;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Handlers.Compatibility;
using Microsoft.Maui.Controls.Platform;
using System.ComponentModel;
using Lanmerix.Mobile.UI.Core.Controls;

public class ExtendedFrameRenderer : FrameRenderer
{
    bool disposed;

    public ExtendedFrameRenderer(Context context)
        : base(context)
    {
    }

    protected override void OnElementChanged(ElementChangedEventArgs<Frame> e)
    {
        base.OnElementChanged(e);

        UpdateBorderRadius();
    }

    protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        base.OnElementPropertyChanged(sender, e);

        if (e.PropertyName == ExtendedFrame.BorderRadiusProperty.PropertyName)
        {
            UpdateBorderRadius();
        }
    }

    void UpdateBorderRadius()
    {
        if (Element != null)
        {
            // Read through GetValue because Element is typed as Frame; the stored value is unboxed
            // as a double before narrowing to float.
            Control.Radius = (float)(double)Element.GetValue(ExtendedFrame.BorderRadiusProperty);
        }
    }

    protected override void Dispose(bool disposing)
    {
        // The flag keeps the detach step from running twice when Dispose is called again.
        if (disposing && !disposed)
        {
            disposed = true;

            if (Element != null)
            {
                Element.PropertyChanged -= OnElementPropertyChanged;
            }
        }

        base.Dispose(disposing);
    }
}
