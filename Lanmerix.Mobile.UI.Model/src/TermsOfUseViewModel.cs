/*
 * Configures a LocalWebViewModel for the terms of use, following the service guide's pattern with
 * its own HTML file, title and screen name.
 */
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model;

public class TermsOfUseViewModel : LocalWebViewModel
{
    /// <summary>
    /// Only forwards both dependencies to the base constructor.
    /// </summary>
    public TermsOfUseViewModel(IPlatformService platform, IMessengerHub messenger)
        : base(platform, messenger)
    {
    }

    public override string ResourceFilename => "termsOfUse.html";

    public override string Title => Strings.TermsTitle;

    public override string AutoTrackedScreenName => "ViewTermsAndConditions";
}
