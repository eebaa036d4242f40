/*
 * Configures an ApiState with canned responses for a closed account whose balance runs over its
 * limit. The constructor sets each state once, and any state it leaves alone keeps whatever
 * ApiState gives it. Dates are computed from the clock when the account is constructed, so they
 * stay relative to the day the account is built.
 */
#nullable enable annotations

using System;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.MockApi.Data;

namespace Lanmerix.Mobile.MockApi.Accounts;

public class MockAccount3 : ApiState
{
    public MockAccount3() 
    {
        // 125_00 is 12500, and with CreditLimit 10_000 the OverlimitAmount of 2500 is exactly
        // 12500 − 10000, so change these three together. Status Closed and IsAccountClosed true
        // agree with each other.
        this.ProductDetails = ApiState.Success(new ProductDetails
        {
            CurrentBalance = 125_00,
            AvailableCredit = 00,
            CreditLimit = 10_000,
            CurrentPaymentDueDate = DateTime.Today.AddMonths(1),
            MinimumMandatoryPaymentAmount = 100,
            CurrentMinimumPaymentAmount = 300,
            NextPaymentPaid = 700,
            LastStatementBalance = 4000,
            OverlimitAmount = 2500,
            RecommendedPaymentAmount = 150,
            Status = SummaryState.Closed,
            IsAccountClosed = true,
            FrozenOnRop = false,
            OnPaymentHoliday = false,
            OnPaymentArrangement = false,
            PromiseToPayAmount = 1_200,
            PromiseToPayDate = DateTime.Today.AddDays(7),
            PromiseCoveredByPdp = true,
            CardActivationState = CardActivationState.NotIssued
        });
        this.DirectDebits = ApiState.Success(new DirectDebits());
        this.PostDatedPayment = ApiState.Success(new PostDatedPayment());
        this.Transactions = ApiState.Success(new NoTransactions());
        this.MoneyTransferOptions = ApiState.Success(new MoneyTransferOptions());
        // These dates are UTC midnights, unlike the local DateTime.Today used above: expected 97
        // days ago and issued 111 days ago, which is 14 days apart.
        this.LostAndStolen = ApiState.Success(new LostAndStolen
        {
            CardDigits = "3456",
            IsAccountBlocked = false,
            IsLostOrStolen = true,
            RecentlyIssued = false,
            CardExpectedDate = DateTime.UtcNow.AddDays(-97).Date,
            DateOfIssue = DateTime.UtcNow.AddDays(-111).Date
        });
        // Unlike every other state here, the APR is set to a ServerError result instead of a
        // success.
        this.SolretixAPR = ApiState.ServerError<string>();
        this.ProductOffer = ApiState.Success(new Productoffer
        {
            PopupOfferType = PopupType.BT,
            Title = "You are eligible for a <br/> Balance Transfer.",
            Content = "Transfer part or all of the balance from another <br/> credit card to your Lanmerix card.",
            SubContent = "",
        });
    }
}
