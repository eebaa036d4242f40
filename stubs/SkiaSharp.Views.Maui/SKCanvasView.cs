// Stand-in for SkiaSharp.Views.Maui.Controls.SKCanvasView (SkiaSharp.Views.Maui package): a view drawn by its
// PaintSurface handlers on a SkiaSharp raster surface of the view's size, redrawn when invalidated or resized.
namespace SkiaSharp.Views.Maui.Controls;

using SkiaSharp.Views.Maui;

public interface ISKCanvasViewController
{
    /// <summary>A touch on the view, delivered by the platform.</summary>
    void OnTouch(SKTouchEventArgs e);
}

public class SKCanvasView : View, ISKCanvasViewController
{
    public static readonly BindableProperty EnableTouchEventsProperty =
        BindableProperty.Create(nameof(EnableTouchEvents), typeof(bool), typeof(SKCanvasView), false);

    public SKCanvasView()
    {
        SizeChanged += (_, _) => InvalidateSurface();
    }

    public event EventHandler<SKPaintSurfaceEventArgs>? PaintSurface;

    public event EventHandler<SKTouchEventArgs>? Touch;

    public bool EnableTouchEvents
    {
        get => (bool)GetValue(EnableTouchEventsProperty);
        set => SetValue(EnableTouchEventsProperty, value);
    }

    public void InvalidateSurface()
    {
        var width = (int)Math.Ceiling(Width > 0 ? Width : WidthRequest);
        var height = (int)Math.Ceiling(Height > 0 ? Height : HeightRequest);
        if (width <= 0 || height <= 0)
            return;

        var info = new SKImageInfo(width, height, SKColorType.Rgba8888, SKAlphaType.Premul);
        using var surface = SKSurface.Create(info);
        PaintSurface?.Invoke(this, new SKPaintSurfaceEventArgs(surface, info));
    }

    void ISKCanvasViewController.OnTouch(SKTouchEventArgs e)
    {
        if (EnableTouchEvents)
            Touch?.Invoke(this, e);
    }
}
