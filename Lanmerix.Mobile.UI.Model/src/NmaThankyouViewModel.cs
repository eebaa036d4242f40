/*
 * Thank-you screen. Each time it appears, it reports to the API that the "NMA_Tile" popup was
 * shown and then removes that popup locally from BuildData. Both commands log a click under
 * category "NMA_S2". Then each broadcasts a message that removes the previous page, followed by
 * one that pops the current view.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.ContactDetails;

namespace Lanmerix.Mobile.UI.Model
{
    public class NmaThankyouViewModel : ContactDetailsViewModelBase
    {
        private readonly ILanmerixApi _lanmerixApi;

        public override async Task InitAsync()
        {
           await base.InitAsync();
        }
        public NmaThankyouViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger, api)
        {
            _lanmerixApi = api;
        }

        public override async Task OnAppearingAsync()
        {
            
            await base.OnAppearingAsync();
            // The report is awaited before the local removal, so if the API call throws,
            // "NMA_Tile" stays in BuildData and is reported again on the next appearance.
            await _lanmerixApi.DidShowPopup(new DidShowPopupRequest { PopupName = "NMA_Tile" });
            BuildData.Instance.RemovePopup("NMA_Tile");
        }
        public ICommand BackCommand => new AsyncCommand(async (_) =>
        {
            await _lanmerixApi.PostMiActivity(new Activity { Category = "NMA_S2", Screen = "ThankYouScreen", Component = "BackToHomeCTA", Action = "Click" });
            await Messenger.BroadcastAsync(new RemovePreviousPageMessage());
            await Messenger.BroadcastAsync(new PopViewMessage());

        });

        /// <summary>
        /// Matches BackCommand except for the reported component name and the use of
        /// LockingAsyncCommand instead of AsyncCommand.
        /// </summary>
        public ICommand CloseCommand => new LockingAsyncCommand(async (obj) =>
        {
            await _lanmerixApi.PostMiActivity(new Activity { Category = "NMA_S2", Screen = "ThankYouScreen", Component = "CloseCTA", Action = "Click" });
            await Messenger.BroadcastAsync(new RemovePreviousPageMessage());
            await Messenger.BroadcastAsync(new PopViewMessage());

        });

    }
}
