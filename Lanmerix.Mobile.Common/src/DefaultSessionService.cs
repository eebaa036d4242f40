/*
 * Logs in with test credentials built from the login name and applies the returned session scopes
 * to the feature set.
 */
using System;
using System.Threading.Tasks;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.Common
{
    public class DefaultSessionService : ISessionService
    {
        public string Login { get; private set; }

        public async Task DevLoginAsync(ILanmerixApi api, string login)
        {
            Login = login;
            // A non-numeric login such as "abc" leaves value at 0.
            int.TryParse(login, out int value);
            var account = Domain.AccountCredentials.CreateTestCredentials(value);
            var apiResult = await api.Login(account);

            BuildData.Instance.UpdateFeaturesFromServer(apiResult.Response?.Session?.Scopes);
        }
    }
}
