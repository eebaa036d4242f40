/*
 * Holds the platform's culture and applies it to Strings; CurrentCulture stays null until Init
 * runs.
 */
using System.Globalization;

namespace Lanmerix.Mobile.Common
{
    public static class Locale
    {
        public static CultureInfo CurrentCulture { get; private set; }

        public static void Init(IPlatformService platform)
        {
            Locale.CurrentCulture = platform.CurrentCulture;
            Strings.Culture = Locale.CurrentCulture;
        }
    }
}
