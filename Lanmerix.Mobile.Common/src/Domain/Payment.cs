/*
 * Records a payment of an integer amount against a card id, with created, scheduled and settled
 * dates. The created and settled dates use Newtonsoft's IsoDateTimeConverter, while the scheduled
 * date uses SimpleDateTimeConverter.
 */
using Newtonsoft.Json;
using System;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.Common.Domain
{
    public class Payment
    {
        public string Id { get; set; }
        public string CardId { get; set; }
        public int Amount { get; set; }

        [JsonConverter(typeof(Newtonsoft.Json.Converters.IsoDateTimeConverter))]
        public DateTimeOffset CreatedDate { get; set; }

        [JsonConverter(typeof(SimpleDateTimeConverter))]
        public DateTimeOffset ScheduledDate { get; set; }

        [JsonConverter(typeof(Newtonsoft.Json.Converters.IsoDateTimeConverter))]
        public DateTimeOffset SettledDate { get; set; }
    }
}
