/*
 * Holds a contact record of address parts, phone numbers, email and card-issue flags, each mapped
 * to a snake_case JSON key through Newtonsoft attributes. FormattedAddress reads only the address
 * properties, so the phone, email and flag fields never change its output.
 */
using Newtonsoft.Json;
using System;
using System.Text;

namespace Lanmerix.Mobile.Common.Domain
{
    public class ContactDetails
    {
        [JsonProperty("house_name")]
        public string HouseName { get; set; }

        [JsonProperty("house_number")]
        public string HouseNumber { get; set; }

        [JsonProperty("address_1")]
        public string AddressLine1 { get; set; }

        [JsonProperty("address_2")]
        public string AddressLine2 { get; set; }

        [JsonProperty("address_3")]
        public string AddressLine3 { get; set; }

        [JsonProperty("address_4")]
        public string AddressLine4 { get; set; }

        [JsonProperty("city")]
        public string City { get; set; }

        [JsonProperty("county")]
        public string County { get; set; }

        [JsonProperty("post_code")]
        public string Postcode { get; set; }

        [JsonProperty("mobile_number")]
        public string MobileNumber { get; set; }

        [JsonProperty("home_number")]
        public string HomeNumber { get; set; }

        [JsonProperty("work_number")]
        public string WorkNumber { get; set; }

        [JsonProperty("email_address")]
        public string EmailAddress { get; set; }

        [JsonProperty("disable_update")]
        public bool DisableUpdate { get; set; }

        [JsonProperty("prevent_change_of_address")]
        public bool PreventChangeOfAddress { get; set; }

        [JsonProperty("card_issued_date")]
        public DateTime? CardIssuedDate { get; set; }

        [JsonProperty("card_issued_recently")]
        public bool CardIssuedRecently { get; set; }

        public string FormattedAddress()
        {

            // Each row pairs an address part with the text appended after it. House number and
            // first line share one row, joined by a space, and the postcode row adds nothing. The
            // suffix is the two characters backslash and n, not a newline character.
            var fieldsToCheck = new[,]
            {
                {HouseName , "\\n"},
                {HouseNumber + " " + AddressLine1, "\\n" },
                {AddressLine2,"\\n" },
                {AddressLine3,"\\n" },
                {AddressLine4,"\\n" },
                {City, "\\n" },
                {County, "\\n" },
                {Postcode, string.Empty }
            };

            var sb = new StringBuilder();
            for (var i = 0; i < fieldsToCheck.GetLength(0); i++)
            {
                var field = fieldsToCheck[i, 0];
                // Null, empty or whitespace parts are skipped along with their suffix. The shared
                // row is a single space when both halves are null, so it is skipped too.
                if (string.IsNullOrWhiteSpace(field))
                    continue;
                // The suffix ends in a letter, so Trim only strips whitespace at the start of the
                // part. For example, HouseNumber 12, AddressLine1 High St, City Leeds and Postcode
                // LS1 give 12 High St\nLeeds\nLS1, where each \n is the two literal characters.
                sb.Append((field + fieldsToCheck[i, 1]).Trim());
            }

            return sb.ToString();
        }
    }
    
}
