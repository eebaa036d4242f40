/*
 * Holds the app-link scheme prefix, with its colon and slashes, as a constant.
 */
namespace Lanmerix.Mobile.Common
{
    public class AppLinks
    {
		public const string APP_LINK_URL_SCHEME = "vblapp://";
	}
}
