/*
 * Sets a fixed custom-scheme URI and a placeholder payload for a payment form request.
 */
using Lanmerix.Mobile.Common.Domain;
namespace Lanmerix.Mobile.MockApi.Data;

public class DefaultPaymentFormRequest : PaymentFormRequest
{
    public DefaultPaymentFormRequest()
    {
        Uri = "lanmerix://mock-form-request";
        FormEncodedPayload = "payload";
    }
}
