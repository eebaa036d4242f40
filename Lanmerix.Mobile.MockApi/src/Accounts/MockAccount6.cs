/*
 * Builds the mocked API responses for one reinstatement account in its constructor, storing each
 * as a ready result on the inherited ApiState properties; any state it does not assign, such as
 * transactions, keeps whatever ApiState gives it.
 */
#nullable enable annotations

using System;
using System.Collections.Generic;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.MockApi.Data;

namespace Lanmerix.Mobile.MockApi.Accounts;

/// <summary>
/// Reinstatement account with a card awaiting activation and one registered payment card whose
/// expiry is 01/22.
/// </summary>
public class MockAccount6 : ApiState
{
    public MockAccount6() 
    {
        // The due date is read from DateTime.Today when the object is created, so it always falls
        // one month after the local date of construction.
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
            Status = SummaryState.Reinstatement,
            FrozenOnRop = false,
            OnPaymentHoliday = false,
            OnPaymentArrangement = false,
            PromiseToPayAmount = 0,
            PromiseToPayDate = DateTimeOffset.MinValue,
            PromiseCoveredByPdp = false,
            CardActivationState = CardActivationState.NotActivated,
            OfferPromiseToPay = true,
        });
        // These succeed with default-constructed objects, so screens receive empty data rather
        // than an error.
        this.DirectDebits = ApiState.Success(new DirectDebits());
        this.PostDatedPayment = ApiState.Success(new PostDatedPayment());
        this.MoneyTransferOptions = ApiState.Success(new MoneyTransferOptions());
        // The list holds exactly one card, whose expiry is stored as two-character month and year
        // strings rather than a date.
        this.PaymentCards = ApiState.Success(new List<RegisteredPaymentCard>
        {
            new RegisteredPaymentCard { CardDigits = "5321", ExpiryMonth = "01", ExpiryYear = "22" }
        });
        // Card linking succeeds with 201 and the default association data.
        this.PostCreditCardAssociation 
            = new MockApiResult<ProductCreditCardAssociations>(new DefaultProductCreditCardAssociations(), 201);
    }
}
