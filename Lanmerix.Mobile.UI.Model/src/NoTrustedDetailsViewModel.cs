/*
 * Account-error screen reached during registration. It fills the base class's primary and
 * secondary texts, names the screen "NoTrustedDetails" for automatic tracking and returns
 * "Registration" as its MiCategory.
 */
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model
{
    public class NoTrustedDetailsViewModel : AccountErrorViewModel
    {
        public NoTrustedDetailsViewModel(IMessengerHub messenger, IPlatformService platform, ILanmerixApi api) : base(messenger, platform, api)
        {
            PrimaryMessage = "Sorry, we need to make sure your details are correct.";
            SecondaryMessage = "To complete registration, please give us a quick call.";
            // The extra action reopens registration activation with HistoryCleared set and every
            // navigation history entry cleared.
            AdditionalAction = () =>
            {
                var message = OpenViewMessage.For<RegistrationActivateViewModel>(x => x.HistoryCleared = true);
                message.HistoryAction = HistoryAction.ClearAll;
                Messenger.Broadcast(message);
            };
        }

        public override string AutoTrackedScreenName => "NoTrustedDetails";

        protected override string MiCategory => "Registration";
    }
}
