using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.UI.Model.Account;
namespace Lanmerix.Mobile.UI.Model.Cpa
{
    /// <summary>
    /// Page to display if there is an error setting up a new cpa
    /// </summary>
    public class CpaFailedViewModel : FullPageDialogViewModel
    {
        /// <summary>
        /// Creates an instance of <see cref="CpaFailedViewModel"/>
        /// </summary>
        public CpaFailedViewModel(IMessengerHub messenger) : base(messenger)
        {
            // The message text is fixed at construction, so it is the same for every failure
            // outcome.
            PrimaryMessage = Strings.CpaSetupFailedHeadline;
            SecondaryMessage = Strings.CpaSetupFailedMessage;
        }

        /// <summary>
        /// Back on stack container
        /// </summary>
        public ICommand TryAgainCommand => new DelegateCommand(_ => Messenger.Broadcast(new PopViewMessage()));

        /// <summary>
        /// Goto Accounts page
        /// </summary>
        public ICommand CloseCommand => new DelegateCommand(_ =>
        {
            // The accounts page depends on the TabbedHome flag, as in CpaSuccessViewModel and
            // CreditLimitDecreaseViewModel; a change to one should be made to all three.
            if (Feature.TabbedHome.IsEnabled())
                Messenger.Broadcast(OpenViewMessage.For<AccountsViewModel>());
            else
                Messenger.Broadcast(OpenViewMessage.For<AccountsViewModelOld>());
        });

        /// <inheritdoc />
        public override string AutoTrackedScreenName => "CPAFailed";
    }
}
