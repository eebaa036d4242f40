/*
 * Supplies the Android asset folder URL as the web base URL.
 */
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.Platform.Droid.Renderers
{
    public class BaseUrlWebView : IBaseUrlWebView
    {
        public string Get()
        {
            return "file:///android_asset/";
        }
    }
}
