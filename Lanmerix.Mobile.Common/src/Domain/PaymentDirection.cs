/*
 * Whether a payment is a credit or a debit.
 */
namespace Lanmerix.Mobile.Common.Domain;

public enum PaymentDirection
{
    Credit,
    Debit
}
