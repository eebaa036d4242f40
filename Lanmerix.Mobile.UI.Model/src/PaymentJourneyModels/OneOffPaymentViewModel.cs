/*
 * Backs the one-off payment screen on top of PaymentWizardViewModel, from which it reads
 * PaymentAmount and IsPaybyBankPayment. InitAsync enables the back button and records a "Show"
 * event. Each command posts a click event and then sends the amount down one of two paths: the
 * debit card path through WebEditCardViewModel, or the pay-by-bank path through
 * PayitLoadingViewModel.
 */
using System;
using System.Text.Unicode;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Domain.PayIt;
using Lanmerix.Mobile.Common.Domain.ViewPin;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.PaymentJourneyModels;

public class OneOffPaymentViewModel(
    IMessengerHub messenger,
    ILanmerixApi api,
    IRSACryptoService rsaCryptoService, IPreferencesDataService preferencesDataService) : PaymentWizardViewModel(messenger, api)
{
    private readonly ILanmerixApi api = api;
    private readonly IMessengerHub messenger = messenger;
    private bool backButtonEnabled;
    private readonly IPreferencesDataService preferencesDataService = preferencesDataService;

    public bool BackButtonEnabled
    {
        get => backButtonEnabled;
        set => SetProperty(ref backButtonEnabled, value);
    }
   
    /// <summary>
    /// The "Show" event is posted before base.InitAsync runs.
    /// </summary>
    public override async Task InitAsync()
    {
        BackButtonEnabled = true;
        await PostMiAsync("MakeOneOffPayment", "Show");
        await base.InitAsync();
    }

    public ICommand ContinueCommand => new LockingAsyncCommand(async _ =>
    {
        await this.PostMiAsync("DebitCardContinueCTA");
        // PaymentAmount is read when the button is pressed, not at construction, and is wrapped
        // with RegisterCard false for the card screen.
        PaymentDetails paymentDetails = new PaymentDetails { Amount = PaymentAmount, RegisterCard = false };
        await this.Messenger.BroadcastAsync(OpenViewMessage.For<WebEditCardViewModel>(x =>
        {
            x.IsNewPaymentJourney=true;
            x.IsPaybyBankPayment = IsPaybyBankPayment;
            x.PaymentDetails = paymentDetails;
        }));
    });


    public ICommand PayByBankCommand => new LockingAsyncCommand(async _ =>
    {
        BackButtonEnabled = true;
        await PostMiAsync("PayByBankCTA");
        // The amount is written to preferences before navigating, under the same
        // PayitPaymentAmountKey that PaymentDecisionViewModel also writes.
        SavePaymentAmountState(PaymentAmount);
        await this.Messenger.BroadcastAsync(OpenViewMessage.For<PayitLoadingViewModel>(vm =>
        {
            // The order is ResetSate, then SetWizardValues(this), then the two flags, so the flags
            // set here are applied last.
            vm.ResetSate();
            vm.SetWizardValues(this);
            vm.IsNewPaymentJourney = true;
            vm.IsPaybyBankPayment = IsPaybyBankPayment;
        }));
    });

    /// <summary>
    /// All analytics from this screen are filed under "PaymentJourney" and "OneTimePaymentScreen";
    /// the action defaults to "Click", and InitAsync passes "Show".
    /// </summary>
    private Task PostMiAsync(string component, string action = "Click")
    {
        return PostMIActivityAsync("PaymentJourney", "OneTimePaymentScreen", component, action);
    }

    private void SavePaymentAmountState(int payAmt)
    {
        preferencesDataService.SaveKey(PayItExtensions.PayitPaymentAmountKey, payAmt);
    }

}
