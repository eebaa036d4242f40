/*
 * Backs a popup in the payment journey. Initialization posts a Show activity for the screen before
 * the base setup runs. The continue command posts a Click activity for the OK_Thanks component and
 * then saves true under the popup-viewed preference key.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using static Lanmerix.Mobile.Common.Domain.PayIt.PayItExtensions;

namespace Lanmerix.Mobile.UI.Model
{
    public class PayitPopupViewModel : PageViewModelBase
    {

        private readonly IPreferencesDataService preferencesDataService;
        public ICommand ContinueCommand;

        /// <summary>
        /// This value is also the Screen field in both activity posts below.
        /// </summary>
        public override string AutoTrackedScreenName => "PayitPopup";
        protected ILanmerixApi Api { get; set; }

        public PayitPopupViewModel(IMessengerHub messenger, ILanmerixApi api, IPreferencesDataService preferencesDataService) : base(messenger)
        {
            Api = api;
            this.preferencesDataService = preferencesDataService;

            ContinueCommand = new DelegateCommand(async _ =>
            {
                await Api.PostMiActivity(new Activity() { Category = "PaymentJourney", Screen = AutoTrackedScreenName, Component = "OK_Thanks", Action = "Click" });
                // The preference is saved only after the activity post completes, so a post that
                // throws leaves the key unset.
                SetPreference();
            });
        }

        public override async Task InitAsync()
        {
            await Api.PostMiActivity(new Activity() { Category = "PaymentJourney", Screen = AutoTrackedScreenName, Component = "Screen", Action = "Show" });
            await base.InitAsync();
        }

        private void SetPreference()
        {
            preferencesDataService.SaveKey(PayitPopupViewedKey, true);
        }
    }
}
