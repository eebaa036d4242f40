namespace Lanmerix.Mobile.Common.Network;

using System;
using System.Globalization;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

/// <summary>
/// Date convertor for use with Json.NET, to convert yyyy-MM-dd strings to DateTime and back again.
/// </summary>
public class SimpleDateTimeConverter : DateTimeConverterBase
{
	/// <summary>
	/// Method for formatting DateTime to yyyy-MM-dd strings.
	/// </summary>
	/// <param name="dt">DateTime instance.</param>
	/// <returns>yyyy-MM-dd string.</returns>
	private static string FormatDateTime(DateTime dt) => dt.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

	/// <summary>
	/// Returns a DateTime or a DateTimeOffset to match objectType, parsed with the current culture; a null token
	/// throws NullReferenceException.
	/// </summary>
	public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
	{
		DateTimeOffset offset;
		string valueStr = reader.Value.ToString();
		if (DateTimeOffset.TryParse(valueStr, out offset))
		{
			if (objectType == typeof(DateTime) || objectType == typeof(DateTime?))
			{
				return offset.DateTime;
			}
			return offset;
		}
		throw new ArgumentException("Value is not parsable date");
	}

	public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
	{
		DateTime dateValue;
		if (value is DateTimeOffset)
		{
			// Keeps the offset's local clock date and drops the offset before formatting.
			dateValue = ((DateTimeOffset)value).DateTime;
		}
		else if (value is DateTime)
		{
			dateValue = (DateTime)value;
		}
		else
		{
			throw new ArgumentException("Excepted DateTime value");
		}
		// Writes only the date part, so the time of day is lost, for example 2024-03-05.
		writer.WriteValue(FormatDateTime(dateValue));
	}
}
