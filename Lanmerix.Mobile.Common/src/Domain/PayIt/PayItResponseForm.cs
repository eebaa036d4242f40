/*
 * Holds a created payment's transaction id, response URL, reference id and creation time.
 */
using Newtonsoft.Json;
using System;

namespace Lanmerix.Mobile.Common.Domain.PayIt
{
    public class PayItResponseForm
    {
        public string transactionId { get; set; }

        public string responseUrl { get; set; }

        public string tppReferenceId { get; set; }

        public DateTime creationDateTime { get; set; }
    }
}
