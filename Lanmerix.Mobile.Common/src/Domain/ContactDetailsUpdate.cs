/*
 * Carries the four editable contact fields, an email address and mobile, home and work numbers,
 * under snake_case JSON keys; it has no address fields.
 */
using Newtonsoft.Json;

namespace Lanmerix.Mobile.Common.Domain
{
    public class ContactDetailsUpdate
    {
        [JsonProperty("email_address")]
        public string EmailAddress { get; set; }

        [JsonProperty("mobile_number")]
        public string MobileNumber { get; set; }

        [JsonProperty("home_number")]
        public string HomeNumber { get; set; }

        [JsonProperty("work_number")]
        public string WorkNumber { get; set; }
    }
}
