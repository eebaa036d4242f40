namespace Lanmerix.Mobile.Common.Network;

using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

/// <summary>
/// Date convertor for use with Json.NET, to convert UNIX timestamps to DateTime and back again.
/// </summary>
public class JsonUnixDateTimeConverter : DateTimeConverterBase
{
	/// <summary>
	/// Convert a date to a UNIX timestamp (integer).
	/// </summary>
	/// <param name="writer">The JSON writer.</param>
	/// <param name="value">The value to write as JSON.</param>
	/// <param name="serializer">The JSON serializer.</param>
	public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
	{
		if (value is DateTime)
		{
			// The epoch has unspecified Kind, so the value is subtracted as given with no
			// conversion to UTC.
			DateTime epoc = new DateTime(1970, 1, 1);
			TimeSpan delta = (DateTime)value - epoc;
			// Fractions of a second are cut off: 1.9 seconds is written as 1.
			writer.WriteValue((long)delta.TotalSeconds);
		}
		else
		{
			throw new ArgumentException("Expected DateTime value");
		}
	}

	/// <summary>
	/// Read the UNIX timestamp token from JSON.
	/// </summary>
	/// <param name="reader">The JSON reader.</param>
	/// <returns>The UNIX timestamp as an integer (as seconds since 1970/01/01 00:00:00 UTC).</returns>
	protected long ReadSeconds(JsonReader reader)
	{
		if (reader.TokenType != JsonToken.Integer)
		{
			throw new InvalidOperationException("Token for UNIX Timestamp is not integer");
		}
	    // Json.NET reports integer tokens as long, which makes this unboxing cast valid.
	    long seconds = (long)reader.Value;
	    return seconds;
	}

	/// <summary>
	/// Read the UNIX timestamp token from JSON and convert to DateTime.
	/// </summary>
	/// <param name="reader">The JSON reader.</param>
	/// <param name="objectType">The object type (not used).</param>
	/// <param name="existingValue">The existing value being deserialised (not used).</param>
	/// <param name="serializer">The JSON serializer to use (not used).</param>
	/// <returns>The converted DateTime value.</returns>
	public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
	{
		var seconds = ReadSeconds(reader);
		DateTime epoc = new DateTime(1970, 1, 1);
	    // Returns a DateTime with unspecified Kind, for example 86400 gives 1970-01-02 00:00:00.
	    return epoc.AddSeconds(seconds);
	}
}
