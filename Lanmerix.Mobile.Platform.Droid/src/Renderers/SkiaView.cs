/*
 * Renders a VectorView with SkiaSharp. Each OnDraw points an SKSurface at the pixels of a cached
 * ARGB bitmap the size of the canvas. The VectorView draws into it, scaled from its own size to
 * the canvas size, and the bitmap is then drawn onto the Android canvas. The bitmap is rebuilt
 * only when the canvas size changes and is released on dispose.
 */
using Android.Content;
using Android.Graphics;
using Lanmerix.Mobile.UI.Core.Controls;
using Color = Android.Graphics.Color;
using View = Android.Views.View;

namespace Lanmerix.Mobile.Platform.Droid.Renderers;

public class SkiaView : View
{
   //https://github.com/mono/SkiaSharp/blob/main/source/SkiaSharp.Views/SkiaSharp.Views.Uwp/UWP/SKXamlCanvas.cs
    
    
    private Bitmap pixelBitmap;

    public SkiaView(Context context) : base(context)
    {
    }

    public VectorView View { get; set; }

    protected override void OnDraw(Canvas canvas)
    {
        base.OnDraw(canvas);

        if (pixelBitmap == null ||
            pixelBitmap.Width != canvas.Width ||
            pixelBitmap.Height != canvas.Height)
        {
            if (pixelBitmap != null)
                pixelBitmap.Dispose();
                
            pixelBitmap = Bitmap.CreateBitmap(canvas.Width, canvas.Height, Bitmap.Config.Argb8888);
        }

        try
        {
            // The pixels stay locked while Skia writes through the raw pointer, and the finally
            // block unlocks them even if drawing throws. The row stride is width times 4 bytes,
            // matching the 32-bit format.
            var bitmapPixels = pixelBitmap.LockPixels();
            using (var surface = SkiaSharp.SKSurface.Create(
                new SkiaSharp.SKImageInfo(canvas.Width, canvas.Height, SkiaSharp.SKImageInfo.PlatformColorType, SkiaSharp.SKAlphaType.Premul), 
                bitmapPixels, 
                canvas.Width * 4))
            {
                SkiaSharp.SKCanvas skCanvas = surface.Canvas;
                
                // Maps the VectorView's coordinate space onto the canvas; for example, a view 100
                // wide on a 300-pixel canvas is drawn at 3x.
                skCanvas.Scale(canvas.Width / (float)View.Width, canvas.Height / (float)View.Height);
                View.Draw(skCanvas, canvas.Width, canvas.Height);
            }
        }
        finally
        {
            pixelBitmap.UnlockPixels();
        }

        if (View.ClearBackgroundOnDraw)
        {
            // Multiplying by transparent sets every pixel's alpha to zero, clearing the canvas
            // before the new bitmap is drawn.
            canvas.DrawColor(Color.Transparent, PorterDuff.Mode.Multiply);
        }
        canvas.DrawBitmap(pixelBitmap, 0, 0, null);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            pixelBitmap?.Recycle();
            pixelBitmap?.Dispose();
            pixelBitmap = null;
        }
        base.Dispose(disposing);
    }
}
