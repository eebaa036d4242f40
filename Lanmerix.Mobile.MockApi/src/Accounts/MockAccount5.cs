/*
 * Configures an ApiState for an account in the Reinstatement state that asks the user to call
 * about a promise to pay. Besides the usual success states, it supplies pending transactions and a
 * card-association response built directly from MockApiResult. Any state not assigned here keeps
 * the ApiState value.
 */
#nullable enable annotations

using System;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.MockApi.Data;

namespace Lanmerix.Mobile.MockApi.Accounts;

public class MockAccount5 : ApiState
{
    public MockAccount5() 
    {
        // OfferPromiseToPay and ShouldCallToPromiseToPay are both true, while PromiseToPayAmount
        // is 0 and the date is DateTimeOffset.MinValue.
        this.ProductDetails = ApiState.Success(new ProductDetails
        {
            CurrentBalance = 70_00,
            AvailableCredit = 3000,
            CreditLimit = 10_000,
            CurrentPaymentDueDate = DateTime.Today.AddMonths(1),
            MinimumMandatoryPaymentAmount = 1000,
            CurrentMinimumPaymentAmount = 3000,
            NextPaymentPaid = 700,
            LastStatementBalance = 4000,
            OverlimitAmount = 0,
            RecommendedPaymentAmount = 1500,
            Status = SummaryState.Reinstatement,
            FrozenOnRop = false,
            OnPaymentHoliday = false,
            OnPaymentArrangement = false,
            PromiseToPayAmount = 0,
            PromiseToPayDate = DateTimeOffset.MinValue,
            PromiseCoveredByPdp = false,
            CardActivationState = CardActivationState.NotIssued,
            OfferPromiseToPay = true,
            ShouldCallToPromiseToPay = true
        });
        this.DirectDebits = ApiState.Success(new DirectDebits());
        this.PostDatedPayment = ApiState.Success(new PostDatedPayment());
        this.Transactions = ApiState.Success(new NoTransactions());
        this.PendingTransactions = ApiState.Success(new DefaultPendingTransactions());
        // This response is built with the MockApiResult constructor rather than ApiState.Success,
        // taking the payload plus the integer 422. MockAccount7 and MockAccount8 use the same
        // form.
        this.PostCreditCardAssociation = new MockApiResult<ProductCreditCardAssociations>
        (
            new ProductCreditCardAssociations
            {
                new ProductCreditCardAssociation
                {
                    // There is one landline verification option with a masked recipient, and the
                    // code length is 6.
                    ProductId = "1",
                    CardAutoActivated = true,
                    VerificationOptions = new[]
                    {
                        new VerificationOption { Method = VerificationChannel.Landline, Recipient = "*********567" }
                    },
                    VerificationCodeLength = 6
                }
            },
            422
        );
    }
}
