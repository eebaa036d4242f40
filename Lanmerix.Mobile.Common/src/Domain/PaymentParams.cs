/*
 * Wraps a single integer payment amount and nothing else.
 */
namespace Lanmerix.Mobile.Common.Domain
{
    public class PaymentParams
    {
        public int PaymentAmount { get; set; }
    }
}
