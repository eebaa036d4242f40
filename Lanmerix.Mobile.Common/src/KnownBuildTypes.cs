/*
 * Defines string constants naming four build types, DEV through PRODUCTION.
 */
namespace Lanmerix.Mobile.Common
{
    public class KnownBuildTypes
    {
		public const string DEV = "DEV";
		public const string FEAT = "FEATURE";
		public const string UAT = "UAT";
		public const string PROD = "PRODUCTION";
	}
}
