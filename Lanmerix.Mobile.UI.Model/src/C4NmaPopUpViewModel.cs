/*
 * Backs a take-over screen whose main action opens a separate app through its custom URI and falls
 * back to the platform store when it cannot. The view event and each command post an Activity
 * record through the API before acting. Errors from the open-app launch are caught and sent to the
 * Crashlytics service and the console. The help-link launch has no such handler.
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
using Lanmerix.Mobile.Common.FirebaseLytics;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.ContactDetails;
using ContactDetails = Lanmerix.Mobile.Common.Domain.ContactDetails;
using ContactDetailsPage = Lanmerix.Mobile.UI.Model.ContactDetails.ContactDetailsSummaryViewModel;

namespace Lanmerix.Mobile.UI.Model
{
    public class C4NmaPopUpViewModel : ContactDetailsViewModelBase
    {
        private readonly ILanmerixApi _lanmerixApi;
        private readonly IFirebaseCrashlyticsService _fcs;        
        private Lanmerix.Mobile.Common.Domain.ContactDetails _contactDetails { get; set; }

        public async override Task InitAsync()
        {
            await base.InitAsync();
        }

        public C4NmaPopUpViewModel(IMessengerHub messenger, ILanmerixApi api ,IFirebaseCrashlyticsService fcs) : base(messenger, api)
        {
            _lanmerixApi = api;
            _fcs = fcs;
        }

        public override async Task OnAppearingAsync()
        {
            // The view event is awaited before base.OnAppearingAsync, so the base appearing logic
            // runs only after the post completes.
            await _lanmerixApi.PostMiActivity(new Activity
            {
                Category = "NMA_S3",
                Screen = "C4TakeOverScreen",
                Component = "C4TakeOver",
                Action = "View"
            });
            await base.OnAppearingAsync();
        }

        public ICommand OpenNewAppCommand => new AsyncCommand(async _ =>
        {
            await _lanmerixApi.PostMiActivity(new Activity
            {
                Category = "NMA_S3",
                Screen = "C4TakeOverScreen",
                Component = "OpenNewAppCTA",
                Action = "Click"
            });

            // The app URI is tried first. The two store URLs serve only as fallbacks when the app
            // cannot be opened.
            string appUri = "lanmerixnma://";
            string androidStoreUrl = "https://store-link.example/newapp-ema-and";
            string iosStoreUrl = "https://store-link.example/newapp-ema-ios";

            // The platforms differ: Android asks CanOpenAsync before opening, while iOS attempts
            // OpenAsync and reads its bool result. On any other platform nothing is launched.
            try
            {
                // Check platform
                if (DeviceInfo.Platform == DevicePlatform.Android)
                {
                    // Check if the app can be opened
                    if (await Launcher.CanOpenAsync(appUri))
                    {
                        await Launcher.OpenAsync(appUri);
                        return;
                    }
                    else
                    {
                        // App not installed, open Google Play Store
                        await Launcher.OpenAsync(androidStoreUrl);
                    }
                }
                else if (DeviceInfo.Platform == DevicePlatform.iOS)
                {
                    // Try to open the app
                    bool canOpen = await Launcher.OpenAsync(appUri);
                    // A false result from OpenAsync means the app URI could not be opened, so the
                    // iOS store link is tried instead.
                    if (!canOpen)
                    {
                        // App not installed, open iOS App Store
                        await Launcher.OpenAsync(iosStoreUrl);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from CanOpenAsync or from either OpenAsync call is passed to the
                // Crashlytics service with false as its second argument and then swallowed, so the
                // command completes without rethrowing.
                _fcs.Log(ex, false);
                // Log the error
                Console.WriteLine($"Error launching app or store: {ex.Message}");
            }
        });

        public ICommand LinkCommand => new AsyncCommand(async _ =>
        {
            await _lanmerixApi.PostMiActivity(new Activity
            {
                Category = "NMA_S3",
                Screen = "C4TakeOverScreen",
                Component = "NeedHelpLink",
                Action = "Click"
            });
            // Unlike OpenNewAppCommand, this launch has no try/catch, so a failure here propagates
            // out of the command's delegate.
            await Launcher.OpenAsync("https://www.card-issuer.example/app-beta/");
        });     
    }
}
