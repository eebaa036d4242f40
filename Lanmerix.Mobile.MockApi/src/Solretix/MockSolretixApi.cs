/*
 * Returns the APR held in the shared mock state, or an UnknownFailure error when that state is not
 * flagged as an API result.
 */
using System;
using System.Threading.Tasks;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.Common.Network.Solretix;

namespace Lanmerix.Mobile.MockApi.Solretix;

public class MockSolretixApi : MockApi
, ISolretixApi
{
    public MockSolretixApi(IScenarioApplier scenarioApplier, IMessengerHub messenger)
    {
        scenarioApplier.RegisterMockApi(this);
        RequestFailed += (sender, e) => messenger.Broadcast(new ApiRequestFailedMessage(e.FailureReason));
    }

    public async Task<IApiResult<double>> GetAPR()
    {
        await Task.Delay(1);

        if (!State.SolretixAPR.IsApiResult)
        {
            return MockApiResult.Error<double>(ResultStatus.UnknownFailure);
        }

        var apr = Convert.ToDouble(State.SolretixAPR.Response);
        return MockApiResult.Success(apr);
    }

    public event EventHandler<RequestFailedEventArgs> RequestFailed
    {
        add { }
        remove { }
    }
}
