/*
 * Base for clients that turn a form-encoded payment request into a payment form URI. The public
 * method validates the request and checks connectivity, then hands off to the subclass's GetUri.
 * Failures come back as null rather than as exceptions, and a missing connection is also broadcast
 * as an ApiRequestFailedMessage.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Maui.Networking;
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.Common.Network;

public abstract class PaymentApi
{
    private readonly IMessengerHub messenger;
    protected const string PostMediaType = "application/x-www-form-urlencoded";

    public PaymentApi(IMessengerHub messenger)
    {
        this.messenger = messenger;
    }

    public async Task<Uri> GetPaymentFormUri(PaymentFormRequest paymentFormRequest)
    {
        // These argument checks sit outside the try block, so their exceptions reach the caller
        // instead of becoming a null result.
        if (paymentFormRequest == null)
        {
            throw new ArgumentNullException(nameof(paymentFormRequest));
        }
        if (paymentFormRequest.FormEncodedPayload == null)
        {
            throw new NullReferenceException("FormEncodedPayload is null");
        }
        if (paymentFormRequest.Uri == null)
        {
            throw new NullReferenceException("Uri is null");
        }

        // Make sure we're connected - stops any retries if not
        if (Connectivity.NetworkAccess != NetworkAccess.Internet)
        {
            Logger.Info("Get payment form URI cancelled as not connected to Internet");
            OnRequestFailed(ResultStatus.NoConnection);
            return null;
        }

        try
        {
            return await GetUri(paymentFormRequest);
        }
        catch (Exception e)
        {
            // Any exception from GetUri is logged and swallowed, and unlike the no-connection case
            // nothing is broadcast.
            Logger.Exception(e);
            return null;
        }
    }

    protected abstract Task<Uri> GetUri(PaymentFormRequest request);

    protected void OnRequestFailed(ResultStatus status)
    {
        this.messenger.Broadcast(new ApiRequestFailedMessage(status));
    }
}
