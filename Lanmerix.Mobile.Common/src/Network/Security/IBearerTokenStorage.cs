using System.Threading.Tasks;

namespace Lanmerix.Mobile.Common.Network.Security;

/// <summary>
/// Store for the bearer token used on API requests.
/// </summary>
public interface IBearerTokenStorage {
    /// <summary>
    /// Writes the bearer token and returns true if the token is different to the one already stored
    /// </summary>
    /// <param name="token">token to set</param>
    /// <returns>true if set, false if it is the same</returns>
    Task<bool> WriteBearerTokenAsync(string token);

    Task<string> GetBearerTokenAsync();

    /// <summary>
    /// Deletes the stored token, so the next request has no token until one is written.
    /// </summary>
    Task NukeAsync();
}
