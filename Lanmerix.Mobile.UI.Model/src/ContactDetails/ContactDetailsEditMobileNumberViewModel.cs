/*
 * Edits the mobile number. UnderlyingValue maps onto ContactDetails.MobileNumber and the mobile
 * validator checks the input. Delete and back are defined here, and back follows the promo-aware
 * pattern also used by the email editor.
 */
using System.Threading.Tasks;
using System.Windows.Input;

using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.ContactDetails
{
    public class ContactDetailsEditMobileNumberViewModel : ContactDetailsEditViewModelBase
    {
        public ContactDetailsEditMobileNumberViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger, api) { }

        public override string PageTitle => "Enter a new mobile number";

        public override string Description => "Please enter your new mobile number";

        public override string Title => "Enter your new mobile number";

        public override string Placeholder => "Enter your new mobile number";

        public override string ErrorPlaceholder => "Invalid Mobile number";

        /// <summary>
        /// This reports false in every state. It does not depend on the original value or on the
        /// other numbers, unlike the home and work editors.
        /// </summary>
        public override bool CanDelete => false;

        public override string UnderlyingValue
        {
            get => ContactDetails.MobileNumber;
            set => ContactDetails.MobileNumber = value;
        }

        protected override bool IsEditedValueValid()
        {
            return ContactDetailsValidator.IsMobileNumberValid(EditedValue);
        }
        
        /// <summary>
        /// This opens the mobile delete screen with the shared ContactDetails and tracks
        /// "ContactDetailsEditMobileNumberDeleteButton".
        /// </summary>
        public override ICommand DeleteCommand => new LockingAsyncCommand(_ =>
        {
            return Task.WhenAll(
                Messenger.BroadcastAsync(OpenViewMessage.For<ContactDetailsDeleteMobileNumberViewModel>(x => x.SetContactDetails(ContactDetails))),
                Messenger.BroadcastAsync(new TrackEventMessage("UIAction",  AutoTrackedScreenName + DeleteButtonName)),
                PostMiActivity(AutoTrackedScreenName, DeleteButtonName, "Click")
            );
        });
        
        /// <summary>
        /// This hides the base BackCommand with new, so callers that see only the base type get the
        /// base command instead.
        /// </summary>
        public new ICommand BackCommand => new LockingAsyncCommand(_ =>
        {
            // In the promo flow, the previous page is removed along with this one and nothing is
            // tracked. Otherwise it behaves like the base back.
            return IsByNmaPromo
                ? Task.WhenAll(
                    Messenger.BroadcastAsync(new RemovePreviousPageMessage()),
                    Messenger.BroadcastAsync(new PopViewMessage())
                ) :
                Task.WhenAll(
                    Messenger.BroadcastAsync(new PopViewMessage()),
                    Messenger.BroadcastAsync(new TrackEventMessage("UIAction",  "ContactDetailsEditBackButton")),
                    PostMiActivity("ContactDetailsEdit", "BackButton", "Click")
                );
        });

        public override string AutoTrackedScreenName => "ContactDetailsEditMobileNumber";
    }
}
