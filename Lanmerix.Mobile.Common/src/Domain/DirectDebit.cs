/*
 * Defines a list type of direct debits, tagged with the embedded key direct_debit. Each entry
 * holds a sort code, account number and name, a payment option and a date; the option's payment
 * type serialises as its enum name.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.Common.Domain
{
    [MagicBoxEmbeddedHalKeyName("direct_debit", MagicBoxEmbeddedHalKeyNameAttribute.SerialisationModeType.Normal)]
    public class DirectDebits : List<DirectDebit>
    {
    }

    public class DirectDebit
    {
        private string sortCode;

        public string SortCode
        {
            get { return sortCode; }
            set
            {
                // A null value throws here. Hyphens are removed before padding, so 1-23-45 is
                // stored as 012345, and codes longer than six characters are kept as they are.
                sortCode = value.Replace("-", string.Empty);
                sortCode = sortCode.PadLeft(6, '0'); //DD's sometimes returns without prepending 0's
            }
        }

        public string AccountNumber { get; set; }

        public string AccountName { get; set; }

        public PaymentOption PaymentOption { get; set; }

        public DateTimeOffset Date { get; set; }
    }

    public class PaymentOption
    {
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public DirectDebitMethod PaymentType { get; set; }

        public int Value { get; set; }
    }
}
