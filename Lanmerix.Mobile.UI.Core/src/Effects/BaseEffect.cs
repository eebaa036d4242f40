/*
 * Provides the shared add-or-remove step that the attached-property effects run from their change
 * handlers, keeping at most one effect of a given type on an element.
 */
using Microsoft.Maui.Controls;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanmerix.Mobile.UI.Core.Effects
{
    public abstract class BaseEffect : RoutingEffect
    {
        protected static void CheckAddEffect<TElement, TEffect>(TElement element, Effect effect, Func<bool> shouldExistFunc)
            where TElement : Element
            where TEffect : Effect
        {
            if (element == null) return;

            var shouldExist = shouldExistFunc();
            // The supplied instance is used only when no effect of type TEffect is present, so
            // repeated calls never add duplicates; when one is present and wanted, nothing
            // changes.
            var foundEffect = element.Effects.FirstOrDefault(x => x is TEffect);
            if (foundEffect == null && shouldExist)
            {
                element.Effects.Add(effect);
                return;
            }

            if (foundEffect != null && !shouldExist)
            {
                element.Effects.Remove(foundEffect);
            }
        }
    }
}
