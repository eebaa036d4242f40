/*
 * Fills a fixed product summary for product "1": up to date, no direct debit, nothing over the
 * limit, and opened a fixed number of days ago.
 */
using System;
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.MockApi.Data
{
    public class DefaultProductDetails : ProductDetails
    {
        public DefaultProductDetails()
        {
            Id = "1";
            // Balance 5000, available 4000 and pending 1000 sum to the 10000 limit. These are
            // separate literals, so editing one does not adjust the others.
            CurrentBalance = 5000;
            AvailableCredit = 4000;
            PendingCredit = 1000;
            CreditLimit = 10000;
            CurrentPaymentDueDate = DateTimeOffset.Parse("2016-10-26T11:59:00.000Z");
            CurrentMinimumPaymentAmount = 300;
            LastStatementBalance = 4000;
            OverlimitAmount = 0;
            NextPaymentCoveredByDirectDebit = false;
            Status = SummaryState.UpToDate;
            // Set to 91 days before the current UTC date each time an instance is built.
            OpenDate = DateTimeOffset.UtcNow.Date.AddDays(0 - 91);
            HasDirectDebit = false;
        }
    }
}
