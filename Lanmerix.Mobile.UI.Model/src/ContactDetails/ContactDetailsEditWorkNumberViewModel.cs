/*
 * Edits the work number. UnderlyingValue maps onto ContactDetails.WorkNumber and the work-number
 * validator checks the input. Delete opens the work-number delete screen, whose confirm command
 * clears WorkNumber and submits.
 */
using System.Threading.Tasks;
using System.Windows.Input;

using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.ContactDetails
{
    public class ContactDetailsEditWorkNumberViewModel : ContactDetailsEditViewModelBase
    {
        public ContactDetailsEditWorkNumberViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger, api) { }

        public override string PageTitle => "Enter a new work number";

        public override string Description => "Please enter your new work number";

        public override string Title => "Enter your new work number";

        public override string Placeholder => "Enter your new work number";

        public override string ErrorPlaceholder => "Invalid Work number";

        /// <summary>
        /// Deleting needs a work number present at InitAsync and a non-empty home or mobile number.
        /// For example, work "x" with home "" and mobile "y" gives true.
        /// </summary>
        public override bool CanDelete => !string.IsNullOrEmpty(OriginalValue) && (!string.IsNullOrEmpty(ContactDetails.HomeNumber) || !string.IsNullOrEmpty(ContactDetails.MobileNumber));

        public override string UnderlyingValue
        {
            get => ContactDetails.WorkNumber;
            set => ContactDetails.WorkNumber = value;
        }

        protected override bool IsEditedValueValid()
        {
            return ContactDetailsValidator.IsWorkNumberValid(EditedValue);
        }
        
        /// <summary>
        /// The shared ContactDetails object goes to the delete view, and the event is tracked as
        /// "ContactDetailsEditWorkNumberDeleteButton".
        /// </summary>
        public override ICommand DeleteCommand => new LockingAsyncCommand(_ =>
        {
            return Task.WhenAll(
                Messenger.BroadcastAsync(OpenViewMessage.For<ContactDetailsDeleteWorkNumberViewModel>(x => x.SetContactDetails(ContactDetails))),
                Messenger.BroadcastAsync(new TrackEventMessage("UIAction",  AutoTrackedScreenName + DeleteButtonName)),
                PostMiActivity(AutoTrackedScreenName, DeleteButtonName, "Click")
            );
        });
        
        public override string AutoTrackedScreenName => "ContactDetailsEditWorkNumber";
    }
}
