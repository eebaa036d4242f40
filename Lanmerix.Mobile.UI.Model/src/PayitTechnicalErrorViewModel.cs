/*
 * Backs the payment journey's technical-error result screen, offering a retry, a return to the
 * accounts list, or payment by card. Retry calls UpdateRetry and reopens the loading screen seeded
 * from this model. The card commands reject a zero amount and open the card page. Continue picks
 * either card entry or the registered card. Each command posts activity records before it acts.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.Account;

namespace Lanmerix.Mobile.UI.Model
{
    public class PayitTechnicalErrorViewModel : PayitResultViewmodel
    {
        public PayitTechnicalErrorViewModel(IMessengerHub messenger, ILanmerixApi api, PayitPaymentWizardViewModel ViewModel) : base(messenger, api)
        {
            // Takes the wizard's values before the commands are created; TryCommand later hands
            // this model on to the loading screen in the same way.
            SetWizardValues(ViewModel);

            TryCommand = new LockingAsyncCommand(async _ =>
            {
                await PostMIActivityAsync("PaymentJourney", "PayitPaymentTechnicalError", "TryAgainButton", "Click");

                // UpdateRetry runs before the broadcast, so whatever it changes on this model is
                // already in place when the loading screen copies this model's values.
                UpdateRetry(PayitPaymentStatus.TechnicalError);

                await Messenger.BroadcastAsync(OpenViewMessage.For<PayitLoadingViewModel>(vm => vm.SetWizardValues(this)));
            });

            DoneCommand = new LockingAsyncCommand(async _ =>
            {
                ViewModel.IsLoading = true;
                await PostMIActivityAsync("PaymentJourney", "PayitPaymentTechnicalError", "DoneButton", "Click");

                if (FeatureExtension.IsEnabled(Feature.FullAccountRedesign))
                {
                    await messenger.BroadcastAsync(OpenViewMessage.For<AccountsViewModel>());
                }
                else
                {
                    await messenger.BroadcastAsync(OpenViewMessage.For<Account.AccountsViewModelOld>());
                }
                ViewModel.IsLoading = false;
            });

            PayWithDebitcardCommand = new LockingAsyncCommand(async _ =>
            {
                ViewModel.IsLoading = true;
                // A zero amount stops the command with InvalidOperationException before any
                // activity is posted, so no Show or Click is recorded and ShowCardPage is not
                // reached.
                if (PaymentAmount == 0)
                {
                    throw new InvalidOperationException("PayitPaymentTechnicalErrorViewModel: Amount property must be non-zero");
                }
                // Show and Click are posted back to back, in that order, when the button is
                // pressed.
                await api.PostMiActivity(new Activity() { Category = "PaymentJourney", Screen = "PayitPaymentTechnicalError", Component = "PayWithDebitCardButton", Action = "Show" });
                await api.PostMiActivity(new Activity() { Category = "PaymentJourney", Screen = "PayitPaymentTechnicalError", Component = "PayWithDebitCardButton", Action = "Click" });

                ShowCardPage();
                ViewModel.IsLoading = false;
            });

            PayWithAnotherCardCommand = new LockingAsyncCommand(async _ =>
            {
                ViewModel.IsLoading = true;
                if (PaymentAmount == 0)
                {
                    throw new InvalidOperationException("PayitPaymentTechnicalErrorViewModel: Amount property must be non-zero");
                }
                // With a registered card the activities are logged as PayWithAnotherCardButton,
                // otherwise under the debit-card button name; both paths then open the card page.
                if (HasRegisteredCard)
                {
                    await api.PostMiActivity(new Activity() { Category = "PaymentJourney", Screen = "PayitPaymentTechnicalError", Component = "PayWithAnotherCardButton", Action = "Show" });
                    await api.PostMiActivity(new Activity() { Category = "PaymentJourney", Screen = "PayitPaymentTechnicalError", Component = "PayWithAnotherCardButton", Action = "Click" });
                }
                else
                {
                    await api.PostMiActivity(new Activity() { Category = "PaymentJourney", Screen = "PayitPaymentTechnicalError", Component = "PayWithDebitCardButton", Action = "Show" });
                    await api.PostMiActivity(new Activity() { Category = "PaymentJourney", Screen = "PayitPaymentTechnicalError", Component = "PayWithDebitCardButton", Action = "Click" });
                }

                ShowCardPage();
                ViewModel.IsLoading = false;
            });
        }

        public ICommand ContinueCommand =>
            new LockingAsyncCommand(async _ =>
            {
                // ForceRegisterCard, a null card, a blank number or an expired card leads to card
                // entry; only an unexpired card with a number is charged directly. If PaymentCard
                // is null, the blank-number test is already true, so Expiry is never read on null.
                if (ForceRegisterCard || string.IsNullOrWhiteSpace(PaymentCard?.Number) || PaymentCard.Expiry.HasExpired)
                {
                    // No registered card. Open card entry form.
                    await Api.PostMiActivity(new Activity() { Category = "PaymentJourney", Screen = "PayitPaymentTechnicalError", Component = "PayWithNonRegisteredCardButton", Action = "Click" });
                    await PayWithNonRegisteredCard();
                }
                else
                {
                    await Api.PostMiActivity(new Activity() { Category = "PaymentJourney", Screen = "PayitPaymentTechnicalError", Component = "PayWithRegisteredCardButton", Action = "Show" });
                    await Api.PostMiActivity(new Activity() { Category = "PaymentJourney", Screen = "PayitPaymentTechnicalError", Component = "PayWithRegisteredCardButton", Action = "Click" });

                    // The registered-card payment runs through TryRequestWithLoadingProgress with
                    // the API, rather than setting IsLoading by hand as the other commands do.
                    await TryRequestWithLoadingProgress(Api, PayWithRegisteredCard);
                }
            });

        public override async Task Initialize()
        {
            await PayitTechnicalErrorContext();
            await base.Initialize();
        }

        public ICommand DoneCommand { get; }
        public ICommand PayWithAnotherCardCommand { get; }
        public ICommand PayWithDebitcardCommand { get; }
        public ICommand TryCommand { get; }

        public override string ImageUrl => "exclamation.png";



    }
}
