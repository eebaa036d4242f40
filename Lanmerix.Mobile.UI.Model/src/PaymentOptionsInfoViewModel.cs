/*
 * Local web page titled "Payment Options" that shows one of two bundled HTML files.
 */
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model;

public class PaymentOptionsInfoViewModel : LocalWebViewModel
{
    public PaymentOptionsInfoViewModel(IPlatformService platform, IMessengerHub messenger)
        : base(platform, messenger) { }

    /// <summary>
    /// While RPDApplyForMoreInfo is on, the page includes the RPD variant. Otherwise the file
    /// without it is used.
    /// </summary>
    public override string ResourceFilename =>
        FeatureExtension.IsEnabled(Feature.RPDApplyForMoreInfo) ? "paymentOptionsInfo.html" : "paymentOptionsInfoWithoutRPD.html";
    public override string Title => "Payment Options";
    public override string AutoTrackedScreenName => "PaymentOptionsInfo";
}
