/*
 * Backs a vehicle finance partner information page. Find Out More opens an external URI, and Hide
 * Message stores DisplayVehicleFinanceScreen as false and pops the page. Both buttons post an
 * activity record. On appearing, a true VehicleFinanceIsNew clears that flag in storage. Every
 * storage change opens, puts and writes the same file, using the device fingerprint for both open
 * and write.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model
{
    public class SolreTixInfoViewModel : PageViewModelBase
    {
        private readonly IPlatformService platformService;
        private readonly IPersistentStorage persistentStorage;
        private readonly Uri SOLRETIX_URI = new("https://www.vehiclefinance.example/partner?utm_source=app&utm_medium=Introducer&utm_campaign=app_welcome");
        private bool vehicleFinanceIsNew;

        public override string AutoTrackedScreenName => "ViewSolreTixInfo";
        protected ILanmerixApi api { get; set; }

        public SolreTixInfoViewModel(IMessengerHub messenger, IPlatformService platformService, IPersistentStorage persistentStorage, ILanmerixApi api) : base(messenger)
        {
            this.platformService = platformService;
            this.persistentStorage = persistentStorage;
            this.api = api;
        }

        public override async Task OnAppearingAsync()
        {
            await base.OnAppearingAsync();

            if (VehicleFinanceIsNew)
            {
                ResetVehicleFinanceFlag();
            }
        }

        /// <summary>
        /// Opens the file with the device fingerprint, sets VehicleFinanceIsNew to false and writes
        /// the file back with the same fingerprint.
        /// </summary>
        private async Task ResetVehicleFinanceFlag()
        {
            await persistentStorage.OpenAsync("SolreTixTest.dat", platformService.DeviceFingerprint);
            await persistentStorage.PutDataAsync("SolreTixTest.dat", "VehicleFinanceIsNew", false);
            await persistentStorage.WriteAsync("SolreTixTest.dat", platformService.DeviceFingerprint);
        }

        public ICommand OpenWebView => new DelegateCommand(async _ =>
        {
            OpenWebViewContent();
			await PostMIActivityAsync("FindOutMoreButton");
        });

        public void OpenWebViewContent()
        {
            platformService.OpenUri(SOLRETIX_URI);
        }

        public ICommand HideMessageCommand => new DelegateCommand(async _ =>
        {
 			HideMessage();
			await PostMIActivityAsync("HideMessageButton");
        });

        private async void HideMessage()
        {
            await persistentStorage.OpenAsync("SolreTixTest.dat", platformService.DeviceFingerprint);
            await persistentStorage.PutDataAsync("SolreTixTest.dat", "DisplayVehicleFinanceScreen", false);
            await persistentStorage.WriteAsync("SolreTixTest.dat", platformService.DeviceFingerprint);

            Messenger.Broadcast(new PopViewMessage());
        }

		/// <summary>
		/// Screen comes from AutoTrackedScreenName, so activity records and screen tracking use the
		/// same name. The default action is lowercase click.
		/// </summary>
		protected async Task PostMIActivityAsync(string component, string action = "click", string description = "")
		{
			await api.PostMiActivity(new Activity
			{
				Category = "SolreTixInfo",
				Screen = AutoTrackedScreenName,
				Component = component,
				Action = action,
				Description = description,
			});
		}

        /// <summary>
        /// Supplied from outside this class before the page appears, and read by OnAppearingAsync
        /// to decide whether to clear the stored flag.
        /// </summary>
        public bool VehicleFinanceIsNew
        {
            get => vehicleFinanceIsNew;
            set => SetProperty(ref vehicleFinanceIsNew, value);
        }

        /// <summary>
        /// Apr is formatted to one decimal place, so 9.9 gives "Representative 9.9% APR, subject to
        /// affordability." and 12 gives "12.0%".
        /// </summary>
        public string AprDescription => $"Representative {Apr:F1}% APR, subject to affordability.";
        public double Apr { get; set; }
    }
}
