/*
 * Sends a named event with a free-text message under snake_case JSON keys.
 */
using Newtonsoft.Json;

namespace Lanmerix.Mobile.Common.Domain
{
    public class LogRequest
    {
        [JsonProperty("event_name")]
        public string EventName { get; set; }
        
        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
