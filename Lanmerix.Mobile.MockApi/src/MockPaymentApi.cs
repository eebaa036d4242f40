using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.MockApi;

/// <summary>
/// The mock build's payment form: the mock stands for the provider's form server, so the form
/// request's own address is the page to show.
/// </summary>
public class MockPaymentApi : PaymentApi
{
    public MockPaymentApi(IMessengerHub messenger) : base(messenger)
    {
    }

    protected override Task<Uri> GetUri(PaymentFormRequest request) => Task.FromResult(new Uri(request.Uri));
}
