/*
 * Edits the account email address. UnderlyingValue maps onto ContactDetails.EmailAddress, and the
 * validator checks the input. The delete action opens the email delete screen. Back behaves
 * differently in the promo flow.
 */
using System.Threading.Tasks;
using System.Windows.Input;

using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.ContactDetails
{
    public class ContactDetailsEditEmailViewModel : ContactDetailsEditViewModelBase
    {
        public ContactDetailsEditEmailViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger, api) { }

        public override string PageTitle => "Enter a new Email address";

        public override string Description => "Please enter your new Email address";

        public override string Title => "Enter your new Email address";

        public override string Placeholder => "Enter your new Email address";

        public override string ErrorPlaceholder => "Invalid Email address";

        /// <summary>
        /// Delete is allowed only outside the promo flow, only with the feature flag on, and only
        /// when an email existed at InitAsync. For example, an OriginalValue of "" gives false
        /// whatever the flag says.
        /// </summary>
        public override bool CanDelete => !IsByNmaPromo && FeatureExtension.IsEnabled(Feature.OneClickRedirect_108701) && !string.IsNullOrEmpty(OriginalValue);

        public override string UnderlyingValue
        {
            get => ContactDetails.EmailAddress;
            set => ContactDetails.EmailAddress = value;
        }

        protected override bool IsEditedValueValid()
        {
            return ContactDetailsValidator.IsEmailAddressValid(EditedValue);
        }

        /// <summary>
        /// The shared ContactDetails object is handed to the delete view. The tracked event name is
        /// the screen name plus "DeleteButton", giving "ContactDetailsEditEmailDeleteButton".
        /// </summary>
        public override ICommand DeleteCommand => new LockingAsyncCommand(_ =>
        {
            return Task.WhenAll(
                Messenger.BroadcastAsync(OpenViewMessage.For<ContactDetailsDeleteEmailViewModel>(x => x.SetContactDetails(ContactDetails))),
                Messenger.BroadcastAsync(new TrackEventMessage("UIAction",  AutoTrackedScreenName + DeleteButtonName)),
                PostMiActivity(AutoTrackedScreenName, DeleteButtonName, "Click")
            );
        });
        
        /// <summary>
        /// Because this property hides the base BackCommand with new rather than overriding it,
        /// code that holds the object as ContactDetailsEditViewModelBase still reaches the base
        /// command. In the promo flow it removes the previous page and pops together and records no
        /// tracking. Otherwise it matches the base.
        /// </summary>
        public new ICommand BackCommand => new LockingAsyncCommand(_ =>
        {
            return IsByNmaPromo
                ? Task.WhenAll(
                    Messenger.BroadcastAsync(new RemovePreviousPageMessage()),
                    Messenger.BroadcastAsync(new PopViewMessage())
                )
                : Task.WhenAll(
                    Messenger.BroadcastAsync(new PopViewMessage()),
                    Messenger.BroadcastAsync(new TrackEventMessage("UIAction",  "ContactDetailsEditBackButton")),
                    PostMiActivity("ContactDetailsEdit", "BackButton", "Click")
                );
        });
        
        public override string AutoTrackedScreenName => "ContactDetailsEditEmail";
    }
}
