/*
 * Configures an ApiState for a Reinstatement account whose amounts all repeat one value and which
 * asks for statement preferences. Apart from the amounts, the product details mirror the
 * unissued-card, no-promise setup of the other mock accounts.
 */
#nullable enable annotations

using System;
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.MockApi.Accounts;

public class MockAccount9 : ApiState
{
    public MockAccount9() 
    {
        // Every amount is 888888 except OverlimitAmount, which is 0, so balance, available credit
        // and limit are all equal. The payment due date still moves with today's date.
        this.ProductDetails = ApiState.Success(new ProductDetails
        {
            CurrentBalance = 888888,
            AvailableCredit = 888888,
            CreditLimit = 888888,
            CurrentPaymentDueDate = DateTime.Today.AddMonths(1),
            MinimumMandatoryPaymentAmount = 888888,
            CurrentMinimumPaymentAmount = 888888,
            NextPaymentPaid = 888888,
            LastStatementBalance = 888888,
            OverlimitAmount = 0,
            RecommendedPaymentAmount = 888888,
            Status = SummaryState.Reinstatement,
            FrozenOnRop = false,
            OnPaymentHoliday = false,
            OnPaymentArrangement = false,
            PromiseToPayAmount = 0,
            PromiseToPayDate = DateTimeOffset.MinValue,
            PromiseCoveredByPdp = false,
            CardActivationState = CardActivationState.NotIssued
        });
        // Only direct debits, post-dated payment and the statement preferences prompt (asked for)
        // are set; every other state keeps the value ApiState gives it.
        this.DirectDebits = ApiState.Success(new DirectDebits());
        this.PostDatedPayment = ApiState.Success(new PostDatedPayment());
        // Only the prompt flag is set in the initializer; the other StatementPreferencesPrompt
        // members keep their defaults.
        this.StatementPreferencesPrompt = ApiState.Success(new StatementPreferencesPrompt { ShouldPromptForStatementPreferences = true });
    }
}
