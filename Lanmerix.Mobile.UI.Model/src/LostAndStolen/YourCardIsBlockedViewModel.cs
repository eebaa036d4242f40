/*
 * Lost-and-stolen page confirming a blocked card: it fixes the flow's outcome to CardBlocked and
 * picks a contact message according to whether recent transactions were retrieved.
 */
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.LostAndStolen;

public class YourCardIsBlockedViewModel : LostAndStolenBaseViewModel
{
    public override string AutoTrackedScreenName => "L&SYourCardIsBlocked";

    public YourCardIsBlockedViewModel(IMessengerHub messenger, IPlatformService platformService, ILanmerixApi api) : base(
        messenger,
        platformService,
        api)
    {
        Outcome = LostAndStolenOutcome.CardBlocked;
    }

    public string TransactionRetrievedText
    {
        get
        {
            // TransactionsRetrieved comes from the base view model; when it is false, the longer
            // text tells the user to check the transactions tab.
            return TransactionsRetrieved
                ? "If you have concerns about any transactions on your account you can call at any time on  "
                : "We weren't able to show you your most recent transactions. Please check these on the transactions tab and if you do not recognise any or have any concerns please call us at anytime on ";
        }
    }
}
