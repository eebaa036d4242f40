using System.Threading.Tasks;
using Microsoft.Maui.Controls;

namespace Lanmerix.Mobile.UI.Core.Routing;

/// <summary>
/// Represents a page or component with a confirmation screen and a 'mobile app like'
/// ability to transition back to the first view of that page/component without actually
/// navigating away from the parent.
/// </summary>
public interface ITransitionOut
{
    /// <summary>
    /// Transition the contents of the page/component off screen, replacing
    /// them with the original first view of the page/component.
    /// </summary>
    /// <param name="target">The object to transition, typically 'this' from the inheriting object</param>
    Task<bool> TransitionOut(object target);

    /// <summary>
    /// Resets the object back to the first view of the page/component
    /// without performing the transition animation.
    /// </summary>
    void Reset();
}
