/*
 * View model for a payment step that shows an HTML form in a web view and then moves on to the
 * initiate-payment page. SetMethodCheckSource should be called before the page appears, because
 * OnAppearingAsync copies MethodCheckFormHtml into the bound WebViewSource. The completion and
 * timeout commands each build an InitiatePaymentRequest tagged with ServerTransactionId and pass
 * it on through GotoInitiatePayment. The error command opens the payment error page instead.
 */
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using System.Windows.Input;

namespace Lanmerix.Mobile.UI.Model;

public class PaymentDeviceDataViewModel : PaymentWizardViewModel
{
    private string webViewSource;

    public PaymentDeviceDataViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger, api)
    {
    }

    public override Task OnAppearingAsync()
    {
        // IsLoading is set here but never cleared in this class.
        IsLoading = true;
        WebViewSource = MethodCheckFormHtml;
        return Task.CompletedTask;
    }

    public string MethodCheckFormHtml { get; set; }

    public string MethodURI { get; set; }

    public string MethodUriData { get; set; }

    public string ServerTransactionId { get; set; }

    public string ProductId { get; set; }

    public string WebViewSource
    {
        get => webViewSource;
        set => SetProperty(ref webViewSource, value);
    }

    public void SetMethodCheckSource(string url, string data, string fieldName)
    {
        // The generated form posts data under fieldName as its only field.
        MethodCheckFormHtml = ThreeDSMethodForm.Build(url, new Dictionary<string, string>{{fieldName, data}});
    }

    public ICommand MethodCheckCompletionCommand => new LockingAsyncCommand(param =>
    {
        InitiatePaymentRequest initiate;
        // With no device data, completion is reported as "UNAVAILABLE" so the payment can still go
        // ahead.
        if (param == null)
        {
            initiate = new InitiatePaymentRequest
            {
                MethodUrlCompletion = "UNAVAILABLE",
                ServerTransactionId = ServerTransactionId
            };
            return GotoInitiatePayment(initiate);
        }

        // If param is not a DeviceData, or its conversion throws, this falls back to the same
        // "UNAVAILABLE" request instead of failing the command.
        try
        {
            initiate = ((DeviceData)param).ToInitiatePaymentRequest(ServerTransactionId);
            return GotoInitiatePayment(initiate);
        }
        catch
        {
            initiate = new InitiatePaymentRequest
            {
                MethodUrlCompletion = "UNAVAILABLE",
                ServerTransactionId = ServerTransactionId
            };
            return GotoInitiatePayment(initiate);
        }
    });

    public ICommand MethodCheckTimeoutCommand => new LockingAsyncCommand(_ =>
    {
        var initiate = new InitiatePaymentRequest
        {
            MethodUrlCompletion = "UNAVAILABLE",
            ServerTransactionId = ServerTransactionId
        };
        return GotoInitiatePayment(initiate);
    });

    public ICommand ErrorOccurredCommand => new LockingAsyncCommand(_ => ShowPage<PaymentErrorViewModel>());

    /// <summary>
    /// Copies ProductId and the inherited payment state onto the next view model, so the journey
    /// keeps its amount, start time and flags.
    /// </summary>
    private Task GotoInitiatePayment(InitiatePaymentRequest initiate)
    {
        return ShowPage<InitiatePaymentViewModel>(vm =>
        {
            vm.InitiatePayment = initiate;
            vm.ProductId = ProductId;

            vm.PaymentAmount = PaymentAmount;
            vm.PaymentStartTime = PaymentStartTime;
            vm.IsNewPaymentJourney = IsNewPaymentJourney;
            vm.IsPaybyBankPayment = IsPaybyBankPayment;
        });
    }
}
