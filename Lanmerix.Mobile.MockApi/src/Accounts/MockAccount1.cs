/*
 * Builds one fixed mock account by setting ApiState properties in its constructor, each wrapped in
 * Success except Statements, which takes DefaultStatements.Statements as it stands. Dates are
 * computed from DateTime.Today or UtcNow when the object is built. This keeps the due date, direct
 * debit date, open date and card dates at the same distance from the day the account is created.
 * All state is set once in the constructor, and nothing here changes it afterwards.
 */
using System;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.MockApi.Data;

namespace Lanmerix.Mobile.MockApi.Accounts
{
    /// <summary>
    /// Account with up-to-date product details, one scheduled direct debit, an HTML post-login
    /// message and an eight-entry address lookup result.
    /// </summary>
    public class MockAccount1 : ApiState
    {
        public MockAccount1()
        {

            // The due date is one month after today, while the direct debit below falls seven days
            // after today, so the two dates differ in this account.
            ProductDetails = Success(new ProductDetails
            {
                CurrentBalance = 11000, //This is requested by the android team
                AvailableCredit = 4000,
                CreditLimit = 10000,
                CurrentPaymentDueDate = DateTime.Today.AddMonths(1),
                MinimumMandatoryPaymentAmount = 100,
                CurrentMinimumPaymentAmount = 300,
                NextPaymentPaid = 700,
                LastStatementBalance = 4000,
                OverlimitAmount = 0,
                RecommendedPaymentAmount = 150,
                Status = SummaryState.UpToDate,
                FrozenOnRop = false,
                OnPaymentHoliday = false,
                OnPaymentArrangement = false,
                PromiseToPayAmount = 0,
                PromiseToPayDate = DateTimeOffset.MinValue,
                PromiseCoveredByPdp = false,
                CardActivationState = CardActivationState.Activated,

                RecommendedPaymentDue = 200,
                ProjectedDDAmount = 300,
                ActualDDAmount = 0, //should get set from directdebits endpoint
                HasDirectDebit = false, //should get set from directdebits endpoint

                NextPaymentCoveredByDirectDebit = false,

                OpenDate = DateTimeOffset.UtcNow.Date.AddDays(-91),

                //Should really be CreditLimit - AvailableCredit.  Just replicating API here
                LoanBalance = 5000
            });


            // One scheduled direct debit with Value 0, dated seven days after today and recomputed
            // each time the account is constructed.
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

            // A default-constructed instance, so every property of the post-dated payment keeps
            // its initial value.
            PostDatedPayment = Success(new PostDatedPayment());

            // Assigned without Success, so the value from DefaultStatements is used as it stands.
            Statements = DefaultStatements.Statements;

            // The card is neither blocked nor lost. It was issued 45 days before today's UTC date
            // and expected 30 days before it, so issue precedes expected arrival by 15 days.
            LostAndStolen = Success(new LostAndStolen
            {
                CardDigits = "1234",
                IsAccountBlocked = false,
                IsLostOrStolen = false,
                RecentlyIssued = false,
                CardExpectedDate = DateTime.UtcNow.AddDays(-30).Date,
                DateOfIssue = DateTime.UtcNow.AddDays(-45).Date,
                HouseName = "Sample Building",
                HouseNumber = "11",
                Address1 = "Example Lane",
                Address2 = "Northbrook",
                Address3 = "Eastvale",
                Address4 = "",
                City = "Sampleton",
                County = "Exampleshire",
                PostCode = "AB1 2CD"
            });

            // The APR is held as the text "29.9", not as a number.
            SolretixAPR = Success("29.9");

            // The page is joined from verbatim strings. Segments prefixed with $ are interpolated,
            // so their literal braces are doubled as {{, while plain @ segments such as "}p {" use
            // single braces. Adding $ to a plain segment without doubling its braces turns them
            // into interpolation holes and fails to compile. Doubled quotes inside the verbatim
            // text become single quote characters in the HTML.
            var postLoginMessage = $@"<html><head><meta name=""viewport"" content=""initial-scale=1.0"" />" +
$@"<style>body {{"+
@$"font-family: -apple-system, BlinkMacSystemFont, ""Roboto"", Arial;"+
@"margin-top: 20px;"+
@$"margin-left: 20px;"+
@$"margin-right: 20px;"+
@$"margin-bottom: 20px;"+
@$"text-align: center;"+
@"}p {" +
@"font-size: 16px;" +
@"line-height: 26px;" +
@"}h1 {" +
@"font-size: 18px;" +
@"font-weight: bold;" +
@"}</style></head>" +
@"<body><h1>Impacted by coronavirus?</h1><p> " +
@"If you’ve been impacted by coronavirus (COVID-19) and are worried about making payments on your Lanmerix credit card, you can request a payment freeze for up to 3 months.</p><p>" +
@"Even if you’ve missed your most recent payment, we can count this as the first month of your payment freeze.</p>" +
@"<h1>How do I apply for a payment freeze?</h1>" +
@"<p>The quickest and easiest way is to fill out our online form. For further information, please visit <a href=""https://www.creditcard.example/coronavirus/credit-card?utm_medium=COVID&utm_source=LanmerixApp&utm_campaign=CustomerMessageBanner"">creditcard.example</a> or call <a href=""tel:+441632960000"">+441632960000</a></p>" +
@$"</body></html>";

            // The whole HTML document is handed over as one string.
            PostLoginMessage = Success(postLoginMessage);

            // Eight addresses are listed, but their references run ref1 to ref4 twice, so the
            // fifth to eighth entries share references with the first four.
            AddressLookupResult = Success(
                new AddressLookupResult()
                {
                    Success = true,
                    Addresses = new()
                    {
                        new() {Address= "1 Juniper Avenue, Oakfield, Sampleton, Exampleshire", Reference="ref1"},
                        new() {Address= "2 Juniper Avenue, Oakfield, Sampleton, Exampleshire", Reference="ref2"},
                        new() {Address= "3 Juniper Avenue, Oakfield, Sampleton, Exampleshire", Reference="ref3"},
                        new() {Address= "4 Juniper Avenue, Oakfield, Sampleton, Exampleshire", Reference="ref4"},

                        new() {Address= "5 Juniper Avenue, Oakfield, Sampleton, Exampleshire", Reference="ref1"},
                        new() {Address= "6 Juniper Avenue, Oakfield, Sampleton, Exampleshire", Reference="ref2"},
                        new() {Address= "7 Juniper Avenue, Oakfield, Sampleton, Exampleshire", Reference="ref3"},
                        new() {Address= "8 Juniper Avenue, Oakfield, Sampleton, Exampleshire", Reference="ref4"},
                    }
                });
        }
    }
}
