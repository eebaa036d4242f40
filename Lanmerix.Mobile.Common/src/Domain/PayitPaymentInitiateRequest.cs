/*
 * Carries a double amount, a redirect URL and a reason.
 */
namespace Lanmerix.Mobile.Common.Domain;

public class PayitPaymentInitiateRequest
{
    public double Amount { get; set; }
    public string RedirectUrl { get; set; }
    public string Reason { get; set; }

}
