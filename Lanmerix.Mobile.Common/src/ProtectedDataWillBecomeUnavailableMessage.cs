/*
 * Empty message type; receiving it is the only signal it gives.
 */
namespace Lanmerix.Mobile.Common
{
    public class ProtectedDataWillBecomeUnavailableMessage
    {
    }
}
