/*
 * Paints a GradientView's background with a GradientDrawable built from the element's Colors and
 * Orientation. A new drawable is created for each new element, with the orientation fixed at that
 * moment. Later Colors changes update the colours of the existing drawable in place. The renderer
 * subscribes to the new element's PropertyChanged and unsubscribes from the old one.
 */
namespace Lanmerix.Mobile.Platform.Droid.Renderers;

using Android.Content;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Views;
using Microsoft.Maui.Controls.Compatibility.Platform.Android;
using Microsoft.Maui.Controls.Platform;
using Microsoft.Maui.Graphics;
using System.ComponentModel;
using System.Linq;
using Lanmerix.Mobile.UI.Core.Controls;

public class GradientViewRenderer : ViewRenderer<GradientView, View>
{
    /// <summary>
    /// Null until an element is attached; UpdateColors does nothing before then.
    /// </summary>
    GradientDrawable drawable;

    public GradientViewRenderer(Context context) : base(context)
    {
    }

    protected override void OnElementChanged(ElementChangedEventArgs<GradientView> e)
    {
        base.OnElementChanged(e);

        if (e.NewElement != null)
        {
            e.NewElement.PropertyChanged += Element_PropertyChanged;
            SetDrawable();
        }

        if (e.OldElement != null)
        {
            e.OldElement.PropertyChanged -= Element_PropertyChanged;
        }
    }

    void Element_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == "Colors")
        {
            UpdateColors();
        }
    }

    void SetDrawable()
    {
        drawable = new GradientDrawable();
        // Orientation is read only here, when the drawable is created.
        drawable.SetOrientation(Orientation);
        // Set as the renderer view's own background.
        Background = drawable;
        UpdateColors();
    }

    void UpdateColors()
    {
        if (drawable != null)
        {
            // Colours go in list order as ARGB ints; Red then Blue with LeftRight gives red at the
            // left edge and blue at the right.
            drawable.SetColors(Element.Colors.Select(x => x.ToAndroid().ToArgb()).ToArray());
        }
    }

    Android.Graphics.Drawables.GradientDrawable.Orientation Orientation
    {
        get
        {
            // Any value other than Vertical, including a null Element, gives left to right; only
            // Vertical gives top to bottom.
            if (Element?.Orientation != GradientOrientation.Vertical)
            {
                return GradientDrawable.Orientation.LeftRight;
            }

            return GradientDrawable.Orientation.TopBottom;
        }
    }
}
