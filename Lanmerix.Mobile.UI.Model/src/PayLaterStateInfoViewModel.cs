/*
 * Supplies its LocalWebViewModel base with an HTML resource file name, a "Payment Options" title
 * and an auto-tracked screen name, and passes its dependencies straight to the base.
 */
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model
{
    public class PayLaterStateInfoViewModel : LocalWebViewModel
    {
        public PayLaterStateInfoViewModel(IPlatformService platform, IMessengerHub messenger) : base(platform, messenger)
        {

        }

        public override string ResourceFilename => "payLaterStateInfo.html";

        public override string Title => "Payment Options";

        public override string AutoTrackedScreenName => "PayLaterStateInfo";
    }
}
