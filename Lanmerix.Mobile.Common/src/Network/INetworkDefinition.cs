using System;

namespace Lanmerix.Mobile.Common.Network;

/// <summary>
/// Outcome of a bearer token refresh; TokenNotSet means there was no token to refresh.
/// </summary>
public enum TokenRefreshState {
    OK,
    Failed,
    TokenNotSet
}

public interface INetworkDefinition {
    /// <summary>
    /// Bubbles up network related failure events through to GA et al (whatever's listening)
    /// </summary>
    event EventHandler<RequestFailedEventArgs> RequestFailed;
}
