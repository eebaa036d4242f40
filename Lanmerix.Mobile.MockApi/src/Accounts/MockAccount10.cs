/*
 * Sets up a plainer mock account: product details with direct debit switched on, one scheduled
 * direct debit and an empty post-dated payment, while every other ApiState property keeps whatever
 * value it already holds.
 */
using System;
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.MockApi.Accounts
{
    public class MockAccount10 : ApiState
    {
        public MockAccount10()
        {
            // The balances agree: CreditLimit 100000 minus AvailableCredit 90000 gives the
            // CurrentBalance of 10000. The due date is seven days after today, the same day as the
            // direct debit below.
            ProductDetails = Success(new ProductDetails
            {
                CreditLimit = 100000,
                AvailableCredit = 90000,
                CurrentBalance = 10000, //This is requested by the android team
                CurrentMinimumPaymentAmount = 100,
                NextPaymentPaid = 0,

                HasDirectDebit = true,

                CurrentPaymentDueDate = DateTime.Today.AddDays(7),
                MinimumMandatoryPaymentAmount = 100,
                LastStatementBalance = 100,
                OverlimitAmount = 0,
                RecommendedPaymentAmount = 100,
                Status = SummaryState.UpToDate,
                FrozenOnRop = false,
                OnPaymentHoliday = false,
                OnPaymentArrangement = false,
                PromiseToPayAmount = 0,
                PromiseToPayDate = DateTimeOffset.MinValue,
                PromiseCoveredByPdp = false,
                CardActivationState = CardActivationState.Activated
            });


            // HasDirectDebit is true above, matching this single scheduled entry.
            var directDebits = new DirectDebits
            {
                new DirectDebit
                {
                    SortCode = "110693",
                    AccountNumber = "01031134",
                    AccountName = "John Doe",
                    Date = DateTime.Today.AddDays(7),
                    PaymentOption = new PaymentOption
                    {
                        PaymentType = DirectDebitMethod.Scheduled,
                        Value = 0
                    }
                },
            };
            DirectDebits = Success(directDebits);
            PostDatedPayment = Success(new PostDatedPayment());
        }
    }
}
