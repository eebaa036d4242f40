/*
 * Backs a take-over screen that shows the user's mobile number and email address, and offers a
 * carousel, the platform store and the contact-detail edit screens. InitAsync fetches the details
 * once and broadcasts them as NmaPopUpData. The constructor's subscription to that message copies
 * the values into the bound properties, so the display is filled through the messenger rather than
 * by direct assignment. Each command first awaits an Activity post through the API, then
 * navigates, launches a URL or pops the view. The edit commands hand the cached _contactDetails to
 * the edit view models after passcode verification.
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
    public class C2NmaPopUpViewModel : ContactDetailsViewModelBase
    {
        private readonly ILanmerixApi _lanmerixApi;
        /// <summary>
        /// Holds the details fetched in InitAsync and is null until then. The subscription handler
        /// checks for that null before writing into it.
        /// </summary>
        private Lanmerix.Mobile.Common.Domain.ContactDetails _contactDetails { get; set; }

        public async override Task InitAsync()
        {
            await base.InitAsync();
            // The fetched details are not assigned to the properties here; the broadcast below
            // reaches the constructor's subscription, which sets MobileNumber and EmailAddress.
            _contactDetails = await _lanmerixApi.GetContactDetails().TryGetResult();
            await Messenger.BroadcastAsync(new NmaPopUpData()
            {
                MobileNumber = _contactDetails.MobileNumber,
                Email = _contactDetails.EmailAddress,
            });
        }

        public C2NmaPopUpViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger, api)
        {
            _lanmerixApi = api;
            // The subscription is made in the constructor, so updates broadcast by any screen
            // refresh both the bound properties and the cached details. That includes the
            // broadcast sent from InitAsync. The handler writes into _contactDetails only once
            // InitAsync has set it.
            Messenger.Subscribe<NmaPopUpData>(x =>
            {
                MobileNumber = x.MobileNumber;
                EmailAddress = x.Email;
                if (_contactDetails != null)
                {
                    _contactDetails.MobileNumber = x.MobileNumber;
                    _contactDetails.EmailAddress = x.Email;
                }
            });
        }

        /// <summary>
        /// Picks the component name OnAppearingAsync reports: true gives "C2TakeOver" and false
        /// gives "C2TakeoverBlock". This class never assigns it, so it stays false unless a caller
        /// sets it.
        /// </summary>
        private bool _canClose;
        public bool CanClose
        {
            get => _canClose;
            set => SetProperty(ref _canClose, value);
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
            // Raising change notifications for both properties makes bindings re-read the current
            // values, including any set by broadcasts while the page was not showing.
            OnPropertyChanged(nameof(EmailAddress));
            OnPropertyChanged(nameof(MobileNumber));
            // The view event is awaited before base.OnAppearingAsync, so the base appearing logic
            // starts only after this API call completes.
            await _lanmerixApi.PostMiActivity(new Activity
            {
                Category = "NMA_S3",
                Screen = "C2TakeOverScreen",
                Component = CanClose ? "C2TakeOver": "C2TakeoverBlock",
                Action  = "View"
            });
            await base.OnAppearingAsync();
        }

        // Handle the Explore command
        public ICommand ExploreCommand => new AsyncCommand(async _ =>
        {
            // The click is recorded before navigating, so ShowPage waits on the API call. Because
            // the property is expression-bodied, every read of ExploreCommand builds a new
            // command.
            await _lanmerixApi.PostMiActivity(new Activity
            {
                Category = "NMA_S3",
                Screen = "C2TakeOverScreen",
                Component = "ExploreLink",
                Action = "Click"
            });
            await ShowPage<NMAC2CarouselViewmodel>();
        });

        public ICommand OpenStoresCommand => new AsyncCommand(async _ =>
        {
            // Only the Android and iOS branches pick a store URL and its matching component name
            // as a pair; for example, Android yields "GooglePlayCTA". On any other platform both
            // strings stay empty.
            string component = string.Empty;
            string storeurl = string.Empty;
            if (DeviceInfo.Platform == DevicePlatform.Android)
            {
                storeurl = "https://store-link.example/newapp-ema-and";
                component = "GooglePlayCTA";
            }
            else if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                storeurl = "https://store-link.example/newapp-ema-ios";
                component = "AppStoreCTA";
            }

            await _lanmerixApi.PostMiActivity(new Activity
            {
                Category = "NMA_S3",
                Screen = "C2TakeOverScreen",
                Component = component,
                Action = "Click"
            });
            // The store opens only after the click post has completed.
            await Launcher.OpenAsync(storeurl);
        });

        // Handle Close command
        public ICommand CloseCommand => new LockingAsyncCommand(async obj =>
        {
            // The CloseCTA click is recorded first; the PopViewMessage broadcast then asks the
            // messenger's listeners to remove this view.
            await _lanmerixApi.PostMiActivity(new Activity
            {
                Category = "NMA_S3",
                Screen = "C2TakeOverScreen",
                Component = "CloseCTA",
                Action = "Click"
            });
            await Messenger.BroadcastAsync(new PopViewMessage());
        });

        // Email Address command
        public ICommand AddOrEditEmailAddressCommand => new LockingAsyncCommand(async _ =>
        {
            // The edit screen is opened inside the callback passed to Verify. _contactDetails is
            // read when that callback runs, so it includes any values written by NmaPopUpData
            // broadcasts since InitAsync.
            await VerifyPasscodeViewModel.Verify("NmaS1", Messenger, async () =>
            {
                await Messenger.BroadcastAsync(OpenViewMessage.For<ContactDetailsEditEmailViewModel>(x =>
                {
                    x.SetContactDetails(_contactDetails);
                    x.IsByNmaPromo = true;
                }));
            });
        });

        // Mobile Number command
        public ICommand AddOrEditMobileNumberCommand => new LockingAsyncCommand(async _ =>
        {
            // Follows the same flow as the email command but opens the mobile-number edit view
            // model.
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
}
