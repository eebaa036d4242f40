/*
 * Extends Product with one account's figures: balances, payment amounts, due dates, direct-debit
 * and promise-to-pay flags, limit-increase offer data and delinquency fields. Most members are
 * plain setters filled from JSON, several under keys that differ from their property names. A few
 * read-only properties derive state from those values: whether a promise to pay exists, whether
 * the status counts as collections, and how many days remain until the current due date.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.Common.Domain;

public class ProductDetails : Product
{
        public DateTimeOffset CurrentPaymentDueDate { get; set; }
        public int NextPaymentMax { get; set; }
        public int MinimumMandatoryPaymentAmount { get; set; }
        public int CurrentBalance { get; set; }
        public int AvailableCredit { get; set; }

        /// <summary>
        /// Filled from "pending_transactions", a key named differently from the property.
        /// </summary>
        [JsonProperty(PropertyName = "pending_transactions")]
        public int PendingCredit { get; set; }

        public int CurrentMinimumPaymentAmount { get; set; }
        public int FullBalancePaymentAmount { get; set; }

        /// <summary>
        /// Filled from "amount_paid".
        /// </summary>
        [JsonProperty(PropertyName = "amount_paid")]
        public int NextPaymentPaid { get; set; }

        [JsonProperty("statement_balance")]
        public int LastStatementBalance { get; set; }

        public int OverlimitAmount { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public SummaryState Status { get; set; }

        public int CreditLimit { get; set; }

        /// <summary>
        /// Filled from "statement_minimum_payment_scheduled".
        /// </summary>
        [JsonProperty("statement_minimum_payment_scheduled")]
        public bool NextPaymentCoveredByDirectDebit { get; set; }

        public int RecommendedPaymentAmount { get; set; }

        public bool FrozenOnRop { get; set; }

        public bool OnPaymentHoliday { get; set; }

        public bool OnPaymentArrangement { get; set; }

        public int PromiseToPayAmount { get; set; }

        /// <summary>
        /// True only for a positive amount, so 0 or a negative value counts as no promise.
        /// </summary>
        public bool HasPromiseToPay => PromiseToPayAmount > 0;

        public DateTimeOffset PromiseToPayDate { get; set; }

        public bool PromiseCoveredByPdp { get; set; }

        public bool HasDirectDebit { get; set; }

        public bool OfferPromiseToPay { get; set; }

        [JsonProperty("should_call_to_promise_to_pay")]
        public bool ShouldCallToPromiseToPay { get; set; }

        [JsonProperty("activation_state")]
        [JsonConverter(typeof(StringEnumConverter))]
        public CardActivationState CardActivationState { get; set; }

        [JsonProperty("recommended_payment_due")]
        public int RecommendedPaymentDue { get; set; }

        [JsonProperty("projected_dd_amount")]
        public int ProjectedDDAmount { get; set; }

        [JsonProperty("actual_dd_amount")]
        public int ActualDDAmount { get; set; }

        [JsonProperty("open_date")]
        public DateTimeOffset OpenDate { get; set; }

        [JsonProperty("cli_offer_available")]
        public bool CliOfferAvailable { get; set; }

        /// <summary>
        /// Stays null when the key is missing or null.
        /// </summary>
        [JsonProperty("cli_offer_new_credit_limit")]
        public int? CliOfferNewCreditLimit { get; set; }

        [JsonProperty("cli_offer_reference_number")]
        public string CliOfferReferenceNumber { get; set; }

        [JsonProperty("cli_offer_expiry_date")]
        public DateTime? CliOfferExpiryDate { get; set; }

        [JsonProperty("loan_balance")]
        public int LoanBalance { get; set; }

        /// <summary>
        /// True for exactly three states, MissedPayment, OverLimit and OverLimitMissedPayment;
        /// every other status gives false.
        /// </summary>
        public bool IsInCollectionsState => Status == SummaryState.MissedPayment || Status == SummaryState.OverLimit ||
                                        Status == SummaryState.OverLimitMissedPayment;

        /// <summary>
        /// Null when no due date was set; see DaysUntil.
        /// </summary>
        public int? DaysTilDueDate => DaysUntil(CurrentPaymentDueDate);

        [JsonProperty("is_account_closed")]
        public bool? IsAccountClosed { get; set; }

    [JsonProperty("deliquency_Indicator")]
    public int DeliquencyIndicator { get; set; }

    [JsonProperty("is_pre_deliquent")]
    public bool? IsPreDeliquent { get; set; }

    [JsonProperty("remaining_total_amount_due")]
    public int RemainingTotalAmountDue { get; set; }

    [JsonProperty("missed_payments")]
    public int MissedPayments { get; set; }

    /// <summary>
    /// Counts whole days from today's UTC date to the given date's calendar day: three days ahead
    /// gives 3, today gives 0 and a past date gives a negative number. DateTimeOffset.MinValue, the
    /// value of an unset property, counts as missing and gives null. The given date's day is taken
    /// in its own offset, while today is taken in UTC.
    /// </summary>
    private int? DaysUntil(DateTimeOffset date)
    {
        if (date == DateTimeOffset.MinValue)
        {
            return null;
        }

        var dateTime = date.Date;
        var date2 = DateTimeOffset.UtcNow.Date;
        return (dateTime - date2).Days;
    }
}
