/*
 * Backs an early-access screen with sign-up, close and maybe-later actions. Each action awaits a
 * click post with its own component name before acting. Sign-up opens the thank-you view through
 * OpenViewMessage.ForQueue, while close and maybe-later both pop this view and differ only in what
 * they report. The InitAsync and OnAppearingAsync overrides just call the base.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.ContactDetails;
using ContactDetails = Lanmerix.Mobile.Common.Domain.ContactDetails;
using ContactDetailsPage = Lanmerix.Mobile.UI.Model.ContactDetails.ContactDetailsSummaryViewModel;

namespace Lanmerix.Mobile.UI.Model
{
    public class NmaEarlyAccessViewModel : ContactDetailsViewModelBase
    {
        private readonly ILanmerixApi _lanmerixApi;

        public async override Task InitAsync()
        {
            await base.InitAsync();
        }

        public NmaEarlyAccessViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger,api)
        {
            _lanmerixApi = api;
        }

        public async override Task OnAppearingAsync()
        {
            await base.OnAppearingAsync();
        }

        public ICommand SignUpCommand => new AsyncCommand(async _ =>
        {
            await _lanmerixApi.PostMiActivity(new Activity
            {
                Category = "NMA_S2",
                Screen = "GetEarlyAccessScreen",
                Component = "SignUpCTA",
                Action = "Click"
            });
            // This uses ForQueue rather than the For call used on other screens, and this view is
            // not popped here.
            await Messenger.BroadcastAsync(OpenViewMessage.ForQueue<NmaThankyouViewModel>());
        });

        public ICommand CloseCommand => new LockingAsyncCommand(async obj =>
        {
            // The CloseCTA click is recorded before the view is popped.
            await _lanmerixApi.PostMiActivity(new Activity
            {
                Category = "NMA_S2",
                Screen = "GetEarlyAccessScreen",
                Component = "CloseCTA",
                Action = "Click"
            });
            await Messenger.BroadcastAsync(new PopViewMessage());
        });

        public ICommand MayBeLaterCommand => new LockingAsyncCommand(async _ =>
        {
            // This has the same effect as CloseCommand; only the reported component differs, which
            // keeps the two exits distinct in the activity records.
            await _lanmerixApi.PostMiActivity(new Activity
            {
                Category = "NMA_S2",
                Screen = "GetEarlyAccessScreen",
                Component = "MayBeLaterCTA",
                Action = "Click"
            });
            await Messenger.BroadcastAsync(new PopViewMessage());
        });
    }
}
