/*
 * Route that shows one page mapping modally, with a show-once flag.
 */
namespace Lanmerix.Mobile.UI.Core.Routing
{
    public class ModalPageRoute : RouteBase
    {
        public PageMapping Mapping { get; set; }

        public bool OnlyShowOnce { get; set; }
    }
}
