using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.PaymentJourneyModels;
using Newtonsoft.Json;

namespace Lanmerix.Mobile.UI.Model;

/// <summary>
/// The 3-D Secure step of a card payment: starts the payment; when the card issuer asks for a
/// challenge, shows it in the web view and has its result verified; then opens the outcome page.
/// </summary>
public class InitiatePaymentViewModel : PaymentWizardViewModel
{
    /// <summary>
    /// The challenge result comes back to this app address with a CRes field, e.g.
    /// lanmerixresponse://challenge?CRes=...; the page hands it over instead of loading it.
    /// </summary>
    private const string ChallengeResultScheme = "lanmerixresponse://";

    private string webViewSource;

    public InitiatePaymentViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger, api)
    {
    }

    public override string AutoTrackedScreenName => "InitiatePayment";

    public InitiatePaymentRequest InitiatePayment { get; set; }

    public string ProductId { get; set; }

    /// <summary>
    /// The challenge page: a form that posts the challenge request to the issuer.
    /// </summary>
    public string WebViewSource
    {
        get => webViewSource;
        set => SetProperty(ref webViewSource, value);
    }

    public override Task InitAsync()
    {
        return TryRequestWithLoadingProgress(Api, async () =>
        {
            var response = await Api.InitiatePayment3ds2(ProductId, InitiatePayment).TryGetResult();
            if (string.IsNullOrEmpty(response.AcsUrl))
            {
                // Not awaited: the router, still opening this page, opens the queued outcome next.
                ShowOutcome(response.Outcome).LogIfFaulted();
                return;
            }

            WebViewSource = ThreeDSMethodForm.Build(response.AcsUrl, new Dictionary<string, string> { { "creq", response.CReq } });
        });
    }

    public bool IsLanmerixResult(string url)
    {
        return url != null && url.StartsWith(ChallengeResultScheme, StringComparison.OrdinalIgnoreCase);
    }

    public void OnUrlChanged(string url)
    {
        PaymentProcessing = true;
        VerifyChallengeAsync(url).LogIfFaulted();
    }

    private Task VerifyChallengeAsync(string url)
    {
        return TryRequestWithLoadingProgress(Api, async () =>
        {
            var query = url.Contains('?') ? url.Substring(url.IndexOf('?') + 1) : string.Empty;
            PaymentTDSViewModelBase.ParseQueryString(query).TryGetValue(PaymentConstants.ChallengeData, out var cres);
            VerifyChallengeDecodeData data;
            try
            {
                // CRes is base64url-encoded JSON.
                var base64 = cres.Replace('-', '+').Replace('_', '/');
                var json = Convert.FromBase64String(base64.PadRight(base64.Length + (4 - base64.Length % 4) % 4, '='));
                data = JsonConvert.DeserializeObject<VerifyChallengeDecodeData>(System.Text.Encoding.UTF8.GetString(json));
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
                await RaiseError();
                return;
            }

            var response = await Api.VerifyChallenge3ds2(ProductId, new VerifyChallengeRequest
            {
                ServerTransactionId = data.threeDSServerTransID ?? InitiatePayment?.ServerTransactionId,
                CRes = cres,
                AcsTransactionId = data.acsTransID,
                MessageExtension = data.message_extension,
                MessageType = data.messageType,
                MessageVersion = data.messageVersion,
                TransactionStatus = data.transStatus
            }).TryGetResult();

            await ShowOutcome(response.Outcome);
        });
    }

    private Task ShowOutcome(string outcome)
    {
        switch (outcome)
        {
            case "Success":
            case "Authorised":
                return IsNewPaymentJourney && FeatureExtension.IsEnabled(Feature.PaymentJourneyNew)
                    ? ShowPage(OpenViewMessage.ForQueue<PaymentSuccessViewModel>(vm =>
                    {
                        vm.PaymentAmount = PaymentAmount;
                        vm.IsPayByBankPayment = IsPaybyBankPayment;
                    }))
                    : ShowPage(OpenViewMessage.ForQueue<PaymentReceivedViewModel>(vm => vm.PaymentAmount = PaymentAmount));
            case "Declined":
                return ShowPage(OpenViewMessage.ForQueue<PaymentDeclinedViewModel>(vm => vm.PaymentAmount = PaymentAmount));
            default:
                return ShowPage(OpenViewMessage.ForQueue<PaymentErrorViewModel>());
        }
    }
}
