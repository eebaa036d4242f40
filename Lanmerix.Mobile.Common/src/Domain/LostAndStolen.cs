/*
 * Holds the state of a card reported lost or stolen, under snake_case JSON keys. This covers the
 * last card digits, blocked and recently-issued flags, expected and issue dates, and an address.
 * FormattedAddress joins the address parts with the same rows, skipping and trimming as
 * ContactDetails.FormattedAddress.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Text;

namespace Lanmerix.Mobile.Common.Domain
{
    public class LostAndStolen
    {
        [JsonProperty("card_digits")]
        public string CardDigits { get; set; }

        [JsonProperty("is_lost_or_stolen")]
        public bool IsLostOrStolen { get; set; }

        [JsonProperty("is_account_blocked")]
        public bool IsAccountBlocked { get; set; }

        [JsonProperty("recently_issued")]
        public bool RecentlyIssued { get; set; }

        /// <summary>
        /// These dates are not nullable, so an absent key leaves default(DateTime), unlike the
        /// nullable ContactDetails.CardIssuedDate.
        /// </summary>
        [JsonProperty("card_expected_date")]
        public DateTime CardExpectedDate { get; set; }

        [JsonProperty("date_of_issue")]
        public DateTime DateOfIssue { get; set; }

        [JsonProperty("house_name")]
        public string HouseName { get; set; }

        [JsonProperty("house_number")]
        public string HouseNumber { get; set; }

        [JsonProperty("address_1")]
        public string Address1 { get; set; }

        [JsonProperty("address_2")]
        public string Address2 { get; set; }

        [JsonProperty("address_3")]
        public string Address3 { get; set; }

        [JsonProperty("address_4")]
        public string Address4 { get; set; }

        [JsonProperty("city")]
        public string City { get; set; }

        [JsonProperty("county")]
        public string County { get; set; }

        [JsonProperty("post_code")]
        public string PostCode { get; set; }

        public string FormattedAddress()
        {

            // The suffix is the two characters backslash and n, and the postcode row adds none.
            // House number and Address1 share a row, so a lone house number keeps its trailing
            // space inside the part.
            var fieldsToCheck = new[,]
            {
                {HouseName , "\\n"},
                {HouseNumber + " " + Address1, "\\n" },
                {Address2,"\\n" },
                {Address3,"\\n" },
                {Address4,"\\n" },
                {City, "\\n" },
                {County, "\\n" },
                {PostCode, string.Empty }
            };

            var sb = new StringBuilder();
            for (var i = 0; i < fieldsToCheck.GetLength(0); i++)
            {
                var field = fieldsToCheck[i, 0];
                // Blank parts are skipped with their suffix, and the shared row is skipped when
                // both halves are null.
                if (string.IsNullOrWhiteSpace(field))
                    continue;
                sb.Append((field + fieldsToCheck[i, 1]).Trim());
            }

            return sb.ToString();
        }
    }
}
