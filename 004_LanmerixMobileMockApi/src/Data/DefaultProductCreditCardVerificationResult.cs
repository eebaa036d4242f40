using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.MockApi.Data
{
    /// <summary>
    /// Verification that is still awaiting confirmation, with the card auto-activated.
    /// </summary>
    public class DefaultProductCreditCardVerificationResult : ProductCreditCardVerificationResult
    {
        public DefaultProductCreditCardVerificationResult()
        {
            Status = VerificationStatus.PendingConfirmation;
            CardAutoActivated = true;
        }
    }
}
