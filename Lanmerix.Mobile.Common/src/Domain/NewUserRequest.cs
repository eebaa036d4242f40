/*
 * Carries a phone number and a user id, with the id under the key user_id.
 */
using Newtonsoft.Json;

namespace Lanmerix.Mobile.Common.Domain
{
    public class NewUserRequest
    {
        public string PhoneNumber { get; set; }

        [JsonProperty("user_id")]
        public string UserId { get; set; }
    }
}
