/*
 * Backs the payment journey's "other error" result screen. It takes the wizard's values when it is
 * constructed, and sets up its error context before the shared result setup runs. It offers a Done
 * command that logs the click and then opens the accounts list.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.Account;

namespace Lanmerix.Mobile.UI.Model
{
    public class PayitOtherErrorViewModel : PayitResultViewmodel
    {
        public PayitOtherErrorViewModel(IMessengerHub messenger, ILanmerixApi api, PayitPaymentWizardViewModel ViewModel) : base(messenger, api)
        {
            SetWizardValues(ViewModel);

            DoneCommand = new LockingAsyncCommand(async _ =>
            {
                // The loading flag belongs to the wizard passed in, not to this screen. It is
                // cleared only after the accounts view message has been broadcast.
                ViewModel.IsLoading = true;
                await PostMIActivityAsync("PaymentJourney", "PayitPaymentOtherError", "DoneButton", "Click");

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
        }

        public override async Task Initialize()
        {
            await PayitOtherErrorContext();
            await base.Initialize();
        }

        public ICommand DoneCommand { get; }

        public override string ImageUrl => "exclamation.png";
    }
}
