using System.Threading.Tasks;

namespace Lanmerix.Mobile.UI.Core;

/// <summary>
/// Handles a complete cycle of the main page layout and its child elements. Provides an opportunity to initialise, perform work on, and cleanup elements that are rendered on screens.
/// </summary>
public interface ILayoutCycleListener
{
    /// <summary>
    /// Implementations return a task so the layout cycle can await asynchronous initialisation and
    /// cleanup work before it finishes.
    /// </summary>
    public Task RunLayoutCycleAsync();
}
