/*
 * Describes a lost or stolen report, with outcome and loss type written as enum names, and its
 * result. The result holds a success flag, an optional set of transactions and a flag saying
 * whether they were retrieved.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace Lanmerix.Mobile.Common.Domain
{
    public class LostAndStolenRequest
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public LostAndStolenOutcome Outcome { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public LostAndStolenLossType LossType { get; set; }

        public bool PinCompromised { get; set; }

        /// <summary>
        /// Defaults to midnight of the current UTC day with zero offset, captured when the object
        /// is created.
        /// </summary>
        public DateTimeOffset DateOfLoss { get; set; } = DateTimeOffset.UtcNow.Date;
    }

    public class LostAndStolenResult
    {
        public bool Success { get; set; }

        [JsonProperty("transactions")]
        public System.Collections.Generic.IEnumerable<Transaction> Transactions { get; set; }

        [JsonProperty("transactions_retrieved")]
        public bool TransactionsRetrieved { get; set; }
    }
}
