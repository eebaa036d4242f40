/*
 * Colours an AppCompat switch from an ExtendedSwitch's TintColor. On API 21 and later the thumb
 * and track are multiplied by the tint when checked and by gray when unchecked, and this is
 * reapplied on every toggle. Older versions get a thumb state list holding a tint-coloured
 * drawable for the checked state. The renderer registers itself as the control's checked-change
 * listener, so it writes IsToggled back to the element itself.
 */
namespace Lanmerix.Mobile.Platform.Droid.Renderers;

using Android.Content;
using Android.Graphics.Drawables;
using Android.Widget;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Compatibility.Platform.Android;
using Microsoft.Maui.Controls.Compatibility.Platform.Android.AppCompat;
using Microsoft.Maui.Controls.Platform;
using System.ComponentModel;
using VSwitch = Lanmerix.Mobile.UI.Core.Controls.ExtendedSwitch;

public class ExtendedSwitchRenderer : Microsoft.Maui.Controls.Compatibility.Platform.Android.AppCompat.SwitchRenderer, CompoundButton.IOnCheckedChangeListener
{
    public ExtendedSwitchRenderer(Context context) : base(context)
    {
    }

    protected override void OnElementChanged(ElementChangedEventArgs<Microsoft.Maui.Controls.Switch> e)
    {
        base.OnElementChanged(e);

        if (e.NewElement != null)
        {
            var extendedSwitch = e.NewElement as VSwitch;

            ApplyTintColour(extendedSwitch);
        }

        // From here on, toggles reach OnCheckedChanged below, which updates the tint and the
        // element.
        Control.SetOnCheckedChangeListener(this);
    }

    void CompoundButton.IOnCheckedChangeListener.OnCheckedChanged(CompoundButton buttonView, bool isChecked)
    {
        var extendedSwitch = Element as VSwitch;

        // The tint follows the new checked state before IsToggled is written back.
        ApplyTintColour(extendedSwitch);

        ((IElementController)Element).SetValueFromRenderer(Microsoft.Maui.Controls.Switch.IsToggledProperty, isChecked);
    }

    protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        base.OnElementPropertyChanged(sender, e);

        if (e.PropertyName == VSwitch.TintColorProperty.PropertyName)
        {
            ApplyTintColour(Element as VSwitch);
        }
        
    }

    void ApplyTintColour(VSwitch es)
    {
        if (es != null && Control != null)
        {
            if ((int)Android.OS.Build.VERSION.SdkInt >= 21)
            {
                Android.Graphics.Color tintcolour;

                // Control.Checked decides the colour: TintColor when checked, gray when unchecked.
                if (Control.Checked)
                {
                    tintcolour = es.TintColor.ToAndroid();
                }
                else
                {
                    tintcolour = Android.Graphics.Color.Gray;
                }

                // Multiply mode scales each drawable colour by the tint, so light parts take on
                // the tint and dark parts stay dark.
                Control.ThumbDrawable.SetColorFilter(tintcolour, Android.Graphics.PorterDuff.Mode.Multiply);
                Control.TrackDrawable.SetColorFilter(tintcolour, Android.Graphics.PorterDuff.Mode.Multiply);
            }
            else
            {
                // A new state list is built on each call, with one entry for the checked state.
                var states = new StateListDrawable();

                states.AddState(
                    new[]
                    {
                            Android.Resource.Attribute.StateChecked
                    },
                    new ColorDrawable(es.TintColor.ToAndroid()));

                Control.ThumbDrawable = states;
            }
        }
    }
}
