/*
 * Removes a button's elevation and writes the element's TextColor to the native button on attach
 * and whenever TextColor changes, as the existing comment explains. The renderer subscribes to the
 * new element's PropertyChanged and unsubscribes from the old one so a reused renderer follows
 * only its current element.
 */
namespace Lanmerix.Mobile.Platform.Droid.Renderers;

using Android.Content;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Compatibility.Platform.Android;
using Microsoft.Maui.Controls.Compatibility.Platform.Android.AppCompat;
using Microsoft.Maui.Controls.Platform;
using System.ComponentModel;
using Lanmerix.Mobile.UI.Core.Controls;

public class FlatButtonRenderer : Microsoft.Maui.Controls.Compatibility.Platform.Android.AppCompat.ButtonRenderer
{
    public FlatButtonRenderer(Context context) : base(context)
    {
    }

    protected override void OnElementChanged(ElementChangedEventArgs<Microsoft.Maui.Controls.Button> e)
    {
        base.OnElementChanged(e);

        if (Control != null)
        {
            // API 21 and later set Elevation directly; older versions go through ViewCompat.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 21)
            {
                // no shadow
                Control.Elevation = 0;
            }
            else
            {
                AndroidX.Core.View.ViewCompat.SetElevation(Control, 0);
            }

            // Runs only when the control exists; the property handler calls it without that check.
            UpdateDisabledTextColor();
        }

        if (e.NewElement != null)
        {
            // This handler is separate from OnElementPropertyChanged and is attached per element.
            e.NewElement.PropertyChanged += Element_PropertyChanged;
        }

        if (e.OldElement != null)
        {
            e.OldElement.PropertyChanged -= Element_PropertyChanged;
        }
    }

    void Element_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // The property is matched by its plain string name.
        if (e.PropertyName == "TextColor")
        {
            UpdateDisabledTextColor();
        }
    }

    void UpdateDisabledTextColor()
    {
        // do not remove this! Editing Flat color so it works for native Android disabled state
        // the native button uses the button color and disabled also for the text
        Control.SetTextColor(Element.TextColor.ToAndroid());
    }
}
