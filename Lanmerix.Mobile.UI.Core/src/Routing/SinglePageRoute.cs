/*
 * Route for one page mapping, with a flag for bringing the page to front.
 */
namespace Lanmerix.Mobile.UI.Core.Routing
{
    public class SinglePageRoute : RouteBase
    {
        public bool BringToFront { get; set;  }

        public PageMapping Mapping { get; set; }
    }
}
