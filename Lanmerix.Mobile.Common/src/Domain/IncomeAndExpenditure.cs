/*
 * Carries an income and expenditure submission under snake_case JSON keys. It includes employment
 * status, income, housing type and contribution, a zero-rent reason, an optional total, optional
 * per-category breakdowns and the number of dependents.
 */
using Newtonsoft.Json;

namespace Lanmerix.Mobile.Common.Domain
{
    public class IncomeAndExpenditure
    {
        /// <summary>
        /// Newtonsoft writes this key exactly as given, including the capital O.
        /// </summary>
        [JsonProperty("cli_Offer_Reference_number")]
        public string CliOfferReferenceNumber { get; set; }

        [JsonProperty("employment_status")]
        public string EmploymentStatus { get; set; }

        [JsonProperty("income")]
        public int Income { get; set; }

        [JsonProperty("outgoing_breakdown")]
        public bool OutgoingBreakdown { get; set; }

        [JsonProperty("rent_mortgage")]
        public string RentMortgage { get; set; }

        [JsonProperty("rent_mortgage_contribution")]
        public int RentMortgageContribution { get; set; }

        [JsonProperty("zero_rent_reason")]
        public string ZeroRentReason { get; set; }

        /// <summary>
        /// The nullable total and breakdowns can be sent as null, while Income,
        /// RentMortgageContribution and Dependents default to 0 when unset.
        /// </summary>
        [JsonProperty("total_figure")]
        public int? TotalFigure { get; set; }

        [JsonProperty("breakdown_bills")]
        public int? BreakdownBills { get; set; }

        [JsonProperty("breakdown_transport")]
        public int? BreakdownTransport { get; set; }

        [JsonProperty("breakdown_food")]
        public int? BreakdownFood { get; set; }

        [JsonProperty("breakdown_clothing")]
        public int? BreakdownClothing { get; set; }

        [JsonProperty("breakdown_other_essentials")]
        public int? BreakdownOtherEssentials { get; set; }

        [JsonProperty("dependents")]
        public int Dependents { get; set; }
    }
}
