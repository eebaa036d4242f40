/*
 * Sets one canned product-details result on a mock API's state. The test then checks that the call
 * returns after that result's delay, with the status its HTTP code maps to.
 */
using System.Diagnostics;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.MockApi;

namespace Lanmerix.Mobile.Tests.MockApi;

public class MockApiResultTests
{
    [Theory]
    [InlineData(200, 0, ResultStatus.ApiResult)]
    [InlineData(201, 0, ResultStatus.ApiResult)]
    [InlineData(422, 0, ResultStatus.ApiError)]
    [InlineData(500, 0, ResultStatus.ServerError)]
    [InlineData(503, 0, ResultStatus.Maintenance)]
    [InlineData(200, 1, ResultStatus.ApiResult)]
    public async Task A_call_answers_with_the_status_of_its_state_after_its_delay(int statusCode, int delaySeconds, ResultStatus status)
    {
        var api = new MockLanmerixApi(null, new DefaultMessengerHub(), new ScenarioApplier());
        var details = new ProductDetails { CurrentBalance = 1 };
        api.State.ProductDetails = new MockApiResult<ProductDetails>(details, statusCode, delaySeconds);

        var watch = Stopwatch.StartNew();
        var result = await api.GetProductDetails("1");

        // A 20 ms allowance below the delay; with a zero delay the check passes at once.
        Assert.True(watch.Elapsed >= TimeSpan.FromSeconds(delaySeconds) - TimeSpan.FromMilliseconds(20));
        Assert.Equal(status, result.Status);
        // Only an ApiResult is checked for the code and the response object passed in.
        if (status == ResultStatus.ApiResult)
            Assert.Equal((statusCode, details), (result.StatusCode.Value, result.Response));
    }
}
