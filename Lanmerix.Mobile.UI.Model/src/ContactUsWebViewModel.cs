/*
 * Web view page for contact and call charge details. Its URL is fixed, and the constructor
 * broadcasts a tracking event with the screen name each time an instance is created.
 */
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model
{
    public class ContactUsWebViewModel : PageViewModelBase
    {
        public override string AutoTrackedScreenName { get { return "OpeningTimeWebView"; } }

        public string RedirectURI { get { return "https://www.cardissuer.example/contact-us/telephone-number-and-call-charge-information"; } }

        public ContactUsWebViewModel(IMessengerHub messenger) : base(messenger)
        {
            Messenger.Broadcast(new TrackEventMessage("UIAction", AutoTrackedScreenName));
        }

    }
}
