/*
 * Configures a LocalWebViewModel for the service guide by overriding its HTML file name, localized
 * title and tracked screen name.
 */
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model;

public class ServiceGuideViewModel : LocalWebViewModel
{
    /// <summary>
    /// Hands both services to the base constructor unchanged; this class keeps no state of its own.
    /// </summary>
    public ServiceGuideViewModel(IPlatformService platform, IMessengerHub messenger)
        : base(platform, messenger)
    {
    }

    public override string ResourceFilename => "serviceGuide.html";

    public override string Title => Strings.MoreServiceGuide;

    public override string AutoTrackedScreenName => "ProductServicesGuide";
}
