/*
 * Holds the result of a payment with a registered card, including ACS values, and reads
 * PaymentOutcome through a converter that falls back to Declined.
 */
namespace Lanmerix.Mobile.Common.Domain;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

public class RegisteredCardPaymentResponse
{
    [JsonConverter(typeof(PaymentOutcomeEnumConverter))]
    public PaymentOutcome PaymentOutcome { get; set; }
    public int PaymentAmount { get; set; }
    public string AuthReference { get; set; }
    public string AcsParameters { get; set; }
    public string AcsUrl { get; set; }
}

public class PaymentOutcomeEnumConverter : StringEnumConverter
{
    public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
    {
        // Any value the base converter rejects with JsonSerializationException, such as an unknown
        // outcome name, is read as Declined instead of failing the whole response.
        try
        {
            return base.ReadJson(reader, objectType, existingValue, serializer);
        }
        catch (JsonSerializationException)
        {
            return PaymentOutcome.Declined;
        }
    }
}
