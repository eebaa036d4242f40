/*
 * Serves address lookups from the current scenario's State instead of the network, after the
 * constructor registers the instance with the scenario applier. Each method waits one millisecond,
 * then returns an error result when the matching State entry is not an API result. Otherwise it
 * returns a success wrapping that entry's Response.
 */
using System;
using System.Threading.Tasks;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.Common.Network.AddressLookup;


namespace Lanmerix.Mobile.MockApi.AddressLookup
{
    public class MockAddressLookupApi : MockApi, IAddressLookupApi
    {
        public MockAddressLookupApi(IScenarioApplier scenarioApplier)
        {
            scenarioApplier.RegisterMockApi(this);
        }

        public event EventHandler<RequestFailedEventArgs>? RequestFailed;

        public async Task<IApiResult<AddressLookupResult>> GetAddressesFromPostCode(string postcode)
        {
            // The awaited delay makes the call finish asynchronously. The postcode is never read,
            // so every postcode gets the same result.
            await Task.Delay(1);
            if (!State.AddressLookupResult.IsApiResult)
                return MockApiResult.Error<AddressLookupResult>();

            return MockApiResult.Success(State.AddressLookupResult.Response);
        }

        public async Task<IApiResult<AddressReferenceResult>> GetAddressFromReference(string reference)
        {
            await Task.Delay(1);
            if (!State.AddressReferenceResult.IsApiResult)
                return MockApiResult.Error<AddressReferenceResult>();

            return MockApiResult.Success(State.AddressReferenceResult.Response);
        }

   }
}
