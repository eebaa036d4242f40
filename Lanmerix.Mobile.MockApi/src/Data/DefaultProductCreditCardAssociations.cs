/*
 * Provides an association collection with one entry for product "1", with auto-activation on and
 * three masked verification contacts.
 */
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.MockApi.Data
{
    public class DefaultProductCreditCardAssociations : ProductCreditCardAssociations
    {
        public DefaultProductCreditCardAssociations()
            : base()
        {
            // ProductId "1" matches the Id used in DefaultProducts and DefaultProductDetails. Only
            // the email option is marked preferred, and both SMS options leave Preferred unset.
            // The client is told to expect a six-character code.
            Add(new ProductCreditCardAssociation
            {
                ProductId = "1",
                CardAutoActivated = true,
                VerificationOptions = new[]
                    {
                        new VerificationOption
                        { Method = VerificationChannel.Email, Recipient = "*****@gmail.com", Preferred = true},
                        new VerificationOption
                        { Method = VerificationChannel.Sms, Recipient = "*********567"},
                        new VerificationOption
                        { Method = VerificationChannel.Sms, Recipient = "*********123"}
                    },
                VerificationCodeLength = 6
            });
        }
    }
}
