/*
 * Serves canned account records to the mock API by scenario key. A static dictionary is filled
 * once, the first time the class is touched, and Get only reads from it, with no other state or
 * setup. Every caller asking for the same key gets the same object, so a change made to a returned
 * record shows up in every later Get for that key until the process restarts. Most records share
 * Id "1" and a 10000 limit, and differ in balance, due date, minimum payment, status and the
 * direct-debit or partial-payment fields.
 */
using System;
using System.Collections.Generic;
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.MockApi.Data
{
    /// <summary>
    /// Canned ProductDetails keyed by scenario name, so the app can be driven into each account
    /// state without a live back end. Scenario names follow the pattern state_paymentsituation. The
    /// state is uptodate, missedpayment, overlimit, overlimitmissedpayment, arrangement or promise.
    /// The payment situation is direct_debit, no_payment or partial_payment. Three
    /// up_to_date_account_N_percent_used keys cover credit usage near the limit, and "default" maps
    /// to DefaultProductDetails.
    /// </summary>
    public class AccountScenarios
    {
        /// <summary>
        /// Built by a collection initializer, which calls Add for each pair, so a repeated key
        /// throws during type initialization and makes every use of the class fail. The "default"
        /// entry is constructed here too, so its OpenDate is fixed at 91 days before the date the
        /// class was first used, not before each call. The figures are chosen to line up: overlimit
        /// keys hold balance 12500 against limit 10000, giving OverlimitAmount 2500 and
        /// AvailableCredit 0, and the near-limit keys pair balance 9000, 9500 or 9900 with
        /// available 1000, 500 or 100. Properties an entry omits keep their ProductDetails
        /// defaults.
        /// </summary>
        private static Dictionary<string, ProductDetails> products = new()
        {
            {"arrangement_direct_debit", new ProductDetails
                {
                    Id = "1",
                    CurrentBalance = 5000,
                    AvailableCredit = 4000,
                    PendingCredit = 1000,
                    CreditLimit = 10000,
                    CurrentPaymentDueDate = DateTimeOffset.Parse("2016-10-26T11:59:00.000Z"),
                    CurrentMinimumPaymentAmount = 300,
                    LastStatementBalance = 4500,
                    OverlimitAmount = 0,
                    NextPaymentCoveredByDirectDebit = true,
                    HasDirectDebit = true,
                    RecommendedPaymentAmount = 150,
                    Status = SummaryState.UpToDate,
                    FrozenOnRop = false,
                    OnPaymentHoliday = false,
                    OnPaymentArrangement = true,
                    PromiseToPayAmount = 0,
                    PromiseToPayDate = DateTimeOffset.MinValue,
                    PromiseCoveredByPdp = false
                }
            },
            {"arrangement_no_payment", new ProductDetails
                {
                    Id = "1",
                    CurrentBalance = 5000,
                    AvailableCredit = 4000,
                    PendingCredit = 1000,
                    CreditLimit = 10000,
                    CurrentPaymentDueDate = DateTimeOffset.Parse("2016-10-26T11:59:00.000Z"),
                    CurrentMinimumPaymentAmount = 300,
                    LastStatementBalance = 4500,
                    OverlimitAmount = 0,
                    NextPaymentCoveredByDirectDebit = false,
                    HasDirectDebit = false,
                    RecommendedPaymentAmount = 150,
                    Status = SummaryState.UpToDate,
                    FrozenOnRop = false,
                    OnPaymentHoliday = false,
                    OnPaymentArrangement = true,
                    PromiseToPayAmount = 0,
                    PromiseToPayDate = DateTimeOffset.MinValue,
                    PromiseCoveredByPdp = false
                }
            },
            {"arrangement_partial_payment", new ProductDetails
                {
                    Id = "1",
                    CurrentBalance = 5000,
                    AvailableCredit = 4000,
                    PendingCredit = 1000,
                    CreditLimit = 10000,
                    CurrentPaymentDueDate = DateTimeOffset.Parse("2016-10-26T11:59:00.000Z"),
                    CurrentMinimumPaymentAmount = 300,
                    LastStatementBalance = 4500,
                    OverlimitAmount = 0,
                    NextPaymentCoveredByDirectDebit = false,
                    HasDirectDebit = false,
                    RecommendedPaymentAmount = 150,
                    Status = SummaryState.UpToDate,
                    FrozenOnRop = false,
                    OnPaymentHoliday = false,
                    OnPaymentArrangement = true,
                    PromiseToPayAmount = 0,
                    PromiseToPayDate = DateTimeOffset.MinValue,
                    PromiseCoveredByPdp = false,
                    NextPaymentPaid = 1700
                }
            },
            {"default", new DefaultProductDetails()},
            {"missedpayment_direct_debit", new ProductDetails
                {
                    Id = "1",
                    CurrentBalance = 5000,
                    AvailableCredit = 4000,
                    PendingCredit = 1000,
                    CreditLimit = 10000,
                    CurrentPaymentDueDate = DateTimeOffset.Parse("2017-02-28T16:25:53.000Z"),
                    CurrentMinimumPaymentAmount = 2000,
                    LastStatementBalance = 4500,
                    OverlimitAmount = 0,
                    NextPaymentCoveredByDirectDebit = true,
                    RecommendedPaymentAmount = 150,
                    Status = SummaryState.MissedPayment,
                    FrozenOnRop = false,
                    OnPaymentHoliday = false,
                    OnPaymentArrangement = false,
                    PromiseToPayAmount = 0,
                    PromiseToPayDate = DateTimeOffset.MinValue,
                    PromiseCoveredByPdp = false,
                    HasDirectDebit = true
                }
            },
            {"missedpayment_no_payment", new ProductDetails
                {
                    Id = "1",
                    CurrentBalance = 5000,
                    AvailableCredit = 4000,
                    PendingCredit = 1000,
                    CreditLimit = 10000,
                    CurrentPaymentDueDate = DateTimeOffset.Parse("2017-02-28T16:25:53.000Z"),
                    CurrentMinimumPaymentAmount = 2000,
                    LastStatementBalance = 4500,
                    OverlimitAmount = 0,
                    NextPaymentCoveredByDirectDebit = false,
                    RecommendedPaymentAmount = 150,
                    Status = SummaryState.MissedPayment,
                    FrozenOnRop = false,
                    OnPaymentHoliday = false,
                    OnPaymentArrangement = false,
                    PromiseToPayAmount = 0,
                    PromiseToPayDate = DateTimeOffset.MinValue,
                    PromiseCoveredByPdp = false,
                    HasDirectDebit = false
                }
            },
            {"missedpayment_partial_payment", new ProductDetails
                {
                    Id = "1",
                    CurrentBalance = 5000,
                    AvailableCredit = 4000,
                    PendingCredit = 1000,
                    CreditLimit = 10000,
                    CurrentPaymentDueDate = DateTimeOffset.Parse("2017-02-28T16:25:53.000Z"),
                    CurrentMinimumPaymentAmount = 500,
                    LastStatementBalance = 4500,
                    OverlimitAmount = 0,
                    NextPaymentCoveredByDirectDebit = false,
                    RecommendedPaymentAmount = 150,
                    Status = SummaryState.MissedPayment,
                    FrozenOnRop = false,
                    OnPaymentHoliday = false,
                    OnPaymentArrangement = false,
                    PromiseToPayAmount = 0,
                    PromiseToPayDate = DateTimeOffset.MinValue,
                    PromiseCoveredByPdp = false,
                    HasDirectDebit = true,
                    NextPaymentPaid = 1500
                }
            },
            {"overlimit_direct_debit", new ProductDetails
                {
                    Id = "1",
                    CurrentBalance = 12500,
                    AvailableCredit = 0,
                    PendingCredit = 0,
                    CreditLimit = 10000,
                    CurrentPaymentDueDate = DateTimeOffset.Parse("2016-10-26T11:59:00.000Z"),
                    CurrentMinimumPaymentAmount = 2000,
                    LastStatementBalance = 4500,
                    OverlimitAmount = 2500,
                    NextPaymentCoveredByDirectDebit = true,
                    HasDirectDebit = true,
                    RecommendedPaymentAmount = 150,
                    Status = SummaryState.OverLimit,
                    FrozenOnRop = false,
                    OnPaymentHoliday = false,
                    OnPaymentArrangement = false,
                    PromiseToPayAmount = 0,
                    PromiseToPayDate = DateTimeOffset.MinValue,
                    PromiseCoveredByPdp = false
                }
            },
            {"overlimit_no_payment", new ProductDetails
                {
                    Id = "1",
                    CurrentBalance = 12500,
                    AvailableCredit = 0,
                    PendingCredit = 0,
                    CreditLimit = 10000,
                    CurrentPaymentDueDate = DateTimeOffset.Parse("2016-10-26T11:59:00.000Z"),
                    CurrentMinimumPaymentAmount = 2000,
                    LastStatementBalance = 4500,
                    OverlimitAmount = 2500,
                    NextPaymentCoveredByDirectDebit = false,
                    Status = SummaryState.OverLimit
                }
            },
            {"overlimit_partial_payment", new ProductDetails
                {
                    Id = "3",
                    CurrentBalance = 12500,
                    AvailableCredit = 0,
                    PendingCredit = 0,
                    CreditLimit = 10000,
                    CurrentPaymentDueDate = DateTimeOffset.Parse("2016-10-26T11:59:00.000Z"),
                    CurrentMinimumPaymentAmount = 1000,
                    LastStatementBalance = 4500,
                    OverlimitAmount = 2500,
                    NextPaymentCoveredByDirectDebit = false,
                    HasDirectDebit = false,
                    RecommendedPaymentAmount = 1100,
                    Status = SummaryState.OverLimit,
                    FrozenOnRop = false,
                    OnPaymentHoliday = false,
                    OnPaymentArrangement = false,
                    PromiseToPayAmount = 0,
                    PromiseToPayDate = DateTimeOffset.MinValue,
                    PromiseCoveredByPdp = false,
                    NextPaymentPaid = 1500
                }
            },
            {"overlimitmissedpayment_direct_debit", new ProductDetails
                {
                    Id = "1",
                    CurrentBalance = 12500,
                    AvailableCredit = 0,
                    PendingCredit = 0,
                    CreditLimit = 10000,
                    CurrentPaymentDueDate = DateTimeOffset.Parse("2017-02-28T16:25:53.000Z"),
                    CurrentMinimumPaymentAmount = 2000,
                    LastStatementBalance = 4500,
                    OverlimitAmount = 2500,
                    NextPaymentCoveredByDirectDebit = true,
                    RecommendedPaymentAmount = 150,
                    Status = SummaryState.OverLimitMissedPayment,
                    FrozenOnRop = false,
                    OnPaymentHoliday = false,
                    OnPaymentArrangement = false,
                    PromiseToPayAmount = 0,
                    PromiseToPayDate = DateTimeOffset.MinValue,
                    PromiseCoveredByPdp = false,
                    HasDirectDebit = false
                }
            },
            {"overlimitmissedpayment_no_payment", new ProductDetails
                {
                    Id = "1",
                    CurrentBalance = 12500,
                    AvailableCredit = 0,
                    PendingCredit = 0,
                    CreditLimit = 10000,
                    CurrentPaymentDueDate = DateTimeOffset.Parse("2017-02-28T16:25:53.000Z"),
                    CurrentMinimumPaymentAmount = 2000,
                    LastStatementBalance = 4500,
                    OverlimitAmount = 2500,
                    NextPaymentCoveredByDirectDebit = false,
                    RecommendedPaymentAmount = 150,
                    Status = SummaryState.OverLimitMissedPayment,
                    FrozenOnRop = false,
                    OnPaymentHoliday = false,
                    OnPaymentArrangement = false,
                    PromiseToPayAmount = 0,
                    PromiseToPayDate = DateTimeOffset.MinValue,
                    PromiseCoveredByPdp = false,
                    HasDirectDebit = false
                }
            },
            {"overlimitmissedpayment_partial_payment", new ProductDetails
                {
                    Id = "1",
                    CurrentBalance = 12500,
                    AvailableCredit = 0,
                    PendingCredit = 0,
                    CreditLimit = 10000,
                    CurrentPaymentDueDate = DateTimeOffset.Parse("2017-02-28T16:25:53.000Z"),
                    CurrentMinimumPaymentAmount = 500,
                    LastStatementBalance = 4500,
                    OverlimitAmount = 2500,
                    NextPaymentCoveredByDirectDebit = false,
                    RecommendedPaymentAmount = 150,
                    Status = SummaryState.OverLimitMissedPayment,
                    FrozenOnRop = false,
                    OnPaymentHoliday = false,
                    OnPaymentArrangement = false,
                    PromiseToPayAmount = 0,
                    PromiseToPayDate = DateTimeOffset.MinValue,
                    PromiseCoveredByPdp = false,
                    HasDirectDebit = false,
                    NextPaymentPaid = 1500
                }
            },
            {"promise", new ProductDetails
                {
                    Id = "1",
                    CurrentBalance = 5000,
                    AvailableCredit = 4000,
                    PendingCredit = 1000,
                    CreditLimit = 10000,
                    CurrentPaymentDueDate = DateTimeOffset.Parse("2016-10-26T11:59:00.000Z"),
                    CurrentMinimumPaymentAmount = 300,
                    LastStatementBalance = 4500,
                    OverlimitAmount = 0,
                    NextPaymentCoveredByDirectDebit = false,
                    RecommendedPaymentAmount = 150,
                    Status = SummaryState.UpToDate,
                    FrozenOnRop = false,
                    OnPaymentHoliday = false,
                    OnPaymentArrangement = false,
                    PromiseToPayAmount = 300,
                    PromiseToPayDate = DateTimeOffset.Parse("2017-03-07T11:59:00.000Z"),
                    PromiseCoveredByPdp = false,
                    NextPaymentPaid = 700
                }
            },
            {"up_to_date_account_90_percent_used", new ProductDetails
                {
                    Id = "1",
                    CurrentBalance = 9000,
                    AvailableCredit = 1000,
                    PendingCredit = 0,
                    CreditLimit = 10000,
                    CurrentPaymentDueDate = DateTimeOffset.Parse("2016-10-26T11:59:00.000Z"),
                    CurrentMinimumPaymentAmount = 1500,
                    LastStatementBalance = 4500,
                    OverlimitAmount = 0,
                    NextPaymentCoveredByDirectDebit = false,
                    RecommendedPaymentAmount = 150,
                    Status = SummaryState.UpToDate,
                    FrozenOnRop = false,
                    OnPaymentHoliday = false,
                    OnPaymentArrangement = false,
                    PromiseToPayAmount = 0,
                    PromiseToPayDate = DateTimeOffset.MinValue,
                    PromiseCoveredByPdp = false
                }
            },
            {"up_to_date_account_95_percent_used", new ProductDetails
                {
                    Id = "1",
                    CurrentBalance = 9500,
                    AvailableCredit = 500,
                    PendingCredit = 0,
                    CreditLimit = 10000,
                    CurrentPaymentDueDate = DateTimeOffset.Parse("2016-10-26T11:59:00.000Z"),
                    CurrentMinimumPaymentAmount = 1500,
                    LastStatementBalance = 4500,
                    OverlimitAmount = 0,
                    NextPaymentCoveredByDirectDebit = false,
                    RecommendedPaymentAmount = 150,
                    Status = SummaryState.UpToDate,
                    FrozenOnRop = false,
                    OnPaymentHoliday = false,
                    OnPaymentArrangement = false,
                    PromiseToPayAmount = 0,
                    PromiseToPayDate = DateTimeOffset.MinValue,
                    PromiseCoveredByPdp = false
                }
            },
            {"up_to_date_account_99_percent_used", new ProductDetails
                {
                    Id = "1",
                    CurrentBalance = 9900,
                    AvailableCredit = 100,
                    PendingCredit = 0,
                    CreditLimit = 10000,
                    CurrentPaymentDueDate = DateTimeOffset.Parse("2016-10-26T11:59:00.000Z"),
                    CurrentMinimumPaymentAmount = 2000,
                    LastStatementBalance = 4500,
                    OverlimitAmount = 0,
                    NextPaymentCoveredByDirectDebit = true,
                    HasDirectDebit = true,
                    RecommendedPaymentAmount = 150,
                    Status = SummaryState.UpToDate,
                    FrozenOnRop = false,
                    OnPaymentHoliday = false,
                    OnPaymentArrangement = false,
                    PromiseToPayAmount = 0,
                    PromiseToPayDate = DateTimeOffset.MinValue,
                    PromiseCoveredByPdp = false
                }
            },
            {"uptodate_direct_debit", new ProductDetails
                {
                    Id = "1",
                    CurrentBalance = 5000,
                    AvailableCredit = 4000,
                    PendingCredit = 1000,
                    CreditLimit = 10000,
                    CurrentPaymentDueDate = DateTimeOffset.Parse("2016-10-26T11:59:00.000Z"),
                    CurrentMinimumPaymentAmount = 2000,
                    LastStatementBalance = 4500,
                    OverlimitAmount = 0,
                    NextPaymentCoveredByDirectDebit = true,
                    HasDirectDebit = true,
                    RecommendedPaymentAmount = 150,
                    Status = SummaryState.UpToDate,
                    FrozenOnRop = false,
                    OnPaymentHoliday = false,
                    OnPaymentArrangement = false,
                    PromiseToPayAmount = 0,
                    PromiseToPayDate = DateTimeOffset.MinValue,
                    PromiseCoveredByPdp = false
                }
            },
            {"uptodate_no_payment", new ProductDetails
                {
                    Id = "1",
                    CurrentBalance = 5000,
                    AvailableCredit = 4000,
                    PendingCredit = 1000,
                    CreditLimit = 10000,
                    CurrentPaymentDueDate = DateTimeOffset.Parse("2016-10-26T11:59:00.000Z"),
                    CurrentMinimumPaymentAmount = 2000,
                    LastStatementBalance = 4500,
                    OverlimitAmount = 0,
                    NextPaymentCoveredByDirectDebit = false,
                    HasDirectDebit = false,
                    RecommendedPaymentAmount = 150,
                    Status = SummaryState.UpToDate,
                    FrozenOnRop = false,
                    OnPaymentHoliday = false,
                    OnPaymentArrangement = false,
                    PromiseToPayAmount = 0,
                    PromiseToPayDate = DateTimeOffset.MinValue,
                    PromiseCoveredByPdp = false
                }
            },
            {"uptodate_no_pending_payment", new ProductDetails
                {
                    Id = "1",
                    CurrentBalance = 4000,
                    AvailableCredit = 4000,
                    PendingCredit = 0,
                    CreditLimit = 10000,
                    CurrentPaymentDueDate = DateTimeOffset.Parse("2016-10-26T11:59:00.000Z"),
                    CurrentMinimumPaymentAmount = 0,
                    LastStatementBalance = 0,
                    OverlimitAmount = 0,
                    NextPaymentCoveredByDirectDebit = false,
                    RecommendedPaymentAmount = 0,
                    Status = SummaryState.UpToDate,
                    FrozenOnRop = false,
                    OnPaymentHoliday = false,
                    OnPaymentArrangement = false,
                    PromiseToPayAmount = 0,
                    PromiseToPayDate = DateTimeOffset.MinValue,
                    PromiseCoveredByPdp = false
                }
            },
            {"uptodate_no_statement_balance", new ProductDetails
                {
                    Id = "1",
                    CurrentBalance = 4000,
                    AvailableCredit = 4000,
                    PendingCredit = 1000,
                    CreditLimit = 10000,
                    CurrentPaymentDueDate = DateTimeOffset.Parse("2016-10-26T11:59:00.000Z"),
                    CurrentMinimumPaymentAmount = 0,
                    LastStatementBalance = 0,
                    OverlimitAmount = 0,
                    NextPaymentCoveredByDirectDebit = false,
                    RecommendedPaymentAmount = 0,
                    Status = SummaryState.UpToDate,
                    FrozenOnRop = false,
                    OnPaymentHoliday = false,
                    OnPaymentArrangement = false,
                    PromiseToPayAmount = 0,
                    PromiseToPayDate = DateTimeOffset.MinValue,
                    PromiseCoveredByPdp = false
                }
            },
            {"uptodate_partial_payment", new ProductDetails
                {
                    Id = "1",
                    CurrentBalance = 5000,
                    AvailableCredit = 4000,
                    PendingCredit = 1000,
                    CreditLimit = 10000,
                    CurrentPaymentDueDate = DateTimeOffset.Parse("2016-10-26T11:59:00.000Z"),
                    CurrentMinimumPaymentAmount = 1000,
                    NextPaymentPaid = 1500,
                    LastStatementBalance = 4500,
                    OverlimitAmount = 0,
                    NextPaymentCoveredByDirectDebit = false,
                    HasDirectDebit = false,
                    RecommendedPaymentAmount = 150,
                    Status = SummaryState.UpToDate,
                    FrozenOnRop = false,
                    OnPaymentHoliday = false,
                    OnPaymentArrangement = false,
                    PromiseToPayAmount = 0,
                    PromiseToPayDate = DateTimeOffset.MinValue,
                    PromiseCoveredByPdp = false
                }
            },
            {"uptodate_pending_payment", new ProductDetails
                {
                    Id = "1",
                    CurrentBalance = 5000,
                    AvailableCredit = 4000,
                    PendingCredit = 1000,
                    CreditLimit = 10000,
                    CurrentPaymentDueDate = DateTimeOffset.Parse("2016-10-26T11:59:00.000Z"),
                    CurrentMinimumPaymentAmount = 1000,
                    LastStatementBalance = 4500,
                    OverlimitAmount = 0,
                    NextPaymentCoveredByDirectDebit = false,
                    HasDirectDebit = false,
                    RecommendedPaymentAmount = 150,
                    Status = SummaryState.UpToDate,
                    FrozenOnRop = false,
                    OnPaymentHoliday = false,
                    OnPaymentArrangement = false,
                    PromiseToPayAmount = 0,
                    PromiseToPayDate = DateTimeOffset.MinValue,
                    PromiseCoveredByPdp = false
                }
            },
        };

        /// <summary>
        /// Returns the shared instance stored for the scenario, not a copy. Lookup uses the default
        /// string comparer, so keys are case-sensitive and must match exactly, underscores
        /// included.
        /// </summary>
        public static ProductDetails Get(string scenario)
        {
            // An unknown scenario throws NotImplementedException rather than returning null, so
            // callers never receive a null product. A null scenario makes ContainsKey throw
            // ArgumentNullException first.
            return products.ContainsKey(scenario) ? products[scenario] : throw new NotImplementedException();
        }
    }
}
