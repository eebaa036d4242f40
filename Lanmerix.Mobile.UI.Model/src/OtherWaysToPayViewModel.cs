/*
 * Supplies a local web page view model that shows the bundled otherWaysToPay.html resource under a
 * localized title and reports the screen as OtherWaysToPay.
 */
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Model
{
    public class OtherWaysToPayViewModel : LocalWebViewModel
    {
        public OtherWaysToPayViewModel(IPlatformService platform, IMessengerHub messenger) : base(platform, messenger)
        {
        }

        public override string ResourceFilename => "otherWaysToPay.html";

        public override string Title => Strings.OtherWaysToPayTitle;

        public override string AutoTrackedScreenName => "OtherWaysToPay";
    }
}
