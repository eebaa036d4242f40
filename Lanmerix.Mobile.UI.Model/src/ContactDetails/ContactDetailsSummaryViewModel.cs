/*
 * Shows the customer's stored contact details and sends each tap to the matching edit or contact
 * page. Every displayed value is computed from the shared ContactDetails object when it is read.
 * The screen therefore updates only through AllPropertiesChanged, after the object is replaced by
 * a RefreshContactDetailsMessage or changed by an edit page. Each button command opens its page
 * and posts an analytics click at the same time, and its lock covers both.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.ContactDetails.ChangeOfAddress;

namespace Lanmerix.Mobile.UI.Model.ContactDetails
{
    /// <summary>
    /// The customer's address, phone numbers and email, each opening its edit screen; the edit
    /// screens change the shared ContactDetails, so the values are raised again on every appearance
    /// and reloaded after a change of address.
    /// </summary>
    public class ContactDetailsSummaryViewModel : ContactDetailsViewModelBase
    {
        /// <summary>
        /// File names of the three icons; IconFor and AddOrEditIconFor choose among them by whether
        /// a value is empty.
        /// </summary>
        private const string EditIcon = "PenEdit.png";
        private const string AddIcon = "addIcon.png";
        private const string HasValueIcon = "addressTickFill.png";

        private readonly IPlatformService platformService;

        public ContactDetailsSummaryViewModel(IMessengerHub messenger, ILanmerixApi api, IPlatformService platformService)
            : base(messenger, api)
        {
            this.platformService = platformService;
            // The message content is not used. The reload runs under the loading indicator, and
            // the new object is assigned before AllPropertiesChanged so that bindings read it; if
            // the request throws, the assignment is skipped and the old details stay.
            messenger.Subscribe<RefreshContactDetailsMessage>(_ => TryRequestWithLoadingProgress(Api, async () =>
            {
                ContactDetails = await Api.GetContactDetails().TryGetResult();
                AllPropertiesChanged();
            }));
        }

        public override string AutoTrackedScreenName => "ContactDetailsSummary";

        /// <summary>
        /// A literal backslash-n in the formatted address becomes a platform line break, e.g. 1
        /// High St\nLeeds shows as two lines; with no details the whole chain gives null.
        /// </summary>
        public string FormattedAddress => ContactDetails?.FormattedAddress().Replace("\\n", Environment.NewLine);

        /// <summary>
        /// False until details are loaded.
        /// </summary>
        public bool PreventChangeOfAddress => ContactDetails?.PreventChangeOfAddress ?? false;

        public string MobileNumber => ContactDetails?.MobileNumber;

        public string HomeNumber => ContactDetails?.HomeNumber;

        public string WorkNumber => ContactDetails?.WorkNumber;

        public string EmailAddress => ContactDetails?.EmailAddress;

        public string MobileNumberIcon => IconFor(MobileNumber);

        public string HomeNumberIcon => IconFor(HomeNumber);

        public string WorkNumberIcon => IconFor(WorkNumber);

        public string EmailAddressIcon => IconFor(EmailAddress);

        /// <summary>
        /// E.g. an empty MobileNumber gives addIcon.png here and a null MobileNumberIcon; once a
        /// number is set they become PenEdit.png and the tick.
        /// </summary>
        public string AddOrEditIconMobileNumber => AddOrEditIconFor(MobileNumber);

        public string AddOrEditIconHomeNumber => AddOrEditIconFor(HomeNumber);

        public string AddOrEditIconWorkNumber => AddOrEditIconFor(WorkNumber);

        public string AddOrEditIconEmailAddress => AddOrEditIconFor(EmailAddress);

        /// <summary>
        /// A new command is built on each read; the string is the analytics component of the click.
        /// </summary>
        public ICommand AddOrEditMobileNumberCommand => EditCommand<ContactDetailsEditMobileNumberViewModel>("EditMobileNumberButton");

        public ICommand AddOrEditHomeNumberCommand => EditCommand<ContactDetailsEditHomeNumberViewModel>("EditHomeNumberButton");

        public ICommand AddOrEditWorkNumberCommand => EditCommand<ContactDetailsEditWorkNumberViewModel>("EditWorkNumberButton");

        public ICommand AddOrEditEmailAddressCommand => EditCommand<ContactDetailsEditEmailViewModel>("EditEmailAddressButton");

        /// <summary>
        /// Starts the change of address, which needs the current address and whether a card was issued recently.
        /// </summary>
        public ICommand EditAddressCommand => new LockingAsyncCommand(_ => Task.WhenAll(
            ShowPage<TemporaryAddressViewModel>(x =>
            {
                // ContactDetails is read without a null check, so the details must be loaded
                // before the address button is used; this initializer runs on the new page before
                // its InitAsync.
                x.HouseName = ContactDetails.HouseName;
                x.HouseNumber = ContactDetails.HouseNumber;
                x.AddressLine1 = ContactDetails.AddressLine1;
                x.AddressLine2 = ContactDetails.AddressLine2;
                x.AddressLine3 = ContactDetails.AddressLine3;
                x.AddressLine4 = ContactDetails.AddressLine4;
                x.City = ContactDetails.City;
                x.County = ContactDetails.County;
                x.Postcode = ContactDetails.Postcode;
                x.CardIssuedRecently = ContactDetails.CardIssuedRecently;
                x.DateCardIssued = ContactDetails.CardIssuedDate;
            }),
            PostMiActivity(AutoTrackedScreenName, "EditAddressButton", "Click")));

        public ICommand CallLanmerixCommand => new LockingAsyncCommand(_ => Task.WhenAll(
            platformService.OpenUri(new Uri(BuildData.Instance.Constants.CallCentreNumber)),
            PostMiActivity(AutoTrackedScreenName, "CallLanmerixButton", "Click")));

        public ICommand OpenContactPageCommand => new LockingAsyncCommand(_ => Task.WhenAll(
            ShowPage<ContactUsViewModel>(),
            PostMiActivity(AutoTrackedScreenName, "OtherWaysToContactUsButton", "Click")));

        /// <summary>
        /// The base runs first so the view is tracked; then every binding is re-read, because edit
        /// pages change the same ContactDetails object in place and that raises no notification
        /// here.
        /// </summary>
        public override async Task OnAppearingAsync()
        {
            await base.OnAppearingAsync();
            AllPropertiesChanged();
        }

        /// <summary>
        /// Hands the edit page this page's own ContactDetails reference, which is why its edits
        /// show up here on the next appearance.
        /// </summary>
        private ICommand EditCommand<T>(string component) where T : ContactDetailsEditViewModelBase =>
            new LockingAsyncCommand(_ => Task.WhenAll(
                ShowPage<T>(x => x.SetContactDetails(ContactDetails)),
                PostMiActivity(AutoTrackedScreenName, component, "Click")));

        private static string IconFor(string value) => string.IsNullOrEmpty(value) ? null : HasValueIcon;

        private static string AddOrEditIconFor(string value) => string.IsNullOrEmpty(value) ? AddIcon : EditIcon;
    }
}
