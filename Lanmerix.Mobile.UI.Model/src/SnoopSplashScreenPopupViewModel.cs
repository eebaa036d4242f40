/*
 * Drives a promotional popup with three buttons. Each button records a click activity and, at the
 * same time, tells the server when the popup may next appear, then drops the popup from the list
 * held in BuildData. Closing defers it by 90 days and reminding later defers it by 14. Trying the
 * product opens an in-app link and sets the next show date to DateTime.MaxValue. When the popup
 * appears, a show activity is posted before the base appearing logic runs.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Maui.Dispatching;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model
{
    public class SnoopSplashScreenPopupViewModel : PageViewModelBase
    {
        private readonly IPlatformService platform;

        public override string AutoTrackedScreenName => "SnoopSplashScreenPopup";
        protected ILanmerixApi Api { get; set; }

        public override async Task OnAppearingAsync()
        {
            await PostMiActivity("ViewSnoopPopUp", "Show", "Snoop");
            await base.OnAppearingAsync();
        }

        public SnoopSplashScreenPopupViewModel(IMessengerHub messenger, ILanmerixApi api,IPlatformService platform) : base(messenger)
        {
            Api = api;
            this.platform = platform;
        }

        /// <summary>
        /// A new AsyncCommand is built on every read of the property. Closing pushes the next show
        /// date to 90 days after the current UTC time.
        /// </summary>
        public ICommand CloseCommand => new AsyncCommand(_ => GetCloseCommand());

        private async Task GetCloseCommand()
        {
            await Task.WhenAll(
                PostMiActivity("CloseSnoopPopupCta","Click","Snoop"),
                UpdatePopUpStatus(DateTime.UtcNow.AddDays(90)));
        }

        public ICommand  RemainMeLaterCommand => new AsyncCommand(_ => GetRemainMeLaterCommand());

        private async Task GetRemainMeLaterCommand()
        {
            await Task.WhenAll(
                PostMiActivity("RemindLaterSnoopPopupCta", "Click", "Snoop"),
                UpdatePopUpStatus(DateTime.UtcNow.AddDays(14)));
        }

        public ICommand TrySnoopCommand => new AsyncCommand(_ => GetTrySnoopCommand());

        private async Task GetTrySnoopCommand()
        {
            // All three tasks start together, so the link opens without waiting for the server
            // calls. An exception from any of them surfaces when WhenAll is awaited.
            await Task.WhenAll(
                platform.OpenUri(new Uri(BuildData.Instance.Constants.SnoopLinkInApp)),
                UpdatePopUpStatus(DateTime.MaxValue),
                PostMiActivity("DownloadSnoopPopupCta", "Click", "Snoop"));
        }

        private async Task UpdatePopUpStatus(DateTime? nextShowDate)
        {
            await Api.DidShowPopup(new DidShowPopupRequest()
            {
                PopupName = "SnoopPopup",
                NextShowDate = nextShowDate
            });

            // Runs only after DidShowPopup completes; if that request throws, the popup stays in
            // the local list.
            BuildData.Instance.RemovePopup("SnoopPopup");
        }

        private async Task PostMiActivity(
            string component,
            string action = "Click",
            string category = "Snoop"
        )
        {
            // Sent through the base TryRequest helper rather than by calling the API directly,
            // unlike the status update above.
            await TryRequest(Api, async () =>
                    await Api.PostMiActivity(
                        new Activity
                        {
                            Category = category,
                            Screen = AutoTrackedScreenName,
                            Component = component,
                            Action = action
                        }),
                null, true
            );
        }
    }
}
