/*
 * Backs the confirmation screen for removing the account's mobile number, reusing a shared delete
 * view model. After the base setup, the current mobile number is shown as the detail text.
 * SetContactDetails blanks that number on the shared ContactDetails object.
 */
using System.Threading.Tasks;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.ContactDetails;

public class ContactDetailsDeleteMobileNumberViewModel : ContactDetailsDeleteViewModelBase
{
    public ContactDetailsDeleteMobileNumberViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger, api)
    {

    }

    #region Public methods
    public override async Task InitAsync()
    {
        await base.InitAsync();
        ContactDetailText = ContactDetails.MobileNumber;
    }
    #endregion

    public override string HeadingText => "You are removing this number from your account.";
    public override string DescriptionText => "Are you sure you want to remove this number?";
    public override string TitleText => "Delete your mobile number";

    public override void SetContactDetails()
    {
        // An empty string, not null, marks the mobile number as removed.
        ContactDetails.MobileNumber = string.Empty;
    }
}
