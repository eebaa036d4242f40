/*
 * Gives a registered-card payment response in which each new instance reports an Authorised
 * outcome.
 */
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.MockApi.Data
{
    public class DefaultRegisteredCardPaymentResponse : RegisteredCardPaymentResponse
    {
        public DefaultRegisteredCardPaymentResponse()
        {
            PaymentOutcome = PaymentOutcome.Authorised;
        }
    }
}
