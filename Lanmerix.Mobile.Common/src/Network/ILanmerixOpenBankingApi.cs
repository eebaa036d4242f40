/*
 * Declares the open banking consent calls: authorize from an identity-server URI, post a consent
 * request, and process a redirect URL's fragment into a RedirectResponse.
 */
using System.Threading.Tasks;
using Lanmerix.Mobile.Common.Domain.OpenBanking;

namespace Lanmerix.Mobile.Common.Network;

public interface ILanmerixOpenBankingApi : INetworkDefinition {
    Task<IApiResult<ConsentResponse>> GetOpenBankingAuthorize(System.Uri universalUriToIdentityServerAuthorize);

    Task<IApiResult<RedirectResponse>> PostOpenBankingConsent(ConsentRequest consentRequest);

    Task<IApiResult<RedirectResponse>> ProcessFragmentConsentResponse(string redirectUrl);
}
