/*
 * Models a step-up request as read from the server JSON. Received and HasExpired are client-side
 * only and are never serialised. Expiry is judged from the moment of receipt plus the seconds
 * left, not from ExpiryTime.
 */
namespace Lanmerix.Mobile.Common.Domain.ECommerce;

using Network;
using Newtonsoft.Json;

public class StepUpRequest
{
    [JsonProperty("step_up_request_id")] 
    public string StepUpRequestId { get; set; }

    [JsonProperty("merchant_name")] 
    public string MerchantName { get; set; }
        
    [JsonProperty("currency_code")] 
    public int CurrencyCode { get; set; }
        
    [JsonProperty("currency_exponent")] 
    public int CurrencyExponent { get; set; }
        
    [JsonProperty("amount")] public int Amount { get; set; }
        
    [JsonProperty("card_number")] public string CardNumber { get; set; }
        
    [JsonProperty("remaining_seconds")] public int RemainingSeconds { get; set; }

    [JsonProperty("expiry_time")] 
    public DateTime ExpiryTime { get; set; }

    [JsonProperty("request_time_stamp")] 
    public DateTime RequestTimeStamp { get; set; }

    [JsonProperty("request_status_id")] 
    public int RequestStatusId { get; set; }

    [JsonIgnore] public DateTime Received { get; set; }
        
    /// <summary>
    /// Compared with UtcNow, so Received should be a UTC time; if Received is never set it stays
    /// DateTime.MinValue and the request counts as expired.
    /// </summary>
    [JsonIgnore] public bool HasExpired => Received.Add(TimeSpan.FromSeconds(RemainingSeconds)) < DateTime.UtcNow;

    [JsonProperty("transaction_id")] 
    public string TransactionId { get; set; }
}
