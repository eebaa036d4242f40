/*
 * Panel whose command logs the click, raises a tracking event and opens the enquiry page in the
 * browser.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.Account;

namespace Lanmerix.Mobile.UI.Model
{

    public class ContactUsPanelViewModel : PageViewModelBase
    {
        private readonly ILanmerixApi _api;
        private readonly IPlatformService _platformService;

        public ContactUsPanelViewModel(IMessengerHub messenger, ILanmerixApi lanmerixApi, IPlatformService platformService) : base(messenger)
        {
            _api = lanmerixApi;
            _platformService = platformService;
        }

        /// <summary>
        /// Adds nothing beyond the base initialisation.
        /// </summary>
        public override async Task InitAsync()
        {
            await base.InitAsync();
        }

        public override string AutoTrackedScreenName { get { return "OpeningTimeWebBrowser"; } }

        public ICommand OpenContactPageCommand
        {
            get
            {
                // A new command is built on each read. The steps run in order, so the page opens
                // only after the activity post completes.
                return new AsyncCommand(async _ =>
                {
                    await PostMIActivityAsync(_api, AutoTrackedScreenName, "Navigate", "Click", "Contact Us Time Link", AutoTrackedScreenName);
                    Messenger.Broadcast(new TrackEventMessage("UIAction", "ContactUsLink"));
                    await _platformService.OpenUri(new Uri(BuildData.Instance.Constants.EnquiryUri));
                });
            }
        }
    }
}
