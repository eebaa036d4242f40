/*
 * Configures an ApiState for an open account carrying a credit-limit-increase offer, a block code
 * on its money-transfer options, and a card association that requires a primary OTP. Its amounts
 * match MockAccount7, but Status and the offer fields differ. Any state left unassigned keeps the
 * ApiState value.
 */
#nullable enable annotations

using System;
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.MockApi.Accounts;

public class MockAccount8 : ApiState
{
    public MockAccount8() 
    {
        // CliOfferExpiryDate uses DateTime.Now, so it keeps the time of day, unlike the date-only
        // Today used for the payment due date. The offered limit of 350000 sits against a current
        // CreditLimit of 10_000.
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
            Status = SummaryState.AccountInformation,
            FrozenOnRop = false,
            OnPaymentHoliday = false,
            OnPaymentArrangement = false,
            PromiseToPayAmount = 0,
            PromiseToPayDate = DateTimeOffset.MinValue,
            PromiseCoveredByPdp = false,
            CardActivationState = CardActivationState.NotIssued,
            CliOfferAvailable = true,
            CliOfferNewCreditLimit = 350000,
            CliOfferReferenceNumber = "12345678901234",
            CliOfferExpiryDate = DateTime.Now.AddDays(7)
        });
        this.DirectDebits = ApiState.Success(new DirectDebits());
        this.PostDatedPayment = ApiState.Success(new PostDatedPayment());
        // BlockCode01 is the only option set; the rest keep the MoneyTransferOptions defaults.
        this.MoneyTransferOptions = ApiState.Success(new MoneyTransferOptions
        {
            BlockCode01 = "block_code"
        });
        // This has the same shape as MockAccount5's association plus PrimaryOtpRequired true, and
        // it is still paired with 422.
        this.PostCreditCardAssociation = new MockApiResult<ProductCreditCardAssociations>
        (
            new ProductCreditCardAssociations
            {
                new ProductCreditCardAssociation
                {
                    ProductId = "1",
                    CardAutoActivated = true,
                    VerificationOptions = new[]
                    {
                        new VerificationOption { Method = VerificationChannel.Landline, Recipient = "*********567" }
                    },
                    PrimaryOtpRequired = true,
                    VerificationCodeLength = 6
                }
            },
            422
        );
    }
}
