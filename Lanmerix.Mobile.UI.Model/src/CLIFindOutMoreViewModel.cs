/*
 * Specializes LocalWebViewModel only through three constant property overrides, and the
 * constructor passes both services straight to the base.
 */
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model
{
    public class CLIFindOutMoreViewModel : LocalWebViewModel
    {
        public CLIFindOutMoreViewModel(IPlatformService platform, IMessengerHub messenger) : base(platform, messenger) { }

        public override string ResourceFilename => "cliFindOutMore.html";
        /// <summary>
        /// The displayed title differs from the tracked screen name below, and each property
        /// returns the same literal on every read.
        /// </summary>
        public override string Title => "Credit Limit preferences";
        public override string AutoTrackedScreenName => "CLIFindOutMore";
    }
}
