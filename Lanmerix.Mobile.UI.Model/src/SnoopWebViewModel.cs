/*
 * Page model for a web view whose target address is held in RedirectURI. Constructing it
 * broadcasts a UIAction tracking event with the screen name.
 */
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model
{
    public class SnoopWebViewModel : PageViewModelBase
    {
        public override string AutoTrackedScreenName => "OpeningCentralisedVBGProdsServWebPage";

        public string RedirectURI { get; set; }

        public SnoopWebViewModel(IMessengerHub messenger) : base(messenger)
        {
            Messenger.Broadcast(new TrackEventMessage("UIAction", AutoTrackedScreenName));
        }
    }
}
