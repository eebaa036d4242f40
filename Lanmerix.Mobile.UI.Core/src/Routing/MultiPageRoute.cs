/*
 * Route grouping several page mappings, each of which triggers it.
 */
namespace Lanmerix.Mobile.UI.Core.Routing
{
    using System.Collections.Generic;

    public class MultiPageRoute : RouteBase
    {
        public IList<PageMapping> Mappings { get; } = new List<PageMapping>();
    }
}
