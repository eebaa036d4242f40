/*
 * Declares an effect type whose only members come from BaseEffect.
 */
namespace Lanmerix.Mobile.UI.Core.Effects {

    public class TapHighlightEffect: BaseEffect {

    }

}
