/*
 * Platform effect with empty attach and detach hooks; it changes nothing on the control.
 */
using Microsoft.Maui.Controls.Platform;

namespace Lanmerix.Mobile.Platform.Droid.Effects;
public class NoShiftEffect : PlatformEffect
{
    protected override void OnAttached() 
    { 
    }

    protected override void OnDetached() 
    {
    }
}
