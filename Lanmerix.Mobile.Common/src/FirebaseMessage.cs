/*
 * An event name plus string properties, filled by senders and by FirebaseAnalyticsService before
 * tracking.
 */
using System.Collections.Generic;

namespace Lanmerix.Mobile.Common
{
    public class FirebaseMessage
    {
        public string EventName { get; set; }
        public Dictionary<string, string> Properties { get; } = new Dictionary<string, string>();
    }
}
