/*
 * Backs a pop-up that shows the user's mobile number and email address and lets them confirm or
 * edit these. InitAsync fetches the details, stops if nothing comes back, and otherwise broadcasts
 * them as NmaPopUpData. The constructor's subscription turns each such broadcast into updates of
 * the bound properties and the cached details. Done and Close both record a click, remove the
 * "NMA_ContactUpdate" entry from BuildData and pop the view, but only Done also calls
 * DidShowPopup. The edit commands open the edit screens after passcode verification.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Storage;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.ContactDetails;
using ContactDetails = Lanmerix.Mobile.Common.Domain.ContactDetails;
using ContactDetailsPage = Lanmerix.Mobile.UI.Model.ContactDetails.ContactDetailsSummaryViewModel;

namespace Lanmerix.Mobile.UI.Model
{

    public class NmaPopUpViewModel : ContactDetailsViewModelBase
    {
        private readonly ILanmerixApi _lanmerixApi;

        /// <summary>
        /// This is null before InitAsync and stays null when the fetch returns nothing.
        /// </summary>
        private Lanmerix.Mobile.Common.Domain.ContactDetails _contactDetails { get; set; }

        public async override Task InitAsync()
        {
            await base.InitAsync();
            _contactDetails = await _lanmerixApi.GetContactDetails().TryGetResult();
            // A null result ends initialisation early, so no broadcast is sent and the properties
            // keep their previous values.
            if (_contactDetails == null)
                return;
            await Messenger.BroadcastAsync(new NmaPopUpData()
            {
                MobileNumber = _contactDetails.MobileNumber,
                Email = _contactDetails.EmailAddress,
            });
        }

        public NmaPopUpViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger, api)
        {
            _lanmerixApi = api;
            // The subscription is made in the constructor, so broadcasts from this InitAsync and
            // from other screens both reach it. Its writes into _contactDetails require InitAsync
            // to have stored non-null details first.
            Messenger.Subscribe<NmaPopUpData>(x =>
            {
                MobileNumber = x.MobileNumber;
                EmailAddress = x.Email;
                _contactDetails.MobileNumber = x.MobileNumber;
                _contactDetails.EmailAddress = x.Email;
            });
        }

        private string emailAddress;
        public string EmailAddress
        {
            get => emailAddress;
            set => SetProperty(ref emailAddress, value);
        }

        private string mobileNumber;
        public string MobileNumber
        {
            get => mobileNumber;
            set => SetProperty(ref mobileNumber, value);
        }

        public override async Task OnAppearingAsync()
        {
            // Re-raising both notifications makes bindings pick up values set while the page was
            // not showing.
            OnPropertyChanged(nameof(EmailAddress));
            OnPropertyChanged(nameof(MobileNumber));
            await base.OnAppearingAsync();
        }

        public ICommand DoneCommand => new AsyncCommand(async _ =>
        {
            await _lanmerixApi.PostMiActivity(new Activity
            {
                Category = "NMA_S1",
                Screen = "ContactsPopUpScreen",
                Component = "DetailsCorrectCTA",
                Action = "Click"
            });
            // Only Done calls DidShowPopup; Close skips it, so only confirming reports the pop-up
            // as shown.
            await _lanmerixApi.DidShowPopup(new DidShowPopupRequest
            {
                PopupName = "NMA_ContactUpdate"
            });
            // The local removal and the pop run only after both awaited API calls finish; if
            // either throws, neither step runs.
            BuildData.Instance.RemovePopup("NMA_ContactUpdate");
            await Messenger.BroadcastAsync(new PopViewMessage());
        });

        public ICommand CloseCommand => new LockingAsyncCommand(async obj =>
        {
            await _lanmerixApi.PostMiActivity(new Activity
            {
                Category = "NMA_S1",
                Screen = "ContactsPopUpScreen",
                Component = "CloseCTA",
                Action = "Click"
            });
            // Removes the same entry as Done but without calling DidShowPopup first.
            BuildData.Instance.RemovePopup("NMA_ContactUpdate");
            await Messenger.BroadcastAsync(new PopViewMessage());
        });

        public ICommand AddOrEditEmailAddressCommand => new LockingAsyncCommand(async _ =>
        {
            await VerifyPasscodeViewModel.Verify("NmaS1", Messenger, async () =>
            {
                await Messenger.BroadcastAsync(OpenViewMessage.For<ContactDetailsEditEmailViewModel>(x =>
                {
                    // _contactDetails is passed as it stands when the callback runs, including any
                    // values received through NmaPopUpData.
                    x.SetContactDetails(_contactDetails);
                    x.IsByNmaPromo = true;
                }));
            });
        });

        public ICommand AddOrEditMobileNumberCommand => new LockingAsyncCommand(async _ =>
        {
            await VerifyPasscodeViewModel.Verify("NmaS1", Messenger, async () =>
            {
                await Messenger.BroadcastAsync(OpenViewMessage.For<ContactDetailsEditMobileNumberViewModel>(x =>
                {
                    x.SetContactDetails(_contactDetails);
                    x.IsByNmaPromo = true;
                }));
            });
        });
    }

    /// <summary>
    /// Carries the two contact values between screens; the subscribers copy Email into their
    /// EmailAddress.
    /// </summary>
    public class NmaPopUpData
    {
        public string MobileNumber { get; set; }
        public string Email { get; set; }
    }
}
