/*
 * Configures an ApiState with canned responses for an open account within its limit, with four
 * transactions, a recently issued card and a loan offer. The constructor fills each state in one
 * pass, and MoneyTransferOptions and any other state not assigned here keep the ApiState value.
 * Dates are taken from the clock when the account is constructed.
 */
#nullable enable annotations

using System;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.MockApi.Data;

namespace Lanmerix.Mobile.MockApi.Accounts;

public class MockAccount4 : ApiState
{
    public MockAccount4() 
    {
        // PromiseToPayAmount 0 goes with DateTimeOffset.MinValue and PromiseCoveredByPdp false.
        // OverlimitAmount is 0 while AvailableCredit is 250.
        this.ProductDetails = ApiState.Success(new ProductDetails
        {
            CurrentBalance = 95_00,
            AvailableCredit = 250,
            CreditLimit = 10_000,
            CurrentPaymentDueDate = DateTime.Today.AddMonths(1),
            MinimumMandatoryPaymentAmount = 100,
            CurrentMinimumPaymentAmount = 300,
            NextPaymentPaid = 700,
            LastStatementBalance = 4000,
            OverlimitAmount = 0,
            RecommendedPaymentAmount = 950,
            Status = SummaryState.AccountInformation,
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
        this.Transactions = ApiState.Success(new FourTransactions());
        // RecentlyIssued is true, with dates 7 and 21 days before today in UTC. This is the only
        // mock account in these files whose lost-and-stolen response carries a full postal
        // address.
        this.LostAndStolen = ApiState.Success(new LostAndStolen
        {
            CardDigits = "1234",
            IsAccountBlocked = false,
            IsLostOrStolen = false,
            RecentlyIssued = true,
            CardExpectedDate = DateTime.UtcNow.AddDays(-7).Date,
            DateOfIssue = DateTime.UtcNow.AddDays(-21).Date,
            HouseName = "Sample House",
            HouseNumber = "1",
            Address1 = "Example Road",
            Address2 = "Sample Village",
            Address3 = "Example District",
            Address4 = "",
            City = "Sampletown",
            County = "Exampleshire",
            PostCode = "AB1 2CD"
        });
        // The loan amounts, terms and APR live only in this display text; no other field in the
        // state carries them.
        this.ProductOffer = ApiState.Success(new Productoffer()
        {
            PopupOfferType = PopupType.LOANS,
            Title = "You have a Personal Loan offer",
            Content = "Borrow between £1,000 - £20,000 <br/> over 12 - 36 months <br/> (Representative APR: 39.20%) <br/> Subject to affordability",
            SubContent = ""
        });
    }
}
