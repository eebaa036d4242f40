/*
 * Fetches the post-login message as an HTML string inside an IApiResult.
 */
using System.Threading.Tasks;

namespace Lanmerix.Mobile.Common.Network.PostLoginMessage;

public interface IPostLoginMessageApi : INetworkDefinition {
    Task<IApiResult<string>> GetHtmlContent();
}
