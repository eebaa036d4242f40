/*
 * Lists the security checks whose attempts are counted and maps each one to its storage key name.
 */
namespace Lanmerix.Mobile.Common.Network.Security
{
    public enum SecurityItem
    {
        Login,
        ActivationCode,
    }

    public static class SecurityItemExtensions
    {
        private const string KeyLoginAttempts = "LoginAttemptsMade";

        private const string KeyActivationCodeAttempts = "ActivationCodeAttemptsMade";

        /// <summary>
        /// Any value outside the two members maps to null, so callers must handle a missing key.
        /// </summary>
        public static string ToKey(this SecurityItem item)
        {
            switch (item) {
                case SecurityItem.Login:
                    return KeyLoginAttempts;
                case SecurityItem.ActivationCode:
                    return KeyActivationCodeAttempts;
                default:
                    return null;
            }
        }
    }
}
