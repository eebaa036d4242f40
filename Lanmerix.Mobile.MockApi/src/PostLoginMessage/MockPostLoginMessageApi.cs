/*
 * Serves post-login HTML from the shared mock state, or returns an UnknownFailure error when that
 * state is not flagged as an API result.
 */
using System;
using System.Threading.Tasks;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.Common.Network.PostLoginMessage;

namespace Lanmerix.Mobile.MockApi.PostLoginMessage;

public class MockPostLoginMessageApi : MockApi
, IPostLoginMessageApi
{
	public MockPostLoginMessageApi(IScenarioApplier scenarioApplier, IMessengerHub messenger)
	{
        scenarioApplier.RegisterMockApi(this);
        RequestFailed += (sender, e) => messenger.Broadcast(new ApiRequestFailedMessage(e.FailureReason));
    }

	public async Task<IApiResult<string>> GetHtmlContent()
    {
        // A 1 ms delay makes the call complete after a real await, like the other mock endpoints.
        await Task.Delay(1);

        if (!State.PostLoginMessage.IsApiResult)
        {
            return MockApiResult.Error<string>(ResultStatus.UnknownFailure);
        }

        return MockApiResult.Success(State.PostLoginMessage.Response);
    }

    public event EventHandler<RequestFailedEventArgs> RequestFailed
    {
        add { }
        remove { }
    }
}
