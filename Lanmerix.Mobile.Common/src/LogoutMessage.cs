/*
 * Defines a class with no data; an instance carries nothing but its type.
 */
namespace Lanmerix.Mobile.Common
{
    public class LogoutMessage
	{
		public LogoutMessage()
		{
		}
	}
}
