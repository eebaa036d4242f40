/*
 * Backs the confirmation screen for removing the account's home phone number, reusing a shared
 * delete view model. Initialisation runs the base setup first, then shows the current home number
 * as the detail text. SetContactDetails blanks that number on the shared ContactDetails object.
 */
using System.Threading.Tasks;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.ContactDetails
{
    public class ContactDetailsDeleteHomeNumberViewModel : ContactDetailsDeleteViewModelBase
    {
        public ContactDetailsDeleteHomeNumberViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger, api)
        {

        }

        #region Public methods
        public override async Task InitAsync()
        {
            await base.InitAsync();
            // This is read only after the base initialisation has been awaited.
            ContactDetailText = ContactDetails.HomeNumber;
        }
        #endregion

        public override string HeadingText => "You are removing this number from your account.";
        public override string DescriptionText => "Are you sure you want to remove this number?";
        public override string TitleText => "Delete your home number";

        public override void SetContactDetails()
        {
            // Marks the number as removed with an empty string rather than null.
            ContactDetails.HomeNumber = string.Empty;
        }
    }
}
