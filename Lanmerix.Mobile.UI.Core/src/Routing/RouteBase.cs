namespace Lanmerix.Mobile.UI.Core.Routing
{
    using Lanmerix.Mobile.UI.Model;

    /// <summary>
    /// Base class for a navigation route in the application
    /// </summary>
    public abstract class RouteBase
    {
        /// <summary>
        /// Gets or sets the history action to perform for the route.
        /// </summary>
        public HistoryAction HistoryAction { get; set; }
    }
}
