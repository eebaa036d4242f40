/*
 * Work-number variant of the delete confirmation. After the base InitAsync it shows the current
 * work number, and it clears that number when the base delete command runs.
 */
using System.Threading.Tasks;

using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.ContactDetails
{
    public class ContactDetailsDeleteWorkNumberViewModel : ContactDetailsDeleteViewModelBase
    {
        public ContactDetailsDeleteWorkNumberViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger, api) { }

        public override async Task InitAsync()
        {
            await base.InitAsync();
            ContactDetailText = ContactDetails.WorkNumber;
        }

        public override string HeadingText => "You are removing this number from your account.";
        public override string DescriptionText => "Are you sure you want to remove this number?";
        public override string TitleText => "Delete your work number";
        
        public override void SetContactDetails()
        {
            // Cleared to an empty string, not null.
            ContactDetails.WorkNumber = string.Empty;
        }
    }
}
