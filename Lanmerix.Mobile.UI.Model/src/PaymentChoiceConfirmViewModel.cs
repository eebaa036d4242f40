/*
 * Runs the confirmation step of the payment wizard, where the user pays the chosen amount with
 * PayIt, a registered card or another card. InitAsync loads the shared wizard context first. Then,
 * if the PayIt V2 feature is on and the popup key is not yet stored, it queues the PayIt popup.
 * Every command logs a click under the PaymentJourney category before it navigates. The PayIt path
 * stores the amount in preferences, and PaymentChoiceViewModel removes it on its next load.
 */
using System;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain.PayIt;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model
{
    public class PaymentChoiceConfirmViewModel : PayitPaymentWizardViewModel
    {
        /// <summary>
        /// Backing field for BackButtonEnabled. It starts true, goes false when a registered-card
        /// payment begins, and the PayIt command sets it back to true.
        /// </summary>
        private bool backButtonEnabled;
        private readonly IPreferencesDataService preferencesDataService;

        public override string AutoTrackedScreenName => "PaymentChoiceConfirmPage";

        public PaymentChoiceConfirmViewModel(IMessengerHub messenger, ILanmerixApi api, IPreferencesDataService preferencesDataService) : base(messenger, api)
        {
            BackButtonEnabled = true;
            this.preferencesDataService = preferencesDataService;
        }

        public override async System.Threading.Tasks.Task InitAsync()
        {
            await base.InitAsync();
            await PayitPaymentChoiceConfirmContext();
            // GetKey is read as a flag, so the popup is queued on every load until that key has
            // been stored as true.
            if (FeatureExtension.IsEnabled(Feature.UsePayITV2) && !preferencesDataService.GetKey(PayItExtensions.PayitPopupViewedKey))
            {
                Messenger.Broadcast(OpenViewMessage.ForQueue<PayitPopupViewModel>());
            }
        }

        public ICommand BackCommand => new DelegateCommand(async x =>
        {
            await PostMiAsync("BackButton", "Click");
            // The click is logged even while loading; only the pop is skipped then.
            if (!IsLoading)
            {
                Messenger.Broadcast(new PopViewMessage());
            }
        });

        public ICommand PayWithPayit => new DelegateCommand(async x =>
        {
            // Only the PayNow journey acts; for any other journey this command does nothing.
            if (PaymentJourney == PaymentJourney.PayNow)
            {
                BackButtonEnabled = true;
                ShowTryPayitMsg = false;
                await PostMiAsync("PayWithPayitButton", "Click");

                // The amount is kept in preferences under the PayIt amount key so it outlives this
                // view; PaymentChoiceViewModel.InitAsync removes it again.
                SavePaymentAmountState(PaymentAmount);

                await Messenger.BroadcastAsync(OpenViewMessage.For<PayitLoadingViewModel>(vm =>
                {
                    vm.ResetSate();
                    vm.SetWizardValues(this);
                }));
            }
        });

        public ICommand PayWithAnotherCard => new LockingAsyncCommand(async _ =>
        {
            await PostMiAsync(HasRegisteredCard ? "PayWithNonRegisteredCardButton" : "PayWithDebitCardButton", "Click");
            await PayWithNonRegisteredCard();
        });

        public ICommand ContinueCommand => new LockingAsyncCommand(async _ =>
        {
            // The null-conditional turns a missing card into a null number, so IsNullOrWhiteSpace
            // is true and the OR stops before PaymentCard.Expiry is read. Forced registration, a
            // blank number or an expired card all take the new-card path.
            if (ForceRegisterCard || string.IsNullOrWhiteSpace(PaymentCard?.Number) || PaymentCard.Expiry.HasExpired)
            {
                await PayWithNonRegisteredCard();
            }
            else
            {
                // Back stays disabled for the rest of this attempt; in this class only the PayIt
                // command turns it on again.
                BackButtonEnabled = false;
                await PostMiAsync("PayWithRegisteredCardButton", "Click");
                await TryRequestWithLoadingProgress(Api, PayWithRegisteredCard);
            }
        });

        public bool BackButtonEnabled
        {
            get => backButtonEnabled;
            set => SetProperty(ref backButtonEnabled, value);
        }

        /// <summary>
        /// Fixes the category and screen so each call passes only the component and action.
        /// </summary>
        private System.Threading.Tasks.Task PostMiAsync(string component, string action)
            => PostMIActivityAsync(nameof(PaymentJourney), AutoTrackedScreenName, component, action);

        private void SavePaymentAmountState(int payAmt)
        {
            preferencesDataService.SaveKey(PayItExtensions.PayitPaymentAmountKey, payAmt);
        }
    }
}
