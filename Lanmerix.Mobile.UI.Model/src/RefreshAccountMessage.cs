/*
 * Empty message type. Its type alone is the broadcast signal.
 */
namespace Lanmerix.Mobile.UI.Model
{
    public class RefreshAccountMessage
    {
        public RefreshAccountMessage()
        {
        }
    }
}
