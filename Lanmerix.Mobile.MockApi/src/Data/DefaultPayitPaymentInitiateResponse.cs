/*
 * Produces a canned payment-initiation response with fixed identifiers and a redirect URL that
 * embeds the caller's status. Each call builds a new object.
 */
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.MockApi.Data
{
    public static class DefaultPayitPaymentInitiateResponse
    {
        public static PayitPaymentInitiateResponse PayitInitiateresponse(string status)
        {
            return new PayitPaymentInitiateResponse
            {
                TppReferenceId = "65137f16b0224e1b9b5adb351fe518b4444",
                TransactionId = "53be4db8c77d4bce867c94a9d1848502",
                ResponseURL = $"https://developer.natwestpayit.com/?api_url=https:%2F%2Fdev-natwestpayit.azurewebsites.net" +
                              $"%2Fapi%2Fconfirmation&redirect_url=https:%2F%2Fdev-natwestpayit.azurewebsites.net%2Fapi%2Fconfirmation&" +
                              $"status={status:F}&e2eid=53be4db8c77d4bce867c94a9d1848502&" +
                              $"tppid=65137f16b0224e1b9b5adb351fe518b4444&hash=XTmHErJ/R0zAnertFiCsVDIaY22dmK0miF+9u6LQtJ8="
            };
        }
    }
}
