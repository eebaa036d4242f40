/*
 * Drives the screen where the customer picks how to make a one-off payment. It keeps IsLoading
 * true from InitAsync until the screen's "Show" activity has been posted. The debit-card choice
 * either queues an information popup, when the PayByBankInformationPopUp feature is enabled, or
 * goes straight to the payment decision page with IsPayByBankPayment false. The bank choice opens
 * the same page with IsPayByBankPayment true.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.PaymentJourneyModels;

public class MakeOneOffPaymentViewModel : PageViewModelBase
{
    private readonly IMessengerHub messenger;
    private readonly ILanmerixApi api;

    public MakeOneOffPaymentViewModel(IMessengerHub messenger, ILanmerixApi api) :
         base(messenger)
    {
        this.messenger = messenger;
        this.api = api;
    }

    public override async Task InitAsync()
    {
        // Loading is set before the base initialisation and cleared only in OnAppearingAsync, so
        // the spinner covers the gap between the two.
        this.IsLoading = true;
        await base.InitAsync();
    }

    public override async Task OnAppearingAsync()
    {
        await base.OnAppearingAsync();
        await PostMIActivityAsync(api, "MakeOneOffPaymentScreen", "MakeOneOffPayment", "Show");
        this.IsLoading = false;
    }

    /// <summary>
    /// Each path sets IsLoading around its navigation. Only the feature-enabled path also posts a
    /// tracking activity.
    /// </summary>
    public ICommand PayByDebitCardCommand => new LockingAsyncCommand(async _ =>
    {
        this.IsLoading = true;
        if(FeatureExtension.IsEnabled(Feature.PayByBankInformationPopUp))
        {
            await Task.WhenAll(
            messenger.BroadcastAsync(OpenViewMessage.ForQueue<ToolTipPopupViewModel>(x =>
            {
                x.Title = Strings.PayByDebitCardTitle;
                x.Desc = Strings.PayByDebitCardDesc;
                x.IconSource = "PayByBank.png";
                x.HasAction = true;
                x.PopUpHeight = 450;
                // The popup gets this view model as Parent, so it can refer back to the screen
                // that opened it.
                x.Parent = this;
            })),
            PostMIActivityAsync(api, "MakeOneOffPaymentScreen", "PayByDebitCardCTA"));
        }
        else {
        await Task.WhenAll(
            messenger.BroadcastAsync(OpenViewMessage.For<PaymentDecisionViewModel>(x =>
            {
                x.IsPayByBankPayment = false;
            })));
        }
    this.IsLoading = false;
    });


    /// <summary>
    /// Opens the decision page in bank mode and posts the activity at the same time. IsLoading is
    /// cleared only after both have finished.
    /// </summary>
    public ICommand PayByBankCommand => new LockingAsyncCommand(async _ =>
    {

        this.IsLoading = true;

        await Task.WhenAll(
            messenger.BroadcastAsync(OpenViewMessage.For<PaymentDecisionViewModel>(x =>
            {
                x.IsPayByBankPayment = true;
            })),
            PostMIActivityAsync(api, "MakeOneOffPaymentScreen", "PayByDebitCardCTA"));

        this.IsLoading = false;
    });

}
