/*
 * Body posted back to the server to approve or decline a step-up request. Identifying and amount
 * fields are copied from the request, and the outcome is sent as the enum member's name.
 */
namespace Lanmerix.Mobile.Common.Domain.ECommerce;

using Newtonsoft.Json;

public class StepUpRequestOutcome
{
    [JsonProperty("step_up_request_id")]
    public string StepUpRequestId { get; set; }

    [JsonProperty("merchant_name")]
    public string MerchantName { get; set; }

    [JsonProperty("currency_code")]
    public int CurrencyCode { get; set; }

    [JsonProperty("currency_exponent")]
    public int CurrencyExponent { get; set; }

    [JsonProperty("amount")]
    public int Amount { get; set; }

    [JsonProperty("card_number")]
    public string CardNumber { get; set; }

    /// <summary>
    /// StringEnumConverter writes the member name, for example "Approved", instead of its number.
    /// </summary>
    [JsonProperty("request_outcome"), JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public StepUpOutcome RequestOutcome { get; set; }

    /// <summary>
    /// Status, timestamps, remaining seconds and transaction ID are not copied. The outcome starts
    /// as None, so callers must set it before posting, and a null request throws.
    /// </summary>
    public static StepUpRequestOutcome CreateFromStepUpRequest(StepUpRequest request)
    {
        return new StepUpRequestOutcome()
        {
            Amount = request.Amount,
            CardNumber = request.CardNumber,
            CurrencyCode = request.CurrencyCode,
            CurrencyExponent = request.CurrencyExponent,
            MerchantName = request.MerchantName,
            StepUpRequestId = request.StepUpRequestId,
            RequestOutcome = StepUpOutcome.None
        };
    }
}
