/*
 * Backs the full-page dialog shown after a failed balance transfer: fixed headline and message are
 * set at construction, and a "show" activity is posted once the base initialisation has finished.
 * Try again pops back, first removing the page before it unless HasAlreadyTriedAgain is set, and
 * close opens one of two accounts screens chosen by a feature flag.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.Account;

namespace Lanmerix.Mobile.UI.Model.BalanceTransfer
{
    public class BalanceTransferFailedViewModel : FullPageDialogViewModel
    {
        /// <summary>
        /// Set from outside; while false, returning removes the previous page as well as popping
        /// this one.
        /// </summary>
        public bool HasAlreadyTriedAgain { get; set; }
        private readonly ILanmerixApi _api;

        public BalanceTransferFailedViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger)
        {
            _api = api;
            PrimaryMessage = Strings.BalanceTransferFailedHeadline;
            SecondaryMessage = Strings.BalanceTransferFailedMessage;
        }
        
        /// <summary>
        /// A new command is created each time the property is read.
        /// </summary>
        public ICommand TryAgainCommand => new LockingAsyncCommand(_ =>
        {
            return ReturnToPreviousPage();
        });
        
        public async Task ReturnToPreviousPage()
        {  
            if(!HasAlreadyTriedAgain)
            {
                // Awaited before the pop, so the page underneath is removed before this dialog
                // closes.
                await Messenger.BroadcastAsync(new RemovePreviousPageMessage());
            }

            await Messenger.BroadcastAsync(new PopViewMessage());
        }

        public ICommand CloseCommand => new DelegateCommand(_ =>
        {
            // The NmaAccountsScreenMigration flag is read on each execution, so the target screen
            // follows the flag's current value.
            Messenger.Broadcast(Feature.NmaAccountsScreenMigration.IsEnabled()
                ? OpenViewMessage.For<Lanmerix.Mobile.UI.Model.Account.AccountsViewModel>()
                : OpenViewMessage.For<Lanmerix.Mobile.UI.Model.Account.AccountsViewModelOld>()
            );
        });

        public override string AutoTrackedScreenName => "BalanceTransferFailed";

        public override async Task InitAsync() 
        {
            await base.InitAsync();
            // Awaited directly with no TryRequest wrapper, so a failing post surfaces from
            // InitAsync.
            await _api.PostMiActivity(new Activity { Category = "BalanceTransfer", Screen = AutoTrackedScreenName, Component = "Screen", Action = "show" });
        }
    }
}
