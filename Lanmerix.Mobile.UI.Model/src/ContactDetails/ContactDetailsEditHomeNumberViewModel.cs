/*
 * Edits the home number. UnderlyingValue maps onto ContactDetails.HomeNumber and the home-number
 * validator checks the input. Delete opens the home-number delete screen with the shared
 * ContactDetails.
 */
using System.Threading.Tasks;
using System.Windows.Input;

using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.ContactDetails
{
    public class ContactDetailsEditHomeNumberViewModel : ContactDetailsEditViewModelBase
    {
        public ContactDetailsEditHomeNumberViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger, api) { }

        public override string PageTitle => "Enter a new home number";

        public override string Description => "Please enter your new home number";

        public override string Title => "Enter your new home number";

        public override string Placeholder => "Enter your new home number";

        public override string ErrorPlaceholder => "Invalid Home number";

        /// <summary>
        /// Deleting needs a home number present at InitAsync and at least one other number, mobile
        /// or work, that is non-empty, so at least one number remains. For example, home "x" with
        /// mobile "" and work "" gives false.
        /// </summary>
        public override bool CanDelete => !string.IsNullOrEmpty(OriginalValue) && (!string.IsNullOrEmpty(ContactDetails.MobileNumber) || !string.IsNullOrEmpty(ContactDetails.WorkNumber));

        public override string UnderlyingValue
        {
            get => ContactDetails.HomeNumber;
            set => ContactDetails.HomeNumber = value;
        }

        protected override bool IsEditedValueValid()
        {
            return ContactDetailsValidator.IsHomeNumberValid(EditedValue);
        }

        /// <summary>
        /// The tracked event name becomes "ContactDetailsEditHomeNumberDeleteButton".
        /// </summary>
        public override ICommand DeleteCommand => new LockingAsyncCommand(_ =>
        {
            return Task.WhenAll(
                Messenger.BroadcastAsync(OpenViewMessage.For<ContactDetailsDeleteHomeNumberViewModel>(x => x.SetContactDetails(ContactDetails))),
                Messenger.BroadcastAsync(new TrackEventMessage("UIAction",  AutoTrackedScreenName + DeleteButtonName)),
                PostMiActivity(AutoTrackedScreenName, DeleteButtonName, "Click")
            );
        });
        
        public override string AutoTrackedScreenName => "ContactDetailsEditHomeNumber";
    }
}
