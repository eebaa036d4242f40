/*
 * Specializes LocalWebViewModel with constant overrides for the HTML resource, title and tracked
 * screen name, adding no state or logic of its own.
 */
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model
{
    public class CollectionsStateInfoViewModel : LocalWebViewModel
    {
        public CollectionsStateInfoViewModel(IPlatformService platform, IMessengerHub messenger) : base(platform, messenger) { }

        public override string ResourceFilename => "collectionsStateInfo.html";
        public override string Title => "Payment Options";
        public override string AutoTrackedScreenName => "CollectionsStateInfo";
    }
}
