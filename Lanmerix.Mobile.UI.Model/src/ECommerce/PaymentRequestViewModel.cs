/*
 * Turns one StepUpRequest into the two display strings of a list row: the formatted amount
 * followed by the merchant name, and either Expired or a time formatted against the current UTC
 * time.
 */
using Lanmerix.Mobile.Common.Domain.ECommerce;

namespace Lanmerix.Mobile.UI.Model.ECommerce;

public class PaymentRequestViewModel
{
    public string Description { get; }
    public string Date { get; }
    public StepUpRequest SetupRequest { get; }

    public PaymentRequestViewModel(StepUpRequest setupRequest)
    {
        SetupRequest = setupRequest;

        var displayAmount = IsoCurrencyFormatter.Format(setupRequest.Amount, setupRequest.CurrencyCode, setupRequest.CurrencyExponent);

        Description = $"{displayAmount} {setupRequest.MerchantName}";

        // Expiry and the time text are worked out once at construction and do not update while the
        // row is shown.
        if (setupRequest.HasExpired)
        {
            Date = "Expired";
        }
        else
        {
            Date = TimeFormatter.Format(setupRequest.RequestTimeStamp, DateTime.UtcNow);
        }
    }
}
