/*
 * Shows a full-page dialog saying third-party consent is unavailable, with both messages fixed in
 * the constructor. Its close command sends the user back to an accounts screen rather than
 * retrying.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.UI.Model.Account;

namespace Lanmerix.Mobile.UI.Model.OpenBanking
{
    public class OpenBankingConsentNotAvailableViewModel : FullPageDialogViewModel
    {
        public OpenBankingConsentNotAvailableViewModel(IMessengerHub messenger) : base(messenger)
        {
            PrimaryMessage = "Third Party Consent Unavailable";
            SecondaryMessage = "This feature is currently unavailable, please retry later.";
        }

        public ICommand CloseCommand
        {
            get
            {
                return new DelegateCommand(_ =>
                {
                    // The feature flag picks which accounts view model opens; each read of
                    // CloseCommand builds a new command.
                    if (Feature.AccountsUpdateToAIR.IsEnabled())
                        Messenger.Broadcast(OpenViewMessage.For<AccountsViewModel>());
                    else Messenger.Broadcast(OpenViewMessage.For<AccountsViewModelOld>());
                });
            }
        }

        public override string AutoTrackedScreenName => "OpenBankingConsentNotAvailable";
    }
}
