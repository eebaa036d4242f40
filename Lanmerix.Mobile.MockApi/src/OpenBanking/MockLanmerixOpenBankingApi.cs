/*
 * Serves canned Open Banking responses for testing. The constructor registers the instance with
 * the scenario applier, and scenarios later set the State it reads. The authorize call picks a
 * stored result by matching text in the URI query, and falls back to a 400 result. The consent and
 * fragment calls return fixed 302 redirects whatever their input.
 */
using System;
using System.Threading.Tasks;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain.OpenBanking;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.MockApi.OpenBanking;

public class MockLanmerixOpenBankingApi : MockApi
, ILanmerixOpenBankingApi
{
    public MockLanmerixOpenBankingApi(IScenarioApplier scenarioApplier, IMessengerHub messenger)
    {
        scenarioApplier.RegisterMockApi(this);
        // A RequestFailed raise is rebroadcast through the messenger as an ApiRequestFailedMessage
        // carrying the failure reason.
        RequestFailed += (sender, e) => messenger.Broadcast(new ApiRequestFailedMessage(e.FailureReason));
    }

    public event EventHandler<RequestFailedEventArgs> RequestFailed;

    public async Task<IApiResult<ConsentResponse>> GetOpenBankingAuthorize(Uri universalUriToIdentityServerAuthorize)
    {
        await Task.Delay(1);

        IApiResult<ConsentResponse> result = null;
        var spec = universalUriToIdentityServerAuthorize;
        // Checks run in order and the first substring match wins, so ?scopes=accounts&makeme=fail
        // returns the accounts result. Contains also matches longer values such as
        // scopes=accountsx.
        if (spec.Query.Contains("scopes=accounts"))
        {
            result = State.OpenBankingAuthorizeAccounts;
        }
        else if (spec.Query.Contains("scopes=fundsconfirmations"))
        {
            result = State.OpenBankingAuthorizeFundsConfirmations;
        }
        else if (spec.Query.Contains("scopes=payments"))
        {
            result = State.OpenBankingAuthorizePayments;
        }
        else if (spec.Query.Contains("makeme=fail"))
        {
            result = State.OpenBankingErrorStatus;
        }

        // No matching query text, or a stored result not flagged as an API result, yields a
        // MockApiResult built with a null body and 400.
        if (result == null || !result.IsApiResult)
        {
            return new MockApiResult<ConsentResponse>(null, 400);
        }

        return result;
    }

    public async Task<IApiResult<RedirectResponse>> PostOpenBankingConsent(ConsentRequest consentRequest)
    {
        // The consent request is not read, so every call gets the same 302 redirect.
        return await Task.FromResult(new MockApiResult<RedirectResponse>(new RedirectResponse
        {
            RedirectUrl = "http://redirect.url",
            StatusCode = 302
        }));
    }

    public async Task<IApiResult<RedirectResponse>> ProcessFragmentConsentResponse(string redirectUrl)
    {
        return await Task.FromResult(new MockApiResult<RedirectResponse>(new RedirectResponse
        {
            RedirectUrl = "https://www.lender.example",
            StatusCode = 302
        }));
    }
}
