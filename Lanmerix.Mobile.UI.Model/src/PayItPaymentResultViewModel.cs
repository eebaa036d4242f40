/*
 * Builds the result screen of the Payit payment wizard. After base initialization, InitAsync asks
 * PayitResultFactory for one result view model, built from the API, the messenger and this view
 * model, and publishes it in a one-item collection. ImageSrc is derived from that collection, so
 * replacing the collection also raises a change for ImageSrc.
 */
using HtmlAgilityPack;
using System.Collections.ObjectModel;
using Microsoft.Maui.Devices;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model;
using Microsoft.Maui.Controls;

namespace Lanmerix.Mobile.UI.Model
{
    public class PayitPaymentResultViewModel : PayitPaymentWizardViewModel
    {
        public override string AutoTrackedScreenName => "PayitPaymentResult";
        public ObservableCollection<PayitResultViewmodel> resultviewmodel;
        public ObservableCollection<PayitResultViewmodel> ResultViewModel
        {
            get => resultviewmodel;
            set
            {
                SetProperty(ref resultviewmodel, value);
                // ImageSrc has no setter and is computed from this collection, so without this
                // explicit notification the bound image would stay stale when the collection is
                // replaced.
                OnPropertyChanged(nameof(ImageSrc));
            }
        }

        public string ImageSrc
        {
            get
            {
                // A null or empty collection gives an empty string; otherwise only the first
                // entry's image is shown.
                if ((ResultViewModel is not null) && (ResultViewModel.Any()))
                {
                    return ResultViewModel[0].ImageUrl;
                }
                return string.Empty;
            }
        }

        public bool ShowLoadingAnimation { get; set; }

        public string PayitParticipantSessionId { get; set; }

        public PayitPaymentResultViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger, api)
        {
        }

        public override async Task InitAsync()
        {
            await base.InitAsync();
            IsLoading = false;

            var viewmodel = new ObservableCollection<PayitResultViewmodel>();

            viewmodel.Add(await PayitResultFactory.GetResultModel(Api, Messenger,this));

            this.ResultViewModel = viewmodel;
        }
    }
}
