/*
 * Holds the modal, single-page and multi-page route lists that a Router turns into its handler
 * table.
 */
namespace Lanmerix.Mobile.UI.Core.Routing
{
    using System.Collections.Generic;

    public class RouteConfig
    {
        public RouteConfig(
            IReadOnlyList<ModalPageRoute> modalPageRoutes,
            IReadOnlyList<SinglePageRoute> singlePageRoutes,
            IReadOnlyList<MultiPageRoute> multiPageRoutes)
        {
            // The lists are kept as passed. RouteConfigBuilder hands over its own lists and then
            // replaces them with new ones.
            ModalPageRoutes = modalPageRoutes;
            SinglePageRoutes = singlePageRoutes;
            MultiPageRoutes = multiPageRoutes;
        }

        public IReadOnlyList<ModalPageRoute> ModalPageRoutes { get; }

        public IReadOnlyList<SinglePageRoute> SinglePageRoutes { get; }

        public IReadOnlyList<MultiPageRoute> MultiPageRoutes { get; }
    }
}
