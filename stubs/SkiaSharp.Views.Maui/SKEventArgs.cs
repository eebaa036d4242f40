// Stand-in for SKPaintSurfaceEventArgs, SKTouchEventArgs and SKTouchAction (SkiaSharp.Views.Maui package):
// what a canvas view hands its PaintSurface and Touch handlers.
namespace SkiaSharp.Views.Maui;

public class SKPaintSurfaceEventArgs : EventArgs
{
    public SKPaintSurfaceEventArgs(SKSurface surface, SKImageInfo info)
    {
        Surface = surface;
        Info = info;
    }

    public SKSurface Surface { get; }

    public SKImageInfo Info { get; }
}

/// <summary>
/// This stub has no WheelChanged action, which SkiaSharp's own SKTouchAction has.
/// </summary>
public enum SKTouchAction
{
    Entered,
    Pressed,
    Moved,
    Released,
    Cancelled,
    Exited
}

public class SKTouchEventArgs : EventArgs
{
    public SKTouchEventArgs(long id, SKTouchAction type, SKPoint location, bool inContact)
    {
        Id = id;
        ActionType = type;
        Location = location;
        InContact = inContact;
    }

    public long Id { get; }

    public SKTouchAction ActionType { get; }

    public SKPoint Location { get; }

    public bool InContact { get; }

    public bool Handled { get; set; }
}
