/*
 * Empty message type, carrying no data beyond its type.
 */
namespace Lanmerix.Mobile.UI.Model
{
    public class RefreshAccountViewMessage
    {
        public RefreshAccountViewMessage()
        {
        }
    }
}
