using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.UI.Model.Account;
namespace Lanmerix.Mobile.UI.Model.Cpa
{
    /// <summary>
    /// Page to display when CPA is setup successfully
    /// </summary>
    public class CpaSuccessViewModel : FullPageDialogViewModel
    {
        /// <summary>
        /// Creates an instance of <see cref="CpaSuccessViewModel"/>
        /// </summary>
        public CpaSuccessViewModel(IMessengerHub messenger) : base(messenger)
        {
            PrimaryMessage = Strings.CpaSetupSuccessHeadline;
            SecondaryMessage = Strings.CpaSetupSuccessMessage;
        }

        /// <summary>
        /// Goto Accounts page
        /// </summary>
        public ICommand DoneCommand => new DelegateCommand(_ =>
        {
            if (Feature.TabbedHome.IsEnabled())
                Messenger.Broadcast(OpenViewMessage.For<AccountsViewModel>());
            else
                Messenger.Broadcast(OpenViewMessage.For<AccountsViewModelOld>());
        });

        /// <inheritdoc />
        public override string AutoTrackedScreenName => "CPASuccess";
    }
}
