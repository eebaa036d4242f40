/*
 * Lost-and-stolen screen model that only sets its tracked screen name and, in the constructor, the
 * outcome CardAlreadyLostAndStolen; all other behaviour comes from the base class.
 */
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.UI.Model.LostAndStolen;

public class CardNotYetIssuedViewModel : LostAndStolenBaseViewModel
{
    public override string AutoTrackedScreenName => "L&SCardNotYetIssued";

    public CardNotYetIssuedViewModel(IMessengerHub messenger, IPlatformService platformService, ILanmerixApi api) 
        : base(messenger, platformService, api)
    {
        Outcome = LostAndStolenOutcome.CardAlreadyLostAndStolen;
    }
}
