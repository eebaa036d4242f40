using System.Collections.Generic;
using Newtonsoft.Json;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.Common
{
    /// <summary>
    /// Reply to a login or session exchange. Declared here, outside Domain, because
    /// Domain.LoginDetails is the namespace that holds its parts.
    /// </summary>
    public class LoginDetails
    {
        public Domain.LoginDetails.Session Session { get; set; }

        public Domain.LoginDetails.User User { get; set; }
    }
}

namespace Lanmerix.Mobile.Common.Domain.LoginDetails
{
    public class Session
    {
        public string BearerToken { get; set; }

        /// <summary>
        /// Only app feature scopes are kept, renamed to feature keys by ScopeConverter.
        /// </summary>
        [JsonConverter(typeof(ScopeConverter))]
        public List<SessionScope> Scopes { get; set; }
    }

    public class SessionScope
    {
        public string Scope { get; set; }

        public bool IsEnabled { get; set; }
    }

    public class User
    {
        public string UserId { get; set; }
    }
}
