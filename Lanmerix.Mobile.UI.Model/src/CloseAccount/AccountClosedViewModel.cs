/*
 * Drives the page shown once an account is closed, logging a "Show" activity each time it appears
 * and pairing each navigation with a click activity. Back pops the page and close opens the
 * flag-selected accounts screen; in both, the log and the navigation start together rather than
 * one after the other.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.Account;

namespace Lanmerix.Mobile.UI.Model.CloseAccount
{
    public class AccountClosedViewModel(IMessengerHub messenger, 
        ILanmerixApi api) 
        : PageViewModelBase(messenger)
    {
        public override async Task OnAppearingAsync()
        {
            await base.OnAppearingAsync();
            // Base appearing logic is awaited before the activity is posted.
            await PostMiActivity("Screen", "Show");
        }

        public ICommand BackCommand => new LockingAsyncCommand((_) =>
        {
            // Task.WhenAll starts the pop and the log together, so neither waits for the other to
            // finish.
            return Task.WhenAll(Messenger.BroadcastAsync(new PopViewMessage()),
                PostMiActivity("BackButton", "Click"));
        });

        public ICommand CloseCommand => new LockingAsyncCommand((_) =>
        {
            return Task.WhenAll(PostMiActivity("ClosePage", "Click"),
                Feature.NmaAccountsScreenMigration.IsEnabled()
                    ? Messenger.BroadcastAsync(OpenViewMessage.For<Account.AccountsViewModel>())
                    : Messenger.BroadcastAsync(OpenViewMessage.For<Account.AccountsViewModelOld>()));
        });

        /// <summary>
        /// Screen is always "ClosedAccount"; only component, action and the optional category vary
        /// between calls.
        /// </summary>
        private Task PostMiActivity(string component, string action = "Click", string category = "CloseAccount") =>
            TryRequest(api, async () =>
            {
                await api.PostMiActivity(new Activity { Category = category, Screen = "ClosedAccount", Component = component, Action = action });
            });
    }
}
