/*
 * Routing effect resolved to the platform effect registered under its id.
 */
using Microsoft.Maui.Controls;

namespace Lanmerix.Mobile.UI.Core.Effects
{
    public class NoShiftEffect : RoutingEffect
    {
        public NoShiftEffect() : base("Lanmerix.NoShiftEffect")
        {
        }
    }
}
