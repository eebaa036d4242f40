/*
 * Holds an outcome, an auth code and a URL, with CReq mapped to the JSON key c_req.
 */
using Newtonsoft.Json;

namespace Lanmerix.Mobile.Common.Domain
{
    public class InitiatePaymentResponse
    {
        public string Outcome { get; set; }

        public string AuthCode { get; set; }

        public string AcsUrl { get; set; }

        [JsonProperty("c_req")]
        public string CReq { get; set; }
    }
}
