/*
 * Backs the full-page dialog shown after a successful balance transfer: the headline and
 * description are set at construction, a "show" activity is posted on init, and done opens one of
 * two accounts screens depending on a feature flag.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.Account;

namespace Lanmerix.Mobile.UI.Model.BalanceTransfer
{
    public class BalanceTransferSuccessViewModel : FullPageDialogViewModel
    {
        private readonly ILanmerixApi _api;

        public BalanceTransferSuccessViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger)
        {
            _api = api;
            PrimaryMessage = Strings.BalanceTransferSuccessHeadline;
            SecondaryMessage = Strings.BalanceTransferSuccessDescription;
        }
        
        /// <summary>
        /// The flag is checked each time the command runs, picking AccountsViewModel when it is
        /// enabled and AccountsViewModelOld otherwise.
        /// </summary>
        public ICommand DoneCommand => new DelegateCommand(_ =>
        {
            Messenger.Broadcast(Feature.NmaAccountsScreenMigration.IsEnabled()
                ? OpenViewMessage.For<Lanmerix.Mobile.UI.Model.Account.AccountsViewModel>()
                : OpenViewMessage.For<Lanmerix.Mobile.UI.Model.Account.AccountsViewModelOld>()
            );
        });

        public override string AutoTrackedScreenName => "BalanceTransferSuccess";  
    
        public override async Task InitAsync()
        {
            await base.InitAsync();
            // Unlike the close-account pages, this post is not wrapped in TryRequest, so its
            // failure reaches the InitAsync caller.
            await _api.PostMiActivity(new Activity { Category = "BalanceTransfer", Screen = AutoTrackedScreenName, Component = "Screen", Action = "show" });
        }

    }
}
