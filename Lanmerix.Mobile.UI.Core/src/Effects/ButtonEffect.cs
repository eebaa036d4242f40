/*
 * Effect type with no properties or behavior beyond BaseEffect.
 */
using Microsoft.Maui.Controls;

namespace Lanmerix.Mobile.UI.Core.Effects
{
    public class ButtonEffect : BaseEffect
    {
        public ButtonEffect()
        {
        }
    }
}
