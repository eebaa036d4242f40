using Android.Graphics;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Microsoft.Maui.Handlers;

namespace Lanmerix.Mobile.Platform.Droid.Renderers;

/// <summary>
/// Custom renderer to make labels behave like hyperlink.
/// </summary>
public class LinkHandler : LabelHandler
{
    /// <summary>
    /// The underline flag is OR-ed into the existing paint flags, so flags the base handler set,
    /// such as anti-aliasing, are kept.
    /// </summary>
#if ANDROID
    protected override void ConnectHandler(AppCompatTextView platformView)
    {
        base.ConnectHandler(platformView);
        if (platformView != null) platformView.PaintFlags |= PaintFlags.UnderlineText;
    }
#endif

    /// <summary>
    /// Reapplies the underline when the text, visibility, enabled state or text colours are updated.
    /// </summary>
    /// <param name="property">Name of the updated property</param>
    public override void UpdateValue(string property)
    {
        // Runs after the base update, so the underline is applied on top of whatever that update
        // set.
        base.UpdateValue(property);
        if (property == "Text" || property == "Visibility" || property == "Enabled" || property == "TextColors") ((TextView)PlatformView).PaintFlags |= PaintFlags.UnderlineText;
    }
}
