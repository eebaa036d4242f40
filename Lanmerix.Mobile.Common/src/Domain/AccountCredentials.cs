using Lanmerix.Mobile.Common.Network.Security;

namespace Lanmerix.Mobile.Common.Domain
{
    /// <summary>
    /// Body of the login call. Test credentials carry the mock account number as UserId.
    /// </summary>
    public class AccountCredentials
    {
        public AccountCredentials(string userId, string signature, PinEntryMethod method)
        {
            UserId = userId;
            Signature = signature;
            Method = method;
        }

        public string UserId { get; set; }

        public string Signature { get; set; }

        public PinEntryMethod Method { get; set; }

        /// <summary>
        /// Set by the API client just before the call.
        /// </summary>
        public string DeviceId { get; set; }

        public bool IsTestCredentials { get; set; }

        public static AccountCredentials CreateTestCredentials(int account)
        {
            return new AccountCredentials(account.ToString(), string.Empty, PinEntryMethod.Manual) { IsTestCredentials = true };
        }
    }
}
