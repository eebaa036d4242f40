using Android.Widget;

using Microsoft.Maui.Controls.Compatibility.Platform.Android;
using Microsoft.Maui.Controls.Platform;

namespace Lanmerix.Mobile.Platform.Droid.Effects
{
    /// <summary>
    /// Xamarin.forms button is converting text to uppercase by default. Created this effect to disable 'AllCaps' on android Button.
    /// </summary>
    public class ButtonEffect : PlatformEffect
    {
        /// <summary>
        /// Control is cast without a check; the effect is meant only for buttons.
        /// </summary>
        protected override void OnAttached()
        {
            (Control as global::Android.Widget.Button).SetAllCaps(false);
        }

        protected override void OnDetached()
        {
            //no detach required.
        }
    }
}
