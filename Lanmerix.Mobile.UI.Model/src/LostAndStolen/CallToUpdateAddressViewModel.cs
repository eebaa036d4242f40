/*
 * Lost-and-stolen screen model that fixes the outcome to AddressChangeRequired and builds its two
 * description lines from the base class's FormattedLossType.
 */
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.UI.Model.LostAndStolen;

public class CallToUpdateAddressViewModel : LostAndStolenBaseViewModel
{
    public override string AutoTrackedScreenName => "L&SCallToUpdateAddress";
    
    public CallToUpdateAddressViewModel(IMessengerHub messenger, IPlatformService platformService, ILanmerixApi api) 
        : base(messenger, platformService, api)
    {
        // Set here, so every instance reports this outcome without further setup.
        Outcome = LostAndStolenOutcome.AddressChangeRequired;
    }

    public string Description2 => $"We cannot report your card as {FormattedLossType} as your address needs to be updated.";

    public string Description3 => $" to report your card as {FormattedLossType} and to update your address.";
}
