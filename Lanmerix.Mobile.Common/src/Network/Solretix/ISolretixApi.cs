/*
 * Fetches an APR value as a double inside an IApiResult.
 */
using System.Threading.Tasks;

namespace Lanmerix.Mobile.Common.Network.Solretix;

public interface ISolretixApi : INetworkDefinition {
    Task<IApiResult<double>> GetAPR();
}
