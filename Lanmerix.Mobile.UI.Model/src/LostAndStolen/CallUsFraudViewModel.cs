/*
 * A lost-and-stolen screen model that only hands its dependencies to the shared base and names its
 * own tracked screen.
 */
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.LostAndStolen;

public class CallUsFraudViewModel : LostAndStolenBaseViewModel
{
	public override string AutoTrackedScreenName => "L&SCallUsFraud";

	public CallUsFraudViewModel(IMessengerHub messenger, IPlatformService platformService, ILanmerixApi api) : base(messenger, platformService, api)
	{
	}
}
