using System.Threading.Tasks;

namespace Lanmerix.Mobile.Common.ThreatMetrix;

/// <summary>
/// Contains the methods for integrating with an implementation of ThreatMetrix for the Mobile Device Identification.
/// Methods should be called once at app start and on resume after a period of being suspended.
/// </summary>
public interface IThreatMetrixService {
    /// <summary>
    /// Profiles the device
    /// </summary>
    /// <returns>session id string to be sent to the api on each request header TmxSessionId</returns>
    Task<string> ProfileDeviceAsync();

    /// <summary>
    ///  Profiles the device with attributes
    /// </summary>
    /// <param name="attributes"></param>
    /// <returns>session id string to be sent to the api on each request header TmxSessionId</returns>
    Task<string> ProfileDeviceWithAttributesAsync(string[] attributes);
}
