/*
 * Json.NET converter for dates with second precision and a literal trailing Z.
 */
using Newtonsoft.Json.Converters;

namespace Lanmerix.Mobile.Common;

public class ZuluDateConverter : IsoDateTimeConverter
{
	public ZuluDateConverter()
	{
		DateTimeFormat = "yyyy-MM-ddTHH:mm:ssZ";
	}
}
