/*
 * Card schemes, with Unknown as the default value 0.
 */
namespace Lanmerix.Mobile.Common.Domain
{
    public enum PaymentCardType
    {
        Unknown,

        Visa,

        VisaDebit,

        MasterCard,

        AmericanExpress
    }
}
