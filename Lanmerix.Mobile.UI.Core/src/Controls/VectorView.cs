using SkiaSharp;
using SkiaSharp.Views.Maui;
using SkiaSharp.Views.Maui.Controls;

namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// A view that paints using the Skia graphics API.
/// </summary>
public abstract class VectorView : View
{
    private bool clearBackgroundOnDraw;

    /// <summary>
    /// Receives the canvas and two integer dimensions; subclasses supply the drawing routine.
    /// </summary>
    public abstract Action<SKCanvas, int, int> Draw { get; }


    /// <summary>
    /// <para>Use this property to determine if you should clear the background from your <see cref="VectorView"/>.</para>
    /// <para>To enable this set ClearBackgroundOnDraw = true either in your view model or in your view xaml.</para>
    /// </summary>
    public bool ClearBackgroundOnDraw
    {
        get => clearBackgroundOnDraw;
        set
        {
            // Raises changing and changed even when the value is unchanged, so listeners may see
            // repeated notifications.
            OnPropertyChanging(nameof(ClearBackgroundOnDraw));
            clearBackgroundOnDraw = value;
            OnPropertyChanged(nameof(ClearBackgroundOnDraw));
        }
    }
}
