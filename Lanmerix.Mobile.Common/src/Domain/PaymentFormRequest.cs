using Newtonsoft.Json;

/// <summary>
/// Defines the Payment Form return object passed back to server.
/// </summary>
namespace Lanmerix.Mobile.Common.Domain
{
    /// <summary>
    /// Contains data needed for concept form submit
    /// </summary>
    public class PaymentFormRequest
    {
        /// <summary>
        /// Form payload posted to the Uri.
        /// </summary>
        [JsonProperty("form_encoded_payload")]
        public string FormEncodedPayload { get; set; }

        public string Uri { get; set; }
    }
}
