/*
 * Hub message carrying a UserId; DefaultAnalyticsService may adopt it as the tracker user.
 */
namespace Lanmerix.Mobile.Common
{
    public class LoginSuccessfulMessage
    {
        public string UserId { get; set; }
    }
}
