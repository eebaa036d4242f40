/*
 * Empty hub message; its type alone is the signal to subscribers.
 */
namespace Lanmerix.Mobile.Common
{
    public class DidViewTransactionDetailMessage
    {
    }
}
