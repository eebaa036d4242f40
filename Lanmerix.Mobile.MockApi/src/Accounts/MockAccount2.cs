/*
 * Builds the most fully populated of these mock accounts. It fills product details, direct debits,
 * a saved payment card, transactions, a recurring payment arrangement, lost-and-stolen data,
 * contact details, an address lookup, step-up requests and a credit limit increase popup. Each
 * value is wrapped in Success except StepUps, which constructs a MockApiResult directly with two
 * extra numeric arguments. Times are relative to DateTime.Today or UtcNow, so expiry checks see
 * the same offsets whenever the account is created.
 */
using System;
using Lanmerix.Mobile.Common.Domain;
using System.Collections.Generic;
using Lanmerix.Mobile.Common.Domain.ECommerce;
using Lanmerix.Mobile.MockApi.Data;

namespace Lanmerix.Mobile.MockApi.Accounts
{
    public class MockAccount2 : ApiState
    {
        public MockAccount2()
        {
            // Nearly maxed out: CreditLimit 10000 minus AvailableCredit 100 gives the
            // CurrentBalance of 9900. A promise to pay of 1200 is set for 14 days ahead and marked
            // as covered. An offer raising the limit to 25000 expires one day after creation in
            // UTC.
            ProductDetails = Success(new ProductDetails
            {
                CurrentBalance = 9900, //This is requested by the android team
                AvailableCredit = 100,
                CreditLimit = 10000,
                CurrentPaymentDueDate = DateTime.Today.AddMonths(1),
                MinimumMandatoryPaymentAmount = 100,
                CurrentMinimumPaymentAmount = 300,
                NextPaymentPaid = 700,
                LastStatementBalance = 4000,
                OverlimitAmount = 0,
                RecommendedPaymentAmount = 1100,
                Status = SummaryState.UpToDate,
                FrozenOnRop = false,
                OnPaymentHoliday = false,
                OnPaymentArrangement = false,
                PromiseToPayAmount = 1200,
                PromiseToPayDate = DateTime.Today.AddDays(14),
                PromiseCoveredByPdp = true,

                HasDirectDebit = true,
                ProjectedDDAmount = 300,
                ActualDDAmount = 0,

                NextPaymentCoveredByDirectDebit = true,

                CliOfferExpiryDate = DateTime.UtcNow.AddDays(1),
                CliOfferReferenceNumber = "Redfseer",
                CliOfferNewCreditLimit = 25000
            });


            // The same single scheduled direct debit as the other accounts, dated seven days after
            // today.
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

            // One registered card whose expiry month and year are two-digit strings, not numbers.
            PaymentCards = Success(new List<RegisteredPaymentCard>
            {
                new RegisteredPaymentCard
                {
                    CardDigits = "1234",
                    ExpiryMonth = "01",
                    ExpiryYear = "22"
                },
            });

            PostDatedPayment = Success(new PostDatedPayment());

            // Uses the two-entry LessThanFourTransactions list, so the history holds fewer than
            // four items.
            Transactions = Success(new LessThanFourTransactions());

            // A monthly arrangement of 1000 ending a month after today, with PaymentStartDate left
            // null.
            Cpa = Success(new CpaResult
            {
                Cpa = new CpaDetails
                {
                    Amount = 1000,
                    Recurrence = CpaRecurrence.Monthly,
                    EndDate = DateTime.Today.AddMonths(1),
                    Description = "Payment due date"
                },
                PaymentStartDate = null
            });

            MoneyTransferOptions = Success(new MoneyTransferOptions());

            // The account is marked blocked but not lost or stolen. Only card fields are set, so
            // the address properties keep their initial values.
            LostAndStolen = Success(new LostAndStolen
            {
                CardDigits = "2345",
                IsAccountBlocked = true,
                IsLostOrStolen = false,
                RecentlyIssued = false,
                CardExpectedDate = DateTime.UtcNow.AddDays(-97).Date,
                DateOfIssue = DateTime.UtcNow.AddDays(-111).Date,
            });

            SolretixAPR = Success("37.5");

            // The card was issued 15 days before today's UTC date, with CardIssuedRecently true
            // and both PreventChangeOfAddress and DisableUpdate false.
            GetContactDetails = Success(new ContactDetails
            {
                HouseName = "Sample Building",
                HouseNumber = "11",
                AddressLine1 = "Example Lane",
                AddressLine2 = "Northbrook",
                AddressLine3 = "Eastvale",
                AddressLine4 = "",
                City = "Sampleton",
                County = "Exampleshire",
                Postcode = "AB1 2CD",
                MobileNumber = "07700900123",
                HomeNumber = "01234567894",
                WorkNumber = "02071234567",
                EmailAddress = "mockaccount2@mail.example",
                PreventChangeOfAddress = false,
                DisableUpdate = false,
                CardIssuedRecently = true,
                CardIssuedDate = DateTime.UtcNow.AddDays(-15).Date,
            });

            // A successful lookup holding a single address and its reference.
            AddressLookupResult = Success(
                new AddressLookupResult()
                {
                    Success = true,
                    Addresses = new()
                    {
                        new() { Address = "70 Birch Close, SAMPLETON, Exampleshire", Reference = "GBR|example-address-reference" }
                    }
                });

            // Two step-up requests. The first was received three minutes ago, expires three
            // minutes from now and has RemainingSeconds of 300. The second was received thirty
            // minutes ago, expired ten minutes ago and has RemainingSeconds of 0. This gives one
            // live request and one lapsed request, both with RequestStatusId 1 and distinct ids.
            StepUps = new MockApiResult<StepUpRequestList>(new StepUpRequestList() {

                new StepUpRequest()
                {
                    Amount = 9999,
                    CardNumber = "************4321",
                    CurrencyCode = 826,
                    CurrencyExponent = 2,
                    MerchantName = "Tesco Superstore",
                    Received = DateTime.UtcNow.AddMinutes(-3),
                    RemainingSeconds = 5 * 60,
                    ExpiryTime = DateTime.UtcNow.AddMinutes(3),
                    StepUpRequestId="013b2a7e-6508-44fa-b43a-36f8dfc164cc",
                    RequestStatusId=1,
                    RequestTimeStamp=DateTime.UtcNow.AddMinutes(-3)
                },
                new StepUpRequest()
                {
                    Amount = 499,
                    CardNumber = "************4321",
                    CurrencyCode = 826,
                    CurrencyExponent = 2,
                    MerchantName = "Amazon",
                    Received = DateTime.UtcNow.AddMinutes(-30),
                    RemainingSeconds = 0,
                    ExpiryTime = DateTime.UtcNow.AddMinutes(-10),
                    StepUpRequestId="013b2a7e-6508-44fa-b43a-36f8dfc164c0",
                    RequestStatusId=1,
                    RequestTimeStamp=DateTime.UtcNow.AddMinutes(-30)
                }
            }, 200, 1);

            // A CLI-type popup whose title and content carry <br/> tags, which act as line breaks
            // when rendered as HTML.
            ProductOffer = Success(new Productoffer()
            {
                PopupOfferType = PopupType.CLI,
                Title = "We may be able to increase <br/> your credit limit.",
                Content = "We need you to answer some questions to <br/> check that we can increase your limit.",
                SubContent = ""
            });
            
        }
    }
}
