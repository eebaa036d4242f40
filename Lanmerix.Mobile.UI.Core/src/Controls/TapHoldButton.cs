/*
 * Button that adds Pressed and Released events. They fire only when OnPressed or OnReleased is
 * called, and nothing in this class calls them itself.
 */
using System;

using Microsoft.Maui.Controls;

namespace Lanmerix.Mobile.UI.Core.Controls
{
    public class TapHoldButton : Button
    {
       
            public event EventHandler Pressed;
            public event EventHandler Released;

            public virtual void OnPressed()
            {
                Pressed?.Invoke(this, EventArgs.Empty);
            }

            public virtual void OnReleased()
            {
                Released?.Invoke(this, EventArgs.Empty);
            }
        
    }
}
