/*
 * Backs the confirmation screen for removing the account's email address, reusing a shared delete
 * view model. Initialisation runs the base setup first, then shows the current email as the detail
 * text. SetContactDetails blanks that email on the shared ContactDetails object.
 */
using System.Threading.Tasks;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.ContactDetails
{
    public class ContactDetailsDeleteEmailViewModel : ContactDetailsDeleteViewModelBase
    {
        public ContactDetailsDeleteEmailViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger, api)
        {

        }

        #region Public methods
        public override async Task InitAsync()
        {
            await base.InitAsync();
            // This is read only after the base initialisation has been awaited.
            ContactDetailText = ContactDetails.EmailAddress;
        }
        #endregion

        public override string HeadingText => "You are removing this email from your account.";
        public override string DescriptionText => "Are you sure you want to remove this email?";
        public override string TitleText => "Delete your email address";

        public override void SetContactDetails()
        {
            // Marks the email as removed with an empty string rather than null.
            ContactDetails.EmailAddress = string.Empty;
        }
    }
}
