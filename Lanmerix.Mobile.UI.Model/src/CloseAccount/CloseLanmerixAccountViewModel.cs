/*
 * Backs the page that asks the user to phone to close the account: it logs a "Show" activity on
 * appearing and offers call, close and back. Call opens the dialler with the configured
 * call-centre number, close opens the flag-selected accounts screen, and back pops the page. Each
 * action also posts a click activity.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.Account;

namespace Lanmerix.Mobile.UI.Model.CloseAccount
{
    public class CloseLanmerixAccountViewModel(IPlatformService platformService, IMessengerHub messenger,
        ILanmerixApi api) : PageViewModelBase(messenger)
    {
         public override async Task OnAppearingAsync()
        {
            await base.OnAppearingAsync();
            await PostMiActivity("Screen", "Show");
        }

        public ICommand CallLanmerixCommand => new LockingAsyncCommand((_) =>
        {
            // The dialler is opened synchronously, before the activity post starts.
            platformService.OpenTelephoneNumber(BuildData.Instance.Constants.CallCentreNumber);
            // With a single task, WhenAll completes exactly when that post completes.
            return Task.WhenAll(PostMiActivity("CallLanmerixButton"));
        });

        public ICommand CloseCommand => new LockingAsyncCommand((_) =>
        {
            return Task.WhenAll(PostMiActivity("CloseButton"),
                Feature.NmaAccountsScreenMigration.IsEnabled()
                    ? Messenger.BroadcastAsync(OpenViewMessage.For<Account.AccountsViewModel>())
                    : Messenger.BroadcastAsync(OpenViewMessage.For<Account.AccountsViewModelOld>()));
        });

        public ICommand BackCommand => new LockingAsyncCommand((_) =>
        {
            return Task.WhenAll(Messenger.BroadcastAsync(new PopViewMessage()),
                PostMiActivity("BackButton", "Click"));
        });

        private Task PostMiActivity(string component, string action = "Click", string category = "CloseAccount") =>
            TryRequest(api, async () =>
            {
                // The logged Screen name differs from AutoTrackedScreenName below, so the two
                // tracking paths report this page under different names.
                await api.PostMiActivity(new Activity { Category = category, Screen = "CloseDORREZOAccount", Component = component, Action = action });
            });

        public override string AutoTrackedScreenName => "CLDCallLanmerix";
    }
}
