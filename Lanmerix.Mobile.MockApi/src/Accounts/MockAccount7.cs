/*
 * Configures an ApiState for a NewCard account whose card is not issued. It sets no transactions
 * or lost-and-stolen state, so those keep the ApiState value. Its card-association response uses
 * the MockApiResult constructor with 422.
 */
#nullable enable annotations

using System;
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.MockApi.Accounts;

public class MockAccount7 : ApiState
{
    public MockAccount7() 
    {
        this.ProductDetails = ApiState.Success(new ProductDetails
        {
            CurrentBalance = 50_00,
            AvailableCredit = 4000,
            CreditLimit = 10_000,
            CurrentPaymentDueDate = DateTime.Today.AddMonths(1),
            MinimumMandatoryPaymentAmount = 100,
            CurrentMinimumPaymentAmount = 300,
            NextPaymentPaid = 700,
            LastStatementBalance = 4000,
            OverlimitAmount = 0,
            RecommendedPaymentAmount = 150,
            Status = SummaryState.NewCard,
            FrozenOnRop = false,
            OnPaymentHoliday = false,
            OnPaymentArrangement = false,
            PromiseToPayAmount = 0,
            PromiseToPayDate = DateTimeOffset.MinValue,
            PromiseCoveredByPdp = false,
            CardActivationState = CardActivationState.NotIssued
        });
        this.DirectDebits = ApiState.Success(new DirectDebits());
        this.PostDatedPayment = ApiState.Success(new PostDatedPayment());
        // MoneyTransferOptions uses the type's defaults here, whereas MockAccount8 sets
        // BlockCode01 on the same type.
        this.MoneyTransferOptions = ApiState.Success(new MoneyTransferOptions());
        // Unlike MockAccount5 and MockAccount8, this association lists no VerificationOptions, so
        // beyond ProductId only CardAutoActivated and a code length of 6 are set.
        this.PostCreditCardAssociation = new MockApiResult<ProductCreditCardAssociations>
            (
                new ProductCreditCardAssociations
            {
                new ProductCreditCardAssociation
                {
                    ProductId = "1",
                    CardAutoActivated = true,
                    VerificationCodeLength = 6
                }
            },
                422
            );
    }
}
