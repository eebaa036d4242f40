/*
 * Reads a JSON object with one property, such as {"iban":"X"}, into a NameValueItem with Name
 * "iban" and Value "X"; writing is turned off, so Json.NET serializes the type its default way.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Lanmerix.Mobile.Common.Domain.OpenBanking;

public class NameValueItemConverter : JsonConverter
{
	public override bool CanConvert(Type objectType)
	{
		return objectType == typeof(NameValueItem);
	}

	public override bool CanWrite => false;

	public override object ReadJson(JsonReader reader, Type objectType, object existingValue,
		JsonSerializer serializer)
	{
		if (reader.TokenType == JsonToken.Null)
		{
			return null;
		}

		var nameValueItem = existingValue as NameValueItem ?? new NameValueItem();
		// An empty object leaves the item unchanged, while more than one property makes
		// SingleOrDefault throw.
		var jProperty = JObject.Load(reader).Properties().SingleOrDefault();
		if (jProperty is not null)
		{
			nameValueItem.Name = jProperty.Name;
			nameValueItem.Value = (string)jProperty.Value;
		}

		return nameValueItem;
	}

	public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
	{
		throw new NotSupportedException();
	}
}
