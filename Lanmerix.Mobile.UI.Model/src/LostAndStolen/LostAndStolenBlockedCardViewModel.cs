/*
 * Blocked-account screen of the lost and stolen flow; all its behaviour comes from the base class.
 */
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.LostAndStolen;

public class LostAndStolenBlockedCardViewModel : LostAndStolenBaseViewModel
{
    public override string AutoTrackedScreenName => "L&SAccountBlocked";

    public LostAndStolenBlockedCardViewModel(
        IMessengerHub messenger,
        IPlatformService platformService,
        ILanmerixApi api)
        : base(messenger, platformService, api)
    {
        // Makes RouteToCall post AccountIsBlocked with LossType NotApplicable.
        Outcome = LostAndStolenOutcome.AccountIsBlocked;
    }
}
