/*
 * Request data for a payment: amount, redirect URL and reason.
 */
namespace Lanmerix.Mobile.Common.Domain.PayIt
{
    public class PayITRequestForm
    {
        public double Amount { get; set; }

        public string RedirectUrl { get; set; }

        public string Reason { get; set; }
    }
}
