/*
 * Describes a recurring integer amount with a start date, an optional end date and a description;
 * the recurrence is written to JSON as the enum's name.
 */
namespace Lanmerix.Mobile.Common.Domain
{
    using System;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    public class CpaDetails
    {
        public int Amount { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public CpaRecurrence Recurrence { get; set; }

        public DateTimeOffset StartDate { get; set; }

        public DateTimeOffset? EndDate { get; set; }

        public string Description { get; set; }
    }
}
