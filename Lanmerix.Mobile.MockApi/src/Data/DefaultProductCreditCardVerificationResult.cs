using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.MockApi.Data
{
    /// <summary>
    /// Verification accepted (the device now awaits its confirmation), with the card auto-activated.
    /// </summary>
    public class DefaultProductCreditCardVerificationResult : ProductCreditCardVerificationResult
    {
        public DefaultProductCreditCardVerificationResult()
        {
            Status = VerificationStatus.Success;
            CardAutoActivated = true;
        }
    }
}
