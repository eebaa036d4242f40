using System.Net.Http;
using System.Text;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.Platform.Droid;

/// <summary>
/// Posts the payment form through the platform's HTTP handler, which follows no redirect: the
/// address the form redirects to is the payment page to show.
/// </summary>
public class AndroidPaymentApi : PaymentApi
{
    private readonly HttpMessageHandler handler;

    public AndroidPaymentApi(IMessengerHub messenger, HttpMessageHandler handler) : base(messenger)
    {
        this.handler = handler;
    }

    protected override async Task<Uri> GetUri(PaymentFormRequest request)
    {
        using var client = new HttpClient(handler, disposeHandler: false);
        using var response = await client.PostAsync(request.Uri, new StringContent(request.FormEncodedPayload, Encoding.UTF8, PostMediaType));
        return response.Headers.Location is { } location
            ? new Uri(new Uri(request.Uri), location)
            : throw new HttpRequestException($"The payment form at {request.Uri} answered {(int)response.StatusCode} without a redirect");
    }
}
