/*
 * Shows a fixed information page about CPA by pointing the local web view base at a static HTML
 * file. It also supplies a localised title and a fixed screen name for automatic tracking.
 */
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.UI.Model.Cpa;

namespace Lanmerix.Mobile.UI.Model.Cpa
{
    public class CpaMoreInfoViewModel : LocalWebViewModel
    {
        public CpaMoreInfoViewModel(IPlatformService platform, IMessengerHub messenger)
            : base(platform, messenger)
        {
        }

        /// <summary>
        /// Local static HTML content file containing CPA info.
        /// </summary>
        public override string ResourceFilename => "cpaInfo.html";

        public override string Title => Strings.CpaMoreInfoTitle;

        public override string AutoTrackedScreenName => "CPAWhatIsIt";
    }
}
