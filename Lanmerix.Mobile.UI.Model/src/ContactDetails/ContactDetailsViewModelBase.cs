using System.Threading.Tasks;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.ContactDetails
{
    /// <summary>
    /// Base for the contact-details screens. They share one ContactDetails object, handed on with
    /// SetContactDetails, and SubmitData saves its editable fields.
    /// </summary>
    public abstract class ContactDetailsViewModelBase : PageViewModelBase
    {
        protected ContactDetailsViewModelBase(IMessengerHub messenger, ILanmerixApi api) : base(messenger)
        {
            Api = api;
        }

        protected ILanmerixApi Api { get; }

        protected Lanmerix.Mobile.Common.Domain.ContactDetails ContactDetails { get; set; }

        public void SetContactDetails(Lanmerix.Mobile.Common.Domain.ContactDetails details)
        {
            ContactDetails = details;
        }

        /// <summary>
        /// Saves the email address and phone numbers; true when the server accepted them.
        /// </summary>
        protected async Task<bool> SubmitData()
        {
            var saved = false;
            await TryRequestWithLoadingProgress(Api, async () =>
            {
                saved = await Api.PostContactDetails(new ContactDetailsUpdate
                {
                    EmailAddress = ContactDetails.EmailAddress,
                    MobileNumber = ContactDetails.MobileNumber,
                    HomeNumber = ContactDetails.HomeNumber,
                    WorkNumber = ContactDetails.WorkNumber
                }).TryGetResult();
            });
            return saved;
        }

        protected Task PostMiActivity(string screen, string component, string action)
        {
            return Api.PostMiActivity(new Activity
            {
                Category = "ContactDetails",
                Screen = screen,
                Component = component,
                Action = action
            });
        }
    }
}
