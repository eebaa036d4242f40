/*
 * Holds the four updated contact fields without JsonProperty attributes, so their JSON names
 * follow the serializer's settings.
 */
using Newtonsoft.Json;

namespace Lanmerix.Mobile.Common.Domain
{
    public class ContactDetailsUpdatedMessage
    {
        public string EmailAddress { get; set; }

        public string MobileNumber { get; set; }

        public string HomeNumber { get; set; }

        public string WorkNumber { get; set; }
    }
}
